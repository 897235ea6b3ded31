using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 落地特效, 下标是ItemColor
/// </summary>
public class FallFx : MonoBehaviour
{
    [SerializeField]
    private List<GameObject> effects;

    public void PlayEffect(ItemColor color)
    {
        for (int i = 0; i < effects.Count; i++)
        {
            effects[i].SetActive(false);
        }
        effects[(int)color].SetActive(true);
    }
}
