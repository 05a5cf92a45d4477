/*
 * Shows a text toast that hides itself after a delay, placed at the centre in the "main" scene and
 * slightly offset elsewhere.
 */
using UnityEngine;
using System.Collections;

public class CommonToolTipToast : MonoBehaviour {
	
	public UILabel label;
	public int maxWidth = 316;

    public void Show(string toast, float delay)
    {
        gameObject.SetActive(true);
		if (Application.loadedLevelName == "main")
		{
	        gameObject.transform.localPosition = Vector3.zero;
		}
		else
		{
	        gameObject.transform.localPosition = new Vector3(-40,8,0);
		}

		// ResizeFreely first lets the label take the text's natural width; only when that is wider
		// than maxWidth (316 by default) is the width fixed and the text wrapped by growing the
		// height instead.
		label.overflowMethod = UILabel.Overflow.ResizeFreely;

        label.text = toast;
        if (label.width > maxWidth)
        {
            label.overflowMethod = UILabel.Overflow.ResizeHeight;
            label.width = maxWidth;
            label.MakePixelPerfect();
        }
        // An earlier toast's timer is stopped, so only the newest toast's timer hides it.
        StopAllCoroutines();
        StartCoroutine(DelayMethod(delay));
    }

    private IEnumerator DelayMethod(float delay)
    {
        yield return new WaitForSeconds(delay);
        gameObject.SetActive(false);
    }
}
