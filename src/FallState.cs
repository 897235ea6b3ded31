using UnityEngine;

public class FallState : State
{
    public override void OnEnter(object param = null)
    {
        RunnerControl.Instance.animator.SetTrigger("Fall");
    }

    public override void OnExit()
    {
    }

    public override bool CheckState(State lastState)
    {
        return lastState != this;
    }
}
