/*
 * Tests the player's car by setting the static input axes and buttons, stepping the engine by
 * frames or timed runs, and checking the body, meters, texts and spawned copies; inputs stay set
 * until changed.
 */
using UnityEngine;
using Xunit;

// Jobs 4, 5, 8, 10, 12 and 13: the player's car.
public class PlayerTests : SceneTest {
	[Fact]
	public void DrivingBuildsMomentumTurnsCoastsAndNeedsFuel () {
		GameObject p = Player ();
		VehicleMovement move = p.GetComponent<VehicleMovement> ();
		Rigidbody body = p.GetComponent<Rigidbody> ();
		Input.axes ["Vertical"] = 1;
		Engine.Frame ();
		// One frame of throttle gives only half a unit of momentum, so speed ramps up.
		Assert.Equal (0.5f, move.momentumX);
		Engine.Run (1);
		Assert.Equal (new Vector3 (0, 0, 10), body.velocity);
		Assert.InRange (p.transform.position.z, 7, 10);
		Input.axes ["Vertical"] = 0;
		Input.axes ["Horizontal"] = 1;
		Engine.Run (1);
		Assert.True (p.transform.forward.x > 0.9f);
		Input.axes ["Horizontal"] = 0;
		Engine.Run (1);
		// With both axes released, one second is enough for momentum to fall to zero.
		Assert.Equal (new Vector3 (0, 0, 0), body.velocity);
		Assert.False (move.isDriving);
		p.GetComponent<PlayerMeters> ().fuel = 0;
		Input.axes ["Vertical"] = 1;
		Engine.Run (0.5f);
		Assert.Equal (new Vector3 (0, 0, 0), body.velocity);
	}

	[Fact]
	public void FuelBurnsOnlyWhileDrivingAndStopsAtZero () {
		PlayerMeters meters = Player ().GetComponent<PlayerMeters> ();
		meters.fuel = 2;
		Engine.Run (1.5f);
		// Nothing burned while idle; one second of driving then burns exactly one unit.
		Assert.Equal ("2", meters.fuelText.text);
		Input.axes ["Vertical"] = 1;
		Engine.Run (1);
		Assert.Equal (1, meters.fuel);
		Assert.Equal ("1", meters.fuelText.text);
		// Three seconds would need 3 fuel but only 1 is left, so the value stops at 0.
		Engine.Run (3);
		Assert.Equal (0, meters.fuel);
		Assert.Equal ("0", meters.fuelText.text);
	}

	[Fact]
	public void LeftButtonFiresAlongTheGunAtMostOncePerFireRate () {
		Health health = Player ().GetComponent<Health> ();
		Input.mousePosition = new Vector3 (1000, 1000, 0);
		Input.buttons [0] = true;
		Engine.Frame ();
		Assert.Equal (1, Count ("bullet"));
		Engine.Run (1);
		// Only one more bullet in a full second of holding bounds how often the gun can fire.
		Assert.Equal (2, Count ("bullet"));
		GameObject bullet = Engine.objects.Find (o => o.name == "bullet" && !o.prefab);
		Assert.Equal (health.myShooting.transform.forward * 40, bullet.GetComponent<Rigidbody> ().velocity);
	}

	[Fact]
	public void HitsTakeHealthThenRecoverAndLowHealthTrailsFadingSmoke () {
		Health health = Player ().GetComponent<Health> ();
		Engine.Frame ();
		Assert.Equal ("100", health.pHealthText.text);
		health.LoseHealth (85, new Vector3 (0, 0, 0));
		health.LoseHealth (10, new Vector3 (0, 0, 0));
		Assert.Equal ("15", health.pHealthText.text);
		Engine.Run (0.6f);
		health.LoseHealth (5, new Vector3 (0, 0, 0));
		Assert.Equal ("10", health.pHealthText.text);
		Assert.InRange (Count ("smoke"), 5, 8);
		GameObject puff = Engine.objects.Find (o => o.name == "smoke" && !o.prefab);
		Vector3 pos = puff.transform.position;
		Vector3 scale = puff.transform.localScale;
		float alpha = puff.GetComponent<MeshRenderer> ().material.color.a;
		// Within one frame each puff rises, grows and fades.
		Engine.Frame ();
		Assert.True (puff.transform.position.y > pos.y);
		Assert.True (puff.transform.localScale.x > scale.x);
		Assert.True (puff.GetComponent<MeshRenderer> ().material.color.a < alpha);
	}

	[Fact]
	public void PlayerDeathStopsTheCarExplodesAndReloadsTheScene () {
		GameObject p = Player ();
		Health health = p.GetComponent<Health> ();
		int loads = 0;
		// A counter in place of scene 0's loader makes the reload visible without leaving the
		// test.
		UnityEngine.SceneManagement.SceneManager.scenes [0] = () => loads++;
		Engine.Frame ();
		health.LoseHealth (100, new Vector3 (0, 0, -1));
		Engine.Frame ();
		Assert.Null (p.GetComponent<VehicleMovement> ());
		Assert.True (health.myShooting == null);
		Assert.True (Count ("explosion") > 0);
		// The reload lands between 1.9 and 2.1 s after death and clears the world.
		Engine.Run (1.9f);
		Assert.Equal (0, loads);
		Engine.Run (0.2f);
		Assert.Equal (1, loads);
		Assert.Empty (Engine.objects);
	}

	[Fact]
	public void RightButtonRepairsForFiveFuelOncePerHealRateAndStopsSmoke () {
		GameObject p = Player ();
		Health health = p.GetComponent<Health> ();
		PlayerMeters meters = p.GetComponent<PlayerMeters> ();
		meters.fuel = 20;
		Engine.Frame ();
		health.LoseHealth (85, new Vector3 (0, 0, 0));
		Engine.Run (0.6f);
		// 85 damage leaves 15; a second of repairing gives health 25 for fuel 20 - 5 = 15.
		Input.buttons [1] = true;
		Engine.Run (1);
		Assert.Equal (25, health.mHealth);
		Assert.Equal ("25", health.pHealthText.text);
		Assert.Equal ("15", meters.fuelText.text);
		int puffs = Count ("smoke");
		// Another half second gives a second repair (35 health, 10 fuel) and no extra smoke.
		Engine.Run (0.5f);
		Assert.Equal (35, health.mHealth);
		Assert.Equal (10, meters.fuel);
		Assert.True (Count ("smoke") <= puffs);
	}
}
