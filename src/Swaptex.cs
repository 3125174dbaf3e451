using UnityEngine;

/// <summary>
/// Puts one of its textures on its own renderer; SpeedTrackChange picks it by speed limit.
/// </summary>
public class Swaptex : MonoBehaviour
{
    /// <summary>
    /// One texture per limit: 10, 30, 40, 50, 60, 80, 100, 120, then any other.
    /// </summary>
    public Texture2D[] textures;

    public void changeTexture(int i)
    {
        GetComponent<Renderer>().material.mainTexture = textures[i];
    }
}
