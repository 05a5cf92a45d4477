using UnityEngine;

/// <summary>
/// The main menu's first panel (its buttons are MainViewButtons); MainScene hides it while another
/// panel is shown.
/// </summary>
public class MainSceneMainPanel : MonoBehaviour
{
}
