using System.Linq;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior (DisableTestParallelization = true)]

// The engine's world is static: each test starts from an empty scene and builds the objects its scripts need.
public abstract class SceneTest {
	protected SceneTest () {
		Engine.Reset ();
	}

	protected static GameObject Obj (string tag = "Untagged", float x = 0, float y = 0, float z = 0, GameObject parent = null) {
		GameObject o = new GameObject (tag) { tag = tag };
		o.transform.position = new Vector3 (x, y, z);
		if (parent != null) {
			o.transform.parent = parent.transform;
		}
		return o;
	}

	protected static GameObject Prefab (string name) {
		return new GameObject (name) { prefab = true };
	}

	protected static Text Text () {
		return Obj ().AddComponent<Text> ();
	}

	// Live copies of a prefab.
	protected static int Count (string name) {
		return Engine.objects.Count (o => o.name == name && !o.prefab);
	}

	protected static GameObject Explosion () {
		GameObject e = Prefab ("explosion");
		e.AddComponent<MeshRenderer> ();
		ExplosionController ec = e.AddComponent<ExplosionController> ();
		ec.myColors = new [] { new Color (1, 1, 0, 1), new Color (1, 0, 0, 1) };
		ec.lifeTime = 0.1f;
		return e;
	}

	protected static GameObject Smoke () {
		GameObject s = Prefab ("smoke");
		s.AddComponent<MeshRenderer> ();
		SmokeController sc = s.AddComponent<SmokeController> ();
		sc.mSpeed = 1;
		sc.alphaRate = 0.005f;
		sc.growRate = 0.01f;
		return s;
	}

	protected static GameObject Bullet () {
		GameObject b = Prefab ("bullet");
		b.AddComponent<Rigidbody> ();
		b.AddComponent<BoxCollider> ().size = new Vector3 (0.2f, 0.2f, 0.2f);
		BulletController bc = b.AddComponent<BulletController> ();
		bc.radius = 2;
		bc.damage = 10;
		bc.explosion = Explosion ();
		return b;
	}

	protected static PersonalExplosion ExplosionPoint (GameObject car) {
		PersonalExplosion pe = Obj ("Untagged", 0, 1, 0, car).AddComponent<PersonalExplosion> ();
		pe.bigExplosion = pe.littleExplosion = Explosion ();
		pe.smoke = Smoke ();
		return pe;
	}

	protected static GameObject Gun (GameObject car, bool isPlayer) {
		GameObject gun = Obj ("Untagged", 0, 1, 0, car);
		GunMovement aim = gun.AddComponent<GunMovement> ();
		aim.isPlayer = isPlayer;
		aim.myGun = gun.AddComponent<MeshRenderer> ();
		ShootBullets shoot = gun.AddComponent<ShootBullets> ();
		shoot.isPlayer = isPlayer;
		shoot.fireRate = isPlayer ? 0.5f : 1;
		shoot.force = 20;
		shoot.bullet = Bullet ();
		return gun;
	}

	// The player's car at the origin with its meters, health, gun and chase points, and the main camera on it.
	protected static GameObject Player () {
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
		meters.fuelText = Text ();
		Health health = p.AddComponent<Health> ();
		health.tHealth = 100;
		health.recoverTime = 0.5f;
		health.myForce = 1;
		health.isPlayer = true;
		health.pHealthText = Text ();
		health.explodeObj = ExplosionPoint (p).gameObject;
		GameObject gun = Gun (p, true);
		health.myGun = gun.GetComponent<GunMovement> ();
		health.myShooting = gun.GetComponent<ShootBullets> ();
		p.AddComponent<TargetPoints> ().myPoints = new [] { Obj ("Untagged", -5, 0, 0, p).transform, Obj ("Untagged", 5, 0, 0, p).transform };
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
	protected static GameObject Enemy () {
		GameObject e = Prefab ("enemy");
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
		health.fuelChunk = Chunk ();
		return e;
	}

	protected static GameObject Chunk () {
		GameObject chunk = Prefab ("fuel");
		chunk.AddComponent<BoxCollider> ();
		FuelHandler fh = chunk.AddComponent<FuelHandler> ();
		fh.fuel = 5;
		fh.range = 100;
		fh.mSpeed = 5;
		return chunk;
	}

	// A car that only the engine moves, with a box and a body.
	protected static GameObject Body (string tag, float z) {
		GameObject o = Obj (tag, 0, 0, z);
		o.AddComponent<Rigidbody> ();
		o.AddComponent<BoxCollider> ();
		return o;
	}

	protected static PlayerMeters Meters (GameObject p, int fuel) {
		PlayerMeters meters = p.AddComponent<PlayerMeters> ();
		meters.fuel = fuel;
		meters.fuelLossRate = 100;
		meters.fuelText = Text ();
		return meters;
	}
}
