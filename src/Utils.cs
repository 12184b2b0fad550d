/*
 * Maps coordinates from an 800 by 480 layout to the current screen. The percent steps cancel, so
 * getX(400) on a 1920-pixel-wide screen gives 960. percX and percY compute the same results as
 * getX and getY.
 */
using UnityEngine;
public class Utils
{
    public static float getX(float valX)
    {
        float percent = (valX / 800f) * 100f;
        return ((percent / 100f) * Screen.width);
    }

    public static float getY(float valY)
    {
        float percent = (valY / 480f) * 100f;
        return ((percent / 100f) * Screen.height);
    }

    public bool isBackKeyPressed()
    {
        return Input.GetKeyDown(KeyCode.Escape);
    }

    public static float percX(float valX)
    {
        float percent = (valX / 800f) * 100f;
        return ((percent / 100f) * Screen.width);
    }

    public static float percY(float valY)
    {
        float percent = (valY / 480f) * 100f;
        return ((percent / 100f) * Screen.height);
    }

}
