using UnityEngine;
using System.Collections;

public class DieState : State
{
    public override void OnEnter(object param = null)
    {
        Debug.Log("Die");
        RunnerControl.Instance.HideModel();
        SoundManager.Instance.PlayAudio(AudioId.DieAudio, false);
        GameControl.Instance.isPlaying = false;
        //停下 (ReStart2会恢复)
        Rigidbody body = RunnerControl.Instance.GetComponent<Rigidbody>();
        body.velocity = Vector3.zero;
        body.isKinematic = true;
        StartCoroutine(ReStart());
    }

    public override void OnExit()
    {
    }

    public override bool CheckState(State lastState)
    {
        return lastState != this;
    }

    IEnumerator ReStart()
    {
        yield return new WaitForSeconds(1f);
        GameControl.Instance.reStart();
    }
}
