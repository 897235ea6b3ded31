/*
 * Fills one leaderboard row from a RankDlg.RankItemInfo, fetching the icon sprite by name from
 * SpriteAsset.
 */
using UnityEngine;
using UnityEngine.UI;
 
public class RankItem : MonoBehaviour 
{
    [SerializeField]
    private Text rankNum;
    [SerializeField]
    private Image roleIcon;
    [SerializeField]
    private Text roleName;

    public void ShowInfo(RankDlg.RankItemInfo info)
    {
        rankNum.text = info.rankNum.ToString();
        roleName.text = info.roleName;
        // The icon is looked up by name at display time, so roleIconName has to match a sprite
        // known to SpriteAsset.
        roleIcon.sprite = SpriteAsset.Instance.GetSprite(info.roleIconName);
    }
}
