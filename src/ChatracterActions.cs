/*
 * Declares a named character action with a settable flag, a check and an execution step.
 */
using UnityEngine;

public interface ChatracterActions
{
    bool _canExecute {get; set;}

    string name {get;}

    bool Condition();
    void Execution();
}
