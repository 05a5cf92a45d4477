// Stand-in for PixelCrushers.DialogueSystem.LuaWatchFrequency: when a Lua observer is checked.
namespace PixelCrushers.DialogueSystem
{
    public enum LuaWatchFrequency
    {
        EveryUpdate,
        EveryDialogueEntry,
        EndOfConversation
    }
}
