/*
 * Each test builds a small scene with the shared helpers, runs it frame by frame through Engine
 * and checks what the game's behaviours did. The checks cover spawners switched on, gun direction,
 * damage and explosions, fuel pickup, enemy chasing and the ending. Engine.Run turns seconds into
 * frames of 0.02 s, so the times here are counts of frames, such as five for 0.1 s.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Jobs 2, 7, 9, 14, 15 and 18: what colliders, rays and the agent start.
public class ContactTests : SceneTest {
	[Fact]
	public void EnteringTheStartZoneTurnsTheSpawnersOnOnlyTheFirstTime () {
		GameObject p = Body ("Player", 0);
		GameObject zone = Obj ("Untagged", 0, 0, 10);
		Box (zone, 10, 4, 4, true);
		StartScreen start = zone.AddComponent<StartScreen> ();
		start.myText = Text ();
		GameObject spawner = Obj ("Spawner");
		spawner.SetActive (false);
		start.spawners = new [] { spawner };
		Engine.Run (0.1f);
		Assert.Null (GameObject.FindGameObjectWithTag ("Spawner"));
		p.transform.position = new Vector3 (0, 0, 10);
		Engine.Frame ();
		Assert.Equal (spawner, GameObject.FindGameObjectWithTag ("Spawner"));
		spawner.SetActive (false);
		// Moving out first matters: contacts are reported only when an overlap starts, so re-entry
		// does fire again. The spawner staying hidden then shows that the start zone acts only
		// once.
		p.transform.position = new Vector3 (0, 0, 0);
		Engine.Frame ();
		p.transform.position = new Vector3 (0, 0, 10);
		Engine.Frame ();
		Assert.Null (GameObject.FindGameObjectWithTag ("Spawner"));
	}

	[Fact]
	public void PlayerGunTurnsTowardTheMouseRayAndToAShootablesPivot () {
		GameObject cam = Obj ("MainCamera", 0, 10, 0);
		cam.AddComponent<Camera> ();
		// Looking straight down, the camera's right is +x and its up is +z. Mouse (6, 0) casts
		// from (6, 10, 0) onto the ground top at (6, -0.5, 0). From the gun at (0, 1, 0) that is
		// (6, -1.5, 0), normalised to (0.970, -0.243, 0).
		cam.transform.rotation = Quaternion.LookRotation (new Vector3 (0, -1, 0));
		Obj ("Untagged", 0, -1, 0).AddComponent<BoxCollider> ().size = new Vector3 (100, 1, 100);
		Obj ("Shootable", 0, 0, 8).AddComponent<BoxCollider> ();
		GameObject gun = Gun (Obj ("Player"), true);
		Input.mousePosition = new Vector3 (6, 0, 0);
		Engine.Run (0.1f);
		Assert.Equal (0.970f, gun.transform.forward.x, 2);
		Assert.Equal (-0.243f, gun.transform.forward.y, 2);
		// This ray starts at (0.4, 10, 8.4) and first enters the top of the Shootable box, so the
		// gun turns to its pivot (0, 0, 8). The direction (0, -1, 8), over a length of 8.06, gives
		// y -0.124 and x 0.
		Input.mousePosition = new Vector3 (0.4f, 8.4f, 0);
		Engine.Run (1);
		Assert.Equal (0, gun.transform.forward.x, 2);
		Assert.Equal (-0.124f, gun.transform.forward.y, 2);
	}

	[Fact]
	public void BulletTouchingAnythingDamagesHealthInRadiusAndLeavesAnExplosion () {
		Obj ("Untagged", 0, 0, 5).AddComponent<BoxCollider> ();
		Health near = Obj ("Untagged", 2, 0, 5).AddComponent<Health> ();
		Health far = Obj ("Untagged", 0, 0, 12).AddComponent<Health> ();
		foreach (Health h in new [] { near, far }) {
			h.tHealth = 30;
			h.gameObject.AddComponent<BoxCollider> ();
		}
		Object.Instantiate (Bullet (), new Vector3 (0, 0, 0), Quaternion.identity).GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 10);
		while (Count ("bullet") > 0) {
			Engine.Frame ();
		}
		// The nearer Health's box lies 1.5 units beside the bullet's path, inside radius 2, so it
		// takes the damage of 10; the one at z 12 is out of reach.
		Assert.Equal (20, near.mHealth);
		Assert.Equal (30, far.mHealth);
		MeshRenderer blast = Engine.objects.First (o => o.name == "explosion" && !o.prefab).GetComponent<MeshRenderer> ();
		Engine.Run (0.06f);
		Assert.Equal (new Color (1, 1, 0, 1), blast.material.color);
		Engine.Run (0.1f);
		Assert.Equal (new Color (1, 0, 0, 1), blast.material.color);
		Engine.Run (0.1f);
		Assert.Equal (0, Count ("explosion"));
	}

	[Fact]
	public void FuelChunkInRangeHomesInAndAddsItsFuelToTheText () {
		PlayerMeters meters = Meters (Body ("Player", 0), 10);
		GameObject chunk = Chunk ();
		Object.Instantiate (chunk, new Vector3 (0, 0, 5), Quaternion.identity);
		GameObject away = Object.Instantiate (chunk, new Vector3 (0, 0, 30), Quaternion.identity);
		Engine.Run (0.4f);
		Assert.Equal (2, Count ("fuel"));
		Engine.Run (1.5f);
		Assert.Equal (15, meters.fuel);
		Assert.Equal ("15", meters.fuelText.text);
		Assert.Equal (1, Count ("fuel"));
		Assert.Equal (new Vector3 (0, 0, 30), away.transform.position);
	}

	[Fact]
	public void EnemyDrivesToOneOfThePlayersPointsPickingAnewEveryFiveSeconds () {
		Transform[] points = Player ().GetComponent<TargetPoints> ().myPoints;
		GameObject enemy = Object.Instantiate (Enemy (), new Vector3 (0, 0, 30), Quaternion.identity);
		AIVehicleMovement ai = enemy.GetComponent<AIVehicleMovement> ();
		Engine.Frame ();
		Assert.Contains (ai.target, points);
		ai.target = Obj ("Untagged", 0, 0, 20).transform;
		Engine.Run (1);
		// Speed 5 for 50 frames takes the enemy about 5 units from z 30 toward the point at z 20,
		// and it faces -z.
		Assert.InRange (enemy.transform.position.z, 24.8f, 25);
		Assert.Equal (-1, enemy.transform.forward.z, 3);
		// Together with the first second, 4.1 more passes five seconds, so a new point is picked
		// from the player's.
		Engine.Run (4.1f);
		Assert.Contains (ai.target, points);
		float before = (enemy.transform.position - ai.target.position).sqrMagnitude;
		Engine.Run (1);
		Assert.True ((enemy.transform.position - ai.target.position).sqrMagnitude < before - 25);
	}

	[Fact]
	public void FinishShowsArrivalThenFuelThenRatingThenReloads () {
		PlayerMeters meters = Meters (Body ("Player", 0), 350);
		GameObject zone = Obj ("Untagged", 0, 0, 50);
		Box (zone, 20, 4, 4, true);
		EndTrigger end = zone.AddComponent<EndTrigger> ();
		end.endText = Text ();
		end.endText.enabled = false;
		end.myMete = meters;
		int loads = 0;
		// Scene 0's builder only counts, so the final reload can be checked without building a
		// scene.
		SceneManager.scenes [0] = () => loads++;
		Engine.Frame ();
		meters.transform.position = new Vector3 (0, 0, 50);
		Engine.Frame ();
		Assert.True (end.endText.enabled);
		Assert.Equal ("You made it!", end.endText.text);
		// Each check comes just after its change: the fuel text by 2.1 s after arrival, the rating
		// by 5.1 s and the reload by 8.1 s.
		Engine.Run (2.1f);
		Assert.Equal ("350 fuel crystals!", end.endText.text);
		Engine.Run (3);
		Assert.Equal ("Thanks for this!", end.endText.text);
		Engine.Run (3);
		Assert.Equal (1, loads);
	}
}
