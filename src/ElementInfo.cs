using UnityEngine;

// An element placed on the board: its cell, its mask grid and the object made for it.
public class ElementInfo
{
    public Vector2 matrixPos;
    public MaskGrid maskGrid;
    public GameObject objInst;
}
