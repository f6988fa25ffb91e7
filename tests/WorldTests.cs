/*
 * Tests the scripts around the player one at a time: each builds only the objects its script
 * needs, sets its public fields, steps the engine and checks positions, text, counts, colors or
 * gravity.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Jobs 1, 3, 6, 11, 16, 17 and 19: the scene around the player.
public class WorldTests : SceneTest {
	[Fact]
	public void OpeningMessagesShowTheGoalThenTheControlsThenHide () {
		Obj ("Player");
		StartScreen start = Obj ().AddComponent<StartScreen> ();
		start.myText = Text ();
		Engine.Frame ();
		Assert.Equal ("Deliver as many\nfuel crystals as\nyou can to the\ncamp up north", start.myText.text);
		// Each message lasts about 5 s: by 5.1 s the controls show, and 5 s later the text is off.
		Engine.Run (5.1f);
		Assert.StartsWith ("WASD to move", start.myText.text);
		Assert.True (start.myText.enabled);
		Engine.Run (5);
		Assert.False (start.myText.enabled);
	}

	[Fact]
	public void SpawnerMakesACarAtItsPlaceEveryFiveToFourteenSeconds () {
		SpawnAI spawner = Obj ("Untagged", 3, 0, 7).AddComponent<SpawnAI> ();
		spawner.midWaitTime = 10;
		spawner.AICar = Prefab ("car");
		// Seeding the list with one frame's length also measures the first spawn's delay.
		List<float> times = new List<float> { Time.deltaTime };
		while (Time.time < 40) {
			int cars = Count ("car");
			Engine.Frame ();
			if (Count ("car") > cars) {
				times.Add (Time.time);
			}
		}
		Assert.True (times.Count >= 3);
		for (int i = 1; i < times.Count; i++) {
			// The bounds allow 5 to 14 s between spawns, plus a little slack for frame length.
			Assert.InRange (times [i] - times [i - 1], 4.99f, 14.05f);
		}
		Assert.All (Engine.objects.FindAll (o => o.name == "car" && !o.prefab), c => Assert.Equal (new Vector3 (3, 0, 7), c.transform.position));
	}

	[Fact]
	public void CameraSitsAboveAndBehindItsTargetFacingIt () {
		CameraMovement cam = Obj ().AddComponent<CameraMovement> ();
		cam.height = 10;
		cam.offset = 5;
		cam.rSpeed = 100;
		cam.target = Obj ("Untagged", 2, 0, 5).transform;
		Engine.Frame ();
		// Target (2, 0, 5), height 10 and offset 5 give (2, 10, 5 - 5).
		Assert.Equal (new Vector3 (2, 10, 0), cam.transform.position);
		Vector3 f = cam.transform.forward;
		Assert.Equal (0, f.x, 3);
		// Looking from there to the target runs along (0, -10, 5), which normalizes to (0, -0.894,
		// 0.447).
		Assert.Equal (-0.894f, f.y, 3);
		Assert.Equal (0.447f, f.z, 3);
	}

	[Fact]
	public void KilledEnemyDropsFuelStopsAndIsPushedAwayFromTheImpact () {
		Player ();
		GameObject enemy = Object.Instantiate (Enemy (), new Vector3 (0, 0, 20), Quaternion.identity);
		Health health = enemy.GetComponent<Health> ();
		Engine.Frame ();
		// The impact point is 2 ahead in z, so the push drives the car toward -z.
		health.LoseHealth (30, enemy.transform.position + new Vector3 (0, 0, 2));
		Engine.Frame ();
		Assert.InRange (Count ("fuel"), 4, 11);
		Assert.Null (enemy.GetComponent<AIVehicleMovement> ());
		Assert.Null (enemy.GetComponent<NavMeshAgent> ());
		Assert.True (health.myGun == null && health.myShooting == null);
		Assert.True (enemy.GetComponent<Rigidbody> ().velocity.z < -3);
		Assert.True (Count ("explosion") > 0);
	}

	[Fact]
	public void EnemyGunTurnsToThePlayerAndFiresHalfItsCooldowns () {
		Obj ("Player", 10, 1, 0);
		GameObject gun = Gun (Obj (), false);
		ShootBullets shoot = gun.GetComponent<ShootBullets> ();
		// A car whose gun starts in view is removed.
		GameObject seen = Obj ();
		Gun (seen, false).GetComponent<MeshRenderer> ().isVisible = true;
		Engine.Run (0.5f);
		Assert.True (seen == null);
		Assert.InRange (shoot.fireRate, 0.5f, 1.5f);
		Assert.True (gun.transform.forward.x > 0.99f);
		int before = Count ("bullet");
		Engine.Run (60);
		int cooldowns = (int) (60 / shoot.fireRate);
		// Firing happens on only part of the cooldowns: a 1 s rate gives 60 cooldowns, of which 12
		// to 48 may fire.
		Assert.InRange (Count ("bullet") - before, cooldowns / 5, cooldowns * 4 / 5);
	}

	[Fact]
	public void DoorRisesWhileThePlayerIsNearAndSinksWhenHeLeaves () {
		GameObject p = Obj ("Player", 0, 0, 20);
		DoorController door = Obj ().AddComponent<DoorController> ();
		door.range = 100;
		door.height = 3;
		door.mSpeed = 2;
		Engine.Run (1);
		Assert.Equal (0, door.transform.position.y);
		p.transform.position = new Vector3 (0, 0, 5);
		Engine.Run (2.5f);
		// 2.5 s is enough to climb 3, and the door halts at the top rather than passing 3.05.
		Assert.InRange (door.transform.position.y, 3, 3.05f);
		p.transform.position = new Vector3 (0, 0, 20);
		Engine.Run (2.5f);
		Assert.InRange (door.transform.position.y, -0.05f, 0);
		// Leaving while it rises, or coming back while it sinks, turns it back.
		p.transform.position = new Vector3 (0, 0, 5);
		Engine.Run (0.6f);
		p.transform.position = new Vector3 (0, 0, 20);
		// Turning back part way up, the door still settles at the bottom within two seconds.
		Engine.Run (2);
		Assert.InRange (door.transform.position.y, -0.05f, 0);
		p.transform.position = new Vector3 (0, 0, 5);
		Engine.Run (2.5f);
		p.transform.position = new Vector3 (0, 0, 20);
		Engine.Run (0.6f);
		p.transform.position = new Vector3 (0, 0, 5);
		// Turning back part way down, it regains the top within two seconds.
		Engine.Run (2);
		Assert.InRange (door.transform.position.y, 3, 3.05f);
	}

	[Fact]
	public void SceneSetsGravityAndDarkensRocksByHeight () {
		Obj ().AddComponent<Housekeeper> ().grav = 20;
		GameObject rock = Obj ("Untagged", 0, 5, 0);
		rock.AddComponent<MeshRenderer> ();
		rock.AddComponent<RockColorHandler> ();
		// A single frame applies both: downward gravity from grav and a rock tint from its height
		// of 5.
		Engine.Frame ();
		Assert.Equal (new Vector3 (0, -20, 0), Physics.gravity);
		Color c = rock.GetComponent<MeshRenderer> ().material.color;
		Assert.Equal (0.87f, c.r, 3);
		Assert.Equal (0.87f, c.b, 3);
		Assert.Equal (1, c.a);
	}
}
