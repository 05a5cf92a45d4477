/*
 * MonoBehaviour holding a GodType value and the UISprite that shows it.
 */
using UnityEngine;

public class GodSelectItem : MonoBehaviour
{
    public GodType type;
    public UISprite sprite;
}
