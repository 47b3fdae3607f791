/*
 * Tests for the reusable motion and camera components, each one building a small scene through the
 * VfxTest helpers, stepping the engine a set number of frames and checking transforms, camera
 * fields or the log. Fields are set through Add before the component wakes, so each component
 * starts from the positions and settings given here. Most expected values come from geometry or
 * frame-count arithmetic on dt, and the tests trace those numbers.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Issue: the reusable motion and camera components.
public class VfxMotionTests : VfxTest
{
	[Fact]
	public void LookAtComponentsFaceTheCameraOrObjectWithLockedAxesAndOffset() {
		// Each look-at component is checked against this camera at (0,0,-10).
		MainCamera(0f, 0f, -10f);
		// From (10,0,0) the camera lies along (-10,0,-10), and atan2(-10,-10) is -135 degrees,
		// which reads back as a yaw of 225.
		RMXVFX_ObjLookAtCam all = Add<RMXVFX_ObjLookAtCam>(Obj("all", 10f, 0f, 0f));
		// From (0,10,0) the camera is 10 below and 10 behind, so with X locked the object only
		// pitches down 45 degrees and keeps a yaw of 0.
		RMXVFX_ObjLookAtCam lockedX = Add<RMXVFX_ObjLookAtCam>(Obj("lockedX", 0f, 10f, 0f), c => c.lockOnAxis = RMXVFX_ObjLookAtCam.LockAxis.X);
		// The target at (0,0,5) is straight ahead with a yaw of 0, so the 30 degree offset alone
		// gives the expected yaw of 30.
		RMXVFX_ObjLookAtObj atObj = Add<RMXVFX_ObjLookAtObj>(Obj("atObj"), c => { c.objToLookAt = Obj("target", 0f, 0f, 5f); c.rotationOffset = new Vector3(0f, 30f, 0f); });
		// This object sits where lockedX does, but the 2D variant keeps its yaw of 180 and drops
		// the 45 degree pitch.
		RMXVFX_2DLookAtCam flat = Add<RMXVFX_2DLookAtCam>(Obj("flat", 0f, 10f, 0f));
		GameObject holder = Obj("holder");
		Obj("childA", -5f, 0f, 0f, holder.transform);
		GameObject last = Obj("childB", 5f, 0f, 0f, holder.transform);
		Add<RMXVFX_2DChildrenLookAtCam>(holder);
		Engine.Frame();

		Assert.Equal(225f, all.transform.eulerAngles.y, 2);
		Assert.Equal(45f, lockedX.transform.eulerAngles.x, 2);
		Assert.Equal(0f, lockedX.transform.eulerAngles.y, 2);
		Assert.Equal(30f, atObj.transform.eulerAngles.y, 2);
		Assert.Equal(180f, flat.transform.eulerAngles.y, 2);
		Assert.Equal(0f, flat.transform.eulerAngles.x, 2);
		// the holder turns first, carrying its children round, then each child turns to the camera
		Assert.Equal(153.435f, last.transform.eulerAngles.y, 1);
	}

	[Fact]
	public void ChildrenLookAtTheMainCameraOfTheMoment() {
		GameObject holder = Obj("holder");
		GameObject child = Obj("child", 0f, 0f, 0f, holder.transform);
		Add<RMXVFX_2DChildrenLookAtCam>(holder);
		// This frame runs with no MainCamera-tagged camera at all; AssertNoException below checks
		// that the component survives it.
		Engine.Frame();
		Camera first = MainCamera(0f, 0f, -10f);
		Engine.Frame();
		// A child at the origin facing the camera at (0,0,-10) gets a yaw of 180.
		Assert.Equal(180f, child.transform.eulerAngles.y, 1);
		// Untagging the first camera hands the main-camera role to the new one at (10,0,0). The
		// child then turns to yaw 90, which shows the camera is looked up again rather than kept
		// from the first frame.
		first.gameObject.tag = "Untagged";
		MainCamera(10f, 0f, 0f);
		Engine.Frame();
		Assert.Equal(90f, child.transform.eulerAngles.y, 1);
		AssertNoException();
	}

	[Fact]
	public void SineSineScaleAndTranslateFollowTheirFormulas() {
		// With usePosAsOffset the wave sits around the starting y of 5, and x stays at 1.
		RMXVFX_Sine sine = Add<RMXVFX_Sine>(Obj("sine", 1f, 5f, 0f), c => { c.usePosAsOffset = true; c.sinFrequency = 3f; c.sinAmplitude = 2f; });
		// Left unset, the scale component is expected to oscillate on x only, with frequency 5 and
		// amplitude 0.25 around 1, while y keeps 1.
		RMXVFX_SineScale scale = Add<RMXVFX_SineScale>(Obj("scale"), c => c.lockOnAxis = RMXVFX_SineScale.UseAxis.X);
		// turned, it moves along its own x and returns to its start in world space
		RMXVFX_Translate move = Add<RMXVFX_Translate>(Obj("move"), c => { c.speed = new Vector3(6f, 0f, 0f); c.travelDist = 2.45f; c.transform.Rotate(0f, 90f, 0f); });
		Frames(20);
		// Sine replays the component's timer, which grows by dt times the frequency each frame, so
		// the two agree frame for frame.
		Assert.Equal(Sine(20, 3f) * 2f + 5f, sine.transform.position.y, 4);
		Assert.Equal(1f, sine.transform.position.x);
		Assert.Equal(Sine(20, 5f) * 0.25f + 1f, scale.transform.localScale.x, 4);
		Assert.Equal(1f, scale.transform.localScale.y);
		// A 90 degree yaw maps local +x onto world -z, so 20 frames at speed 6 give z = -20*6*dt.
		Assert.Equal(-20 * 6f * dt, move.transform.position.z, 4);
		Frames(5);
		Assert.Equal(0f, move.transform.position.x, 4);
		Assert.Equal(0f, move.transform.position.z, 4);
	}

	[Fact]
	public void MaintainersPutTheLockedAxesBackEachTick() {
		GameObject a = Obj("a", 1f, 2f, 3f);
		// The start position (1,2,3) is taken before the jump to (9,9,9). Locking XY restores x
		// and y, while z keeps the 9 that was set.
		Add<RMXVFX_PositionMaintainer>(a, c => { c.lockOnAxis = RMXVFX_PositionMaintainer.UseAxis.XY; c.updateRate = 60f; });
		GameObject b = Obj("b", 4f, 5f, 6f);
		b.AddComponent<Rigidbody>().useGravity = false;
		// Gravity is off so that only the test moves b; the Y lock brings y back to 5 and leaves x
		// and z at 9.
		Add<RMXVFX_RigidbodyPosMaintainer>(b, c => { c.lockOnAxis = RMXVFX_RigidbodyPosMaintainer.UseAxis.Y; c.updateRate = 60f; });
		a.transform.position = new Vector3(9f, 9f, 9f);
		b.transform.position = new Vector3(9f, 9f, 9f);
		Frames(2);
		Assert.True(new Vector3(1f, 2f, 9f) == a.transform.position);
		Assert.True(new Vector3(9f, 5f, 9f) == b.transform.position);
	}

	[Fact]
	public void FollowersTrackTheirTargets() {
		GameObject target = Obj("target", 3f, 4f, 5f);
		// The XY lock follows x and y of the target at (3,4,5) plus the (1,1,1) offset, giving
		// (4,5). The z value stays at the follower's own 0.
		RMXVFX_FollowGO follow = Add<RMXVFX_FollowGO>(Obj("follow"), c => { c.goToFollow = target; c.lockOnAxis = RMXVFX_FollowGO.LockAxis.XY; c.offsetPos = new Vector3(1f, 1f, 1f); });
		RMXVFX_ShadowFollow shadow = Add<RMXVFX_ShadowFollow>(Obj("shadow"), c => {
			c.goToFollow = target; c.footL = Obj("footL", 0f, 1f, 0f); c.footR = Obj("footR", 0f, 3f, 0f); c.lockOnAxis = RMXVFX_ShadowFollow.LockAxis.X;
		});
		GameObject look = Obj("look", 0f, 0f, 10f);
		RMXVFX_HandHeldCam cam = Add<RMXVFX_HandHeldCam>(Obj("handheld", 1f, 1f, 1f), c => { c.radius = 0.5f; c.lookAtObj = look.transform; });
		Frames(30);
		Assert.True(new Vector3(4f, 5f, 0f) == follow.transform.position);
		// x follows the target's 3, z stays 0, and y comes out as 2, the midpoint of the feet
		// heights 1 and 3.
		Assert.True(new Vector3(3f, 2f, 0f) == shadow.transform.position);
		Vector3 d = cam.transform.position - new Vector3(1f, 1f, 1f);
		// The hand-held camera has to stay within 0.5 of (1,1,1) on each axis, and the NotEqual
		// check below makes sure it actually moved.
		Assert.True(System.Math.Abs(d.x) <= 0.5f && System.Math.Abs(d.y) <= 0.5f && System.Math.Abs(d.z) <= 0.5f);
		Assert.NotEqual(Vector3.zero, d);
	}

	[Fact]
	public void TheCameraEasesToItsDummyAndAZoomTriggerChangesTheDummy() {
		Camera dummy = Obj("dummy", 10f, 0f, 0f).AddComponent<Camera>();
		dummy.fieldOfView = 30f;
		GameObject spot = Obj("spot", 0f, 20f, 0f);
		// The dummy follows an anchor placed at its own x of 10, so it stays put until the zoom
		// trigger gives it a new target.
		RMXVFX_FollowGO dummyFollow = Add<RMXVFX_FollowGO>(dummy.gameObject, c => c.goToFollow = Obj("anchor", 10f, 0f, 0f));
		Camera main = MainCamera(0f, 0f, 0f);
		RMXVFX_CamFollow follow = Add<RMXVFX_CamFollow>(main.gameObject, c => c.dummyCamera = dummy);
		Engine.Frame();
		// After one frame the main camera has covered dt*5 of the 10 units to the dummy, and its
		// field of view has moved dt*2.5 of the way from the default 60 to 30.
		Assert.Equal(10f * dt * 5f, main.transform.position.x, 4);
		Assert.Equal(60f + (30f - 60f) * dt * 2.5f, main.fieldOfView, 3);

		GameObject zone = Obj("zone", 50f, 0f, 0f);
		zone.AddComponent<BoxCollider>().isTrigger = true;
		RMXVFX_CamZoomMove zoom = Add<RMXVFX_CamZoomMove>(zone, c => { c.newFOV = 45f; c.useNewPosition = true; c.newPositionGO = spot; });
		GameObject walker = Obj("walker", 45f, 0f, 0f);
		walker.AddComponent<BoxCollider>();
		walker.AddComponent<Rigidbody>().isKinematic = true;
		walker.AddComponent<RMXVFX_CamZoomMoveTrigger>();
		// The walker is first settled at x=45, outside the one-unit trigger box at 50, so the move
		// that follows counts as an enter.
		Engine.Frame();
		walker.transform.position = new Vector3(50f, 0f, 0f);
		Frames(2);
		// Entering the zone sets the dummy's field of view to 45 and points its follower at spot.
		// Leaving again gives the follower a target other than spot.
		Assert.Equal(45f, dummy.fieldOfView);
		Assert.Same(spot, dummyFollow.goToFollow);
		walker.transform.position = new Vector3(45f, 0f, 0f);
		Frames(2);
		Assert.NotSame(spot, dummyFollow.goToFollow);
	}

	[Fact]
	public void FlyToNodesFliesTheWaypointGroupInNodeOrder() {
		GameObject group = Obj("group");
		// The nodes are created out of order on purpose. Ordering by name as text would put Node10
		// before Node2.
		Obj("Node2", 0f, 0f, 20f, group.transform);
		Obj("Node10", 20f, 0f, 0f, group.transform);
		Obj("Node1", 0f, 0f, 10f, group.transform);
		Add<UTIL_ChildArray>(group);
		RMXVFX_FlyToNodes fly = Add<RMXVFX_FlyToNodes>(Obj("flyer"), c => {
			c.useWaypointGroup = true; c.waypointGroup = group; c.movementType = RMXVFX_MoveType.Linear; c.smoothing = 0.5f; c.nearNodeThreshold = 0.5f;
		});
		Engine.Frame();
		// Expecting Node1, Node2, Node10 shows the nodes are ordered by their number.
		Assert.Equal(new[] { "Node1", "Node2", "Node10" }, fly.waypointNodes.Select(t => t.name));
		System.Collections.Generic.List<string> visited = new System.Collections.Generic.List<string> { fly.nextNode.name };
		for (int i = 0; i < 60; i++) {
			Engine.Frame();
			if (visited.Last() != fly.nextNode.name) visited.Add(fly.nextNode.name);
		}
		// The fourth entry shows that after Node10 the flyer starts the route again at Node1.
		Assert.Equal(new[] { "Node1", "Node2", "Node10", "Node1" }, visited.Take(4));
		AssertNoException();
	}

	[Fact]
	public void FlyToNodesMovesTowardsAtItsSpeedAndTheRacerSpeedsUpToItsMinimum() {
		Transform far = Obj("far", 0f, 0f, 100f).transform;
		RMXVFX_FlyToNodes toward = Add<RMXVFX_FlyToNodes>(Obj("toward"), c => { c.waypointNodes.Add(far); c.movementType = RMXVFX_MoveType.MoveTowards; c.speed = 6f; c.nearNodeThreshold = 0.5f; });
		RMXVFX_FlyToNodes racer = Add<RMXVFX_FlyToNodes>(Obj("racer"), c => { c.waypointNodes.Add(far); c.movementType = RMXVFX_MoveType.LookAtRacer; });
		Frames(60);
		// MoveTowards covers speed*dt each frame, so 60 frames give 60*6*dt along z.
		Assert.Equal(60 * 6f * dt, toward.transform.position.z, 3);
		// 0.1 a frame up to the minimum speed of 3 in half a second, then about 3 units a second
		Assert.InRange(racer.speed, 2.9f, 3.2f);
		Assert.InRange(racer.transform.position.z, 2.2f, 2.5f);
	}

	[Fact]
	public void FlyToNodeTweenMovesAlongItsPathAtItsSpeedTurnedToThePath() {
		// The path runs 2 units along +z to a, then turns and runs 2 units along +x to b.
		Transform a = Obj("a", 0f, 0f, 2f).transform, b = Obj("b", 2f, 0f, 2f).transform;
		GameObject flyer = Obj("tween");
		Add<RMXVFX_FlyToNodeTween>(flyer, c => { c.waypointNodes = new[] { a, b }; c.flySpeed = 6f; });
		Frames(10);
		// After 10 frames the flyer is halfway to a and still facing +z, which is a yaw of 0.
		Assert.Equal(1f, flyer.transform.position.z, 3);
		Assert.Equal(0f, flyer.transform.eulerAngles.y, 1);
		Frames(20);
		Assert.Equal(1f, flyer.transform.position.x, 3);
		Assert.Equal(2f, flyer.transform.position.z, 3);
		// By now the flyer has turned onto the second leg and faces +x, a yaw of 90.
		Assert.Equal(90f, flyer.transform.eulerAngles.y, 1);
		Frames(30);
		Assert.Equal(2f, flyer.transform.position.x, 3);
	}

	[Fact]
	public void CurveTransRotAndTheStarSpinnerMoveTheirObjects() {
		RMXVFX_CurveTransRot curve = Add<RMXVFX_CurveTransRot>(Obj("curve", 1f, 1f, 1f), c => {
			c.curveX = AnimationCurve.Linear(0f, 0f, 1f, 8f); c.curveY = AnimationCurve.Linear(0f, 0f, 1f, 0f); c.curveZ = AnimationCurve.Linear(0f, 0f, 1f, 0f);
			c.offsetFromStartPos = true; c.updateRate = 1000f; c.timeLength = 8f;
		});
		// rotate takes the curves as angles: a quarter of the way through 0..360 on y
		RMXVFX_CurveTransRot turn = Add<RMXVFX_CurveTransRot>(Obj("turn"), c => {
			c.curveX = AnimationCurve.Linear(0f, 0f, 1f, 0f); c.curveY = AnimationCurve.Linear(0f, 0f, 1f, 360f); c.curveZ = AnimationCurve.Linear(0f, 0f, 1f, 0f);
			c.useMode = RMXVFX_CurveTransRot.VFX_TransformMode.ROTATE; c.updateRate = 1000f; c.timeLength = 8f;
		});
		GameObject star = Obj("star");
		// The spinner turns the object assigned to its gameObject field, which is star, not the
		// spinner's own object.
		SQ_rotateVfxStarParticles spin = Add<SQ_rotateVfxStarParticles>(Obj("spinner"), c => { c.gameObject = star; c.speed = 90f; });
		Frames(3);
		// With offsetFromStartPos the curve value is added to the starting x of 1; the expected
		// offset is the 0..8 curve read at 2/8.
		Assert.Equal(1f + 8f * 2f / 8f, curve.transform.position.x, 4);
		Assert.Equal(1f, curve.transform.position.y, 4);
		// At 90 degrees a second, three frames give 90*3*dt around z.
		Assert.Equal(90f * 3 * dt, star.transform.eulerAngles.z, 3);
		Assert.Equal(90f, turn.transform.eulerAngles.y, 1);
	}

	[Fact]
	public void TheExampleSceneLogsItsComponentsMovingEachSecond() {
		// The example scene is played for 2.5 seconds, then its log is checked for the per-second
		// lines written by its components.
		Load("RMXVFX_Example");
		Play("wait 2.5");
		AssertNoException();
		Assert.Contains("[1s] spinner z=120 ", log);
		Assert.Contains("impact=played bar=050 icons=icon_fail", log);
	}
}
