using UnityEngine;

/// <summary>
/// MonoBehaviour singleton: GetInstance finds the one live T, or makes it on a new GameObject.
/// Scenes register themselves with SetIntance in Awake.
/// </summary>
public class Singleton2Mono<T> : MonoBehaviour
{
	private static T mInstance;

	public static T GetInstance()
	{
		if ((mInstance as Object) == null)
		{
			mInstance = (T)(object)Object.FindObjectOfType(typeof(T));
			if ((mInstance as Object) == null)
			{
				GameObject go = new GameObject(typeof(T).Name);
				mInstance = (T)(object)go.AddComponent(typeof(T));
			}
		}
		return mInstance;
	}

	public static void SetIntance(T instance)
	{
		mInstance = instance;
	}
}
