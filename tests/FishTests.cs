/*
 * Drives the Fish scene through text commands and checks the fish's swimming, turning, diving,
 * eating, attacking and starving, plus a separate force-driven body. Every test starts with "load
 * Fish", and the helper properties look their objects up by name on each use, so they read from
 * whichever scene is currently loaded. Private state such as velocity, boost and swim state is
 * read by reflection through Field, so renaming those fields breaks these tests only when they
 * run. Timed checks use ranges, and exact values appear only for end states such as full speed or
 * a full stop.
 */
using System;
using UnityEngine;
using Xunit;

public class FishTests : GameTest
{
	static FishSimulator Fish => Get<FishSimulator>("Fish");
	static float Speed => (float)Field(Fish, "CurrentVelocity");
	/// <summary>
	/// Attack checks read the Animator's "Attack" bool, not a field of the fish script.
	/// </summary>
	static bool Attacking => Get<Animator>("Fish").GetBool("Attack");

	[Fact]
	public void SwimSpeedRampsToItsMaxAlongTheRightAxisBoostsAndRampsDown()
	{
		// After half a second of holding UpArrow the speed must be about halfway to its cap of 5,
		// which fits an even climb of about 5 per second.
		Run("load Fish", "down UpArrow", "wait 0.5");
		Assert.InRange(Speed, 2.4f, 2.7f);
		Run("wait 1");
		Assert.Equal(5f, Speed);
		Vector3 at = Obj("Fish").transform.position;
		// If speed climbs evenly to 5 over the first second, the distance covered after 1.5 s is
		// 2.5 + 0.5 × 5 = 5, the middle of the allowed x band; z must stay at 0, so the fish swims
		// along x only.
		Assert.True(at.x > 4.5f && at.x < 5.5f && Math.Abs(at.z) < 0.01f);
		Run("click Fish ToggleBoost", "wait 1");
		// One second after toggling boost, its value must equal 1.5 exactly.
		Assert.Equal(1.5f, (float)Field(Fish, "BoostCurrentValue"));
		Run("up UpArrow", "wait 1.1");
		// Releasing UpArrow must bring the speed all the way to 0 within 1.1 s.
		Assert.Equal(0f, Speed);
	}

	[Fact]
	public void TurnsOnlyWhileAKeyIsHeld()
	{
		Run("load Fish", "down W", "wait 0.2", "up W");
		// Holding W for 0.2 s must pitch the fish between 5 and 20 degrees about z.
		Assert.InRange(Obj("Fish").transform.eulerAngles.z, 5f, 20f);
		Run("down A", "wait 0.2", "up A");
		// eulerAngles wraps into 0 to 360, so a turn of 5 to 20 degrees the negative way about y
		// reads as 340 to 355.
		Assert.InRange(Obj("Fish").transform.eulerAngles.y, 340f, 355f);
		Quaternion turned = Obj("Fish").transform.rotation;
		Run("wait 0.5");
		// With no key held the rotation must not drift at all, so turning has no carry-over.
		Assert.Equal(turned, Obj("Fish").transform.rotation);
	}

	[Fact]
	public void DivesWithSHeldAndSurfacesAtTheWaterUpLevelled()
	{
		// Touching the water top while S and UpArrow are held must put the fish under water with
		// gravity off.
		Run("load Fish", "down S", "down UpArrow", "send Fish TestPlayerStateOnWaterTopCollission");
		Assert.Equal((FishState.UnderWater, false), ((FishState)Field(Fish, "CurrentState"), Get<Rigidbody>("Fish").useGravity));
		Run("send Fish TestPlayerStateOnWaterUpCollission", "send Fish TestPlayerStateOnWaterTopNotColliding");
		// Hitting the upper water trigger and leaving the top one brings the fish to the surface
		// with gravity back on.
		Assert.Equal((FishState.WaterSurface, true), ((FishState)Field(Fish, "CurrentState"), Get<Rigidbody>("Fish").useGravity));
		// Releasing S and leaving both triggers must keep the fish at the surface rather than
		// sending it back under.
		Run("up S", "send Fish TestPlayerStateOnWaterUpNotColliding", "send Fish TestPlayerStateOnWaterTopNotColliding");
		Assert.Equal(FishState.WaterSurface, (FishState)Field(Fish, "CurrentState"));
		Obj("Fish").transform.localEulerAngles = new Vector3(20, 0, 0);
		Run("wait 0.02");
		float tilt = Obj("Fish").transform.eulerAngles.x;
		// A 20 degree pitch must be levelled within one 0.02 s step; the Min handles the wrap, so
		// a reading of 359.8 counts as 0.2 off level.
		Assert.True(Math.Min(tilt, 360 - tilt) < 0.5f);
	}

	[Fact]
	public void EatingShowsBloodHoldsThePreyThenDestroysItIgnoringAnother()
	{
		Run("load Fish");
		// Health starts below the cap so the check below can show that eating restores it, up to
		// 100.
		Fish.CurrentHealth = 95;
		GameObject prey = Obj("Prey1");
		// A second EatPrey while the first prey is still held must print no error and be ignored,
		// as the checks on Prey2 show.
		Assert.DoesNotContain("Error", Run("send Fish EatPrey Prey1", "send Fish EatPrey Prey2"));
		Assert.Equal("(3.00, 0.00, 0.00)", Obj("Blood(Clone)").transform.position.ToString());
		Assert.False(Active("AttackButton"));
		Assert.InRange(Fish.CurrentHealth, 99.9f, 100f);
		// The caught prey must hang from the Mouth and be shrunk to 0.8.
		Assert.Equal((Obj("Mouth").transform, 0.8f), (prey.transform.parent, prey.transform.localScale.x));
		Assert.Null(Obj("Prey2").transform.parent);
		Assert.True(Attacking);
		Run("wait 2");
		// The prey is tested through Object's bool conversion, which turns false once the object
		// is destroyed.
		Assert.False(prey);
		Assert.False(Attacking);
		Assert.Null(Fish.AttackedPrey);
	}

	[Fact]
	public void ManualAttackLastsOneSecondAndIgnoresPressesDuringIt()
	{
		Run("load Fish", "click Fish ManualAttackButtonPressed");
		Assert.True(Attacking);
		// The second press at 0.5 s must not extend the attack, so at 1.05 s the first one has run
		// out.
		Run("wait 0.5", "click Fish ManualAttackButtonPressed", "wait 0.55");
		Assert.False(Attacking);
		Run("click Fish ManualAttackButtonPressed", "wait 0.5");
		Assert.True(Attacking);
	}

	[Fact]
	public void HealthFallsByTheStarvingSpeedEachSecond()
	{
		Run("load Fish", "wait 10");
		// Ten seconds of starving must leave health within 0.05 of 99.
		Assert.InRange(Fish.CurrentHealth, 98.95f, 99.05f);
	}

	[Fact]
	public void ForceTestPushesAlongItsRightAxisAndTurnsAroundY()
	{
		Run("load Fish");
		Vector3 velocity = Get<Rigidbody>("ForceBody").velocity;
		// Right after loading, before any time passes, the body already moves along x; comparing
		// the printed form checks only to two decimals.
		Assert.Equal("(1.67, 0.00, 0.00)", velocity.ToString());
		Run("wait 1");
		// After a second the body must have turned about a quarter turn about y and sped up to
		// between 60 and 100.
		Assert.InRange(Obj("ForceBody").transform.eulerAngles.y, 90f, 93f);
		Assert.InRange(Get<Rigidbody>("ForceBody").velocity.magnitude, 60f, 100f);
	}
}
