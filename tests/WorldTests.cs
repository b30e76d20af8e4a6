/*
 * Each test loads a level through the Play helper, forces a case by setting component fields or
 * the static GameConstants flags, lets simulated time pass with Host.Wait or scripted commands,
 * and then asserts positions, animation names, sound, text or failure state. GameConstants flags
 * are static, so a value a test sets stays set until something changes it.
 */
using UnityEngine;
using Xunit;

public class WorldTests {
	[Fact]
	public void AnimalsFollowTheGroundAndDeadOnesFromTheirOffsetOrigin() {
		Play.Start("Level1");
		// Putting the deer at y -2 shows that within one second it is pulled back into the -0.5 to
		// 0.3 band.
		Play.Find("Deer_1").transform.position = new Vector3(0, -2, 30);
		Host.Wait(1);
		Assert.InRange(Play.Find("Boar_1").transform.position.y, 0.2f, 0.7f);
		Assert.InRange(Play.Find("Deer_1").transform.position.y, -0.5f, 0.3f);

		// A collider tagged Dirt at the deer's spot leaves a living deer's height unchanged, while
		// the dead deer then ends between 0.5 and 1.3.
		GameObject rock = new GameObject("Rock");
		rock.transform.position = new Vector3(0, 0.5f, 31);
		rock.AddComponent<BoxCollider>();
		rock.tag = "Dirt";
		rock.layer = 9;
		Host.Wait(1);
		Assert.InRange(Play.Find("Deer_1").transform.position.y, -0.5f, 0.3f);
		Play.Find("Deer_1").GetComponent<GravityScript>().isDead = true;
		Host.Wait(1);
		Assert.InRange(Play.Find("Deer_1").transform.position.y, 0.5f, 1.3f);
	}

	[Fact]
	public void ADeerJumpsTheHurdleAndRunsOnUnlessTheGameIsOver() {
		Play.Level(1);
		// Both animals hit the hurdle, but only the deer plays Jump; the boar stays stopped.
		Play.Run("collide Hurdle Deer_1", "collide Hurdle Boar_1");
		Assert.Equal("Jump", Play.Animation("Deer_1 Body"));
		Assert.Equal("stopped", Play.Animation("Boar_1 Body"));
		Host.Wait(0.7f);
		Assert.Equal("RunLoop", Play.Animation("Deer_1 Body"));
		Play.Run("collide Hurdle Deer_1");
		// With isGameOver set, the deer still shows Jump after the same 0.7 s wait instead of
		// going back to RunLoop.
		GameConstants.isGameOver = true;
		Host.Wait(0.7f);
		Assert.Equal("Jump", Play.Animation("Deer_1 Body"));
	}

	[Fact]
	public void APredatorsCountdownEndsInItsAttackAndAFailedMission() {
		Play.Level(10);
		// A 0.5 s killTime ends the countdown inside the first 0.6 s wait, so the timings below
		// run from then: deer dies by 1.3 s, wolf attacks by 1.5 s, failure shows only by 1.8 s.
		Play.Find("Wolf_1").GetComponent<KillScript>().killTime = 0.5f;
		Host.Wait(0.6f);
		Assert.Equal("Attack_Run", Play.Animation("Wolf_1 Body"));
		Host.Wait(0.7f);
		Assert.Equal("run_death", Play.Animation("Deer_1 Body"));
		Host.Wait(0.2f);
		Assert.Equal("Attack", Play.Animation("Wolf_1 Body"));
		Assert.False(Play.Failed());
		Host.Wait(0.3f);
		Assert.True(Play.Failed());

		// In level 4 the lion starts its attack run but is stopped by 1.5 s.
		Play.Level(4);
		Play.Find("Lion_Prefab").GetComponent<KillScript>().killTime = 0.5f;
		Host.Wait(0.6f);
		Assert.Equal("Attack_Run", Play.Animation("Lion_Prefab Body"));
		Host.Wait(0.9f);
		Assert.Equal("stopped", Play.Animation("Lion_Prefab Body"));
	}

	[Fact]
	public void APausedGameASlowBulletOrAHitHoldThePredatorBack() {
		// Play.Start instead of Play.Level leaves the wolf stopped for 2 s despite the 0.5 s
		// killTime.
		Play.Start("Level10");
		Play.Find("Wolf_1").GetComponent<KillScript>().killTime = 0.5f;
		Host.Wait(2);
		Assert.Equal("stopped", Play.Animation("Wolf_1 Body"));

		Play.Level(10);
		GameConstants.isSlowMotionBullet = true;
		Play.Find("Wolf_1").GetComponent<KillScript>().killTime = 0.5f;
		Host.Wait(2);
		Assert.Equal("stopped", Play.Animation("Wolf_1 Body"));

		Play.Level(10);
		Play.Find("Wolf_1").GetComponent<KillScript>().killTime = 0.1f;
		// Space after 0.2 s gives the kill counter "1/2", and the deer survives.
		Play.Run("wait 0.2", "key Space", "wait 2");
		Assert.Equal("1/2", Play.Text("Text_Kill"));
		Assert.NotEqual("run_death", Play.Animation("Deer_1 Body"));
		Assert.False(Play.Failed());
	}

