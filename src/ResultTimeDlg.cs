/*
 * Animates a reward-time readout that counts up to GameConfig.rewardTime once the dialog has
 * finished showing, then hides the dialog. An optional System.Action passed to OnShow is stored as
 * the close callback.
 */
using UnityEngine;
using UnityEngine.UI;
 
public class ResultTimeDlg : UIDlg 
{
    [SerializeField]
    private Text timeText;
    /// <summary>
    /// Set by OnShow and cleared by OnHide; Update only counts while it is true and the base class
    /// reports showComplete.
    /// </summary>
    private bool show;
    private float curTime;
	//UI显示完成后的回调
	public override void OnShow(object param = null)
    {
        base.OnShow(param);
        if (param != null)
        {
            // Only a System.Action is kept; any other non-null param becomes null after the
            // as-cast.
            onClose = param as System.Action;
        }
        show = true;
        curTime = 0;
        
    }

    public override void OnHide()
    {
        base.OnHide();
        show = false;
    }

    private void Update()
    {
        if (show && showComplete)
        {
            if(curTime < GameConfig.Instance.rewardTime)
            {
                // The count runs at 15 seconds per real second, so a rewardTime of 30 finishes in
                // about 2 seconds.
                curTime += 15 * Time.deltaTime;
                timeText.text = string.Format("{0}:{1}{2}", LocalizationText.GetText("RewardTimeLabel"), curTime.ToString("00.00"), "s");
            }
            else
            {
                // Reaching the target hides the dialog, which clears show and stops further
                // updates.
                OnHide();
            }
        }
            
    }
}
