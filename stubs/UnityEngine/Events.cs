// Stand-in for the Unity engine's UnityEvent and UnityAction types: listeners added, removed and invoked.
namespace UnityEngine.Events
{
    /// <summary>
    /// Each UnityEvent here keeps only listeners added in code, in one multicast delegate called in
    /// adding order; Unity's persistent Inspector listeners are absent.
    /// </summary>
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public class UnityEvent
    {
        private UnityAction calls;

        public void AddListener(UnityAction call)
        {
            calls += call;
        }

        public void RemoveListener(UnityAction call)
        {
            calls -= call;
        }

        public void Invoke()
        {
            if (calls != null)
            {
                calls();
            }
        }
    }

    public class UnityEvent<T0>
    {
        private UnityAction<T0> calls;

        public void AddListener(UnityAction<T0> call)
        {
            calls += call;
        }

        public void RemoveListener(UnityAction<T0> call)
        {
            calls -= call;
        }

        public void Invoke(T0 arg0)
        {
            if (calls != null)
            {
                calls(arg0);
            }
        }
    }

    public class UnityEvent<T0, T1>
    {
        private UnityAction<T0, T1> calls;

        public void AddListener(UnityAction<T0, T1> call)
        {
            calls += call;
        }

        public void RemoveListener(UnityAction<T0, T1> call)
        {
            calls -= call;
        }

        public void Invoke(T0 arg0, T1 arg1)
        {
            if (calls != null)
            {
                calls(arg0, arg1);
            }
        }
    }
}
