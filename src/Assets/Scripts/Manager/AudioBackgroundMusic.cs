using UnityEngine;

/// <summary>
/// 背景音乐音量: the track plays at originVolume times the music volume setting.
/// </summary>
public class AudioBackgroundMusic : MonoBehaviour
{
    public float originVolume = 0f;

    protected void Update()
    {
        GetComponent<AudioSource>().volume = originVolume * GameData.GetMusicVolume(false);
    }
}
