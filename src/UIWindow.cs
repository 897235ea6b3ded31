/*
 * Base window that shows or hides its object together with the optional backWinow object; UIMount
 * keeps at most one window current.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIWindow : MonoBehaviour {

    public WindowId id;

    public GameObject backWinow;

    public UIWindow()
    {

    }

    public virtual void OnShow(object param = null)
    {
        gameObject.SetActive(true);
        if (backWinow)
        {
            backWinow.SetActive(true);
        }
    }

    public virtual void OnHide()
    {
        gameObject.SetActive(false);
        if (backWinow)
        {
            backWinow.SetActive(false);
        }
    }
}
