// Stand-in for the ad SDK's Advertisement script: no ad network here, it logs what it is asked.
using UnityEngine;

public class Advertisement : MonoBehaviour
{
    public static Advertisement instance;

    protected virtual void Awake()
    {
        instance = this;
    }

    public void ShowAdStatus(string type, bool flag)
    {
        Debug.Log("[Advertisement] ShowAdStatus " + type + " " + flag);
    }
}
