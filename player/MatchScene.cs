// The three match scenes (hummerfootball_small, _medium, _big), built in code: one builder, the
// pitch size the only difference. The pitch lies on the ground (y = 0) around the centre spot at
// the origin; the player's own goal (kale1) is at +x, the opponent's (kale2) at -x.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds a match scene's objects in code and connects the game's scripts to each other. Build is
/// the only entry point, and the helpers below it make marks, goals, keepers, cars, replay copies
/// and shadows. The scripts receive several parallel arrays of four, and slot i of each one refers
/// to car i of that side.
/// </summary>
public static class MatchScene
{
	// Per field type 1 small, 2 medium, 3 big: half the length (x), half the width (z), half the goal mouth.
	static readonly float[] HalfLength = { 45, 60, 75 };
	static readonly float[] HalfWidth = { 30, 40, 50 };
	static readonly float[] GoalHalfWidth = { 7, 9, 11 };
	/// <summary>
	/// BallRadius sets the ball's start height and collider radius. It also insets the goal trigger
	/// by a ball width and places each keeper one radius behind its line.
	/// </summary>
	const float GoalDepth = 6, GoalHeight = 6, BallRadius = 1;
	/// <summary>
	/// Box size of each car's collider; half its height (1) is the height of each car's kick-off
	/// place.
	/// </summary>
	static readonly Vector3 CarSize = new Vector3(2.4f, 2, 4.4f);
	// Kick-off places of cars 0-3 on the player's half, as fractions of the half length and width.
	static readonly float[,] KickOff = { { 0.2f, 0 }, { 0.45f, -0.45f }, { 0.45f, 0.45f }, { 0.75f, 0 } };

	/// <summary>
	/// fieldType must be 1, 2 or 3, because it indexes the size tables at fieldType - 1; any other
	/// value throws IndexOutOfRangeException before any object is made.
	/// </summary>
	internal static void Build(int fieldType)
	{
		// For medium (2) this gives l = 60, w = 40 and g = 9: end lines at x = ±60, touchlines at
		// z = ±40 and posts at z = ±9.
		float l = HalfLength[fieldType - 1], w = HalfWidth[fieldType - 1], g = GoalHalfWidth[fieldType - 1];
		// Null when no JeepCarTextureSetter exists; the team material is then passed as null, and
		// Car keeps the body's own material.
		JeepCarTextureSetter textures = (JeepCarTextureSetter)Object.FindObjectOfType(typeof(JeepCarTextureSetter));

		// Marks made with pitch as their parent are the fixed places: centre, goals, lines,
		// corners and replay camera places.
		Transform pitch = Scenes.Object("pitch").transform;
		Transform centre = Mark("centre", new Vector3(0, 0, 0), pitch);
		// These two Transforms are passed below as own goal or attack goal to both sides' cars,
		// keepers, the AI and the HUD.
		Transform myGoal = Goal("kale1", l, g, pitch);
		Transform oppGoal = Goal("kale2", -l, g, pitch);

		GameObject ballObject = Scenes.Object("ball");
		// Raised by its radius so the sphere rests on the ground at the centre spot.
		ballObject.transform.position = new Vector3(0, BallRadius, 0);
		Rigidbody ball = (Rigidbody)ballObject.AddComponent(typeof(Rigidbody));
		ball.mass = 10;
		ball.drag = 0.4f;
		((SphereCollider)ballObject.AddComponent(typeof(SphereCollider))).radius = BallRadius;
		ballObject.AddComponent(typeof(MeshRenderer));
		Scenes.Add<JBallInitScript>(ballObject);
		// Given the four pitch edges and both goals with their posts and backs; its cam is set
		// once the main camera exists.
		JBallControlOutsideAndGoal outside = Scenes.Add<JBallControlOutsideAndGoal>(ballObject);
		outside.ball = ball;
		outside.kenarx1 = Mark("end line +x", new Vector3(l, 0, 0), pitch);
		outside.kenarx2 = Mark("end line -x", new Vector3(-l, 0, 0), pitch);
		outside.kenarz1 = Mark("touchline +z", new Vector3(0, 0, w), pitch);
		outside.kenarz2 = Mark("touchline -z", new Vector3(0, 0, -w), pitch);
		outside.kale1 = myGoal;
		outside.kale1_kenarz1 = myGoal.Find("post1");
		outside.kale1_kenarz2 = myGoal.Find("post2");
		outside.kale1_kenarx1 = myGoal.Find("back");
		outside.kale2 = oppGoal;
		outside.kale2_kenarz1 = oppGoal.Find("post1");
		outside.kale2_kenarz2 = oppGoal.Find("post2");
		outside.kale2_kenarx1 = oppGoal.Find("back");
		// Each goal already has the trigger added by Goal; isMyTeam is true only for kale2, the
		// goal the player's side attacks.
		foreach (Transform goal in new[] { myGoal, oppGoal })
		{
			GoalControlCollider trigger = (GoalControlCollider)goal.GetComponent(typeof(GoalControlCollider));
			trigger.jBallControlOutsideAndGoal = outside;
			trigger.isMyTeam = goal == oppGoal;
		}

		// Each keeper also gets the other goal's crossbar, so the arguments are swapped between
		// the two calls.
		Transform myKeeper = Keeper("keeper kale1", myGoal, oppGoal, ballObject.transform, true);
		Transform oppKeeper = Keeper("keeper kale2", oppGoal, myGoal, ballObject.transform, false);

		// Four cars a side in every size; GameCarCountController keeps the first gCarCount.
		GameObject[] myCars = new GameObject[4], oppCars = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			// Example on the small pitch, car 1: (0.45 * 45, 1, -0.45 * 30) = (20.25, 1, -13.5);
			// the opponent's car 1 is mirrored through the centre spot to (-20.25, 1, 13.5).
			Vector3 place = new Vector3(KickOff[i, 0] * l, CarSize.y / 2, KickOff[i, 1] * w);
			// Only my car 0 is marked as the player's own car, and each side attacks the other
			// side's goal.
			myCars[i] = Car("my car " + i, place, true, i == 0, ball, oppGoal, myGoal, centre, textures ? textures.myTeamMaterial : null);
			oppCars[i] = Car("opp car " + i, new Vector3(-place.x, place.y, -place.z), false, false, ball, myGoal, oppGoal, centre, textures ? textures.oppTeamMaterial : null);
		}
		// The player's car, shared by the ground marker and the HUD.
		JCarPlayer firstCar = Get<JCarPlayer>(myCars[0]);

