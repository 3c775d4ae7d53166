// Stand-in for the engine's animation system: the Animator keeps its parameters; there are no
// states, so no state is ever current and no StateMachineBehaviour is ever called.
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        public bool IsName(string name)
        {
            return false;
        }
    }

    public class Animator : Behaviour
    {
        // Parameter values are run-time state, kept outside the instance's fields so that a copy
        // made by Instantiate starts with none. Triggers are bools that stay set, since no
        // transition ever consumes them.
        private sealed class Parameters
        {
            internal readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
            internal readonly Dictionary<string, float> floats = new Dictionary<string, float>();
            internal readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        }

        private static readonly ConditionalWeakTable<Animator, Parameters> table = new ConditionalWeakTable<Animator, Parameters>();

        private Dictionary<string, bool> bools { get { return table.GetOrCreateValue(this).bools; } }
        private Dictionary<string, float> floats { get { return table.GetOrCreateValue(this).floats; } }
        private Dictionary<string, int> ints { get { return table.GetOrCreateValue(this).ints; } }

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            bool value;
            return bools.TryGetValue(name, out value) && value;
        }

        public void SetTrigger(string name)
        {
            bools[name] = true;
        }

        public void SetFloat(string name, float value)
        {
            floats[name] = value;
        }

        // Damped: moves the kept value toward the target by deltaTime / dampTime of the gap.
        public void SetFloat(string name, float value, float dampTime, float deltaTime)
        {
            if (dampTime <= 0f)
            {
                floats[name] = value;
                return;
            }
            float current = GetFloat(name);
            floats[name] = current + (value - current) * Mathf.Clamp01(deltaTime / dampTime);
        }

        public float GetFloat(string name)
        {
            float value;
            return floats.TryGetValue(name, out value) ? value : 0f;
        }

        public void SetInteger(string name, int value)
        {
            ints[name] = value;
        }

        public int GetInteger(string name)
        {
            int value;
            return ints.TryGetValue(name, out value) ? value : 0;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo();
        }
    }

    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }
    }
}
