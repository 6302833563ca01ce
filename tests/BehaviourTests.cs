using System;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

public class BehaviourTests {
	[Fact]
	public void BotHeadsForANavmeshPointWithin50UnitsAndPicksAnotherOnArrival () {
		Engine.Reset ();
		var bot = new GameObject ("Bot");
		bot.transform.position = new Vector3 (100, 0, 100);
		var agent = bot.AddComponent<NavMeshAgent> ();
		// At 200 units a second and 0.02 s a frame the bot covers 4 units a frame, so any point
		// within 50 units is reached in at most 13 frames; the later Run(0.3f) is 15 frames,
		// enough to arrive and choose again.
		agent.speed = 200;
		bot.AddComponent<bl_RandomBot> ();
		Engine.Frame ();
		var first = agent.destination;
		Assert.True (agent.hasPath || bot.transform.position.Equals (first));
		Assert.InRange (Vector3.Distance (first, new Vector3 (100, 0, 100)), 0, 50);
		Assert.Equal (0, first.y);
		Engine.Run (0.3f);
		Assert.NotEqual (first, agent.destination);
		Assert.InRange (Vector3.Distance (first, agent.destination), 0, 50);
	}

	[Fact]
	public void SlidersScrubTheirFrozenClips () {
		Engine.Reset ();
		var slider = new GameObject ("Slider").AddComponent<Slider> ();
		var anims = new[] { "UpDownn", "UpAnim", "Nos" }.Select (c => new GameObject (c).AddComponent<Animation> ()).ToArray ();
		anims [0].gameObject.AddComponent<animslider> ().slider = slider;
		anims [1].gameObject.AddComponent<animslider1> ().slider = slider;
		anims [2].gameObject.AddComponent<animslider2> ().slider = slider;
		Engine.Frame ();
		// The value is set after the first frame so the scripts have started, and the second frame
		// lets their Update apply it.
		slider.value = 0.3f;
		Engine.Frame ();
		foreach (var anim in anims) {
			Assert.True (anim.IsPlaying (anim.name));
			Assert.Equal (0, anim [anim.name].speed);
			Assert.Equal (0.3f, anim [anim.name].normalizedTime);
		}
	}

	[Fact]
	public void TimedObjectsHideAndSwapOnTime () {
		Engine.Reset ();
		var arrow = new GameObject ("Arrow");
		arrow.AddComponent<arrowoff> ();
		var note = new GameObject ("Note");
		note.AddComponent<offf> ();
		var heli = new GameObject ("Helicopter").AddComponent<helideslvel3> ();
		var parked = new GameObject ("Parked");
		var flying = new GameObject ("Flying");
		parked.transform.parent = heli.transform;
		flying.transform.parent = heli.transform;
		flying.SetActive (false);
		// Run(3.4f) is 170 frames; the next Run(0.2f) takes time to 3.6 s, so the swap must fall
		// between those times, the arrow hides between 3.6 and 4.1 s, and the note between 9.9 and
		// 10.1 s.
		Engine.Run (3.4f);
		Assert.True (parked.activeSelf && !flying.activeSelf);
		Engine.Run (0.2f);
		Assert.True (!parked.activeSelf && flying.activeSelf);
		Assert.True (arrow.activeSelf);
		Engine.Run (0.5f);
		Assert.False (arrow.activeSelf);
		Engine.Run (5.8f);
		Assert.True (note.activeSelf);
		Engine.Run (0.2f);
		Assert.False (note.activeSelf);
	}

	[Fact]
	public void SpinnerTurns252DegreesASecondAndMoverGoes5UnitsASecondAlongItsForward () {
		Engine.Reset ();
		var spinner = new GameObject ("Spinner").AddComponent<rotation> ();
		var mover = new GameObject ("Mover").AddComponent<tramsformchdemo> ();
		mover.transform.rotation = Quaternion.Euler (0, 90, 0);
		Engine.Run (0.5f);
		// 0.5 s at 252 degrees a second is 126 degrees about z, which turns up (0, 1, 0) to (-sin
		// 126°, cos 126°, 0).
		float turned = 126 * MathF.PI / 180;
		Assert.Equal (-MathF.Sin (turned), spinner.transform.up.x, 3);
		Assert.Equal (MathF.Cos (turned), spinner.transform.up.y, 3);
		// Turned 90 degrees about y, forward is +x, so 5 units a second for 0.5 s gives x = 2.5
		// and z stays 0.
		Assert.Equal (2.5f, mover.transform.position.x, 3);
		Assert.Equal (0, mover.transform.position.z, 3);
	}
}
