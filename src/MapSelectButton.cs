/*
 * A CommonClickButton subtype that adds no members of its own.
 */
using UnityEngine;

public class MapSelectButton : CommonClickButton
{
}
