global using static Scene0;
using System.Linq;
using UnityEngine;

[assembly: Xunit.CollectionBehavior (DisableTestParallelization = true)]

// The engine's world is static: each test starts from an empty scene and builds the objects its scripts need.
public abstract class SceneTest {
	protected SceneTest () {
		Engine.Reset ();
	}

	// Live copies of a prefab.
	protected static int Count (string name) {
		return Engine.objects.Count (o => o.name == name && !o.prefab);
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
