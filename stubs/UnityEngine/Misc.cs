// Stands in for the Unity engine: Debug (to standard output), the immediate-mode GUI, GL, Network, attributes and small enums.
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }

        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }

        public static void LogError(object message) { Console.WriteLine("Error: " + message); }

        public static void LogException(Exception exception) { Console.WriteLine("Exception: " + exception); }
    }

    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    [Serializable]
    public class GUIStyleState
    {
        public Color textColor = Color.black;
    }

    [Serializable]
    public class GUIStyle
    {
        public int fontSize;
        public TextAnchor alignment;
        public GUIStyleState normal = new GUIStyleState();
    }

    // Nothing is drawn here: what an OnGUI puts on the screen (labels, buttons) is kept for the host, which lists the
    // last frame's and may press one of its buttons; that button returns true once, in the next OnGUI.
    public static class GUI
    {
        internal static readonly List<string> drawing = new List<string>();
        // The last frame's: "[text]" for a button, else a label's text.
        internal static string[] drawn = new string[0];
        internal static string pressed;

        internal static void EndFrame()
        {
            drawn = drawing.ToArray();
            drawing.Clear();
            pressed = null;
        }

        public static void Label(Rect position, string text)
        {
            if (!string.IsNullOrEmpty(text))
                drawing.Add(text);
        }

        public static void Label(Rect position, string text, GUIStyle style) { Label(position, text); }

        public static bool Button(Rect position, string text)
        {
            drawing.Add("[" + text + "]");
            if (pressed != text)
                return false;
            pressed = null;
            return true;
        }
    }

    public static class GL
    {
        // Nothing is rendered, so there is no buffer to clear.
        public static void Clear(bool clearDepth, bool clearColor, Color backgroundColor) { }
    }

    public struct NetworkPlayer
    {
        // This machine's first IPv4 address (read from the interfaces, no traffic), else the loopback one.
        public string ipAddress
        {
            get
            {
                foreach (var ni in NetworkInterface.GetAllNetworkInterfaces())
                    if (ni.OperationalStatus == OperationalStatus.Up && ni.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                        foreach (var a in ni.GetIPProperties().UnicastAddresses)
                            if (a.Address.AddressFamily == AddressFamily.InterNetwork)
                                return a.Address.ToString();
                return "127.0.0.1";
            }
        }
    }

    public static class Network
    {
        public static NetworkPlayer player { get { return new NetworkPlayer(); } }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;

        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }
}
