using System;
using UnityEngine;

/// <summary>
/// Keeps this bone on its target while not disabled; while disabled it rests at its start pose.
/// </summary>
[Serializable]
public class stickTo : MonoBehaviour
{
    public Transform target;
    public bool disabled;
    private Vector3 startLocalPosition;

    public void Awake()
    {
        this.startLocalPosition = this.transform.localPosition;
    }

    public void LateUpdate()
    {
        if (this.disabled)
        {
            this.transform.localPosition = this.startLocalPosition;
        }
        else if (this.target)
        {
            this.transform.position = this.target.position;
        }
    }
}
