// Stand-in for PixelCrushers.DialogueSystem.DisplaySettings: the language the conversation lines are shown in.
namespace PixelCrushers.DialogueSystem
{
    public class DisplaySettings
    {
        public LocalizationSettings localizationSettings = new LocalizationSettings();

        public class LocalizationSettings
        {
            public string language = string.Empty;
        }
    }
}
