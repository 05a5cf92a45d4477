/*
 * Each frame, copies this object's GUILabel text into displayName, swapping in the label's
 * localizedText entry for that text when it is non-empty, and then activates displayName's object.
 */
using UnityEngine;
using PixelCrushers.DialogueSystem.UnityGUI;

class ActorNameLocalize : MonoBehaviour {
	public GUILabel displayName;
	protected GUILabel actorName;
	protected string localizeName;
	// Use this for initialization
	void Start () {
		actorName = gameObject.GetComponent<GUILabel>();
		Localize();
	}
	
	// Update is called once per frame
	void Update () {
		Localize();
	}

	void Localize() {
		if(displayName != null && actorName != null && actorName.text != string.Empty) {
			// The raw label text is the lookup key, and an empty or null result falls back to that
			// raw text.
			localizeName = actorName.localizedText[actorName.text];
			if(localizeName != null && localizeName.Length > 0) {
				displayName.text = localizeName;
			} else {
				displayName.text = actorName.text;
			}
			displayName.gameObject.SetActive(true);
		}
	}
}
