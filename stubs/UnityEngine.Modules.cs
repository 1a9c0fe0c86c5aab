// A plain stand-in for Unity's events, UI and scenes.
using System;

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent<T0>
    {
        UnityAction<T0> calls;

        public void AddListener(UnityAction<T0> call) => calls += call;
        public void RemoveAllListeners() => calls = null;
        public void Invoke(T0 arg0) => calls?.Invoke(arg0);
    }
}

namespace UnityEngine.UI
{
    public class Slider : Component
    {
        public float minValue, maxValue = 1;
        public Events.UnityEvent<float> onValueChanged = new();
        float current;

        public float value
        {
            get => current;
            set => onValueChanged.Invoke(current = Math.Clamp(value, minValue, maxValue));
        }
    }

    public class Toggle : Component
    {
        public Events.UnityEvent<bool> onValueChanged = new();
        bool on = true;

        public bool isOn
        {
            get => on;
            set => onValueChanged.Invoke(on = value);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static int? requested;

        /// <summary>
        /// Only records the index for Program.Frame to act on, whereas Unity's LoadScene loads the
        /// scene itself.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex) => requested = sceneBuildIndex;
    }
}
