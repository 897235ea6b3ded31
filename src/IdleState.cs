using UnityEngine;

public class IdleState : State
{
    public override void OnEnter(object param = null)
    {
        //停下, 关掉重力 (ReStart2会打开)
        Rigidbody body = RunnerControl.Instance.GetComponent<Rigidbody>();
        body.velocity = Vector3.zero;
        body.useGravity = false;
        RunnerControl.Instance.animator.SetTrigger("Idle");
    }

    public override void OnExit()
    {
    }

    public override bool CheckState(State lastState)
    {
        return lastState != this;
    }
}
