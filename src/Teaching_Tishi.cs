/*
 * Tutorial trigger placed along the road. When the runner comes within triggerDis on x, it passes
 * its TeachingConfig text, hand-animation flags and Show value to Teaching.Instance and
 * GameWindow.Instance. It fires at most once, because nothing here resets _isTrigger.
 */
using UnityEngine;
using UnityEngine.UI;

public class Teaching_Tishi : MonoBehaviour
{
    [SerializeField]
    [Header("触发距离")]
    private float triggerDis = 10;
    [Header("对应TeachingConfig表里面的文字")]
    public int Index = 1;
    [Header("显示右手指动画")]
    public bool Rightbool;
    [Header("显示左手指动画")]
    public bool Leftbool;
    [Header("显示右手指长按动画")]
    public bool Right_LongTimebool;
    [Header("显示左、右手指动画")]
    public bool Rigth_Leftbool;
    [Header("是否显示教程")]
    public bool Show = true;
    private bool _isTrigger;
    void Start()
    {
    }

    void Update()
    {
        if (CheckTrigger())
        {
        }
    }

    private bool CheckTrigger()
    {
        bool result = true;
        if (!_isTrigger)
        {
            if (Mathf.Abs(RunnerControl.Instance.transform.position.x - transform.position.x) < triggerDis)
            {
                Change();
                _isTrigger = true;
            }
            else
            {
                result = false;
            }
        }

        return result;
    }

    private void Change()
    {
        // Nothing is changed if Teaching.Instance does not exist. GameWindow.Instance is used
        // without its own check.
        if (Teaching.Instance != null)
        {
            Teaching.Instance.ChangeColor = true;
            // Index 0 clears the text instead of looking up a config row.
            if (Index != 0)
            {
                TeachingInfo TeachingInfo = ConfigList.Instance.TeachingConfig.GetInfo(Index);
                Teaching.Instance.Text.text = TeachingInfo.Text;
            }
            else
            {
                Teaching.Instance.Text.text = string.Empty;
            }

            Teaching.Instance.Rightbool = Rightbool;
            Teaching.Instance.Leftbool = Leftbool;
            Teaching.Instance.Right_LongTimebool = Right_LongTimebool;
            Teaching.Instance.Rigth_Leftbool = Rigth_Leftbool;

            GameWindow.Instance.Show = Show;
        }
    }
}
