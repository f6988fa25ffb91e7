// Scene 0 as the engine would load it from the game's scene file, which is not here: blank boxes, plain
// colours and the plainest values that play. North is +z.
using UnityEngine;
using UnityEngine.UI;

public static class Scene0 {
	// The HUD texts.
	public static Text health, fuel, message, end;

	/// <summary>
	/// Builds the player first, because the HUD health and fuel texts come from its components and
	/// the finish zone's meters link back to it. The solid ground box, 60 by 1 by 260, is centred
	/// at y -1 and z 100, so it spans z -30 to 230 with its top at y -0.5. That covers both the
	/// start zone at z 10 and the finish at z 200.
	/// </summary>
	public static void Build () {
		GameObject p = Player ();
		health = p.GetComponent<Health> ().pHealthText;
		fuel = p.GetComponent<PlayerMeters> ().fuelText;
		Box (Obj ("Untagged", 0, -1, 100), 60, 1, 260, false);
		GameObject start = Obj ("Untagged", 0, 0, 10);
		Box (start, 30, 4, 4, true);
		StartScreen screen = start.AddComponent<StartScreen> ();
		message = screen.myText = Text ("message");
		// One enemy prefab serves both spawners. The spawners stay inactive, and so neither run
		// nor are found by tag, until the start screen turns them on.
		GameObject enemy = Enemy ();
		screen.spawners = new GameObject[2];
		for (int i = 0; i < 2; i++) {
			screen.spawners [i] = Obj ("Untagged", i * 30 - 15, 0, 60);
			screen.spawners [i].SetActive (false);
			SpawnAI spawn = screen.spawners [i].AddComponent<SpawnAI> ();
			spawn.midWaitTime = 10;
			spawn.AICar = enemy;
		}
		GameObject door = Obj ("Untagged", 0, 0, 80);
		door.AddComponent<MeshRenderer> ();
		DoorController doorMove = door.AddComponent<DoorController> ();
		doorMove.range = 100;
		doorMove.height = 3;
		doorMove.mSpeed = 2;
		// i takes 1, 3 and 5, so the three rocks sit at (20, 1, 30), (20, 3, 90) and (20, 5, 150),
		// each with a renderer and grey colour of its own.
		for (int i = 1; i <= 5; i += 2) {
			GameObject rock = Obj ("Untagged", 20, i, 30 * i);
			rock.AddComponent<MeshRenderer> ().material.color = new Color (0.6f, 0.6f, 0.6f, 1);
			rock.AddComponent<RockColorHandler> ();
		}
		GameObject finish = Obj ("Untagged", 0, 0, 200);
		Box (finish, 60, 4, 4, true);
		EndTrigger endZone = finish.AddComponent<EndTrigger> ();
		end = endZone.endText = Text ("end");
		end.enabled = false;
		endZone.myMete = p.GetComponent<PlayerMeters> ();
	}

	public static void Box (GameObject o, float x, float y, float z, bool trigger) {
		BoxCollider box = o.AddComponent<BoxCollider> ();
		box.size = new Vector3 (x, y, z);
		box.isTrigger = trigger;
	}

	/// <summary>
	/// The object's name is its tag. The position is set before parenting, and the parent setter
	/// keeps the world position it finds, so x, y and z are world coordinates even for a child.
	/// </summary>
	public static GameObject Obj (string tag = "Untagged", float x = 0, float y = 0, float z = 0, GameObject parent = null) {
		GameObject o = new GameObject (tag) { tag = tag };
		o.transform.position = new Vector3 (x, y, z);
		if (parent != null) {
			o.transform.parent = parent.transform;
		}
		return o;
	}

	/// <summary>
	/// A prefab is held but never live. Copies made by Object.Instantiate do not carry the prefab
	/// flag, so the copies run.
	/// </summary>
	public static GameObject Prefab (string name) {
		return new GameObject (name) { prefab = true };
	}

	/// <summary>
	/// Each text gets its own unparented object named by name, which is the label Program prints
	/// beside it.
	/// </summary>
	public static Text Text (string name = "text") {
		return new GameObject (name).AddComponent<Text> ();
	}

	public static GameObject Explosion () {
		GameObject e = Prefab ("explosion");
		e.AddComponent<MeshRenderer> ();
		ExplosionController ec = e.AddComponent<ExplosionController> ();
		ec.myColors = new [] { new Color (1, 1, 0, 1), new Color (1, 0, 0, 1) };
		ec.lifeTime = 0.1f;
		return e;
	}

	public static GameObject Smoke () {
		GameObject s = Prefab ("smoke");
		s.AddComponent<MeshRenderer> ();
		SmokeController sc = s.AddComponent<SmokeController> ();
		sc.mSpeed = 1;
		sc.alphaRate = 0.005f;
		sc.growRate = 0.01f;
		return s;
	}

