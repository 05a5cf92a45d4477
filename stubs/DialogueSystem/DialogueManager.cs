// Stand-in for PixelCrushers.DialogueSystem.DialogueManager: the conversations of Dialogues.json and the Dialogue Manager in the scene.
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
        /// <summary>The language the Dialogue System took from its Dialogue Manager when that woke ("" the default).</summary>
        internal static string language = string.Empty;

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
            if (instance == null)
            {
                instance = controller;
                language = controller.displaySettings.localizationSettings.language;
            }
        }

        /// <summary>Dialogues.json: { "title": [ {"id", "actor", "text", "script", "links"}, ... ], ... }; its "actors" part
        /// holds the speakers' names, {"actor", "text", "zh-CHS"} each.</summary>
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

        /// <summary>The observer belongs to the Dialogue Manager and goes with it.</summary>
        public static void AddLuaObserver(string luaExpression, LuaWatchFrequency frequency, LuaChangedDelegate luaChangedHandler)
        {
            Instance.observers.Add(new LuaWatchItem(luaExpression, frequency, luaChangedHandler));
        }
    }
}
