/*
 * Sends a click, while the component is enabled, to the public parameterless method of this
 * object's own runtime type named in clickMethodName, found by reflection, then plays clickAudio;
 * curBtn keeps the last button clicked.
 */
using System.Reflection;
using UnityEngine;

public class CommonClickButton : ObjectBase
{
    public static CommonClickButton curBtn = null;

	public string clickMethodName;
	public AudioClip clickAudio;

    protected override void OnClick()
    {
        if (enabled)
        {
			curBtn = this;
            if (clickMethodName != null && clickMethodName.Length > 0)
            {
                System.Type type = this.GetType();
                MethodInfo m = type.GetMethod(clickMethodName);
                if (m != null) {
					m.Invoke(this, null);
				}
            }
			
			if (clickAudio != null) {
				AudioManager.GetInstance().PlaySoundFx(clickAudio, 1f, false);
			}
        }
    }
}
