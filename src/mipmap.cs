/*
 * Once at start, applies the inspector's mip-map bias (default -0.5) to the renderer's main
 * texture.
 */
using System;
using UnityEngine;

[Serializable]
public class mipmap : MonoBehaviour
{
    public float mipMapBias;

    public mipmap()
    {
        this.mipMapBias = -0.5f;
    }

    public void Start()
    {
        this.renderer.material.mainTexture.mipMapBias = this.mipMapBias;
    }
}
