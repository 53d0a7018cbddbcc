using System;
using UnityEngine;

/// <summary>
/// An arrow. Shoot releases it from the hand to fly along its forward; GoBackToQuiver ends the
/// flight and puts it back in the quiver it started in.
/// </summary>
[Serializable]
public class projectile : MonoBehaviour
{
    public float speed = 30f;
    private bool flying;
    private Transform quiver;
    private Vector3 quiverPosition;
    private Quaternion quiverRotation;

    public void Awake()
    {
        this.quiver = this.transform.parent;
        this.quiverPosition = this.transform.localPosition;
        this.quiverRotation = this.transform.localRotation;
    }

    public void Update()
    {
        // It flies only while released: once parented again it stays where it is put.
        if (this.flying && this.transform.parent == null)
        {
            this.transform.position = this.transform.position + this.transform.forward * this.speed * Time.deltaTime;
        }
    }

    public void Shoot()
    {
        this.transform.parent = null;
        this.flying = true;
    }

    public void GoBackToQuiver()
    {
        this.flying = false;
        this.transform.parent = this.quiver;
        this.transform.localPosition = this.quiverPosition;
        this.transform.localRotation = this.quiverRotation;
    }
}
