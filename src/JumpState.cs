/*
 * Applies a jump to the runner singleton. On entry it sets an upward speed from the configured
 * gravity and jump height, picks an animation by how many jumps have happened since the last
 * landing, and starts a coroutine that adds upward acceleration for up to maxJumpTime seconds.
 * While enabled, Update steers horizontal speed toward moveSpeed and hands control to FallState
 * once vertical velocity turns negative. The static jumpCount is shared with RunState, which
 * zeroes it on landing, and CheckState uses it to cap consecutive jumps at two or three.
 */
using UnityEngine;
using System.Collections;
using System;

public class JumpState : State 
{
    private Coroutine jumpCoroutinue;
    /// <summary>
    /// Static, so every JumpState and RunState see the same count of jumps since the last reset.
    /// </summary>
    public static int jumpCount = 0;
    public JumpState()
    {

    }

    public override void OnEnter(object param = null)
    {
        // StartCoroutine needs an active GameObject, so an inactive one leaves before the jump is
        // counted or started.
        if (!gameObject.activeSelf)
            return;
        
        // Turns Update on for the duration of the jump; OnExit switches it back off.
        enabled = true;
        jumpCount++;
        Vector3 velocity = RunnerControl.Instance.GetComponent<Rigidbody>().velocity;

        // Launch speed v = sqrt(2·g·h) reaches height h under gravity g. For example, g 20 and h 5
        // give sqrt(200) ≈ 14.1. Only y is replaced, so horizontal speed carries over.
        velocity.y = Mathf.Sqrt(2 * GameConfig.Instance.gravity * GameConfig.Instance.jumpHeight);

		// jumpCount was already incremented above, so the first jump plays Jump1 and the second
		// and third play Jump2.
		if(jumpCount == 1)
        	RunnerControl.Instance.animator.SetTrigger("Jump1");
		else if(jumpCount == 2 || jumpCount == 3)
			RunnerControl.Instance.animator.SetTrigger("Jump2");
        
		RunnerControl.Instance.GetComponent<Rigidbody>().velocity = velocity;

        // The handle is kept so OnExit and JumpEnd can stop this exact coroutine.
        jumpCoroutinue = StartCoroutine(DurationTime());

		// MainModule is a struct handle onto the particle system, so setting startSize through the
		// copy still changes the smoke. OnExit puts the range back to 2–8.
		ParticleSystem.MainModule em = RunnerControl.Instance.smoke.main;
		em.startSize = new ParticleSystem.MinMaxCurve(2, 4);

        SoundManager.Instance.PlayAudio(AudioId.JumpAudio, false);
    }

    public override void OnExit()
    {
        // This is null when the coroutine was never started or JumpEnd already stopped it.
        if (jumpCoroutinue != null)
        {
            StopCoroutine(jumpCoroutinue);
            jumpCoroutinue = null;
        }

		ParticleSystem.MainModule em = RunnerControl.Instance.smoke.main;
		em.startSize = new ParticleSystem.MinMaxCurve(2, 8);

		enabled = false;
    }

    /// <summary>
    /// Ends the extra lift early without leaving the state; Update keeps running, so FallState
    /// still follows at the peak.
    /// </summary>
    public void JumpEnd()
    {
        if (jumpCoroutinue != null)
        {
            StopCoroutine(jumpCoroutinue);
            jumpCoroutinue = null;
        }
    }

    public override bool CheckState(State lastState)
    {
		// The cap is 2, or 3 when the saved int under the key Tgdbx equals 1. With cap 2,
		// jumpCount 0 and 1 pass and 2 is refused until RunState resets the count.
		int maxJumpCount = 2;
		if(GameData.Instance.GetInt("Tgdbx", 0) == 1)
			maxJumpCount = 3;

		if (jumpCount >= maxJumpCount)
            return false;

        return true;
    }


    /// <summary>
    /// Each frame until maxJumpTime seconds have passed, this adds |Physics.gravity.y|·deltaTime to
    /// vertical velocity. Because the test is &lt;=, it can run one frame past the limit.
    /// </summary>
    IEnumerator DurationTime()
    {
        float curTime = 0;

        while (curTime <= GameConfig.Instance.maxJumpTime)
        {
            curTime += Time.deltaTime;

            Vector3 vel = RunnerControl.Instance.GetComponent<Rigidbody>().velocity;
            vel.y += Math.Abs(Physics.gravity.y) * Time.deltaTime;
            RunnerControl.Instance.GetComponent<Rigidbody>().velocity = vel;

            yield return null;
        }

       
    }
    private void Update()
    {
        Vector3 velocity = RunnerControl.Instance.GetComponent<Rigidbody>().velocity;

        // Backward motion is clamped to zero before steering.
        if (velocity.x < 0)
            velocity.x = 0;

        // Below moveSpeed it gains 20 units/s², and above it loses 10 units/s². For example, at 60
        // fps it adds about 0.33 per frame.
        if (velocity.x < GameConfig.Instance.moveSpeed)
            velocity.x += 20.0f * Time.deltaTime;
        else if (velocity.x > GameConfig.Instance.moveSpeed)
            velocity.x -= 10.0f * Time.deltaTime;

        // ChangeState runs OnExit and disables this component, but the adjusted velocity below is
        // still written this frame.
        if (velocity.y < 0)
            RunnerControl.Instance.SM.ChangeState<FallState>();

        RunnerControl.Instance.GetComponent<Rigidbody>().velocity = velocity;
    }
}
