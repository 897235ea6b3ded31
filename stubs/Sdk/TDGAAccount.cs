// Stand-in for the TalkingData analytics account: keeps its id and logs what it is asked.
using UnityEngine;

public class TDGAAccount
{
    private readonly string accountId;

    private TDGAAccount(string accountId)
    {
        this.accountId = accountId;
    }

    public static TDGAAccount SetAccount(string accountId)
    {
        Debug.Log("[TDGAAccount] SetAccount " + accountId);
        return new TDGAAccount(accountId);
    }

    public void SetAccountType(AccountType type)
    {
        Debug.Log("[TDGAAccount] SetAccountType " + accountId + " " + type);
    }
}
