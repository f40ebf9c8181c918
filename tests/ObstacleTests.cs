/*
 * Checks the obstacle and helper behaviours one at a time. Each is built by hand in an empty
 * scene, time is moved on by wait commands, and contacts come from hit and enter commands or
 * direct OnTriggerEnter calls. Prefab registers a made object as a template for turrets to copy.
 * The copies keep the template's name, so Named and Find count the shots. Most checks compare
 * angles and positions at chosen moments, and they use ranges where the motion is eased or random.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ObstacleTests : GameTest
{
	/// <summary>
	/// No bullet is counted before the first shot, so the template is expected to leave the scene's
	/// objects once it is registered. The Rigidbody carries the velocity the turret gives each
	/// copy.
	/// </summary>
	private static T Prefab<T>(string name) where T : Component, new()
	{
		T prefab = Make<T>(name);
		prefab.gameObject.AddComponent<Rigidbody>();
		Engine.Prefab(prefab.gameObject);
		return prefab;
	}

	[Fact]
	public void TurretEasesTowardTheBallAndFiresAlongItsForward()
	{
		Make<Rigidbody>("Ball").transform.position = new Vector3(10, 0, 0);
		TurretScript turret = Make<TurretScript>("turret");
		turret.bulletPrefab = Prefab<Bullet>("bullet").transform;
		turret.bulletPivot = new GameObject("pivot").transform;
		turret.bulletPivot.position = new Vector3(0, 2, 0);
		// After one frame the turret has turned part of the way toward the ball at +x (y of 90),
		// not all of it, and it has not fired.
		Run("wait 0");
		Assert.InRange(turret.transform.eulerAngles.y, 1, 89);
		Assert.Empty(Named("bullet"));
		Run("wait 0");
		Rigidbody bullet = Find<Rigidbody>("bullet");
		// The shot leaves at the pivot's height of 2 with speed 200 along the turret's forward.
		Assert.Equal((turret.transform.forward * 200).ToString(), bullet.velocity.ToString());
		Assert.Equal(2, bullet.transform.position.y);
		Run("wait 1");
		Assert.InRange(turret.transform.eulerAngles.y, 89, 90);
		// A second later there is still one shot, and by 2.1 s after that there is a second.
		Assert.Single(Named("bullet"));
		Run("wait 1.1");
		Assert.Equal(2, Named("bullet").Length);
		// A hit removes a shot at once, but a shot's own trigger removes it only by the next
		// frame.
		Run("hit bullet");
		Assert.Single(Named("bullet"));
		Find<Bullet>("bullet").OnTriggerEnter(null);
		Run("wait 0");
		Assert.Empty(Named("bullet"));
	}

	[Fact]
	public void BulletsRemoveThemselvesAfterTheirTime()
	{
		Make<Bullet>("bullet");
		Make<BugBullet>("bugBullet");
		// Cumulative times: the bug bullet is there at 2.9 s and gone at 3.1 s; the bullet is
		// there at 9.9 s and gone at 10.1 s.
		Run("wait 2.9");
		Assert.Single(Named("bugBullet"));
		Run("wait 0.2");
		Assert.Empty(Named("bugBullet"));
		Run("wait 6.8");
		Assert.Single(Named("bullet"));
		Run("wait 0.2");
		Assert.Empty(Named("bullet"));
	}

	[Fact]
	public void BugTurretFiresWithARandomForce()
	{
		BugTurretScript turret = Make<BugTurretScript>("bugTurret");
		turret.bulletPrefab = Prefab<BugBullet>("bugBullet").transform;
		turret.bulletPivot = turret.transform;
		// With no pause between shots the turret fires each frame, which gives over 40 shots in a
		// second at many speeds. Its pivot is the unturned turret, so each speed is on z.
		turret.timeBetweenShots = 0;
		Run("wait 1");
		float[] speeds = Engine.objects.Where(go => go.name == "bugBullet").Select(go => go.GetComponent<Rigidbody>().velocity.z).ToArray();
		Assert.True(speeds.Length > 40 && speeds.Distinct().Count() > 10);
		Assert.All(speeds, speed => Assert.InRange(speed, 20, 139.98f));
	}

	[Fact]
	public void LaserMovesToTheEndWaitsAndComesBack()
	{
		LazerWayKiller laser = Make<LazerWayKiller>("laser");
		laser.startObject = new GameObject("start").transform;
		laser.endObject = new GameObject("end").transform;
		laser.endObject.position = new Vector3(10, 0, 0);
		laser.lazerObject = new GameObject("lazer").transform;
		// Cumulative times: about halfway at 2 s, at the end (x 10) at 6 s, and back at the start
		// by 12 s.
		Run("wait 2");
		Assert.InRange(laser.lazerObject.position.x, 4.5f, 5.5f);
		Run("wait 4");
		Assert.Equal(10, laser.lazerObject.position.x);
		Run("wait 6");
		Assert.InRange(laser.lazerObject.position.x, 0, 0.1f);
	}

	[Fact]
	public void PendulumSwingsToPlusTwentyFiveFirstThenAlternates()
	{
		foreach (bool isAxisZ in new[] { true, false })
		{
			KillerMomentum pendulum = Make<KillerMomentum>("pendulum");
			pendulum.isAxisZ = isAxisZ;
			pendulum.waitTime = 1;
			pendulum.momentumObject = new GameObject("blade").transform;
			// The angle is read on the axis that isAxisZ picks; 335 is the Euler form of −25.
			Func<float> angle = () => isAxisZ ? pendulum.momentumObject.eulerAngles.z : pendulum.momentumObject.eulerAngles.x;
			// Cumulative times with waitTime 1: +25 at 0.6 s, −25 at 2.1 s and +25 again at 3.6 s.
			Run("wait 0.6");
			Assert.InRange(angle(), 24.9f, 25.1f);
			Run("wait 1.5");
			Assert.InRange(angle(), 334.9f, 335.1f);
			Run("wait 1.5");
			Assert.InRange(angle(), 24.9f, 25.1f);
		}
	}

	[Fact]
	public void MazeBlockTurnsAQuarterOneWayEveryFourToElevenSeconds()
	{
		MazeBlockRotate block = Make<MazeBlockRotate>("block");
		float last = 0, lastStart = 0, turned = 0;
		int direction = 0, turns = 0;
		for (int frame = 0; frame < 2000; frame++)
		{
			Run("wait 0");
			// The change of y each frame is wrapped into −180..180, so crossing 0/360 is not a
			// jump: last 359 and y 1 give (1 − 359 + 540) % 360 − 180 = 2.
			float y = block.transform.eulerAngles.y, step = (y - last + 540) % 360 - 180;
			last = y;
			// A frame with no change ends a turn, and that turn must total 90 degrees.
			if (Math.Abs(step) < 0.01f)
			{
				if (turned != 0)
					Assert.InRange(Math.Abs(turned), 89.9f, 90.1f);
				turned = 0;
				continue;
			}
			// On the first moving frame of a turn, the gap since the last turn began must be 4 to
			// 11.1 s. The first turn fixes the direction that every later turn must keep.
			if (turned == 0)
			{
				Assert.True(turns == 0 || Time.time - lastStart > 3.99f && Time.time - lastStart < 11.1f);
				direction = direction == 0 ? Math.Sign(step) : direction;
				lastStart = Time.time;
				turns++;
			}
			Assert.Equal(direction, Math.Sign(step));
			turned += step;
		}
		Assert.InRange(turns, 4, 11);
	}

	[Fact]
	public void SpikesPushOutFromTheirParentAndBack()
	{
		GameObject parent = new GameObject("base");
		parent.transform.position = new Vector3(5, 0, 5);
		ThrowUp up = Make<ThrowUp>("up");
		ThrowSide side = Make<ThrowSide>("side");
		ThrowSide sideZ = Make<ThrowSide>("sideZ");
		sideZ.isX = false;
		foreach (Component spike in new Component[] { up, side, sideZ })
		{
			spike.transform.parent = parent.transform;
			// Each spike starts at (6, 1, 7) under a parent at (5, 0, 5).
			spike.transform.position = new Vector3(6, 1, 7);
		}
		// By 0.5 s the up spike is on the parent's x and z, and the side spike is on its y and z;
		// each keeps only its own axis.
		Run("wait 0.5");
		Assert.Equal(new Vector3(5, 1, 5), up.transform.position);
		Assert.Equal(new Vector3(6, 0, 5), side.transform.position);
		// Then each spike pushes out along its axis (sideZ on z, side on x, up on y) and later
		// comes back toward the parent.
		Run("wait 0.7");
		Assert.InRange(sideZ.transform.position.z, 15, 25);
		Run("wait 0.1");
		Assert.InRange(side.transform.position.x, 20, 25);
		Assert.InRange(sideZ.transform.position.z, 20, 25);
		Run("wait 1");
		Assert.InRange(up.transform.position.y, 8, 10);
		Assert.InRange(side.transform.position.x, 6, 21);
		Run("wait 1.9");
		Assert.InRange(up.transform.position.y, 1, 6.5f);
		Assert.InRange(side.transform.position.x, 6, 12);
		// Through the whole motion the spikes stay on the parent's other coordinates.
		Assert.Equal(new[] { 5f, 5f, 0f, 5f }, new[] { up.transform.position.x, up.transform.position.z, side.transform.position.y, side.transform.position.z });
	}

	[Fact]
	public void ThrowerAndPlatformPushABodyAlongTheirOwnAxes()
	{
		Rigidbody body = Make<Rigidbody>("body");
		body.transform.rotation = Quaternion.Euler(0, 90, 0);
		Collider collider = body.gameObject.AddComponent<Collider>();
		Thrower thrower = Make<Thrower>("thrower");
		// A thrower turned −90 about y faces −x. It sets the body moving at 10 that way, whichever
		// way the body itself is turned.
		thrower.transform.rotation = Quaternion.Euler(0, -90, 0);
		thrower.OnTriggerEnter(collider);
		Assert.Equal("(-10.0, 0.0, 0.0)", body.velocity.ToString());
		Make<Platform>("platform").OnTriggerEnter(collider);
		// An unturned platform is expected to give −200 on y and on z while x stays −10.
		Assert.Equal("(-10.0, -200.0, -200.0)", body.velocity.ToString());
		// Colliders without a Rigidbody must be ignored without an error.
		Make<Thrower>("thrower2").OnTriggerEnter(Make<Collider>("wall"));
		Make<Platform>("platform2").OnTriggerEnter(Make<Collider>("wall"));
	}

	[Fact]
	public void BlinkerHidesAfterStartTimeAndShowsAfterOffTime()
	{
		TimerOnOff blinker = Make<TimerOnOff>("blinker");
		blinker.objectOnOff = new GameObject("light");
		// Cumulative times: the light is shown until about 2 s and hidden from then until about 4
		// s. It is shown again at 6.1 s and hidden by 6.4 s.
		foreach (var (wait, shown) in new[] { (1.9f, true), (0.2f, false), (1.8f, false), (0.2f, true), (0.3f, true), (1.7f, true), (0.3f, false) })
		{
			Run("wait " + wait);
			Assert.Equal(shown, blinker.objectOnOff.activeSelf);
		}
	}

	[Fact]
	public void RotatorTurnsByItsSpeedsOnlyWhenActive()
	{
		Rotator rotator = Make<Rotator>("rotator");
		Run("wait 0.5");
		// The default speeds turn it 100 degrees about y in 0.5 s; once inactive, it holds that
		// angle.
		Assert.InRange(rotator.transform.eulerAngles.y, 99.9f, 100.1f);
		rotator.isActive = false;
		Run("wait 1");
		Assert.InRange(rotator.transform.eulerAngles.y, 99.9f, 100.1f);
	}

	[Fact]
	public void AnimationLooperLoopsItsAnimation()
	{
		Animation animation = Make<Animation>("animated");
		animation.gameObject.AddComponent<AnimationLooper>();
		// An AnimationLooper on an object without an Animation must not fail.
		Make<AnimationLooper>("still");
		Run("wait 0");
		Assert.Equal(WrapMode.Loop, animation.wrapMode);
		Assert.True(animation.isPlaying);
	}

	[Fact]
	public void VelocityLimiterKeepsTheDirection()
	{
		Rigidbody body = Make<Rigidbody>("body");
		body.gameObject.AddComponent<VelocityLimiter>().maxVelocity = 5;
		body.velocity = new Vector3(30, 0, 40);
		Run("wait 0");
		// (30, 0, 40) has length 50, above the limit of 5, so it is scaled by 0.1 to (3, 0, 4).
		// (0, 4, 0) has length 4 and is left as it is.
		Assert.Equal("(3.0, 0.0, 4.0)", body.velocity.ToString());
		body.velocity = new Vector3(0, 4, 0);
		Run("wait 0");
		Assert.Equal(new Vector3(0, 4, 0), body.velocity);
	}

	[Fact]
	public void ShadowKeepsItsWorldRotationUnderATurningParent()
	{
		Rotator parent = Make<Rotator>("parent");
		parent.speedX = 100;
		Shadow shadow = Make<Shadow>("shadow");
		shadow.transform.parent = parent.transform;
		Run("wait 1");
		// The parent turns on x and on y, yet the shadow's world rotation stays (90, 0, 0).
		Assert.Equal("(90.0, 0.0, 0.0)", shadow.transform.eulerAngles.ToString());
		Assert.NotEqual(0, parent.transform.eulerAngles.y);
	}

	[Fact]
	public void DummyRollRollsByTilt()
	{
		DummyRoll dummy = Make<DummyRoll>("dummy");
		dummy.gameObject.AddComponent<Rigidbody>();
		dummy.gameObject.AddComponent<Collider>();
		Run("tilt 0.5 0.25");
		// Tilt (0.5, 0.25) gives velocity (0.4, 0, 0.2), which is 0.8 times the tilt on x and z. A
		// tilt of 0.004 gives zero.
		Assert.Equal("(0.4, 0.0, 0.2)", dummy.rigidbody.velocity.ToString());
		Run("tilt 0.004 0");
		Assert.Equal(Vector3.zero, dummy.rigidbody.velocity);
	}

	[Fact]
	public void CameraOrbitsByADragFreezingTheClockAndTweensBack()
	{
		Load("GameScene");
		Transform camera = GameObject.Find("Camera").transform;
		// A touch moving 10 along x turns the camera to 50 degrees. (−7.7, 0, −6.4) is 10 units
		// back along that heading, since 10 · sin 50 ≈ 7.66 and 10 · cos 50 ≈ 6.43.
		Input.touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(10, 0) } };
		Run("wait 0");
		Assert.InRange(camera.eulerAngles.y, 49.9f, 50.1f);
		Assert.Equal("(-7.7, 0.0, -6.4)", camera.position.ToString());
		Assert.Equal(0, Time.timeScale);
		// Releasing the drag tweens the camera back to its start and restarts the clock within 1.5
		// s.
		Run("drag 0 0;wait 1.5");
		Assert.Equal(1, Time.timeScale);
		Assert.InRange(camera.eulerAngles.y, 0, 0.1f);
		Assert.InRange(camera.position.magnitude, 0, 0.1f);
		// With the game paused, a drag is expected to do nothing.
		GlobalData.CURRENT_GAME_STATUS = 0;
		Run("drag 10 0");
		Assert.InRange(camera.eulerAngles.y, 0, 0.1f);
	}

	[Fact]
	public void FpsShowsTheAverageEachIntervalAndNeedsAGUIText()
	{
		Load("GameScene");
		Run("wait 0.5");
		// Half a second of frames gives an average of 50.00 per second. An Fps on an object
		// without a GUIText disables itself after one frame.
		Assert.Equal("50.00", Find<GUIText>("Fps").text);
		Fps lone = Make<Fps>("lone");
		Run("wait 0");
		Assert.False(lone.enabled);
	}
}
