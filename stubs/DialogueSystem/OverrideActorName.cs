// Stand-in for PixelCrushers.DialogueSystem.OverrideActorName: the name shown for the GameObject that speaks.
using UnityEngine;

namespace PixelCrushers.DialogueSystem
{
    public class OverrideActorName : MonoBehaviour
    {
        public string overrideName;
    }
}
