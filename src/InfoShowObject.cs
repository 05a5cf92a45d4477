using UnityEngine;

/// <summary>
/// A floating text waiting to be shown over the board: where, what, in which colour.
/// </summary>
public class InfoShowObject
{
	public Vector3 position;
	public string text;
	public Color color;
	public bool isHeal;
	public bool isCritical;

	public InfoShowObject(Vector3 position, string text, Color color, bool isHeal, bool isCritical)
	{
		this.position = position;
		this.text = text;
		this.color = color;
		this.isHeal = isHeal;
		this.isCritical = isCritical;
	}
}
