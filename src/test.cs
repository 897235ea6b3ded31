/*
 * Applies slow motion once: when the runner's x comes within triggerDis of this object,
 * Time.timeScale becomes Num; enabling resets the flag and hides Cude.
 */
using UnityEngine;

public class test : MonoBehaviour {

    public GameObject Cude;
    bool _isTrigger;
    [Header("触发距离")]
    [SerializeField]
    float triggerDis = 20;
    [Header("慢镜头，数值从0到1之间，正常的是1，暂停的是0")]
    [SerializeField]
    float Num = 1;

    void OnEnable()
    {
        Cude.SetActive(false);
        _isTrigger = false;
    }

    void Update()
    {
        if (CheckTrigger())
        {

        }
    }

    bool CheckTrigger()
    {
        bool trigger = true;
        if (!_isTrigger)
        {
            // Only x distance counts: a runner at 95 and this object at 80 gives 15 < 20, so it
            // fires.
            if (Mathf.Abs(RunnerControl.Instance.transform.position.x - transform.position.x) < triggerDis)
            {
                Time.timeScale = Num;
                _isTrigger = true;
            }
            else
            {
                trigger = false;
            }
        }
        return trigger;
    }
}
