/*
 * Shows a ten-row leaderboard: OnShow starts a coroutine that clones a hidden row template, fills
 * each clone through RankItem.ShowInfo and slides it in from the right, and OnHide destroys the
 * clones and collapses the scroll content. The rows hold generated names rather than loaded data,
 * and they share the items list with OnHide, which needs it to clean up.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.UI;
using DG.Tweening;
 
public class RankDlg : UIDlg 
{
    /// <summary>
    /// 玩家的信息条目
    /// </summary>
    [SerializeField]
    private GameObject roleInfoItem;
    /// <summary>
    /// 滚动列表的content
    /// </summary>
    [SerializeField]
    private RectTransform content;
    /// <summary>
    /// Filled lazily by InitRank and emptied by OnHide, so the dialog can be shown again without
    /// rows piling up.
    /// </summary>
    private List<GameObject> items;
    public override void OnShow(object param = null)
    {
        base.OnShow(param);
        // Runs as a coroutine so that the rows can appear one at a time, 0.2 seconds apart.
        StartCoroutine(InitRank());

    }
    /// <summary>
    /// 初始化排行榜
    /// </summary>
    private IEnumerator InitRank()
    {
        // dis is the vertical spacing between rows; the first row's centre sits at -dis/2 - 25 =
        // -80, then -190, -300 and so on.
        float dis = 110f;
        float offset = -dis / 2 - 25;
        int length = 10;//10个数据
        Vector2 size = content.sizeDelta;
        // Content height is 110 * 10 + 25 = 1125, enough for all ten rows plus the top margin, so
        // the scroll view can reach the last row.
        size.y = Mathf.Abs(dis * length + 25 * 1);
        content.sizeDelta = size;
        for (int i = 0; i < length; ++i)//10条数据
        {
            if (items==null)
            {
                items = new List<GameObject>();
            }
            RankItemInfo rankInfo = new RankItemInfo();
            GameObject item = GameObject.Instantiate(roleInfoItem); 
            
            // Parenting the clone next to the template puts it inside the scroll content and lets
            // it reuse the template's layout.
            item.transform.SetParent(roleInfoItem.transform.parent);
            // The row starts at x = 1120, off to the side, and the tween below moves it to x = 0.
            item.GetComponent<RectTransform>().anchoredPosition = new Vector2(1120, offset);
            
            rankInfo.rankNum = i + 1;
            // Random.Range with int arguments excludes the upper bound, so the suffix runs from 15
            // to 99.
            rankInfo.roleName = "蛇_" + UnityEngine.Random.Range(15, 100);
            item.GetComponent<RankItem>().ShowInfo(rankInfo);
            // SetUpdate(true) makes the tween use unscaled time, so rows still slide in while
            // Time.timeScale is 0.
            item.GetComponent<RectTransform>().DOAnchorPosX(0, 0.5f).SetUpdate(true);
            // Resets the scale after reparenting so the row keeps its intended size inside the
            // content.
            item.transform.localScale = Vector3.one;
            item.SetActive(true);
            offset -= dis;
            items.Add(item);
            yield return new WaitForSeconds(0.2f);
        }
        offset += dis / 2;
    }
	/// <summary>
	/// 界面隐藏的时候,重新设置界面大小
	/// </summary>
	public override void OnHide()
    {
        base.OnHide();
        // Destroys every clone made by InitRank; the template itself is not in the list and stays
        // in place.
        for (int a=0;a<items.Count;a++)
        {
            GameObject.Destroy(items[a]);
        }
        items.Clear();
        Vector2 size = content.sizeDelta;
        // A height of zero resets the scroll area; InitRank sets it again on the next show.
        size.y = 0;
        content.sizeDelta = size;
    }
    /// <summary>
    /// Plain data for one leaderboard row, passed to RankItem.ShowInfo; isMe and timeCount are not
    /// read in this code.
    /// </summary>
    public class RankItemInfo
    {
        public bool isMe = false;
        /// <summary>
        /// 玩家的昵称
        /// </summary>
        public string roleName = "Unity Editor";
        /// <summary>
        /// 玩家的头像
        /// </summary>
        public string roleIconName = "RoleIcon_1";
        /// <summary>
        /// 玩家当前的排行
        /// </summary>
        public int rankNum = 1;
        /// <summary>
        /// 玩家当前通关的时间
        /// </summary>
        public float timeCount = 10;
    }
}
