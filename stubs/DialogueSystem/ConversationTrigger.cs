// Stand-in for PixelCrushers.DialogueSystem.ConversationTrigger: starts its conversation, with this object as conversant, when it starts.
using UnityEngine;

namespace PixelCrushers.DialogueSystem
{
    public class ConversationTrigger : MonoBehaviour
    {
        public string conversation;

        void Start()
        {
            if (!string.IsNullOrEmpty(conversation))
            {
                DialogueManager.StartConversation(conversation, null, transform);
            }
        }
    }
}
