/*
 * State with no entry or exit work whose CheckState always accepts, so a transition to it is never
 * vetoed.
 */
using UnityEngine;

public class RewardState : State 
{
    public override bool CheckState(State lastState)
    {
        return true;
    }

    public override void OnEnter(object param = null)
    {
    }

    public override void OnExit()
    {
        
    }

}
