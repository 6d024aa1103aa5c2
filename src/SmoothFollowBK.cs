/*
 * Makes this camera trail a target at the path HorsePlayerRT/ViewTarget, searching for it each
 * frame until found and skipping the frame while it is absent. Height and yaw ease toward the
 * target's, the camera faces the target, and its own pitch is put back afterwards.
 */
using System;
using UnityEngine;

[Serializable]
public class SmoothFollowBK : MonoBehaviour
{
    public virtual void Main()
    {
    }
    private Transform target;
    private float distance = 11f;
    private float height = 4f;
    private float heightDamping = 20f;
    private float rotationDamping = 1f;
    private float smooth = 5f;

    public virtual void Start()
    {
    }
    public virtual void Update()
    {
        GameObject viewTarget;
        if (this.target == null)
        {
            viewTarget = GameObject.Find("HorsePlayerRT/ViewTarget");
            if (viewTarget)
                this.target = viewTarget.transform;
            if (this.target == null)
                return;
        }
        float pitch = this.transform.eulerAngles.x;
        float targetYaw = this.target.eulerAngles.y;
        float wantedHeight = this.target.position.y + this.height;
        float currentYaw = this.transform.eulerAngles.y;
        float currentHeight = this.transform.position.y;
        currentYaw = Mathf.LerpAngle(currentYaw, targetYaw, this.rotationDamping * Time.deltaTime);
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, this.heightDamping * Time.deltaTime);
        Quaternion rotation = Quaternion.Euler(0f, currentYaw, 0f);
        // Position is rebuilt each frame from the target: 11 back along the damped yaw, then y
        // replaced by the damped height of target y plus 4. Any earlier offset is discarded; only
        // the damped yaw and height carry over between frames.
        this.transform.position = this.target.position;
        this.transform.position -= rotation * Vector3.forward * this.distance;
        Vector3 position = this.transform.position;
        position.y = currentHeight;
        this.transform.position = position;
        Quaternion lookRotation = Quaternion.LookRotation(this.target.position - this.transform.position);
        this.transform.rotation = Quaternion.Slerp(this.transform.rotation, lookRotation, Time.deltaTime * 250f);
        Vector3 eulerAngles = this.transform.eulerAngles;
        eulerAngles.x = pitch;
        this.transform.eulerAngles = eulerAngles;
    }
}
