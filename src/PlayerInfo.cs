/*
 * Avatar button for one character: InFo loads its role data by index, and a click makes that role
 * the selected one in MainWindow.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class PlayerInfo : MonoBehaviour
{
    public int Index;
    public string Name;
    public string Prefabname;
    /// <summary>
    /// Sort key read by MainWindow.Paixu; InFo does not set it.
    /// </summary>
    public int Num;
    List<Vector3> v3 = new List<Vector3>();

    // Use this for initialization
    void Start()
    {
    }

    public void InFo(int i)
    {
        RoleInfo info = ConfigList.Instance.RoleConfig.GetInfo(i);
        Index = info.Index;
        Name = info.Name;
        Prefabname = info.Prefabname;
    }

    #region 按钮点击事件

    public void ShowPlayerOnClick()  //显示角色选择按钮点击事件
    {
        // PlayerObj must hold at least five models. The clicked role is scaled to 100 and becomes
        // PlayerId, and the other four are scaled to 60. An Index outside 0 to 4 shrinks all five
        // and leaves PlayerId unchanged.
        for (int i = 0; i < 5; i++)
        {
            if (i == Index)
            {
                MainWindow.Instance.PlayerObj[Index].transform.localScale = new Vector3(100, 100, 100);
                MainWindow.Instance.PlayerId = Index;
            }
            else
            {
                MainWindow.Instance.PlayerObj[i].transform.localScale = new Vector3(60, 60, 60);
            }
        }
        MainWindow.Instance.ChangeMaterials();

        for (int i = 0; i < RunnerControl.Instance.idleingSmokes.Count; i++)
        {
            if (MainWindow.Instance.PlayerId == i)
            {
                RunnerControl.Instance.idleingSmokes[i].SetActive(true);
            }
            else
            {
                RunnerControl.Instance.idleingSmokes[i].SetActive(false);
            }
        }
    }
    IEnumerator SortLater()
    {
        // Reorders MainWindow's avatar list 0.8 seconds after the coroutine starts.
        yield return new WaitForSeconds(0.8f);
        MainWindow.Instance.Paixu(v3);

    }
    #endregion
}