	/// <summary>
	/// Every bullet prefab gets an explosion prefab of its own. ContactTests shows radius and
	/// damage at work: a Health whose box lies within 2 of the bullet drops from 30 to 20.
	/// </summary>
	public static GameObject Bullet () {
		GameObject b = Prefab ("bullet");
		b.AddComponent<Rigidbody> ();
		b.AddComponent<BoxCollider> ().size = new Vector3 (0.2f, 0.2f, 0.2f);
		BulletController bc = b.AddComponent<BulletController> ();
		bc.radius = 2;
		bc.damage = 10;
		bc.explosion = Explosion ();
		return b;
	}

	public static PersonalExplosion ExplosionPoint (GameObject car) {
		// The explosion point rides the car as a child one unit up.
		PersonalExplosion pe = Obj ("Untagged", 0, 1, 0, car).AddComponent<PersonalExplosion> ();
		pe.bigExplosion = pe.littleExplosion = Explosion ();
		pe.smoke = Smoke ();
		return pe;
	}

	public static GameObject Gun (GameObject car, bool isPlayer) {
		// The gun is a child one unit above the car. Its aiming and shooting parts read the same
		// isPlayer flag, and each gun gets a bullet prefab of its own.
		GameObject gun = Obj ("Untagged", 0, 1, 0, car);
		GunMovement aim = gun.AddComponent<GunMovement> ();
		aim.isPlayer = isPlayer;
		aim.myGun = gun.AddComponent<MeshRenderer> ();
		ShootBullets shoot = gun.AddComponent<ShootBullets> ();
		shoot.isPlayer = isPlayer;
		shoot.fireRate = isPlayer ? 0.5f : 1;
		shoot.force = isPlayer ? 40 : 20;
		shoot.bullet = Bullet ();
		return gun;
	}

	// The player's car at the origin with its meters, health, gun and chase points, and the main camera on it.
	public static GameObject Player () {
		GameObject p = Obj ("Player");
		p.AddComponent<Rigidbody> ();
		p.AddComponent<BoxCollider> ().size = new Vector3 (2, 1, 3);
		VehicleMovement move = p.AddComponent<VehicleMovement> ();
		move.tSpeed = 10;
		move.rSpeed = 5;
		move.acceleration = 0.5f;
		move.deceleration = 0.25f;
		PlayerMeters meters = p.AddComponent<PlayerMeters> ();
		meters.fuel = 100;
		meters.healthGain = 10;
		meters.fuelLossRate = 1;
		meters.healRate = 1;
		meters.fuelText = Text ("fuel");
		Health health = p.AddComponent<Health> ();
		health.tHealth = 100;
		health.recoverTime = 0.5f;
		health.myForce = 1;
		health.isPlayer = true;
		health.pHealthText = Text ("health");
		health.explodeObj = ExplosionPoint (p).gameObject;
		GameObject gun = Gun (p, true);
		health.myGun = gun.GetComponent<GunMovement> ();
		health.myShooting = gun.GetComponent<ShootBullets> ();
		// Two chase points, 5 units left and right of the player, move with it; enemies pick one
		// of these as their target.
		p.AddComponent<TargetPoints> ().myPoints = new [] { Obj ("Untagged", -5, 0, 0, p).transform, Obj ("Untagged", 5, 0, 0, p).transform };
		// The MainCamera tag is how Camera.main finds this camera for mouse aiming.
		GameObject cam = Obj ("MainCamera", 0, 10, -5);
		cam.AddComponent<Camera> ();
		CameraMovement follow = cam.AddComponent<CameraMovement> ();
		follow.height = 10;
		follow.offset = 5;
		follow.rSpeed = 5;
		follow.target = p.transform;
		Housekeeper keeper = cam.AddComponent<Housekeeper> ();
		keeper.endTime = 2;
		keeper.grav = 9.81f;
		return p;
	}

	// An enemy car prefab: it chases, aims, shoots and drops fuel chunks when killed.
	public static GameObject Enemy () {
		GameObject e = Prefab ("enemy");
		// Copies keep the Shootable tag, which the player's gun aims at, as ContactTests shows.
		e.tag = "Shootable";
		e.AddComponent<Rigidbody> ();
		e.AddComponent<BoxCollider> ().size = new Vector3 (2, 1, 3);
		e.AddComponent<NavMeshAgent> ().speed = 5;
		e.AddComponent<AIVehicleMovement> ();
		Health health = e.AddComponent<Health> ();
		health.tHealth = 30;
		health.recoverTime = 0.2f;
		health.myForce = 2;
		health.explodeObj = ExplosionPoint (e).gameObject;
		GameObject gun = Gun (e, false);
		health.myGun = gun.GetComponent<GunMovement> ();
		health.myShooting = gun.GetComponent<ShootBullets> ();
		// All copies of this enemy share one fuel chunk prefab.
		health.fuelChunk = Chunk ();
		return e;
	}

	public static GameObject Chunk () {
		GameObject chunk = Prefab ("fuel");
		chunk.AddComponent<BoxCollider> ();
		FuelHandler fh = chunk.AddComponent<FuelHandler> ();
		// ContactTests shows one picked-up chunk taking the meter's fuel from 10 to 15.
		fh.fuel = 5;
		fh.range = 100;
		fh.mSpeed = 5;
		return chunk;
	}
}
