using UnityEngine;

/// <summary>
/// The item view panel that BackpackItemViewButtons close.
/// </summary>
public class BackpackItemViewInit : MonoBehaviour
{
}
