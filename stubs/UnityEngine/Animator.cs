// Stand-in for the game engine (not the engine itself): an animator holds one state at a set
// normalized time and a set of bools. Of the controller asset it keeps only what the scene declares:
// the start state, the bools' start values and the transitions that a bool sets off.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        internal string state;
        public float normalizedTime { get; internal set; }

        public bool IsName(string name) => state == name;
    }

    public class Animator : Component
    {
        string state = "";
        float time;
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly List<(string from, string to, string when)> transitions = new List<(string, string, string)>();

        /// <summary>The controller asset: its start state and the bools that start set.</summary>
        public Animator Controller(string startState, params string[] trueBools)
        {
            state = startState;
            foreach (var b in trueBools) bools[b] = true;
            return this;
        }

        /// <summary>The controller goes from one state to another, at its start, once the bool is set.</summary>
        public Animator Transition(string from, string to, string when)
        {
            transitions.Add((from, to, when));
            return this;
        }

        /// <summary>Holds the state at the normalized time; the layer is the only one there is.</summary>
        public void Play(string stateName, int layer, float normalizedTime)
        {
            if (stateName != state || normalizedTime != time)
                Engine.Print($"anim {gameObject.name} {stateName} {Engine.Format(normalizedTime)}");
            state = stateName;
            time = normalizedTime;
        }

        public void SetBool(string name, bool value)
        {
            if (GetBool(name) != value) Engine.Print($"anim {gameObject.name} {name}={value}");
            bools[name] = value;
        }

        public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) =>
            new AnimatorStateInfo { state = state, normalizedTime = time };

        internal void Transitions()
        {
            foreach (var (from, to, when) in transitions)
                if (state == from && GetBool(when))
                {
                    Play(to, 0, 0);
                    return;
                }
        }
    }
}
