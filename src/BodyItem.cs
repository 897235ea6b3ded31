/*
 * Shows exactly one of two images: pop when isReal is false, real when it is true.
 */
using UnityEngine;
using UnityEngine.UI;


public class BodyItem : MonoBehaviour
{
    [SerializeField]
    private Image pop;
    [SerializeField]
    private Image real;
    public void SetReal(bool isReal)
    {
        pop.gameObject.SetActive(!isReal);
        real.gameObject.SetActive(isReal);
    }
}
