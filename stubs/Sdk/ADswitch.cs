// Stand-in for the ad SDK's ADswitch, the remote on/off switches per ad place: all on here.
public class ADswitch
{
    public bool ADs_main = true;
    public bool ADs_pause = true;
    public bool ADs_again = true;
    public bool ADs_diejia = true;
    public bool ADs_Buy_Character = true;

    public static ADswitch ADswitchInit()
    {
        return new ADswitch();
    }
}
