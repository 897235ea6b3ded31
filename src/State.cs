/*
 * Contract for StateMachine states: CheckState may veto entry given the current state, then OnExit
 * and OnEnter run in order.
 */
using UnityEngine;

public abstract class State : MonoBehaviour
{
    public abstract void OnEnter(object param = null);

    public abstract void OnExit();

    public abstract bool CheckState(State lastState);
}
