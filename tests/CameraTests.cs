/*
 * Scene tests for the game's camera and look-at scripts: each builds a few GameObjects, configures
 * one script through Make, advances the hosted frames and checks positions or facing directions
 * against hand-worked vectors. At places a named transform, and Near compares vectors within
 * 0.001, so float rounding in rotations does not fail an assert while a real miss still prints
 * both vectors. Drift builds the same car, rig and camera trio for the DriftCam cases, which
 * differ only in slide speed and camera index.
 */
using UnityEngine;
using Xunit;

public class CameraTests : SceneTest
{
	/// <summary>
	/// Creates a bare named GameObject and sets position rather than localPosition, so (x, y, z)
	/// stays a world point even when a parent is given.
	/// </summary>
	static Transform At(string name, float x, float y, float z, Transform parent = null)
	{
		var t = new GameObject(name).transform;
		if (parent != null) t.parent = parent;
		t.position = new Vector3(x, y, z);
		return t;
	}

	static void Near(Vector3 expected, Vector3 actual) { Assert.True((expected - actual).magnitude < 1e-3f, expected + " != " + actual); }

	[Fact]
	public void CamLookAtTargetTakesTheTargetsFacingAtItsOffset()
	{
		// The car faces +x after a 90° yaw, so the camera must end facing +x too; the expected
		// (11, 7, 13) is the car's (1, 2, 3) plus (10, 5, 10).
		Transform car = At("car", 1, 2, 3);
		car.rotation = Quaternion.Euler(0, 90, 0);
		var cam = Make<CamLookAtTarget>("cam", c => c.target = car);
		Host.Step();
		Near(new Vector3(11, 7, 13), cam.transform.position);
		Near(car.forward, cam.transform.forward);
	}

	/// <summary>
	/// The car moves 10 along z with slide as its sideways x speed. The rig is set to the given
	/// camera index and targets the car. The camera starts at pitch 5 and yaw 7, so the asserts
	/// also show that both are replaced during the 100 frames.
	/// </summary>
	DriftCam Drift(float slide, int camera)
	{
		var car = Make<DetectDonut>("car");
		car.rigidbody.velocity = new Vector3(slide, 0, 10);
		var ctrl = Make<CameraControl>("rig", c => { c.m_currCamera = camera; c.Target = car.transform; });
		var cam = Make<DriftCam>("cam", d => { d.camCtrl = ctrl; d.maxSpeed = 1000; });
		cam.transform.localEulerAngles = new Vector3(5, 7, 0);
		Host.Frames(100);
		return cam;
	}

	[Fact]
	public void DriftCamSwingsTowardTheSlide() { Near(new Vector3(0, 20, 0), Drift(5, 4).transform.localEulerAngles); }

	/// <summary>
	/// 340 is -20 wrapped into 0..360, the mirror of the +5 case; a 0.1 slide on camera 4 and a 5
	/// slide on camera 2 both leave yaw at 0.
	/// </summary>
	[Theory]
	[InlineData(-5, 4, 340)]
	[InlineData(0.1f, 4, 0)]
	[InlineData(5, 2, 0)]
	public void DriftCamTurnsBackOrRestsOnOtherCameras(float slide, int camera, float yaw)
	{
		Near(new Vector3(0, yaw, 0), Drift(slide, camera).transform.localEulerAngles);
	}

	[Fact]
	public void HoverCemLaunchesFliesByJoystickAndLands()
	{
		Transform car = At("car", 0, 0, 10), start = At("start", 0, 5, 0);
		// The car's "Drone" child sits at world (0, 1, 10); EnableDrone is expected to put the
		// drone exactly there.
		At("Drone", 0, 1, 10, car);
		var hover = Make<HoverCem>("drone", h =>
		{
			h.gameObject.AddComponent<Rigidbody>();
			h.gameObject.AddComponent<LookAtForHover>();
			At("pivot", 0, 0, 0, h.transform);
			At("Cube", 0, 0, 0, h.transform);
			h.startPosition = start;
			h.targetCar = car;
			h.movementSpeed = new Vector2(2, 3);
			h.rotationSpeed = new Vector2(4, 5);
		});
		var look = hover.GetComponent<LookAtForHover>();
		Host.Step();
		// The joystick UI must not exist until the drone has flown and landed.
		Assert.Null(GameObject.Find("HoverControls"));
		hover.EnableDrone();
		Near(new Vector3(0, 1, 10), hover.transform.position);
		// The drone's Cube is hidden while it flies out.
		Assert.False(hover.transform.FindChild("Cube").gameObject.activeSelf);
		Host.Frames(50);
		// (0, 3, 5) is the midpoint between the launch point (0, 1, 10) and the start point (0, 5,
		// 0), so 50 frames cover half the flight.
		Near(new Vector3(0, 3, 5), hover.transform.position);
		// RunUntil returns true once the controls appear; by then the drone must sit at the start
		// point with Cube and pivot shown and the look script enabled.
		Assert.True(Host.RunUntil(() => GameObject.Find("HoverControls") != null));
		Near(start.position, hover.transform.position);
		Assert.True(look.enabled && hover.transform.FindChild("Cube").gameObject.activeSelf && hover.transform.FindChild("pivot").gameObject.activeSelf);
		// The leading slash makes each Find path start at a root object, so these names must match
		// the control hierarchy exactly.
		GameObject.Find("/HoverControls/Camera/Anchor - Left/Panel/Joystick").SendMessage("OnDrag", new Vector2(0, 100));
		GameObject.Find("/HoverControls/Camera/Anchor - Right/Panel/Joystick").SendMessage("OnDrag", new Vector2(25, 0));
		Host.Step(0.5f);
		// The expected velocity and angular velocity are taken in the drone's own frame by
		// multiplying by its rotation; during joystick flight the look script is expected to be
		// disabled.
		Near(hover.transform.rotation * new Vector3(0, 0, 1.5f), hover.rigidbody.velocity);
		Near(hover.transform.rotation * new Vector3(0, 1, 0), hover.rigidbody.angularVelocity);
		Assert.False(look.enabled);
		// Disabling removes the controls, hides the pivot and hands facing back to the look
		// script; a second EnableDrone must recreate the controls.
		hover.DisableDrone();
		Assert.Null(GameObject.Find("HoverControls"));
		Assert.False(hover.transform.FindChild("pivot").gameObject.activeSelf);
		Assert.True(look.enabled);
		hover.EnableDrone();
		Assert.NotNull(GameObject.Find("HoverControls"));
	}

