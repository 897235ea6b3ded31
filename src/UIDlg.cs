/*
 * Base dialog that shows and hides its own object, optionally through an Animator, and runs
 * onClose once hidden.
 */
using System;
using UnityEngine;

public class UIDlg : MonoBehaviour 
{
    public DlgId id;                        //对话框类型id

    [SerializeField]
    protected Animator anim;                //动画器

    protected bool showComplete;               //显示完成

    protected Action onClose;

    public UIDlg()
    {

    }

    /// <summary>
    /// With an Animator, the Show trigger fires and showComplete waits for ShowAnimComplete;
    /// without one, it is set at once.
    /// </summary>
    public virtual void OnShow(object param = null)
    {
        gameObject.SetActive(true);

        if (anim != null)
        {
            
            anim.SetTrigger("Show");
        }
        else
        {
            showComplete = true;
        }
    }

    /// <summary>
    /// With an Animator, the object stays active and onClose waits until HideAnimComplete is
    /// called; without one, both happen immediately.
    /// </summary>
    public virtual void OnHide()
    {
        if (anim != null)
        {
            
            anim.SetTrigger("Hide");
        }
        else
        {
            showComplete = false;
            gameObject.SetActive(false);
            if (onClose != null)
            {
                Debug.LogError("关闭...");
                onClose();
            }
        }
    }

    public virtual void ShowAnimComplete()
    {
        showComplete = true;
    }

    public virtual void HideAnimComplete()
    {
        gameObject.SetActive(false);
        showComplete = false;
        if (onClose != null)
        {
            onClose();
        }
    }
}
