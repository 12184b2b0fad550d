/*
 * Turns UI button press and release events into four flags that stay true between each Down call
 * and its matching Up call, and pauses or resumes the game by setting the global time scale.
 */
using UnityEngine;

public class UIController : MonoBehaviour
{
	private CarController yetAnotherScript;
	public GameObject aa;
	public bool isForward;
	public bool isBackward;
	public bool isLeft;
	public bool isRight;

	public void OnRaceButtonDown()
	{
		this.isForward = true;
	}

	public void OnRaceButtonUp()
	{
		this.isForward = false;
	}

	public void OnBreakButtonUp()
	{
		this.isBackward = false;
	}

	public void OnBreakButtonDown()
	{
		this.isBackward = true;
	}

	public void OnRightButtonDown()
	{
		this.isRight = true;
	}

	public void OnRightButtonUp()
	{
		this.isRight = false;
	}

	public void OnLeftButtonUp()
	{
		this.isLeft = false;
	}

	public void OnLeftButtonDown()
	{
		this.isLeft = true;
	}

	public void OnPauseClick()
	{
		// A time scale of 0 stops scaled time from advancing until OnResumeClick sets it back to
		// 1.
		Time.timeScale = 0f;
	}

	public void OnResumeClick()
	{
		Time.timeScale = 1f;
	}
}
