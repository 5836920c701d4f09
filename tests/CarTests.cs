/*
 * Scene tests for the car scripts: customization from saved preferences and buffered RPCs, brake
 * lights, horn, door animations, track triggers, portals, wheel flames, speedometer and HUD
 * camera, number plates, the steering-wheel controller, the touch and mouse stick, and
 * control-scheme switching. CustomizeListener counts OnCustomizeFinished messages so a test can
 * require exactly one. Parts writes a car's children as "child/firstGrandchild" pairs, which is
 * how the item chosen in each customization slot is compared. Car makes a bare CarControl whose
 * tuning values start at the stub defaults of 1.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CustomizeListener : MonoBehaviour
{
	public int finished;
	void OnCustomizeFinished() { finished++; }
}

public class CarTests : SceneTest
{
	static void Near(Vector3 want, Vector3 got) { Assert.True((want - got).magnitude < 1e-3f, want + " != " + got); }
	static string Parts(Component car) { return string.Join(",", car.transform.Cast<Transform>().Select(s => s.name + "/" + s.GetChild(0).name)); }
	static CarControl Car(string name) { return Make<CarControl>(name); }

	[Fact]
	public void CustomizeAppliesSavedPartsBoostsPhysicsAndHandsTheSetupToALaterPeer()
	{
		// Saved keys pick the body model, then "model;slot" keys pick the item for each slot of
		// that model.
		PlayerPrefs.SetString("car_body_model", "coupe");
		PlayerPrefs.SetString("coupe;physics", "physics_race");
		PlayerPrefs.SetString("coupe;exhaust", "exhaust_twin");
		CarControl car = Car("car");
		var heard = car.gameObject.AddComponent<CustomizeListener>();
		car.gameObject.AddComponent<NetworkView>();
		var customize = car.gameObject.AddComponent<Customize>();
		car.SendMessage("OnNetworkInstantiate", new NetworkMessageInfo());

		Assert.Equal(1, heard.finished);
		// Slots with no saved item are expected to take their default item, and the exhaust takes
		// the saved "exhaust_twin".
		Assert.Equal("exhaust/exhaust_twin,bodyTexture/body_black,racer/racer_default,tyreMesh/tyre_stock,tyreTexture/rim_silver,lights/lights_white,engineMesh/engine_stock", Parts(car));
		// physics_race is expected to raise the defaults of 1 to 1.2 motor peak, 1.1 forward grip
		// and 1.15 sideways grip and range; rounding to 4 places absorbs float error from the
		// multiplications.
		Assert.Equal(new[] { 1.2f, 1.1f, 1.15f, 1.15f }, new[] { car.motorPerformancePeak, car.ForwardWheelFriction.grip, car.SidewaysWheelFriction.grip, car.SidewaysWheelFriction.gripRange }.Select(v => (float)System.Math.Round(v, 4)));
		// Dump entries have the form "model;slot=item" and are joined by "-".
		Assert.Contains("coupe;physics=physics_race-coupe;tyreMesh=tyre_stock", customize.Dump());
		Assert.Equal("exhaust_twin", customize.GetItem("exhaust").name);

		// A Customize created later receives the buffered setup RPC. It must show the same parts,
		// except that its physics slot replaces the racer entry, and it must record "coupe" as
		// owner.
		var peer = Make<Customize>("peer");
		Host.DeliverBufferedRPCs(peer.gameObject);
		Assert.Equal(Parts(car).Replace("racer/racer_default", "physics/physics_race"), Parts(peer));
		Assert.Equal("coupe", peer.owner);
	}

	[Fact]
	public void CustomizeFallsBackToTheFirstCarAndTheAiTakesItsUpgradeWithoutSaving()
	{
		// With nothing saved, sedan is expected as the model and every slot starts empty, which
		// Dump shows as "sedan;exhaust=-".
		Assert.StartsWith("sedan;exhaust=-sedan;bodyTexture=-", Make<Customize>("fresh").Dump());

		CarControl ai = Car("ai");
		var customize = ai.gameObject.AddComponent<Customize>();
		// An AI car takes its upgrade level; level 2 is expected to give a 1.2 motor peak, race
		// tyres and the V8 engine, and SetItemWhichContains picks an item by substring, here
		// "blue" to body_blue.
		customize.isAI = true;
		customize.upgrade = 2;
		customize.DoCustomize();
		Assert.Equal(1.2f, ai.motorPerformancePeak, 4);
		Assert.Contains("tyreMesh/tyre_race", Parts(ai));
		Assert.Contains("engineMesh/engine_v8", Parts(ai));
		customize.SetItemWhichContains("bodyTexture", "blue");
		Assert.Contains("bodyTexture/body_blue", Parts(ai));
		// Neither the upgrade nor the AI's item choice may write preferences.
		Assert.False(PlayerPrefs.HasKey("sedan;physics") || PlayerPrefs.HasKey("sedan;bodyTexture"));

		var player = Make<Customize>("player");
		// A player car saves the substring-matched item under "sedan;exhaust".
		player.SetItemWhichContains("exhaust", "twin");
		Assert.Equal("exhaust_twin", PlayerPrefs.GetString("sedan;exhaust"));
		player.DoRandomCustomize();
		string parts = Parts(player);
		// A random customization is expected to leave the physics and tyreMesh slots out while
		// still filling the racer slot.
		Assert.DoesNotContain("physics", parts);
		Assert.DoesNotContain("tyreMesh", parts);
		Assert.Contains("racer/", parts);
	}

	[Fact]
	public void ARemoteCarOfAnUnknownModelIsLoggedAndKeepsItsParts()
	{
		var sender = Make<NetworkView>("sender");
		// OthersBuffered keeps the RPC for objects created afterwards, so the remote car receives
		// the unknown model "bogus" when the buffer is delivered; it must log the error and add no
		// children.
		sender.RPC("receiveCustomizeCar", RPCMode.OthersBuffered, "bogus", "bogus;exhaust=exhaust_twin");
		var remote = Make<Customize>("remote");
		Host.DeliverBufferedRPCs(remote.gameObject);
		Assert.Contains("Error: no items for bogus", Host.Logs);
		Assert.Equal(0, remote.transform.childCount);
	}

	[Fact]
	public void BrakeLightShowsTheBrakeMaterialWhileBrakingOrHandbraking()
	{
		Material normal = new Material(null), brake = new Material(null);
		var body = new GameObject("body").AddComponent<Renderer>();
		// Slot 1 of the body's materials is the brake slot; Assert.Same checks that the very
		// material instance is swapped in and back.
		body.materials = new[] { normal, normal };
		CarControl car = Car("car");
		var light = car.gameObject.AddComponent<BrakeLight>();
		light.carBody = body.gameObject;
		light.brakeMaterials = new[] { normal, brake };
		light.brakeMaterialIndex = 1;
		car.brakeInput = 1;
		// Braking shows the brake material, releasing restores the normal one, and the handbrake
		// alone shows the brake material again.
		Host.Step();
		Assert.Same(brake, body.materials[1]);
		car.brakeInput = 0;
		Host.Step();
		Assert.Same(normal, body.materials[1]);
		car.handbrakeInput = 1;
		Host.Step();
		Assert.Same(brake, body.materials[1]);
	}

	[Fact]
	public void HornLoopsWhileHonkedAndStopsAfter()
	{
		CarControl car = Car("car");
		// The horn sound is found on the child named "Horn"; it must play looped while honkHorn is
		// set and stop one step after it clears.
		var source = new GameObject("Horn").AddComponent<AudioSource>();
		source.transform.parent = car.transform;
		car.gameObject.AddComponent<Horn>();
		car.honkHorn = true;
		Host.Step();
		Assert.True(source.isPlaying && source.loop);
		car.honkHorn = false;
		Host.Step();
		Assert.False(source.isPlaying);
	}

	[Fact]
	public void CarDoorOpensOfflineAndClosesOnEndOrPhotonSpawn()
	{
		// Offline, the model's animator sits on a child; the first step fires openDoor and
		// EndAnimation fires closeDoor, in that order.
		var car = Make<CarAnimations>("car");
		var animator = new GameObject("model").AddComponent<Animator>();
		animator.transform.parent = car.transform;
		Host.Step();
		car.EndAnimation();
		Assert.Equal(new[] { "openDoor", "closeDoor" }, animator.triggers);

		// Once connected, a door on the car object itself gets only closeDoor, fired by the Photon
		// spawn message, with no openDoor.
		PhotonNetwork.ConnectUsingSettings("1");
		var online = Make<CarAnimations>("online");
		var onlineAnimator = online.gameObject.AddComponent<Animator>();
		Host.Step();
		online.SendMessage("OnPhotonInstantiate", new PhotonMessageInfo());
		Assert.Equal(new[] { "closeDoor" }, onlineAnimator.triggers);
	}

	[Fact]
	public void OuterAreaStopsLiftsAndUprightsTheCar()
	{
		CarControl car = Car("car");
		var body = car.gameObject.AddComponent<Rigidbody>();
		body.velocity = body.angularVelocity = new Vector3(1, 2, 3);
		car.transform.position = new Vector3(5, 1, 5);
		car.transform.localEulerAngles = new Vector3(20, 90, 10);
		car.motorInput = car.steerInput = 1;
		var wheel = new GameObject("wheel");
		wheel.transform.parent = car.transform;
		// The collision reports a wheel that is a child of the car, so the trigger must find the
		// car through the wheel's parents.
		Make<OuterAreaTrigger>("outer").SendMessage("OnCollisionEnter", new Collision(wheel.transform));
		// The sum is zero only if both velocities are zero, since both started at (1, 2, 3).
		Near(Vector3.zero, body.velocity + body.angularVelocity);
		// The car is lifted by 2, from y 1 to y 3, and its pitch of 20 and roll of 10 are cleared
		// while the yaw of 90 is kept.
		Near(new Vector3(5, 3, 5), car.transform.position);
		Near(new Vector3(0, 90, 0), car.transform.localEulerAngles);
		// The trigger holds the brake at 1 and zeroes throttle and steering.
		Assert.Equal(new[] { 1f, 0, 0 }, new[] { car.brakeInput, car.motorInput, car.steerInput });
	}

	[Fact]
	public void GrassMarksTheCarWhileItsColliderIsInside()
	{
		var car = Make<SkidChange>("car");
		var wheel = new GameObject("wheel").AddComponent<Collider>();
		wheel.transform.parent = car.transform;
		var grass = Make<GrassTrigger>("grass");
		// The grass trigger gets the wheel's own collider, a child of the car, and must set
		// OnGrass on entry and clear it on exit.
		grass.SendMessage("OnTriggerEnter", wheel);
		Assert.True(car.OnGrass);
		grass.SendMessage("OnTriggerExit", wheel);
		Assert.False(car.OnGrass);
	}

	[Fact]
	public void PortalSendsCarsToTheSpawnPointsInTurnAtHalfSpeed()
	{
		Transform[] points = { new GameObject("a").transform, new GameObject("b").transform };
		points[1].position = new Vector3(10, 0, 0);
		points[1].rotation = Quaternion.Euler(0, 90, 0);
		Make<PortalManager>("portals", p => p.spawnPoints = points);
		CarControl car = Make<NetworkRigidbody>("car").gameObject.AddComponent<CarControl>();
		car.rigidbody.velocity = new Vector3(0, 0, 40);
		car.transform.position = new Vector3(3, 3, 3);
		// The first teleport goes to spawn point a at the origin and the second to b at (10, 0, 0)
		// with yaw 90.
		PortalManager.instance.TeleportCar(car);
		Near(Vector3.zero, car.transform.position);
		PortalManager.instance.TeleportCar(car);
		Near(points[1].position, car.transform.position);
		Near(new Vector3(0, 90, 0), car.transform.rotation.eulerAngles);
		PhotonNetwork.ConnectUsingSettings("1");
		PhotonNetwork.CreateRoom("track");
		// Three teleports in all take the 40 forward speed to 5: 40 → 20 → 10 → 5 if each one
		// halves it. This third one, made inside a Photon room, lands on a again.
		PortalManager.instance.TeleportCar(car);
		Near(Vector3.zero, car.transform.position);
		Near(new Vector3(0, 0, 5), car.rigidbody.velocity);

		CarControl plain = Car("plain");
		// A car without NetworkRigidbody must still be moved, here to the origin.
		PortalManager.instance.TeleportCar(plain);
		Near(Vector3.zero, plain.transform.position);
	}

	[Fact]
	public void FlameIsFiredBelowTheWheelEachStretchWhileOnFire()
	{
		var wheel = Make<CarWheel>("wheel");
		var flames = wheel.gameObject.AddComponent<ObjectFlameCreator>();
		flames.carWheel = wheel;
		foreach (float x in new[] { 5f, 7f, 8.5f, 9f, 10f, 12f })
		{
			// The wheel steps along x through 5, 7, 8.5, 9, 10 and 12, on fire from 8.5 on. Flames
			// are expected only at 10 and 12, at height 0.725, which is 0.275 below the wheel's
			// height of 1.
			flames.onFire = x >= 8.5f;
			wheel.transform.position = new Vector3(x, 1, 0);
			Host.Step();
		}
		Assert.Equal(new[] { new Vector3(10, 0.725f, 0), new Vector3(12, 0.725f, 0) }, flames.instance.fired);
	}

	[Fact]
	public void SpeedoNeedleTurnsWithGroundSpeed()
	{
		var car = Make<Rigidbody>("car");
		car.velocity = new Vector3(6, 50, 8);
		var needle = Make<SpeedoMeter>("needle", s => { s.car = car.gameObject; s.maxAngle = 270; s.maxSpeed = 200; s.axis = SpeedoMeter.Axis.Z; });
		needle.transform.localEulerAngles = new Vector3(0, 0, 10);
		Host.Step();
		// Ground speed ignores the 50 vertical: sqrt(6² + 8²) = 10, and 36 is that speed times
		// 3.6, the m/s to km/h factor. 36 of the 200 maximum turns the needle 270 × 36 / 200 =
		// 48.6 degrees past its starting 10.
		Near(new Vector3(0, 0, 10 + 270 * 36 / 200f), needle.transform.localEulerAngles);
	}

	[Fact]
	public void SpeedoHudCameraSitsInItsCorner()
	{
		var hud = Make<SpeedoHUD>("hud", h => { h.gameObject.AddComponent<Camera>(); h.size = new Vector2(0.25f, 0.2f); h.alighnment = SpeedoHUD.SpeedoMeterAlighn.TopRight; });
		Host.Step();
		Rect r = hud.camera.rect;
		// TopRight puts the rect's corner at 1 - 0.25 = 0.75 and 1 - 0.2 = 0.8, keeping the 0.25 ×
		// 0.2 size.
		Assert.Equal(new[] { 0.75f, 0.8f, 0.25f, 0.2f }, new[] { r.x, r.y, r.width, r.height }.Select(v => (float)System.Math.Round(v, 4)));
	}

	[Fact]
	public void PlateSelectionIsSavedAndLinkedToTheCar()
	{
		var slot = Make<CarInformations>("slot", c => c.carInstance = new GameObject("car"));
		var plate = Make<NumbersPlatesPrefabs>("plate");
		var item = Make<NumberPlateSelect>("item");
		// The label is a child of the selected item and carries the area key.
		Make<UILabelDynamic>("label", null, item.transform).TextKey = "dubai";
		NumberPlateSetter.player_number_plate = "123";
		item.SendMessage("OnSelectItem");
		Assert.Equal("dubai", PlayerPrefs.GetString("car_areaplate"));
		Assert.Same(slot.carInstance, plate.car);
		// Selecting saves the area, links the plate to the car in the slot, and joins the area
		// with the current number "123".
		Assert.Equal("dubai123", plate.area + plate.number);
	}

	[Fact]
	public void WheelStateIsMappedAndOptionButtonsTuneTheSpringOnTheirPressEdge()
	{
		WheelCtrl ctrl = WheelCtrl.instance();
		var input = new WheelCtrl.InputValue();
		// With no wheel plugged in, the controller reports nothing and leaves inputs at zero.
		Assert.False(ctrl.IsConnected() || ctrl.HasForceFeedback());
		ctrl.GetInputValue(ref input);
		Assert.Equal(0, input.accelerator);

		var wheel = new Wheel { steer = -0.5f, throttle = 0.8f, brake = 0.1f };
		wheel.buttons[0] = wheel.buttons[7] = true;
		Host.PlugWheel(wheel);
		// Plugging a wheel must not replace the controller instance.
		Assert.Same(ctrl, WheelCtrl.instance());
		Assert.True(ctrl.IsConnected() && ctrl.HasForceFeedback());
		ctrl.SetForceCoordinate(0.3f);
		Assert.Equal(0.3f, wheel.forceCoordinate);
		// Three reads with steps between them hold buttons 0 and 7 down the whole time.
		for (int i = 0; i < 3; i++) { ctrl.GetInputValue(ref input); Host.Step(); }
		Assert.Equal(new[] { -0.5f, 0.8f, 0.1f }, new[] { input.steering, input.accelerator, input.brake });
		// Button 0 is expected as the left paddle and button 7 as spDown.
		Assert.True(input.paddleLeft && input.spDown && !input.paddleRight);
		// Holding button 7 across three reads is expected to leave the spring at 5, 100, 100.
		Assert.Equal(new[] { 5, 100, 100 }, wheel.springForce);

		// Button 7 is released, then 12 and 6 are pressed on successive reads, and the spring's
		// second value drops by 5 to 95. A pad reported as a gamepad no longer counts as a
		// connected wheel.
		wheel.buttons[7] = false;
		wheel.buttons[12] = true;
		ctrl.GetInputValue(ref input); Host.Step();
		wheel.buttons[6] = true;
		ctrl.GetInputValue(ref input); Host.Step();
		ctrl.GetInputValue(ref input);
		Assert.Equal(new[] { 5, 95, 100 }, wheel.springForce);
		wheel.gamepad = true;
		Assert.False(ctrl.IsConnected());
	}

	static motionsStick Stick()
	{
		string[] names = { "up", "left", "down", "right" };
		// The four commands are up, left, down and right, in that order, and the effective area is
		// the rect (0, 0, 0.5, 1).
		return Make<motionsStick>("stick", m => { m.effectiveArea = new Rect(0, 0, 0.5f, 1); m.commands = names.Select(n => new motionsStick.joystickcommand { command = n }).ToArray(); });
	}

	[Fact]
	public void MouseDragSelectsTheCommandUnderItAndReleaseClearsAll()
	{
		Stick();
		// A press at (100, 100) starts the stick, and a drag to (100, 150) must select "up".
		Host.SetMouse(true, new Vector3(100, 100, 0));
		Host.Step();
		Host.SetMouse(true, new Vector3(100, 150, 0));
		Host.Step();
		Vector2 force = Vector2.zero;
		Assert.True(motionsStick.getForceActive("up", ref force));
		Assert.False(motionsStick.getForceActive("left", ref force));
		// The asserted force for this 50-pixel vertical drag is 20 in x and -π/2 in y.
		Assert.Equal(20f, force.x, 3);
		Assert.Equal(-Mathf.PI / 2, force.y, 3);
		// Releasing clears every command, and getForceInput then returns zero.
		Host.SetMouse(false, new Vector3(100, 150, 0));
		Host.Step();
		Assert.False(motionsStick.getForceActive("up", ref force));
		Assert.Equal(Vector3.zero, motionsStick.getForceInput("up"));
	}

	[Fact]
	public void TouchesDriveTheStickAndPressesOutsideItsAreaAreIgnored()
	{
		Stick();
		Vector2 force = Vector2.zero;
		// A press at (900, 100) lies outside the stick's area and must not activate it, even over
		// two frames.
		Host.SetMouse(true, new Vector3(900, 100, 0));
		Host.Frames(2);
		Assert.False(motionsStick.stickActive);
		Host.SetMouse(false, Vector3.zero);
		// A touch starting at (100, 100) and moving to (50, 100) must select "left", and its Ended
		// phase must clear both the command and the stick.
		Host.SetTouches(new Touch { fingerId = 3, position = new Vector2(100, 100) });
		Host.Step();
		Host.SetTouches(new Touch { fingerId = 3, position = new Vector2(50, 100), phase = TouchPhase.Moved });
		Host.Step();
		Assert.True(motionsStick.getForceActive("left", ref force));
		Host.SetTouches(new Touch { fingerId = 3, position = new Vector2(50, 100), phase = TouchPhase.Ended });
		Host.Step();
		Assert.False(motionsStick.getForceActive("left", ref force) || motionsStick.stickActive);
	}

	[Fact]
	public void OnlyTheChosenControlSchemeIsActive()
	{
		var controls = Make<ActivateControl>("controls", a => { a.keyboard = new GameObject("k"); a.joypad = new GameObject("p"); a.joystick = new GameObject("s"); a.accelerometer = new GameObject("a"); });
		GameObject[] all = { controls.keyboard, controls.joypad, controls.joystick, controls.accelerometer };
		// Each activate message shows only its own scheme and hides the other three; when two are
		// sent in a row, only the later one stays shown.
		controls.SendMessage("activateJoystick");
		Assert.Equal(new[] { false, false, true, false }, all.Select(g => g.activeSelf));
		controls.SendMessage("activateKeyboard");
		controls.SendMessage("activateAccelerometer");
		Assert.Equal(new[] { false, false, false, true }, all.Select(g => g.activeSelf));
	}
}
