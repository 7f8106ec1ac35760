/*
 * Tests Destructible blocks hit by a bare ball object through Host.collide. The tests collect what
 * the block's static events report into lists and a counter.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace WinkelBall.Tests {

public class DestructibleTests : GameTest {
	readonly List<string> destroyedByBall = new List<string>();
	readonly List<int> hitsLeft = new List<int>();
	int destroyed;

	/// <summary>
	/// The handlers are added to static events on every call. GameTest restores the game's static
	/// fields before each test, so handlers from one test do not stay for the next.
	/// </summary>
	Destructible block(int hits) {
		GameObject block = new GameObject("mud_block");
		block.AddComponent<BoxCollider2D>();
		Destructible destructible = block.AddComponent<Destructible>();
		destructible.hits = hits;
		destructible.achievementID = "crystal_destroy";
		Destructible.objectDestroyedByBall += (id, increment) => destroyedByBall.Add(id);
		Destructible.notifyHit += left => hitsLeft.Add(left);
		Destructible.objectDestroyed += () => destroyed++;
		return destructible;
	}

	[Fact]
	public void TheBallBreaksABlockAfterItsHits() {
		Destructible destructible = block(2);
		GameObject theBall = ball();

		Host.collide(destructible.gameObject, theBall);
		// Assert.True on a Unity object checks that it has not been destroyed. One hit out of two
		// leaves the block alive.
		Assert.True(destructible);
		Host.collide(destructible.gameObject, theBall);

		Assert.False(destructible);
		Assert.Equal(new[] { 1, 0 }, hitsLeft);
		// Each destruction by the ball reports total_destroy first, then the block's own
		// achievement ID. Only the second hit destroys, so each is reported once.
		Assert.Equal(new[] { "total_destroy", "crystal_destroy" }, destroyedByBall);
		Assert.Equal(1, destroyed);
	}

	[Fact]
	public void AnInvulnerableBlockTakesNoHits() {
		Destructible destructible = block(1);
		destructible.setInvulnerable(true);
		Host.collide(destructible.gameObject, ball());
		Assert.True(destructible);
		Assert.Empty(hitsLeft);
	}

	[Fact]
	public void TheThroughPowerUpTurnsBlocksIntoTriggersUntilItEnds() {
		Destructible destructible = block(1);
		GameObject theBall = ball();
		theBall.AddComponent<SpriteRenderer>();
		theBall.AddComponent<Rigidbody2D>();
		Ball ballScript = theBall.AddComponent<Ball>();
		GameObject powerUp = new GameObject("through_block");
		powerUp.AddComponent<PowerUpThrough>();

		Host.collide(powerUp, theBall);
		// Picking up the through power-up turns the block's collider into a trigger, and
		// resetPowerUps turns it back.
		Assert.True(destructible.GetComponent<Collider2D>().isTrigger);
		ballScript.resetPowerUps();
		Assert.False(destructible.GetComponent<Collider2D>().isTrigger);

		Host.collide(powerUp, theBall);
		Host.collide(destructible.gameObject, theBall);
		// With the power-up active again, a collision still destroys the one-hit block.
		Assert.False(destructible);
	}

	[Fact]
	public void ABlockRemovedWhileALevelLoadsIsNotCounted() {
		Destructible destructible = block(1);
		// Loading an empty scene removes the block but raises no objectDestroyed, so destroyed
		// stays 0.
		Host.addScene("level", () => { });
		Application.LoadLevel("level");
		Host.frame();
		Assert.False(destructible);
		Assert.Equal(0, destroyed);
	}
}
}
