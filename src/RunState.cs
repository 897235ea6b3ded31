/*
 * Ground-running state. On entry it resets the shared jump count, starts the looping run sound,
 * the Run animation and the smoke, and launches a coroutine that pulls horizontal speed back
 * toward moveSpeed each frame. OnExit stops the sound and coroutine, and CheckState refuses
 * re-entry from itself.
 */
using UnityEngine;
using System.Collections;

public class RunState : State 
{
    Coroutine runCoroutine;

    public RunState()
    {

    }

    public override void OnEnter(object param = null)
    {
        enabled = true;
        // Landing restores the full jump allowance that JumpState.CheckState counts against.
        JumpState.jumpCount = 0;
        SoundManager.Instance.PlayAudio(AudioId.RunAudio, true);
        runCoroutine = StartCoroutine(RunCoroutine());
        

		RunnerControl.Instance.animator.SetTrigger("Run");
		RunnerControl.Instance.smoke.gameObject.SetActive(true);
    }

    public override void OnExit()
    {


        // Skipped when the object is inactive in the hierarchy; Unity stops its coroutines in that
        // case anyway, and the component stays enabled.
        if (gameObject.activeInHierarchy)
        {
            enabled = false;
            SoundManager.Instance.StopAudio(AudioId.RunAudio);
            StopCoroutine(runCoroutine);
        }
    }

    public override bool CheckState(State lastState)
    {
        // Refuses a RunState→RunState change, so repeated road contacts don't restart the sound,
        // trigger and coroutine.
        if (lastState == this)
            return false;

        return true;
    }

    IEnumerator RunCoroutine()
    {
        while (true)
        {
            // The coroutine yields first, so the first adjustment lands one frame after entry.
            yield return null;

            Vector3 rigVel = RunnerControl.Instance.GetComponent<Rigidbody>().velocity;
            
            // Above moveSpeed it slows by 10 units/s² and clears velocityCompensation. Below
            // moveSpeed it accelerates by moveSpeed per second, but only while RunnerControl has
            // set that flag after a side-on road contact, so once cleared it stays off until the
            // next such hit.
            if (rigVel.x > GameConfig.Instance.moveSpeed)
            {
                RunnerControl.Instance.velocityCompensation = false;
                rigVel.x -= 10.0f * Time.deltaTime;
            }
            else if (rigVel.x < GameConfig.Instance.moveSpeed && RunnerControl.Instance.velocityCompensation)
            {
                 rigVel.x += (GameConfig.Instance.moveSpeed) * Time.deltaTime;
            }

            RunnerControl.Instance.GetComponent<Rigidbody>().velocity = rigVel;
        }
    }

}
