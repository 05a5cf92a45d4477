/*
 * Runs the boss arrival: it plays the floor-broken sound on start and shows fxObj one second
 * later. A click loads the next level, and the callback passed to GotoLevel destroys this object
 * and clears the stored boss position.
 */
using System.Collections;
using UnityEngine;

public class BossEntry : MonoBehaviour {
	public GameObject fxObj;
	private void Awake() {
		this.fxObj.SetActive(false);
	}
	private void Start() {
		Singleton2Mono<AudioManager>.GetInstance().PlayFloorBrokenSound();
		base.StartCoroutine(this.DelayMethod());
	}
	
	private IEnumerator DelayMethod() {
		yield return new WaitForSeconds(1f);
		this.fxObj.SetActive(true);
	}
	/// <summary>
	/// Turns the cell at (row, col) into a chasm by opening the mask there, drowning its items,
	/// spawning chasm terrain and removing the cell from the usable grid list.
	/// </summary>
	private void Disappear(int row, int col) {
		MaskControl.instance.OpenGrid(row, col, new Vector2[0]);
		Vector2 vector = new Vector3(row, col);
		DisappearinglScene.DrownItems(vector);
		InteractivePool.GenerateTerrain(vector, TerrainType.eChasm, true);
		GameData.usableGridList.Remove(vector);
	}
	
	private void OnClick() {
		DiabloScene.GotoLevel(GameData.curLvlPoint + 1, delegate {
			NGUITools.Destroy(base.gameObject);
			GameData.bossPosition = null;
		});
	}
}
