// Stand-in for PixelCrushers.DialogueSystem.UnityGUI.UnityDialogueUI: shows the line, the speaker, the continue button and a button for each response, and passes the player's choice on.
using System.Collections.Generic;
using UnityEngine;

namespace PixelCrushers.DialogueSystem.UnityGUI
{
    public class UnityDialogueUI : MonoBehaviour
    {
        public bool isOpen;
        /// <summary>The line shown, or null.</summary>
        public Subtitle subtitle;
        public bool isContinueButtonVisible;
        /// <summary>The responses offered, or null.</summary>
        public Response[] responses;
        public string alert;
        float alertHideTime;
        public readonly List<int> qteIndicators = new List<int>();
        public Texture2D pcPortrait;
        public string pcPortraitName;
        /// <summary>The panel's controls: the speaker's name, the line, the continue button; a response
        /// button each (response1, response2 ...) is made under the panel while responses are offered.</summary>
        public GUILabel portraitName;
        public GUILabel subtitleLine;
        public GUIButton continueButton;
        readonly List<GUIButton> responseButtons = new List<GUIButton>();

        public virtual void Awake()
        {
            continueButton.target = this;
            Refresh();
        }

        // Shows the controls as the state stands.
        void Refresh()
        {
            portraitName.text = subtitle != null ? subtitle.speakerName : string.Empty;
            subtitleLine.text = subtitle != null ? subtitle.text : string.Empty;
            portraitName.gameObject.SetActive(subtitle != null);
            subtitleLine.gameObject.SetActive(subtitle != null);
            continueButton.gameObject.SetActive(isContinueButtonVisible);
        }

        public virtual void Start() { }

        /// <summary>Hides the alert once its time is up.</summary>
        public virtual void Update()
        {
            if (alert != null && Time.time >= alertHideTime) HideAlert();
        }

        public virtual void Open()
        {
            isOpen = true;
        }

        public virtual void Close()
        {
            HideResponses();
            subtitle = null;
            isContinueButtonVisible = false;
            isOpen = false;
            Refresh();
        }

        public virtual void ShowSubtitle(Subtitle subtitle)
        {
            SetSubtitle(subtitle, true);
        }

        public virtual void HideSubtitle(Subtitle subtitle)
        {
            SetSubtitle(subtitle, false);
        }

        protected virtual void SetSubtitle(Subtitle subtitle, bool value)
        {
            if (value)
            {
                this.subtitle = subtitle;
                isContinueButtonVisible = true;
            }
            else if (this.subtitle == subtitle)
            {
                this.subtitle = null;
                isContinueButtonVisible = false;
            }
            Refresh();
        }

        public virtual void HideContinueButton(Subtitle subtitle)
        {
            isContinueButtonVisible = false;
            Refresh();
        }

        /// <summary>Shows the responses under the line; they wait for OnClick (no time-out is kept).</summary>
        public virtual void ShowResponses(Subtitle subtitle, Response[] responses, float timeout)
        {
            this.subtitle = subtitle;
            this.responses = responses;
            isContinueButtonVisible = false;
            Refresh();
            for (int i = 0; i < responses.Length; i++)
            {
                GUIButton button = new GameObject("response" + (i + 1)).AddComponent<GUIButton>();
                button.transform.parent = transform;
                button.text = responses[i].text;
                button.data = responses[i];
                button.target = this;
                responseButtons.Add(button);
            }
        }

        public virtual void HideResponses()
        {
            responses = null;
            foreach (GUIButton button in responseButtons)
            {
                DestroyImmediate(button.gameObject);
            }
            responseButtons.Clear();
        }

        public virtual void ShowAlert(string message, float duration)
        {
            alert = message;
            alertHideTime = Time.time + duration;
        }

        public virtual void HideAlert()
        {
            alert = null;
        }

        public virtual void ShowQTEIndicator(int index)
        {
            if (!qteIndicators.Contains(index)) qteIndicators.Add(index);
        }

        public virtual void HideQTEIndicator(int index)
        {
            qteIndicators.Remove(index);
        }

        public virtual void SetPCPortrait(Texture2D portraitTexture, string portraitName)
        {
            pcPortrait = portraitTexture;
            pcPortraitName = portraitName;
        }

        /// <summary>A response button was clicked: its data is the Response picked.</summary>
        public virtual void OnClick(object data)
        {
            Response response = data as Response;
            if (response != null) DialogueManager.Instance.Choose(response);
        }

        /// <summary>The continue button was clicked.</summary>
        public virtual void OnContinue()
        {
            DialogueManager.Instance.Continue();
        }
    }
}