	[Fact]
	public void TheHelicopterFliesItsPathWhileTheGameRunsAndSoundsOnItsFirstCrash() {
		Play.Level(1);
		Vector3 before = Play.Find("Helicopter").transform.position;
		// After 2 s the helicopter has moved in +x and +z with a yaw of 75 to 77 degrees, then
		// Escape keeps it still for 2 more seconds.
		Play.Run("wait 2", "key Escape");
		Vector3 after = Play.Find("Helicopter").transform.position;
		Assert.True(after.x > before.x && after.z > before.z);
		Assert.InRange(Play.Find("Helicopter").transform.eulerAngles.y, 75, 77);
		Host.Wait(2);
		Assert.Equal(after, Play.Find("Helicopter").transform.position);

		AudioSource sound = Play.Find("Helicopter").GetComponent<AudioSource>();
		Play.Run("collide Helicopter Deer_1");
		Assert.True(sound.isPlaying);
		sound.Stop();
		// Once stopped, a second collision does not restart the sound.
		Play.Run("collide Helicopter Deer_1");
		Assert.False(sound.isPlaying);
	}

	[Fact]
	public void AMissileFliesAtItsTargetShakesThePlayerAndExplodesWithoutForce() {
		Play.Level(1);
		Play.Run("send Missile setPlayer Rifle", "send Missile setTargetObject PlayerCollider", "wait 0.5");
		Assert.True(Play.Active("SmokeTrail"));
		Rigidbody missile = Play.Find("Missile").GetComponent<Rigidbody>();
		Assert.True(missile.transform.position.z < 60);
		// With isGameOver set the missile's velocity is zero; clearing it lets the missile
		// explode, leaving a Detonator clone with zero power and radius.
		GameConstants.isGameOver = true;
		Host.Wait(0.1f);
		Assert.Equal(Vector3.zero, missile.velocity);
		GameConstants.isGameOver = false;
		Host.Wait(2.4f);
		Assert.Null(GameObject.Find("Missile"));
		DetonatorForce force = GameObject.Find("Detonator(Clone)").GetComponent<DetonatorForce>();
		Assert.Equal(0, force.power);
		Assert.Equal(0, force.radius);
		Assert.NotNull(Play.Find("Player").GetComponent<iTween>());
		Host.Wait(1.5f);
		// The iTween on Player ends with it back at (0, 2.2, 0).
		Assert.Equal(new Vector3(0, 2.2f, 0), Play.Find("Player").transform.position);
	}

	[Fact]
	public void AnOilTankGivesOnTheThirdHit() {
		Play.Start("Level1");
		string log = Play.Run("send OilTank DoDamage", "send OilTank DoDamage", "send OilTank DoDamage", "send OilTank DoDamage");
		// Only the third DoDamage returns True; a fourth returns False again.
		Assert.Equal("DoDamage returned False\nDoDamage returned False\nDoDamage returned True\nDoDamage returned False\n", log);
	}

	[Fact]
	public void AMultiresolutionObjectFitsItsInsetToTheScreen() {
		Play.Start("Level1");
		Host.Wait(0.1f);
		Rect inset = Play.Find("HudOverlay").GetComponent<GUITexture>().pixelInset;
		// The 20, 20, 200, 100 inset is scaled by 1280/960 and 800/640, giving about 26.67, 25,
		// 266.67 and 125.
		Assert.Equal(new Rect(20 * 1280 / 960f, 20 * 800 / 640f, 200 * 1280 / 960f, 100 * 800 / 640f), inset);
	}

	[Fact]
	public void TheGameTimerLeavesPausesOutAndResetsWhereItWouldPassNowOrZero() {
		Play.Level(1);
		GameTimer timer = Play.Find("Timer(Clone)").GetComponent<GameTimer>();
		Host.Wait(0.5f);
		// Half a second already counts as one elapsed second, shown as 1:59.
		Assert.Equal(1, timer.GetElapsedTime());
		Assert.Equal("1:59", Play.Text("Text_Time"));
		int toggles = 0;
		for (int i = 0; i < 270; i++) {
			Host.Wait(Host.Frame);
			if (timer.Toggle()) toggles++;
		}
		// Over 270 frames Toggle returns true exactly twice.
		Assert.Equal(2, toggles);
		timer.Increment(5);
		// Increment(5) gives 5, a further Increment(10) gives 0, and Decrement(1000) stays at 0.
		Assert.Equal(5, timer.GetElapsedTime());
		timer.Increment(10);
		Assert.Equal(0, timer.GetElapsedTime());
		timer.Decrement(1000);
		Assert.Equal(0, timer.GetElapsedTime());
	}
}