		// The replay: copies of the ball, the keepers and every car body and wheel, in the order of the
		// recorded objects (ball, keepers, then car i of each side in turn, so cars kept come first).
		List<Transform> sources = new List<Transform> { ballObject.transform, myKeeper, oppKeeper };
		// targets is kept parallel to sources, so entry n of one is the replay copy of entry n of
		// the other; targets[0], the replay ball, also goes to the ball shadow.
		List<Transform> targets = new List<Transform> { Shape("replay ball", ballObject.transform.position, null), Shape("replay keeper kale1", myKeeper.position, null), Shape("replay keeper kale2", oppKeeper.position, null) };
		Transform[] myReplayCars = new Transform[4], oppReplayCars = new Transform[4];
		for (int i = 0; i < 4; i++)
		{
			// Each ReplayCar call appends five pairs (body and four wheels), so both lists end
			// with 3 + 8 * 5 = 43 entries.
			myReplayCars[i] = ReplayCar(myCars[i], sources, targets);
			oppReplayCars[i] = ReplayCar(oppCars[i], sources, targets);
		}

		GameObject cameraObject = Scenes.Object("main camera");
		Camera mainCamera = (Camera)cameraObject.AddComponent(typeof(Camera));
		JCarCameraController follow = Scenes.Add<JCarCameraController>(cameraObject);
		follow.target = myCars[0].transform;
		// The roll object is a child of the main camera, and CameraForwardRotater turns it around
		// its local z with the device tilt.
		GameObject roll = Scenes.Object("camera roll");
		roll.transform.parent = cameraObject.transform;
		Scenes.Add<CameraForwardRotater>(roll);
		outside.cam = cameraObject.transform;
		GameObject replayCameraObject = Scenes.Object("replay camera");
		// Starts 20 high above the -z touchline at x = 0.
		replayCameraObject.transform.position = new Vector3(0, 20, -w);
		Camera replayCamera = (Camera)replayCameraObject.AddComponent(typeof(Camera));

		// Drawn 0.05 above the ground; its script moves it to firstCar's x and z and keeps this
		// height.
		Transform marker = Shape("car marker", new Vector3(0, 0.05f, 0), null);
		ArabaAltSetterScript markerScript = Scenes.Add<ArabaAltSetterScript>(marker.gameObject);
		markerScript.targetCar = firstCar;
		markerScript.balltarget = ballObject.transform;
		markerScript.opponentKale = oppGoal;

		// Same height as the car marker; the shadow follows the ball, and during a replay the
		// replay ball.
		JBallShadow ballShadow = Scenes.Add<JBallShadow>(Shape("ball shadow", new Vector3(0, 0.05f, 0), null).gameObject);
		ballShadow.targetObject = ballObject.transform;
		ballShadow.targetObjectReplay = targets[0];

