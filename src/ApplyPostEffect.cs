/*
 * Renders each camera image through the assigned material as a full-screen post effect, also in
 * edit mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ApplyPostEffect : MonoBehaviour
{
    [SerializeField] Material mtl;

    void OnRenderImage(Texture src, RenderTexture dst)
    {
        Graphics.Blit(src, dst, mtl);
    }
}
