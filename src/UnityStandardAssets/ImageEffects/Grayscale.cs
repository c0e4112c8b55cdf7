using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    /// <summary>
    /// Draws the camera's image through the grayscale material of its shader.
    /// </summary>
    [ExecuteInEditMode]
    [AddComponentMenu("Image Effects/Grayscale")]
    public class Grayscale : ImageEffectBase
    {
        void OnRenderImage(RenderTexture source, RenderTexture destination)
        {
            Graphics.Blit(source, destination, material);
        }
    }
}
