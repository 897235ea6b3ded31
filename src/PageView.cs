using System;
using UnityEngine;

/// <summary>
/// 关卡翻页, 第p页显示第p+1张卡片, 首尾两张(起点, 终点)不能选
/// </summary>
public class PageView : MonoBehaviour
{
    public Action<int> OnPageChanged;
    public int curPage;
    private int count;

    public void ResetPos(int count)
    {
        this.count = count;
    }

    public void pageTo(int index)
    {
        curPage = Math.Max(0, Math.Min(index, count - 3));
        Debug.Log("pageTo " + curPage);
        OnPageChanged(curPage);
    }
}
