/*
 * Runs the whole program on typed input and checks its printed log for the opening messages, the
 * player's status line and the changed fuel and health readouts.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Job 20: the start.
public class ExampleTests : SceneTest {
	[Fact]
	public void SceneZeroRunsOnTypedInputAndPrintsTheHud () {
		StringWriter output = new StringWriter ();
		Program.Play (new StringReader ("6\n3 w\n1 w fire aim 0 8\n1 repair\n"), output);
		string shown = output.ToString ();
		Assert.Contains ("0.02s message: Deliver as many fuel crystals", shown);
		Assert.Contains ("s message: WASD to move", shown);
		Assert.Contains ("6.00s player at (0.0, 0.0, 0.0), health 100, fuel 100", shown);
		Assert.Contains ("s fuel: 99", shown);
		Assert.Contains ("s health: 110", shown);
		// Single requires exactly one start screen in the world, and that screen must be started.
		Assert.True (Engine.objects.Select (o => o.GetComponent<StartScreen> ()).Single (s => s != null).isStarted);
	}
}
