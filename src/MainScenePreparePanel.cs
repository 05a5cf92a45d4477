/*
 * Panel whose back button hides its own game object.
 */
using UnityEngine;


public class MainScenePreparePanel : MonoBehaviour {
	public void RefreshView() {
	}

	public void OnBackBtnClick() {
        gameObject.SetActive(false);
    }

    public void OnStartGameClick() {

    }
}
