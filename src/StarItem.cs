/*
 * Shows one star as filled or empty by enabling exactly one of two images.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarItem : MonoBehaviour {

    [SerializeField]
    private Image empty;

    [SerializeField]
    private Image full;

	
    public void SetFull(bool isFull)
    {
        empty.gameObject.SetActive(!isFull);
        full.gameObject.SetActive(isFull);
    }
}
