/*
 * Each frame, rotates this object to face along its offset from target, shifted by position, so it
 * points away from target.
 */
using UnityEngine;

public class RearLookAt : MonoBehaviour
{
    public Transform target;
    public Vector3 position;


    void Update()
    {

        var vec = transform.localPosition - target.localPosition;
        var newRot = Quaternion.LookRotation(vec + position);

        transform.localRotation = newRot;
    }
}
