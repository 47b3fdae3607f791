/*
 * Tests for the reusable trigger, particle, popup and utility components, built from small scenes
 * of colliders, bodies and trigger zones that are moved between frames. Each test then checks
 * particle playback, audio source fields, rigidbody velocity, renderer state, GUI labels or the
 * log. Objects are often placed away from a zone and moved in later, so that the change registers
 * as an enter or an exit.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Issue: the reusable trigger, particle, popup and utility components.
public class VfxTriggerTests : VfxTest
{
	/// <summary>
	/// A box collider with a rigidbody, gravity off by default, so that it stays wherever a test
	/// puts it and still raises trigger events.
	/// </summary>
	static GameObject Body(string name, float x, float y, bool gravity = false) {
		GameObject go = Obj(name, x, y);
		go.AddComponent<BoxCollider>();
		go.AddComponent<Rigidbody>().useGravity = gravity;
		return go;
	}

	/// <summary>
	/// A static trigger box with no rigidbody. The bodies that move into it supply the rigidbody
	/// that trigger events need.
	/// </summary>
	static GameObject Zone(string name, float x, float y) {
		GameObject go = Obj(name, x, y);
		go.AddComponent<BoxCollider>().isTrigger = true;
		return go;
	}

	[Fact]
	public void TriggersPlayImpactsPushAndSpring() {
		GameObject impact = Zone("impact", 0f, 0f);
		ParticleSystem explode = Obj("explode", 0f, 0f, 0f, impact.transform).AddComponent<ParticleSystem>();
		AudioClip boom = new AudioClip("boom");
		RMXVFX_TriggerImpact ti = Add<RMXVFX_TriggerImpact>(impact, c => { c.fx_explode = explode; c.audFXClip = boom; });

		GameObject pad = Zone("pad", 10f, 0f);
		GameObject pushed = Body("pushed", 10f, 3f);
		// The pushed object is itself a trigger, so it reacts when it is moved onto the pad rather
		// than waiting for something to hit it.
		pushed.GetComponent<BoxCollider>().isTrigger = true;
		ParticleSystem kick = Obj("kick", 0f, 0f, 0f, pushed.transform).AddComponent<ParticleSystem>();
		Add<RMXVFX_TriggerForceMove>(pushed, c => { c.fx_impact = kick; c.direction = Vector3.forward; c.BounceMultiplier = 2f; });

		GameObject door = Zone("door", 20f, 0f);
		HingeJoint hinge = door.AddComponent<HingeJoint>();
		Add<RMXVFX_TriggerHingeSpring>(door, c => { c.hinge = hinge; c.maxTargetPosition = 70f; });

		GameObject ball = Body("ball", 0f, 3f);
		Engine.Frame();
		Assert.False(explode.isPlaying);
		// Teleporting the ball into the impact zone and the pushed body onto the pad makes both
		// count as entries on the next frames.
		ball.transform.position = Vector3.zero;
		pushed.transform.position = new Vector3(10f, 0f, 0f);
		Frames(2);
		Assert.True(explode.isPlaying);
		Assert.Equal(boom, ti.audSrc.clip);
		// The impact is expected to set a pitch of 1.1 on its audio source.
		Assert.Equal(1.1f, ti.audSrc.pitch, 4);
		Assert.True(kick.isPlaying);
		float v = pushed.GetComponent<Rigidbody>().velocity.z;
		Assert.True(v > 0f);
		Frames(2);
		// While the body stays inside, its z velocity grows by BounceMultiplier each frame, so two
		// more frames add 2*2.
		Assert.Equal(v + 2f * 2, pushed.GetComponent<Rigidbody>().velocity.z, 3);

		// Moving the ball onto the door's zone turns on the hinge spring, and its target becomes
		// maxTargetPosition.
		ball.transform.position = new Vector3(20f, 0f, 0f);
		Engine.Frame();
		Assert.True(hinge.useSpring);
		Assert.Equal(70f, hinge.spring.targetPosition);
	}

	[Fact]
	public void FootstepsSetUpOnTheFirstSurfaceAndPlayWhenLeavingOrHit() {
		GameObject sound = Obj("SoundManager");
		sound.AddComponent<AudioSource>().volume = 0.3f;
		sound.AddComponent<BELREBEX_SoundManager>();
		GameObject dust = Engine.Prefab("fx_dust");
		dust.AddComponent<ParticleSystem>();
		GameObject grass = Zone("grass", 0f, 0f);
		Add<RMXVFX_FootstepFXHolder>(grass, c => { c.fx_footStep = dust; c.collisionType = RMXDATA_CollisionFXType.GRASS; c.audClip = new AudioClip("step"); });
		GameObject walker = Body("walker", 0f, 5f);
		RMXVFX_FootstepFX feet = Add<RMXVFX_FootstepFX>(walker, c => c.collisionType = RMXDATA_CollisionFXType.GRASS);
		Engine.Frame();
		// On the first frame the feet take their volume of 0.3 from the sound manager's audio
		// source.
		Assert.Equal(0.3f, feet.audSrc.volume, 4);

		// Landing on the grass zone sets up the feet with the zone's dust effect, and lifting off
		// plays that effect.
		walker.transform.position = Vector3.zero;
		Engine.Frame();
		Assert.True(feet.isSetup);
		Assert.NotNull(feet.fx_footStep);
		walker.transform.position = new Vector3(0f, 5f, 0f);
		Engine.Frame();
		Assert.True(feet.fx_footStep.isPlaying);
		feet.PlaySound();
		Assert.Equal("step", feet.audSrc.played.Last().name);

		feet.fx_footStep.Stop();
		// A solid rock with ColliderFX also plays the footstep effect on contact, once the effect
		// has been stopped first.
		GameObject rock = Obj("rock", 0f, 10f);
		rock.AddComponent<BoxCollider>();
		rock.AddComponent<RMXVFX_ColliderFX>();
		walker.transform.position = new Vector3(0f, 10.5f, 0f);
		Engine.Frame();
		Assert.True(feet.fx_footStep.isPlaying);

		// a surface with no effect leaves the feet not set up, and leaving it plays nothing
		GameObject bare = Zone("bare", 20f, 0f);
		Add<RMXVFX_FootstepFXHolder>(bare, c => c.collisionType = RMXDATA_CollisionFXType.GRASS);
		GameObject hopper = Body("hopper", 20f, 5f);
		// Added without Add, the hopper keeps the component's default collisionType.
		RMXVFX_FootstepFX hop = hopper.AddComponent<RMXVFX_FootstepFX>();
		Engine.Frame();
		hopper.transform.position = new Vector3(20f, 0f, 0f);
		Engine.Frame();
		hopper.transform.position = new Vector3(20f, 5f, 0f);
		Engine.Frame();
		Assert.False(hop.isSetup);
		AssertNoException();
	}

	[Fact]
	public void TheParticleRootFollowsTheAnimatorsHealthEveryHundredFrames() {
		GameObject go = Obj("healthFx");
		GameObject root = Obj("particles", 0f, 0f, 0f, go.transform);
		Animator anim = Obj("rig", 0f, 0f, 0f, go.transform).AddComponent<Animator>();
		Add<RMXVFX_ParticleAnimHealthControl>(go, c => c.ParticleRoot = root);
		anim.SetFloat("Health", 0f);
		// Health is read every hundred frames. After 100 frames the root is still active, and the
		// 101st frame applies the health of 0 and turns it off.
		Frames(100);
		Assert.True(root.activeSelf);
		Engine.Frame();
		Assert.False(root.activeSelf);
		anim.SetFloat("Health", 1f);
		// Health 1 turns the root back on only when the next hundred-frame check comes round.
		Frames(99);
		Assert.False(root.activeSelf);
		Engine.Frame();
		Assert.True(root.activeSelf);
	}

	[Fact]
	public void PopcornTextsRiseAndGo() {
		Camera cam = MainCamera(0f, 0f, -10f);
		GameObject target = Obj("target", 2f, 2f, 0f);
		target.AddComponent<MeshRenderer>();
		GameObject label = Obj("label");
		RMXVFX_PopcornText pop = label.AddComponent<RMXVFX_PopcornText>();
		pop.Initialize(target.transform, cam, "+100");
		Frames(3);
		(Rect position, string text) drawn = GUI.labels.Single();
		Assert.Equal("+100", drawn.text);
		float screenY = cam.WorldToScreenPoint(target.transform.position).y;
		// GUI y grows downward, so the label starts at Screen.height minus the screen y of the
		// target and rises 6 pixels a second, which is 3*dt*6 here.
		Assert.Equal(Screen.height - screenY - 3 * dt * 6f, drawn.position.y, 2);
		Frames(60);
		// Comparing with == to null uses Unity's overloaded equality, so this passes once the
		// label object has been destroyed.
		Assert.True(label == null);

		GameObject valueGO = Obj("value", 0f, 1f, 0f);
		valueGO.AddComponent<MeshRenderer>();
		TextMesh value = valueGO.AddComponent<TextMesh>();
		RMXVFX_PopcornTextMesh mesh = valueGO.AddComponent<RMXVFX_PopcornTextMesh>();
		mesh.lifetime = 0.5f;
		// With a lifetime of 0.5 the text rises and fades. After 40 frames its alpha is 0 and the
		// renderer is off.
		mesh.Initialize(valueGO.transform, cam, "50", value, Color.yellow, 2f);
		Frames(10);
		Assert.Equal("50", value.text);
		Assert.True(valueGO.transform.position.y > 1f);
		Assert.True(value.color.a < 0.7f);
		Frames(30);
		Assert.Equal(0f, value.color.a);
		Assert.False(valueGO.GetComponent<Renderer>().enabled);
	}

	[Fact]
	public void TheFpsCounterLogsFourTimesASecond() {
		Obj("fps").AddComponent<RMXVFX_FPS>();
		Frames(60);
		string[] lines = log.Split('\n').Where(l => l.StartsWith("fps: ")).ToArray();
		// 60 frames at four lines a second give 4 lines, or 5 if one falls right on the edge, and
		// the third line should read 60.
		Assert.InRange(lines.Length, 4, 5);
		Assert.Equal("fps: 60", lines[2].Trim());
	}

	[Fact]
	public void AOneWayPlatformLetsABodyUpThroughAndHoldsItFromAbove() {
		GameObject platform = Obj("platform", 0f, 2f);
		platform.AddComponent<BoxCollider>().size = new Vector3(4f, 0.2f, 1f);
		GameObject reporterGO = Obj("reporter", 0f, 2f, 0f, platform.transform);
		reporterGO.transform.localScale = new Vector3(4f, 3f, 1f);
		RMXUTIL_OneWayReporter reporter = reporterGO.AddComponent<RMXUTIL_OneWayReporter>();
		platform.AddComponent<RMXUTIL_OneWayCollider>();
		GameObject body = Body("body", 0f, -1f);
		Rigidbody rb = body.GetComponent<Rigidbody>();
		Engine.Frame();
		// The reporter's collider is made a trigger on the first frame. Only the platform's own
		// collider stays solid.
		Assert.True(reporter.bc.isTrigger);

		// Moving up at 8 per second, the body passes through the platform at y=2 and ends up above
		// 4.
		rb.velocity = new Vector3(0f, 8f, 0f);
		Frames(60);
		Assert.True(body.transform.position.y > 4f);
		rb.velocity = Vector3.zero;
		rb.useGravity = true;
		Frames(120);
		// The platform top is at 2 + 0.2/2 = 2.1, and the body's unit box adds a half height of
		// 0.5, so it comes to rest at y = 2.6.
		Assert.Equal(2.6f, body.transform.position.y, 2);
	}

	[Fact]
	public void HideAllChildrenAndShowForEditorSetTheirRenderers() {
		GameObject parent = Obj("group");
		MeshRenderer child = Obj("child", 0f, 0f, 0f, parent.transform).AddComponent<MeshRenderer>();
		parent.AddComponent<RMXUTIL_HideAllChildren>();
		GameObject helper = Obj("helper");
		MeshRenderer marker = helper.AddComponent<MeshRenderer>();
		RMXUTIL_ShowForEditor show = helper.AddComponent<RMXUTIL_ShowForEditor>();
		show.visibility = RMXUTIL_ShowForEditor.BELREBEX_VISIBLE_IN_EDITOR.SHOW_EVERYWHERE;
		GameObject recorded = Obj("recorded");
		MeshRenderer hidden = recorded.AddComponent<MeshRenderer>();
		GameObject hudGO = Obj("hud");
		RMXGUI_HUD hud = hudGO.AddComponent<RMXGUI_HUD>();
		hud.videoRecordMode = true;
		// Even with SHOW_EVERYWHERE, a HUD in video record mode keeps this renderer hidden.
		Add<RMXUTIL_ShowForEditor>(recorded, c => { c.visibility = RMXUTIL_ShowForEditor.BELREBEX_VISIBLE_IN_EDITOR.SHOW_EVERYWHERE; c.hud = hud; });
		Engine.Frame();
		Assert.False(child.enabled);
		Assert.True(marker.enabled);
		Assert.False(hidden.enabled);
		// HideAll turns off the helper's renderer even though its visibility is SHOW_EVERYWHERE.
		show.HideAll();
		Assert.False(marker.enabled);
	}
}
