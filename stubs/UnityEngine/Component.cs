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

        public string tag { get { return m_GO.tag; } set { m_GO.tag = value; } }

        public bool CompareTag(string t) { return m_GO.tag == t; }

        // Engine components that act when they wake (ParticleSystem plays on awake).
        internal virtual void Awoken() { }

        public Component GetComponent(Type type) { return m_GO.GetComponent(type); }

        public T GetComponent<T>() { return m_GO.GetComponent<T>(); }

        public Component GetComponent(string type) { return m_GO.GetComponent(type); }

        public Component[] GetComponents(Type type) { return m_GO.GetComponents(type); }

        public T[] GetComponents<T>() { return m_GO.GetComponents<T>(); }

        public Component GetComponentInChildren(Type type) { return m_GO.GetComponentInChildren(type); }

        public T GetComponentInChildren<T>() { return m_GO.GetComponentInChildren<T>(); }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) { return m_GO.GetComponentsInChildren(type, includeInactive); }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return m_GO.GetComponentsInChildren<T>(includeInactive); }

        public T GetComponentInParent<T>() { return m_GO.GetComponentInParent<T>(); }

        public void SendMessage(string methodName) { m_GO.SendMessage(methodName); }

        public void SendMessage(string methodName, object value) { m_GO.SendMessage(methodName, value); }

        public void SendMessage(string methodName, SendMessageOptions options) { m_GO.SendMessage(methodName, options); }

        public void SendMessage(string methodName, object value, SendMessageOptions options) { m_GO.SendMessage(methodName, value, options); }

        public void BroadcastMessage(string methodName) { m_GO.BroadcastMessage(methodName); }

        public void BroadcastMessage(string methodName, object parameter) { m_GO.BroadcastMessage(methodName, parameter); }

        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options) { m_GO.BroadcastMessage(methodName, parameter, options); }

        public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            m_GO.SendMessageUpwards(methodName, value, options);
        }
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

        public bool isActiveAndEnabled { get { return m_Enabled && m_GO.activeInHierarchy; } }
    }
}
