using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 图片资源
/// </summary>
public class SpriteAsset : MonoBehaviour
{
    public static SpriteAsset Instance;
    [SerializeField]
    private List<Sprite> sprites;

    void Awake()
    {
        Instance = this;
    }

    public Sprite GetSprite(string spriteName)
    {
        return sprites.Find(item => item.name == spriteName);
    }
}
