/*
 * While the left mouse button is held, turns the object about its vertical axis with horizontal
 * mouse movement.
 */
using System;
using UnityEngine;

[Serializable]
public class mouseSpin : MonoBehaviour
{
    public void Update()
    {
        if (Input.GetMouseButton(0))
        {
            Vector3 eulerAngles = this.transform.eulerAngles;
            eulerAngles.y += Input.GetAxis("Mouse X") * Time.deltaTime * -100f;
            this.transform.eulerAngles = eulerAngles;
        }
    }
}
