/*
 * Records each bone's local position and scale of a skinned mesh at start, then writes them back
 * every frame so bones keep those values.
 */
using System;
using UnityEngine;

[Serializable]
public class preserveLocalPosition : MonoBehaviour
{
    /// <summary>
    /// Indexed in parallel with the renderer's bones and sized once in Start, so the bone count
    /// must not grow afterwards.
    /// </summary>
    private Vector3[] boneLocalPosition;
    private Vector3[] boneLocalScale;
    public SkinnedMeshRenderer skinnedMeshRenderer;

    public void LateUpdate()
    {
        int index = 0;
        int length = this.skinnedMeshRenderer.bones.Length;
        while (index < length)
        {
            // LateUpdate runs after animation, so the saved values override whatever this frame
            // set.
            this.skinnedMeshRenderer.bones[index].localPosition = this.boneLocalPosition[index];
            this.skinnedMeshRenderer.bones[index].localScale = this.boneLocalScale[index];
            index++;
        }
    }

    public void Start()
    {
        this.boneLocalPosition = new Vector3[this.skinnedMeshRenderer.bones.Length];
        this.boneLocalScale = new Vector3[this.skinnedMeshRenderer.bones.Length];
        int index = 0;
        int length = this.skinnedMeshRenderer.bones.Length;
        while (index < length)
        {
            this.boneLocalPosition[index] = this.skinnedMeshRenderer.bones[index].localPosition;
            this.boneLocalScale[index] = this.skinnedMeshRenderer.bones[index].localScale;
            index++;
        }
    }
}
