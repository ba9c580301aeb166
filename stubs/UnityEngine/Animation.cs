// Plain stand-in for the Unity engine: animators run the state machines that the host gives them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// A named state: its behaviours, its length in seconds and an optional end event, a method
    /// called on the object's scripts when the state's time passes its length.
    /// </summary>
    public class AnimatorState
    {
        public string name;
        public float length = 1;
        public string endEvent;
        public Type[] behaviours;

        public AnimatorState(string name, params Type[] behaviours)
        {
            this.name = name;
            this.behaviours = behaviours;
        }
    }

    /// <summary>
    /// The first state is the default one; a transition is taken when its bool parameter has its value.
    /// </summary>
    public class RuntimeAnimatorController
    {
        public AnimatorState[] states;
        public (string from, string to, string parameter, bool value)[] transitions = { };
    }

    public struct AnimatorStateInfo
    {
        public float normalizedTime;
    }

    public abstract class StateMachineBehaviour : Object
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }
    }

    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        private Dictionary<string, bool> _bools = new Dictionary<string, bool>();
        private Dictionary<AnimatorState, StateMachineBehaviour[]> _behaviours = new Dictionary<AnimatorState, StateMachineBehaviour[]>();
        private AnimatorState _state;
        private float _time;
        private bool _ended;

        /// <summary>
        /// The current state's name, for the host.
        /// </summary>
        public string stateName => _state?.name;

        public void SetBool(string name, bool value)
        {
            _bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return _bools.TryGetValue(name, out bool v) && v;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { normalizedTime = _time / _state.length };
        }

        private StateMachineBehaviour[] Behaviours()
        {
            if (!_behaviours.TryGetValue(_state, out var list))
                _behaviours[_state] = list = _state.behaviours.Select(t => (StateMachineBehaviour)Activator.CreateInstance(t)).ToArray();
            return list;
        }

        private void Enter(AnimatorState state)
        {
            _state = state;
            _time = 0;
            _ended = false;
            foreach (var b in Behaviours())
                b.OnStateEnter(this, GetCurrentAnimatorStateInfo(0), 0);
        }

        /// <summary>
        /// Updates the current state's behaviours, then takes the first transition whose parameter has its value.
        /// </summary>
        internal void Step()
        {
            if (_state == null)
                Enter(runtimeAnimatorController.states[0]);
            _time += Time.deltaTime;
            foreach (var b in Behaviours())
                b.OnStateUpdate(this, GetCurrentAnimatorStateInfo(0), 0);
            if (!_ended && _state.endEvent != null && _time >= _state.length)
            {
                _ended = true;
                Engine.Send(gameObject, _state.endEvent);
            }
            foreach (var t in runtimeAnimatorController.transitions)
            {
                if (t.from == _state.name && GetBool(t.parameter) == t.value)
                {
                    foreach (var b in Behaviours())
                        b.OnStateExit(this, GetCurrentAnimatorStateInfo(0), 0);
                    Enter(runtimeAnimatorController.states.First(s => s.name == t.to));
                    break;
                }
            }
        }
    }
}
