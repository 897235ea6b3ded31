/*
 * Gates ad requests behind per-placement switches: each call reads the flags from
 * ADswitch.ADswitchInit() and, when the matching flag is on and an Advertisement instance exists,
 * passes a placement code to ShowAdStatus.
 */
using UnityEngine;

public class AdvertMgr
{
    /// <summary>
    /// Maps each ad type to its switch and code: Main and Pause send "0", Again sends "1", and
    /// diejia and Buy_Character send "2", each with false as the second argument. An ADtype value
    /// not listed here does nothing.
    /// </summary>
    public static void showAdvertisement(ADtype adtype)
    {
        switch (adtype)
        {
            case ADtype.Main:
                if (ADswitch.ADswitchInit().ADs_main)
                {
                    // The null check skips the request when no Advertisement object has been
                    // created, rather than throwing here.
                    if (Advertisement.instance != null)
                    {
                        Advertisement.instance.ShowAdStatus("0", false
                               );
                    }
                }

                break;
            case ADtype.Pause:
                if (ADswitch.ADswitchInit().ADs_pause)
                {
                    if (Advertisement.instance != null)
                    {
                        Advertisement.instance.ShowAdStatus("0", false
);
                    }
                }
                break;
            case ADtype.Again:
                if (ADswitch.ADswitchInit().ADs_again)
                {

                    if (Advertisement.instance != null)
                    {
                        Advertisement.instance.ShowAdStatus("1", false
);
                    }
                }
                break;
            case ADtype.diejia:
                if (ADswitch.ADswitchInit().ADs_diejia)
                {

                    if (Advertisement.instance != null)
                    {
                        Advertisement.instance.ShowAdStatus("2", false);
                    }
                }
                break;
            case ADtype.Buy_Character:
                if (ADswitch.ADswitchInit().ADs_Buy_Character)
                {

                    if (Advertisement.instance != null)
                    {
                        Advertisement.instance.ShowAdStatus("2", false);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Has the same effect as showAdvertisement(ADtype.Main): it is gated by ADs_main and sends
    /// code "0".
    /// </summary>
    public static void showAdvertisementLxBtoncClik()
    {
        if (ADswitch.ADswitchInit().ADs_main)
        {
            if (Advertisement.instance != null)
            {
                Advertisement.instance.ShowAdStatus("0", false
                       );
            }
        }
    }
}