		GameObject game = Scenes.Object("game");
		GameLogicControl logic = Scenes.Add<GameLogicControl>(game);
		GameHUD hud = Scenes.Add<GameHUD>(game);
		hud.myCarPlayer = firstCar;
		hud.oppKalePos = oppGoal;
		hud.oppKalePosZ1 = oppGoal.Find("post1");
		// post1 and post2 are the names Goal gives to the -z and +z posts.
		hud.oppKalePosZ2 = oppGoal.Find("post2");

		GameAI ai = Scenes.Add<GameAI>(game);
		ai.ball = ballObject.transform;
		ai.ballRigid = ball;
		ai.myKale = myGoal;
		ai.opponentKale = oppGoal;
		ai.myKaleZ1 = myGoal.Find("post1");
		ai.myKaleZ2 = myGoal.Find("post2");
		ai.myKaleci = myKeeper;
		ai.ortaNokta = centre;
		// Seen from its own goal, each side's right corner is on its right hand.
		ai.myLeftKornerPoint = Mark("corner kale1 left", new Vector3(l, 0, -w), pitch);
		ai.myRightKornerPoint = Mark("corner kale1 right", new Vector3(l, 0, w), pitch);
		// The opponent's corners mirror kale1's through the centre: on the small pitch kale1's are
		// (45, 0, ∓30) and kale2's are (-45, 0, ±30).
		ai.oppLeftKornerPoint = Mark("corner kale2 left", new Vector3(-l, 0, w), pitch);
		ai.oppRightKornerPoint = Mark("corner kale2 right", new Vector3(-l, 0, -w), pitch);

		CarChanger changer = Scenes.Add<CarChanger>(game);
		changer.ball = ballObject.transform;

		CarOverlayScript overlay = Scenes.Add<CarOverlayScript>(game);
		overlay.myCamera = mainCamera;
		// Four empty rects per side, matching the four cars per side.
		overlay.myJeepUpperRects = new Rect[4];
		overlay.oppJeepUpperRects = new Rect[4];
		overlay.ballTransform = ballObject.transform;

		GameReplayController replay = Scenes.Add<GameReplayController>(game);
		replay.mainCam = mainCamera;
		replay.replayCam = replayCamera;
		replay.jBallShadow = ballShadow;
		replay.allSourceTransforms = sources.ToArray();
		replay.allTargetTransforms = targets.ToArray();
		replay.arabaAltiGosterge = marker;
		// Where the replay camera stands after a goal in the -x goal (the player's) or the +x goal.
		Vector3[] replayPlaces = { new Vector3(12, 6, -12), new Vector3(12, 6, 12), new Vector3(-10, 8, 0), new Vector3(25, 15, 0), new Vector3(l / 2, 25, -w) };
		// Offsets are measured from the -x goal line; the kale1 places mirror them through the
		// centre by negating x and z.
		for (int k = 0; k < 5; k++)
		{
			Vector3 p = replayPlaces[k];
			// Small pitch, k = 0: place kale2 1 is (-45 + 12, 6, -12) = (-33, 6, -12) and place
			// kale1 1 is (33, 6, 12); the last offset gives (-22.5, 25, -30) and (22.5, 25, 30).
			Set(replay, "myReplayCameraPos" + (k + 1), Mark("replay camera place kale2 " + (k + 1), new Vector3(-l + p.x, p.y, p.z), pitch));
			Set(replay, "oppReplayCameraPos" + (k + 1), Mark("replay camera place kale1 " + (k + 1), new Vector3(l - p.x, p.y, -p.z), pitch));
		}

		GameCarCountController count = Scenes.Add<GameCarCountController>(game);
		count.myJeepObjects = myCars;
		count.oppJeepObjects = oppCars;
		// Silhouettes are bare named objects; shadows are built in the loop below, each with a
		// JJeepShadow.
		count.myJeepSilueteObjects = new GameObject[4];
		count.oppJeepSilueteObjects = new GameObject[4];
		count.myJeepShadowObjects = new GameObject[4];
		count.oppJeepShadowObjects = new GameObject[4];

