/*
 * Scrolls the about-us text by driving a slider from 0 to 1 in a coroutine that waits scrollDelay
 * seconds and then adds scrollSpeed per second. The mShouldScroll flag ends the loop. The back
 * button shows the main panel again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class MainSceneAboutUs : MonoBehaviour {
    public MainScene mainScene;
    public UISlider slider;
    public float scrollDelay;
    public float scrollSpeed;
    private bool mShouldScroll = false;

    public void OnBackBtnClick() {
        mainScene.DismissAllPanel();
        mainScene.mainPanel.gameObject.SetActive(true);
        StopScroll();
    }

    public void StartScroll() {
        slider.value = 0;
        mShouldScroll = true;
        StartCoroutine(ScrollAboutUs());
    }

    public void StopScroll() {
        mShouldScroll = false;
        StopCoroutine(ScrollAboutUs());
    }
    private IEnumerator ScrollAboutUs() {

        // Waits scrollDelay seconds before scrolling starts.
        yield return new WaitForSeconds(scrollDelay);
        // The loop ends once the slider reaches 1 or the flag is cleared. For example, a
        // scrollSpeed of 0.1 takes about ten seconds.
        while (mShouldScroll) {
            slider.value += scrollSpeed * Time.deltaTime;
            if (slider.value >= 1) {
                mShouldScroll = false;
            }

            // Yielding 0 resumes the loop on the next frame.
            yield return 0;
        }
    }
}
