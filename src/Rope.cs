/*
 * Adds an empty per-frame update and has no other behaviour.
 */
using System;
using UnityEngine;

[Serializable]
public class Rope : MonoBehaviour
{
    public void Update()
    {
    }
}