		logic.myjeeps = new JCarFlagScript[4];
		logic.oppjeeps = new JCarFlagScript[4];
		ai.myJCarPlayers = new JCarPlayer[4];
		ai.oppJCarPlayers = new JCarPlayer[4];
		overlay.myJeeps = new JRouteCar[4];
		overlay.oppJeeps = new JRouteCar[4];
		// One pass fills every four-slot array, so slot i refers to car i on each side; Get gives
		// null for a component the car lacks.
		for (int i = 0; i < 4; i++)
		{
			logic.myjeeps[i] = Get<JCarFlagScript>(myCars[i]);
			logic.oppjeeps[i] = Get<JCarFlagScript>(oppCars[i]);
			ai.myJCarPlayers[i] = Get<JCarPlayer>(myCars[i]);
			ai.oppJCarPlayers[i] = Get<JCarPlayer>(oppCars[i]);
			overlay.myJeeps[i] = Get<JRouteCar>(myCars[i]);
			overlay.oppJeeps[i] = Get<JRouteCar>(oppCars[i]);
			count.myJeepSilueteObjects[i] = Scenes.Object("my silhouette " + i);
			count.oppJeepSilueteObjects[i] = Scenes.Object("opp silhouette " + i);
			// Shadow numbers 1-4 for my cars and 5-8 for the opponent's select the replay fields
			// jJeepShadow1..8.
			count.myJeepShadowObjects[i] = Shadow("my car shadow " + i, myCars[i], myReplayCars[i], replay, i + 1);
			count.oppJeepShadowObjects[i] = Shadow("opp car shadow " + i, oppCars[i], oppReplayCars[i], replay, i + 5);
		}
		// Not a copy: the changer and the AI share the same array object.
		changer.jCarPlayers = ai.myJCarPlayers;
	}

	/// <summary>A goal mouth at x (+x or -x end line): posts, back and crossbar markers, and the goal trigger.</summary>
	static Transform Goal(string name, float x, float halfWidth, Transform pitch)
	{
		Transform goal = Mark(name, new Vector3(x, 0, 0), pitch);
		// +1 for the +x goal and -1 for the -x goal; every offset behind the line is multiplied by
		// it.
		float outward = (x > 0 ? 1 : -1);
		// post1 is on the -z side and post2 on the +z side for both goals, and other code finds
		// them by these names.
		Mark("post1", new Vector3(x, 0, -halfWidth), goal);
		Mark("post2", new Vector3(x, 0, halfWidth), goal);
		Mark("back", new Vector3(x + outward * GoalDepth, 0, 0), goal);
		Mark("crossbar", new Vector3(x, GoalHeight, 0), goal);
		// The trigger starts a ball's width behind the line, so only a ball wholly over it scores.
		Collider trigger = (Collider)goal.gameObject.AddComponent(typeof(Collider));
		trigger.isTrigger = true;
		// With GoalDepth 6 and BallRadius 1, the centre is 4 behind the line and the depth is 4,
		// so the trigger spans 2 to 6 behind it; on the small pitch its width is 2 * (7 - 1) = 12,
		// one radius inside each post.
		trigger.center = new Vector3(outward * (BallRadius + GoalDepth / 2), GoalHeight / 2, 0);
		trigger.size = new Vector3(GoalDepth - 2 * BallRadius, GoalHeight, 2 * (halfWidth - BallRadius));
		Scenes.Add<GoalControlCollider>(goal.gameObject);
		return goal;
	}

	static Transform Keeper(string name, Transform goal, Transform otherGoal, Transform ball, bool myTeam)
	{
		// On the small pitch the kale1 keeper stands at (46, 1, 0) and the kale2 keeper at (-46,
		// 1, 0).
		Transform keeper = Shape(name, goal.position + new Vector3((goal.position.x > 0 ? 1 : -1) * BallRadius, BallRadius, 0), null);
		GoalKeeperControl control = Scenes.Add<GoalKeeperControl>(keeper.gameObject);
		control.ball = ball;
		control.kale_kenar_z1 = goal.Find("post1");
		control.kale_kenar_z2 = goal.Find("post2");
		control.kale_kenar_y = goal.Find("crossbar");
		control.karsi_kale_kenar_y = otherGoal.Find("crossbar");
		control.isMyTeam = myTeam;
		return keeper;
	}

	/// <summary>A car: body with box collider and renderer, four wheels, and the car's scripts.</summary>
	static GameObject Car(string name, Vector3 place, bool myTeam, bool myCar, Rigidbody ball, Transform attackGoal, Transform ownGoal, Transform centre, Material material)
	{
		GameObject car = Scenes.Object(name);
		car.transform.position = place;
		// -90 turns the car's forward to -x, towards kale2, for the player's side; 90 turns the
		// opponent's cars to +x.
		car.transform.rotation = Quaternion.Euler(0, myTeam ? -90 : 90, 0);
		car.AddComponent(typeof(Rigidbody));
		((Collider)car.AddComponent(typeof(Collider))).size = CarSize;
		Renderer body = (Renderer)car.AddComponent(typeof(MeshRenderer));
		// A null Unity object converts to false, so a missing material leaves the renderer's own.
		if (material) body.material = material;
		// Must come after the rotation, because the wheel places are computed in the body's local
		// frame.
		Wheels(car.transform);

		JRouteCar route = Scenes.Add<JRouteCar>(car);
		route.isMyCar = myCar;
		route.isMyTeam = myTeam;
		JCarPlayer player = Scenes.Add<JCarPlayer>(car);
		player.ball = ball;
		player.isMyCar = myCar;
		player.isMyTeam = myTeam;
		player.opponentKale = attackGoal;
		player.myKale = ownGoal;
		player.ortaNokta = centre;
		JCarBallFrontKeeper keeper = Scenes.Add<JCarBallFrontKeeper>(car);
		keeper.ball = ball;
		keeper.isMyTeam = myTeam;
		JFlipBackAndStartPosControl flip = Scenes.Add<JFlipBackAndStartPosControl>(car);
		// An unparented mark, so the kick-off place stays put while the car moves.
		flip.startGoalKeeper = Mark(name + " kick-off", place, null);
		flip.amIOpponent = !myTeam;
		flip.autoFlip = true;
		Scenes.Add<JCarFlagScript>(car).isMyCar = myCar;
		return car;
	}

	static void Wheels(Transform body)
	{
		// Wheel i sits at local x -1.2 for even i and 1.2 for odd i, z 1.5 for wheels 0-1 and -1.5
		// for wheels 2-3, and 0.5 below the body's centre.
		for (int i = 0; i < 4; i++)
			Shape("wheel " + i, body.TransformPoint(i % 2 == 0 ? -1.2f : 1.2f, -0.5f, i < 2 ? 1.5f : -1.5f), body);
	}

	/// <summary>The replay copy of a car; adds the car's body and wheels and the copies to the recorded lists.</summary>
	static Transform ReplayCar(GameObject car, List<Transform> sources, List<Transform> targets)
	{
		// Place and rotation are copied before Wheels runs, so the copy's wheels line up with the
		// car's; Shape gives the copy the renderer whose material is set next.
		Transform copy = Shape("replay " + car.name, car.transform.position, null);
		copy.rotation = car.transform.rotation;
		copy.renderer.material = car.transform.renderer.material;
		Wheels(copy);
		sources.Add(car.transform);
		targets.Add(copy);
		for (int i = 0; i < 4; i++)
		{
			// Wheels are looked up by the names Wheels gives them; in both lists a car's body
			// entry comes before its four wheels.
			sources.Add(car.transform.Find("wheel " + i));
			targets.Add(copy.Find("wheel " + i));
		}
		return copy;
	}

	static GameObject Shadow(string name, GameObject car, Transform replayCar, GameReplayController replay, int number)
	{
		// Starts under the car at its kick-off x and z.
		Transform shadow = Shape(name, new Vector3(car.transform.position.x, 0.05f, car.transform.position.z), null);
		JJeepShadow script = Scenes.Add<JJeepShadow>(shadow.gameObject);
		script.targetObject = car.transform;
		script.targetObjectReplay = replayCar;
		Set(replay, "jJeepShadow" + number, script);
		return shadow.gameObject;
	}

	/// <summary>An empty object marking a place.</summary>
	static Transform Mark(string name, Vector3 position, Transform parent)
	{
		// Callers pass world places rather than offsets: post1 under a goal at (x, 0, 0) is given
		// (x, 0, -halfWidth).
		Transform mark = Scenes.Object(name).transform;
		mark.position = position;
		mark.parent = parent;
		return mark;
	}

	/// <summary>A drawn object: a place with a renderer.</summary>
	static Transform Shape(string name, Vector3 position, Transform parent)
	{
		Transform shape = Mark(name, position, parent);
		// This renderer is what ReplayCar reads and sets through copy.renderer.
		shape.gameObject.AddComponent(typeof(MeshRenderer));
		return shape;
	}

	static T Get<T>(GameObject go) where T : Component
	{
		// The cast turns a missing component into null instead of throwing.
		return (T)go.GetComponent(typeof(T));
	}

	/// <summary>Sets one of a script's numbered fields (jJeepShadow1..8, myReplayCameraPos1..5).</summary>
	static void Set(object script, string field, object value)
	{
		// GetField finds only public fields; for a name with no such field it returns null, and
		// the call then throws NullReferenceException.
		script.GetType().GetField(field).SetValue(script, value);
	}
}
