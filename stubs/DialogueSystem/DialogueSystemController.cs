// Stand-in for PixelCrushers.DialogueSystem.DialogueSystemController: plays a conversation entry by entry through its dialogue UI.
using System.Collections.Generic;
using System.Linq;
using PixelCrushers.DialogueSystem.UnityGUI;
using UnityEngine;

namespace PixelCrushers.DialogueSystem
{
    public class DialogueSystemController : MonoBehaviour
    {
        public DisplaySettings displaySettings = new DisplaySettings();
        UnityDialogueUI dialogueUI;
        List<DialogueEntry> entries;
        DialogueEntry current;
        Subtitle subtitle;
        string actorName;
        string conversantName;
        internal readonly List<LuaWatchItem> observers = new List<LuaWatchItem>();

        /// <summary>The UI on this object; the game's dispatcher expects the NGUI one, so that is added if there is none.</summary>
        public UnityDialogueUI DialogueUI
        {
            get
            {
                if (dialogueUI == null) dialogueUI = GetComponent<UnityDialogueUI>();
                if (dialogueUI == null) dialogueUI = gameObject.AddComponent<NGUI.NGUIDialogueUI>();
                return dialogueUI;
            }
            set { dialogueUI = value; }
        }

        void Awake()
        {
            // A controller that wakes later stays in the scene unused here, whereas the Dialogue
            // System's own controller destroys such a duplicate when only one instance is allowed.
            DialogueManager.Register(this);
        }

        void Update()
        {
            NotifyObservers(LuaWatchFrequency.EveryUpdate);
        }

        public void StartConversation(string title, Transform actor, Transform conversant)
        {
            if (!DialogueManager.Conversations.TryGetValue(title, out entries) || entries.Count == 0)
            {
                Debug.LogWarning("Dialogue System: conversation '" + title + "' not found");
                return;
            }
            actorName = NameOf(actor, "Player");
            conversantName = NameOf(conversant, "NPC");
            DialogueUI.Open();
            Play(entries[0]);
        }

        static string NameOf(Transform participant, string fallback)
        {
            if (participant == null) return fallback;
            OverrideActorName overrideName = participant.GetComponent<OverrideActorName>();
            return overrideName != null && !string.IsNullOrEmpty(overrideName.overrideName) ? overrideName.overrideName : participant.name;
        }

        /// <summary>Runs the entry's script, shows its line, and its links as responses when there are several.</summary>
        void Play(DialogueEntry entry)
        {
            current = entry;
            Language.Lua.Lua.Run(entry.Script);
            string speaker = entry.Actor == "NPC" ? conversantName : entry.Actor == "Player" ? actorName : entry.Actor;
            subtitle = new Subtitle(speaker, entry.GetText(displaySettings.localizationSettings.language), entry);
            DialogueUI.ShowSubtitle(subtitle);
            List<DialogueEntry> links = Links(entry);
            if (links.Count > 1)
            {
                string language = displaySettings.localizationSettings.language;
                DialogueUI.ShowResponses(subtitle, links.Select(link => new Response(link.GetText(language), link)).ToArray(), 0f);
            }
            NotifyObservers(LuaWatchFrequency.EveryDialogueEntry);
        }

        /// <summary>
        /// Links are followed without testing any conditions, whereas the Dialogue System drops
        /// linked entries whose Lua conditions are false.
        /// </summary>
        List<DialogueEntry> Links(DialogueEntry entry)
        {
            return entry.Links.Select(id => entries.Find(e => e.Id == id)).Where(e => e != null).ToList();
        }

        /// <summary>Goes on from a line without responses: to its one link, or to the end.</summary>
        internal void Continue()
        {
            if (current == null) return;
            List<DialogueEntry> links = Links(current);
            if (links.Count > 1) return;
            DialogueUI.HideSubtitle(subtitle);
            if (links.Count == 1) Play(links[0]);
            else StopConversation();
        }

        /// <summary>Plays the entry of the response the player picked.</summary>
        internal void Choose(Response response)
        {
            if (current == null) return;
            DialogueUI.HideResponses();
            DialogueUI.HideSubtitle(subtitle);
            Play(response.destinationEntry);
        }

        void NotifyObservers(LuaWatchFrequency frequency)
        {
            foreach (LuaWatchItem item in observers.ToArray())
            {
                if (item.frequency == frequency) item.Check();
            }
        }

        /// <summary>
        /// Ends without sending OnConversationEnd to the participants, which the Dialogue System
        /// does.
        /// </summary>
        public void StopConversation()
        {
            if (current == null) return;
            current = null;
            subtitle = null;
            DialogueUI.Close();
            NotifyObservers(LuaWatchFrequency.EndOfConversation);
        }
    }
}
