using UnityEngine;

/// <summary>
/// Placeholder component with empty Start and Update.
/// </summary>
public class MapSelect : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
	
	}
	
	// Update is called once per frame
	void Update()
	{
	
	}
}
