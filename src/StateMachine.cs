/*
 * Holds one current State and switches between states kept as components on the same GameObject.
 * GetState<T> fetches one or adds it on first use, so each state type exists once per machine.
 * Transition asks the target's CheckState with the current state, runs the old OnExit, records it
 * as LastState, then runs the new OnEnter with the parameter.
 */
using UnityEngine;
using UnityEngine.Events;

public class StateMachine : MonoBehaviour
{
    protected State m_sCurrentState;
    protected bool m_bInTransition;
    protected State m_sLastState;

    public virtual State CurrentState
    {
        get
        {
            return m_sCurrentState;
        }
        set
        {
            // Assignment runs the full Transition, including the CheckState veto, so the value may
            // not take.
            Transition(value);
        }
    }

    public virtual State LastState
    {
        get
        {
            return m_sLastState;
        }
        set
        {
            m_sLastState = value;
        }
    }

    public virtual T GetState<T>() where T : State
    {
        var s = GetComponent<T>();
        if (s == null)
        {
            s = gameObject.AddComponent<T>();
        }
        return s;
    }

    public virtual void ChangeState<T>(object param = null) where T : State
    {
        var state = GetState<T>();
        Transition(state, param);
    }

    public virtual void ChangeState(State state, object param = null)
    {
        Transition(state, param);
    }

    protected void Transition(State target, object param = null)
    {
        // Requests made from inside OnExit or OnEnter are dropped, not queued, while
        // m_bInTransition is set. A null target skips CheckState and only exits the current state.
        if ((target != null && !target.CheckState(m_sCurrentState)) || m_bInTransition)
            return;
        m_bInTransition = true;
        if (m_sCurrentState != null)
        {
            m_sCurrentState.OnExit();
        }
        m_sLastState = m_sCurrentState;
        m_sCurrentState = target;
        if (m_sCurrentState != null)
        {
            m_sCurrentState.OnEnter(param);
        }
        m_bInTransition = false;
    }
}