	[Fact]
	public void LookAtForHoverTurnsFasterAsItsSpeedBuilds()
	{
		Transform target = At("target", 10, 0, 0);
		var look = Make<LookAtForHover>("cam", l => l.target = target);
		Host.Step(1);
		// After one step of 1 the camera is expected a tenth of the way from identity toward +x;
		// 30 more steps of 1 must bring it fully to +x.
		Near(Quaternion.Slerp(Quaternion.identity, Quaternion.LookRotation(Vector3.right), 0.1f) * Vector3.forward, look.transform.forward);
		Host.Frames(30, 1);
		Near(Vector3.right, look.transform.forward);
	}

	[Fact]
	public void LookAtRealTargetTurnsByRealTimeTimesDamping()
	{
		Transform target = At("target", 10, 0, 0);
		// These 100 frames run before the look script exists.
		Host.Frames(100);
		var look = Make<LookAtRealTarget>("cam", l => { l.target = target; l.damping = 5; });
		Host.Step(0.1f);
		// The expected turn share is 0.5, the step of 0.1 times the damping of 5.
		Near(Quaternion.Slerp(Quaternion.identity, Quaternion.LookRotation(Vector3.right), 0.5f) * Vector3.forward, look.transform.forward);
	}

	[Theory]
	[InlineData("MainCamera", 1)]
	[InlineData("NoSuchCamera", 0)]
	public void LookAtTelvabexCameraFacesTheNamedCameraWhileVisible(string name, float turned)
	{
		Transform cam = At("MainCamera", 10, 0, 0);
		var sign = Make<LookAtTelvabexCamera>("sign", s => s.telvabexCameraName = name);
		Host.Step();
		Near(new Vector3(turned, 0, 1 - turned), sign.transform.forward);
		sign.SendMessage("OnBecameInvisible");
		cam.position = new Vector3(0, 0, -10);
		Host.Step();
		Near(new Vector3(turned, 0, 1 - turned), sign.transform.forward);
	}

	[Fact]
	public void LookAtTheTargetAimsAtItThenFollowsItsMovesByAShare()
	{
		Transform target = At("target", 10, 0, 0);
		var look = Make<LookAtTheTarget>("cam", l => l.target = target);
		Host.Step();
		// The first step aims straight at (10, 0, 0).
		Near(Vector3.right, look.transform.forward);
		target.position = new Vector3(10, 0, 10);
		Host.Step(0.1f);
		// Moving the target 10 along z and stepping 0.1 is expected to shift the aim point by 1,
		// so the camera faces (10, 0, 1).
		Near(new Vector3(10, 0, 1).normalized, look.transform.forward);
		target.position = new Vector3(-10, 0, 0);
		Host.Step(1);
		Near(new Vector3(10, 0, 1).normalized, look.transform.forward);
	}

	[Fact]
	public void LookAtTheTargetVisibleTurnsAtMostEveryTenthOfASecond()
	{
		Transform target = At("target", 10, 0, 0);
		var look = Make<LookAtTheTargetVisible>("cam", l => l.target = target);
		Host.Step();
		Near(Vector3.right, look.transform.forward);
		target.position = new Vector3(0, 0, 10);
		Host.Frames(5);
		Near(Vector3.right, look.transform.forward);
		Host.Step();
		Near(Vector3.forward, look.transform.forward);
		look.target = null;
		Host.Frames(10);
		Near(Vector3.forward, look.transform.forward);
		Assert.DoesNotContain(Host.Logs, l => l.StartsWith("Exception"));
	}
}
