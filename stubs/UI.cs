// Stands in for the Unity engine's UnityEngine.Events and UnityEngine.UI and for TextMeshPro's
// TMPro: the members that the quiz scripts, the console player and the tests call.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        UnityAction listeners;

        public void AddListener(UnityAction call) => listeners += call;
        public void Invoke() => listeners?.Invoke();
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Button : MonoBehaviour
    {
        public UnityEvent onClick { get; } = new UnityEvent();
    }

    public class ToggleGroup : MonoBehaviour
    {
        internal readonly List<Toggle> toggles = new List<Toggle>();

        public void SetAllTogglesOff()
        {
            foreach (Toggle toggle in toggles) toggle.isOn = false;
        }
    }

    public class Toggle : MonoBehaviour
    {
        ToggleGroup m_Group;
        bool m_IsOn;

        public ToggleGroup group
        {
            get => m_Group;
            set
            {
                m_Group?.toggles.Remove(this);
                m_Group = value;
                value?.toggles.Add(this);
            }
        }

        // Switching one toggle of a group on switches the others off.
        public bool isOn
        {
            get => m_IsOn;
            set
            {
                m_IsOn = value;
                if (value && m_Group != null)
                    foreach (Toggle other in m_Group.toggles)
                        if (other != this) other.m_IsOn = false;
            }
        }
    }

    public static class LayoutRebuilder
    {
        // Without a screen there is nothing to lay out: rows stand in the order they were added.
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot) { }
    }
}

namespace TMPro
{
    using UnityEngine;

    public class TMP_Text : MonoBehaviour
    {
        public string text = "";
    }

    public class TMP_InputField : MonoBehaviour
    {
        public string text = "";
    }
}
