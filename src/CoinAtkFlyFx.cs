/*
 * When the flying coin effect ends, it forces the hurt debuff on a Target that is still alive and
 * then deals dmg to it.
 */
using UnityEngine;

public class CoinAtkFlyFx : PositionFxBase {
	public int dmg;
	protected override void EndWork () {
		base.EndWork();
		if(Target != null && Target.state != ActorState.eDied) {
			Target.SetDebuffState(ActorDebuffState.eForceBeHurted, true);
			Target.SetBeHurted(dmg, false, true);
		}
	}
}
