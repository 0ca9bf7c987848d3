/*
 * Base for the game's tests: its constructor resets the static engine state kept by Host so each
 * test starts from an empty scene, and its helpers build objects, load levels, fake collisions and
 * clicks, and compare vectors within a tolerance.
 */
using System.Linq;
using UnityEngine;
using MadLevelManager;
using PathologicalGames;
using Xunit;

// The engine's state is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
	protected GameTest()
	{
		Host.Reset();
	}

	// Loads a level of the game scene, as the level select screen does, and runs its first frame.
	protected static GameManager Level(int number, System.Action setUp = null)
	{
		// The level name is set before BuildGameScene, and setUp runs after it but before the
		// first frame, so its changes are in place when the scene's scripts first update.
		MadLevel.LoadLevelByName("Level " + number);
		Program.BuildGameScene();
		if (setUp != null) setUp();
		Host.Frame(0.02f);
		return Singleton<GameManager>.Instance;
	}

	protected static T Make<T>(string name) where T : Component
	{
		return Program.Make<T>(null, name);
	}

	protected static Transform Make(string name)
	{
		return Program.Make(null, name).transform;
	}

	protected static T Find<T>(string name)
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	protected static Transform[] Pooled()
	{
		// Lists the children of the PlayerPool pool's transform, where the tests find thrown books
		// and corpses.
		return PoolManager.Pools["PlayerPool"].transform.Cast<Transform>().ToArray();
	}

	protected static void Collide(Component body, GameObject other, Vector3 relativeVelocity = default(Vector3), Vector3 point = default(Vector3))
	{
		// Sends the message straight to the body's scripts, with one contact point; no physics
		// runs.
		body.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = other, relativeVelocity = relativeVelocity, contacts = new[] { new ContactPoint { point = point } } });
	}

	protected static void Collide2D(Component body, GameObject other, Vector2 relativeVelocity, Vector2 point)
	{
		body.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = other, relativeVelocity = relativeVelocity, contacts = new[] { new ContactPoint2D { point = point } } });
	}

	protected static void Click(float x, float y)
	{
		Host.SetPointer(x, y, true);
		// Press and release fall in separate frames, so scripts see the button down in one and up
		// in the next.
		Host.Frame(0.02f);
		Host.SetPointer(x, y, false);
		Host.Frame(0.02f);
	}

	protected static void Near(Vector3 expected, Vector3 actual, float tolerance = 1e-3f)
	{
		// Passes when the distance between the vectors is under the tolerance, 0.001 by default.
		Assert.True((expected - actual).magnitude < tolerance, "expected " + expected + ", got " + actual);
	}
}
