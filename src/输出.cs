using UnityEngine;

/// <summary>
/// Output to the player: plays a sound through the engine's audio.
/// </summary>
public static class 输出
{
    public static void 输出_音效(AudioClip 音效)
    {
        AudioSource.PlayClipAtPoint(音效, Vector3.zero);
    }
}
