using System;
using UnityEngine;

/// <summary>
/// On-screen stick. A touch that begins inside the GUITexture's pixelInset drives position, -1..1
/// on each axis from the inset's centre, until that touch ends. start says that a joystick has
/// started; Disable clears it.
/// </summary>
[Serializable]
[RequireComponent(typeof(GUITexture))]
public class Joystick : MonoBehaviour
{
    [NonSerialized]
    public static bool start;
    public Vector2 position;
    private int fingerId = -1;

    public void Start()
    {
        start = true;
    }

    public void Update()
    {
        Rect inset = this.guiTexture.pixelInset;
        bool held = false;
        for (int i = 0; i < Input.touchCount; i++)
        {
            Touch touch = Input.GetTouch(i);
            if (this.fingerId == -1 && touch.phase == TouchPhase.Began && inset.Contains(touch.position))
            {
                this.fingerId = touch.fingerId;
            }
            if (touch.fingerId != this.fingerId || touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
            {
                continue;
            }
            held = true;
            this.position.x = Mathf.Clamp((touch.position.x - inset.center.x) / (inset.width / 2), -1, 1);
            this.position.y = Mathf.Clamp((touch.position.y - inset.center.y) / (inset.height / 2), -1, 1);
        }
        if (!held && this.fingerId != -1)
        {
            this.Release();
        }
    }

    public void Disable()
    {
        this.Release();
        this.enabled = false;
        start = false;
    }

    private void Release()
    {
        this.fingerId = -1;
        this.position = Vector2.zero;
    }
}
