/*
 * Breaking-floor terrain. In the downthrow mode it moves onto its matching floor tile, takes that
 * tile's sprite depth, lets its animation destroy itself, and hides the tile shortly after. In any
 * other mode it stays where it is, keeps its animation, and picks one of two animation prefixes.
 * Both paths then run the base start and play the floor-breaking sound.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CommunityExpress;

public class FloorBroken : TerrainItem
{
    private GameObject mGridObj;
    public UISpriteAnimation spriteAni;
    public SpriteAnimationAutoDestroy autoDestroy;

    protected override void Start()
    {
        if (GameData.mode == GameMode.eDownthrow)
        {
            // The name is built the same way as TileGrid.GetGridObjName, so the tile at row 3,
            // column 4 is found as grid_34.
            mGridObj = GameObject.Find("grid_" + ((int)MatrixPos.x).ToString() + ((int)MatrixPos.y).ToString());
            if (mGridObj != null)
            {
                this.transform.parent = mGridObj.transform.parent;
                this.transform.localPosition = mGridObj.transform.localPosition;
                this.transform.localScale = Vector3.one;

				TileGrid grid = mGridObj.GetComponent<TileGrid>();
				// Copying the tile's depth draws the broken floor on the same layer as the tile it
				// replaces.
				sprite.depth = grid.gridSprite.depth;
            }
            
            autoDestroy.enabled = true;
            StartCoroutine(DelayMethod());
        }
        else
        {
            autoDestroy.enabled = false;

            // Random.Range with integers excludes the upper bound, so the prefix ends in 1 or 2.
            spriteAni.namePrefix = "floor_broken_" + UnityEngine.Random.Range(1, 3);
        }
        
        // The base start runs only after the mode-specific setup above.
        base.Start();

        Singleton2Mono<AudioManager>.GetInstance().PlayFloorBrokenSound();
    }

    private IEnumerator DelayMethod()
    {
        // After 0.6 seconds the underlying tile object is deactivated. Nothing happens if no tile
        // was found.
        yield return new WaitForSeconds(0.6f);

        if (mGridObj != null)
        {
            mGridObj.SetActive(false);
        }
    }
	
	public override void OnRightClick()
    {
		CommonTooltip.Instance.ShowHintTip(true, Localization.Get("bt_floor_broken"), Localization.Get("bt_floor_broken_detail"), Localization.Get("cm_confirm"), null, null);
	}
}
