using UnityEngine;

/// <summary>
/// Implemented by components that provide a texture to other components.
/// </summary>
public interface BaseTextureProvider
{
    /// <summary>
    /// Returns the texture this provider currently supplies.
    /// </summary>
    Texture GetTargetTexture();
}
