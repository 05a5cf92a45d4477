/*
 * Holds two static lists, of toggles and of integers, with no logic of its own.
 */
using UnityEngine;
using System.Collections.Generic;

public class MapInfoPageInit : ObjectBase
{
    public static List<UIToggle> transferCheckButtons;
    public static List<int> transferCheckButtonIndex;
}
