// Stand-in for PixelCrushers.DialogueSystem.DialogueManager: the conversations of Dialogues.json, the running one and the Lua observers.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace PixelCrushers.DialogueSystem
{
    public static class DialogueManager
    {
        static DialogueSystemController instance;
        static Dictionary<string, List<DialogueEntry>> conversations;
        static readonly List<LuaWatchItem> observers = new List<LuaWatchItem>();

        /// <summary>The Dialogue Manager in the scene; one is made if there is none.</summary>
        public static DialogueSystemController Instance
        {
            get
            {
                if (instance == null) instance = Object.FindObjectOfType<DialogueSystemController>();
                if (instance == null) instance = new GameObject("Dialogue Manager").AddComponent<DialogueSystemController>();
                return instance;
            }
        }

        /// <summary>The first Dialogue Manager to wake is the one used.</summary>
        internal static void Register(DialogueSystemController controller)
        {
            if (instance == null) instance = controller;
        }

        /// <summary>Dialogues.json: { "title": [ {"id", "actor", "text", "script", "links"}, ... ], ... }.</summary>
        internal static Dictionary<string, List<DialogueEntry>> Conversations
        {
            get
            {
                if (conversations == null)
                {
                    string path = Application.dataPath + "/Dialogues.json";
                    conversations = new Dictionary<string, List<DialogueEntry>>();
                    if (File.Exists(path))
                    {
                        JsonSerializerOptions options = new JsonSerializerOptions { PropertyNamingPolicy = JsonNamingPolicy.CamelCase };
                        conversations = JsonSerializer.Deserialize<Dictionary<string, List<DialogueEntry>>>(File.ReadAllText(path), options);
                    }
                    else
                    {
                        Debug.LogWarning("Dialogue System: no dialogue database at " + path);
                    }
                }
                return conversations;
            }
        }

        public static void StartConversation(string title, Transform actor, Transform conversant)
        {
            Instance.StartConversation(title, actor, conversant);
        }

        public static void AddLuaObserver(string luaExpression, LuaWatchFrequency frequency, LuaChangedDelegate luaChangedHandler)
        {
            observers.Add(new LuaWatchItem(luaExpression, frequency, luaChangedHandler));
        }

        internal static void NotifyObservers(LuaWatchFrequency frequency)
        {
            foreach (LuaWatchItem item in observers.ToArray())
            {
                if (item.frequency == frequency) item.Check();
            }
        }
    }
}
