/*
 * Slow-motion trigger. When the runner comes within triggerDis on x, it sets Time.timeScale to Num
 * once. It also scales fixedDeltaTime by the same factor so physics keeps the same number of steps
 * per game second. With Num 0.5, fixedDeltaTime becomes 0.01. OnEnable clears the trigger so it
 * can fire again.
 */
using UnityEngine;
public class SlowShot : MonoBehaviour
{
    [Header("触发距离")]
    [SerializeField]
    private float triggerDis = 20;
    [Header("慢镜头，数值从0到1之间，正常的是1，暂停的是0")]
    [SerializeField]
    private float Num = 1;
    public GameObject Cude;
    private bool _isTrigger;

    private void OnEnable()
    {
        Cude.SetActive(false);
        _isTrigger = false;
    }

    private void Update()
    {
        if (CheckTrigger())
        {
        }
    }

    private bool CheckTrigger()
    {
        // Returns true once the trigger has fired, false while the runner is still out of range.
        bool result = true;
        if (!_isTrigger)
        {
            if (Mathf.Abs(RunnerControl.Instance.transform.position.x - transform.position.x) < triggerDis)
            {
                Time.timeScale = Num;
                if (Time.timeScale != 1)
                {
                    //固定帧数也要改变  
                    Time.fixedDeltaTime = 0.02f * Time.timeScale;
                }
                else
                {
                    Time.fixedDeltaTime = 0.02f;
                }
                _isTrigger = true;
                
            }
            else
            {
                result = false;
            }
        }

        return result;
    }
}
