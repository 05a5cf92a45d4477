// Stands in for the Unity engine: Component (a part of a GameObject) and Behaviour (one that can be enabled).
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_GO;
        internal bool m_Awoken;

        public GameObject gameObject { get { return m_GO; } }

        public Transform transform { get { return m_GO.transform; } }

        // Engine components that act when they wake (ParticleSystem plays on awake).
        internal virtual void Awoken() { }

        public T GetComponent<T>() { return m_GO.GetComponent<T>(); }

        public T[] GetComponents<T>() { return m_GO.GetComponents<T>(); }

        public T GetComponentInChildren<T>() { return m_GO.GetComponentInChildren<T>(); }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return m_GO.GetComponentsInChildren<T>(includeInactive); }

        public void SendMessage(string methodName) { m_GO.SendMessage(methodName); }

        public void SendMessage(string methodName, SendMessageOptions options) { m_GO.SendMessage(methodName, options); }
    }

    public class Behaviour : Component
    {
        [SerializeField] internal bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value)
                    return;
                m_Enabled = value;
                if (m_Awoken && m_GO.activeInHierarchy && this is MonoBehaviour)
                    Engine.Call(this, value ? "OnEnable" : "OnDisable");
            }
        }
    }
}
