// Stand-in for the Huawei store supplement of the SDK: nothing to do here, it logs the call.
using UnityEngine;

public static class HuwaweiSupplement
{
    public static void Huawei()
    {
        Debug.Log("[HuwaweiSupplement] Huawei");
    }
}
