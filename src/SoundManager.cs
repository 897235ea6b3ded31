using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 音效, 下标是AudioId
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance;
    [SerializeField]
    private List<AudioSource> audios;

    void Awake()
    {
        Instance = this;
    }

    public void PlayAudio(AudioId id, bool loop)
    {
        //音效关闭
        if (PlayerPrefs.GetInt("SoundSet", 0) == 1)
        {
            return;
        }
        audios[(int)id].loop = loop;
        audios[(int)id].Play();
    }

    public void StopAudio(AudioId id)
    {
        audios[(int)id].Stop();
    }
}
