/*
 * Lock display for an item. SetLock(true) shows the lock tip and hides the play button, and false
 * does the reverse.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExteriorClip : MonoBehaviour
{
    [SerializeField]
    private Text lockTip;
    [SerializeField]
    private GameObject playBtn;

    void Start()
    {

    }

    public void SetLock(bool _lock)
    {
        if (_lock)
        {
            lockTip.gameObject.SetActive(true);
            playBtn.SetActive(false);
        }
        else
        {
            lockTip.gameObject.SetActive(false);
            playBtn.SetActive(true);
        }
    }
}
