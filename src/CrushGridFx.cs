/*
 * A grid-crush particle effect that counts as finished once its ParticleSystem, children included,
 * is no longer alive.
 */
using UnityEngine;

public class CrushGridFx : FxWorkBase {
	protected override bool CheckEnd () {
		return !GetComponent<ParticleSystem>().IsAlive(true);
	}
	protected override void EndWork () {
		base.EndWork();
	}
}
