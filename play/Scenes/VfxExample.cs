using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using static Build;

// Scene RMXVFX_Example: a few of the reusable components at work (motion, a waypoint flight and a tween,
// a colour and a scrolling texture, a trigger impact, and the value bar and icon pages a screen would
// hold), with a line a second of what they do.
public static partial class Scenes
{
	static void VfxExample() {
		Camera cam = Obj("Main Camera", null, 0f, 2f, -12f).AddComponent<Camera>();
		cam.gameObject.tag = "MainCamera";
		// The example's HUD uses the main camera as its HUD camera.
		RMXGUI_HUD hud = cam.gameObject.AddComponent<RMXGUI_HUD>();
		hud.hudCam = cam;

		ExampleLog log = Obj("ExampleLog").AddComponent<ExampleLog>();
		log.spinner = Quad("spinner", null, -6f, 3f).gameObject.AddComponent<RMXVFX_RotateSelf>();
		log.spinner.speedZ = 2f;
		log.bobber = Quad("bobber", null, -4f, 3f).gameObject.AddComponent<RMXVFX_Sine>();
		log.bobber.sinOffset = 3f;

		GameObject group = Obj("waypoints");
		group.AddComponent<UTIL_ChildArray>();
		// Node1 to Node3 are created in this order under the group the flyer uses.
		Obj("Node1", group.transform, 4f, 4f);
		Obj("Node2", group.transform, 6f, 2f);
		Obj("Node3", group.transform, 4f, 0f);
		log.flyer = Quad("flyer", null, 2f, 2f).gameObject.AddComponent<RMXVFX_FlyToNodes>();
		log.flyer.useWaypointGroup = true;
		log.flyer.waypointGroup = group;
		log.flyer.movementType = RMXVFX_MoveType.MoveTowards;
		log.flyer.nearNodeThreshold = 0.05f;
		log.flyer.speed = 3f;
		log.tween = Quad("tween", null, -2f, 0f).gameObject.AddComponent<RMXVFX_FlyToNodeTween>();
		log.tween.waypointNodes = new[] { Obj("tweenNodeA", null, -2f, 0f, 4f).transform, Obj("tweenNodeB", null, 2f, 0f, 4f).transform };
		log.tween.flySpeed = 1f;

		MeshRenderer pulse = Quad("pulse", null, 0f, 3f);
		pulse.sharedMaterial.SetColor("_Color", Color.white);
		log.pulse = pulse.gameObject.AddComponent<RMXVFX_SineColor>();
		log.pulse.lockOnChannel = RMXVFX_SineColor.UseChannel.R;
		log.scroller = Quad("scroller", null, 2f, 3f).gameObject.AddComponent<RMXVFX_UVScroller>();

		// a box dropped into a trigger, which plays its impact
		GameObject floor = Obj("floor", null, 6f, -2.5f);
		// The floor's top is at y = -2 and the unit trigger at y = -1.5 spans -2 to -1, so the box
		// dropped from y = 3 passes through it just before landing.
		floor.AddComponent<BoxCollider>().size = new Vector3(4f, 1f, 1f);
		GameObject zone = Obj("impactZone", null, 6f, -1.5f);
		zone.AddComponent<BoxCollider>().isTrigger = true;
		log.impact = zone.AddComponent<RMXVFX_TriggerImpact>();
		log.impact.fx_explode = Obj("explode", zone.transform).AddComponent<ParticleSystem>();
		log.impact.audFXClip = Clip("impact");
		GameObject box = Obj("box", null, 6f, 3f);
		box.AddComponent<BoxCollider>();
		// The Rigidbody makes the box fall under gravity.
		box.AddComponent<Rigidbody>();

		// the value bar and the icon pages, as a screen would place them
		Transform barRoot = Obj("valueBar", null, -4f, -3f).transform;
		// The poles at -2 and 2 span the same 4 units as the track collider.
		GameObject startPole = Obj("uiStartPole", barRoot, -2f, 0f), finishPole = Obj("uiFinishPole", barRoot, 2f, 0f);
		Obj("track", barRoot).AddComponent<BoxCollider>().size = new Vector3(4f, 0.5f, 1f);
		log.bar = Quad("reticle", barRoot).gameObject.AddComponent<RMXGUIValueBar>();
		log.bar.gameObject.AddComponent<Rigidbody>().isKinematic = true;
		log.bar.uiStartPole = startPole;
		log.bar.uiFinishPole = finishPole;
		log.bar.hitPlane = barRoot.gameObject;
		log.bar.valueTextMsh = Text("barValue", barRoot, 0f, 0.5f);
		log.bar.m_hud = hud;
		log.icons = Obj("iconManager").AddComponent<SQ_IconManager>();
		log.icons.failTexture = Tex("icon_fail");
		// Eight slots run along x from -7 to 7, two units apart.
		for (int i = 0; i < 8; i++) log.icons.levelSlotMats.Add(Quad("levelSlot" + i, null, -7f + i * 2f, -5f).sharedMaterial);
		for (int i = 1; i <= 10; i++) log.icons.levelIcons.Add(Tex("icon_level_" + i));
	}
}

// The example's own driver: it moves the value bar and turns the icon pages once a second, lets the
// mouse drag the bar, and logs what each component did.
public class ExampleLog : MonoBehaviour
{
	public RMXVFX_RotateSelf spinner;
	public RMXVFX_Sine bobber;
	public RMXVFX_FlyToNodes flyer;
	public RMXVFX_FlyToNodeTween tween;
	public RMXVFX_SineColor pulse;
	public RMXVFX_UVScroller scroller;
	public RMXVFX_TriggerImpact impact;
	public RMXGUIValueBar bar;
	public SQ_IconManager icons;
	int m_second;

	/// <summary>
	/// Drag input is read every frame; the rest runs once per whole second.
	/// </summary>
	void Update() {
		bar.GetMouse();
		// When a frame jumps past more than one second, the count catches up by one second per
		// frame.
		if (Time.time < m_second + 1) return;
		m_second++;
		// The integer modulo runs before the division, so the bar steps 0, 0.25, 0.5, 0.75, 1 over
		// five seconds; second 7 gives 2 / 4 = 0.5.
		bar.SetToPercent(m_second % 5 / 4f);
		// The icon pages cycle 0, 1, 2.
		icons.GoToPage(m_second % 3);
		// Invariant culture keeps the decimal point fixed in the log line.
		Debug.Log(string.Format(CultureInfo.InvariantCulture,
			"[{0}s] spinner z={1:F0} bobber y={2:F2} flyer={3} next={4} tween={5} pulse r={6:F2} scroll={7} impact={8} bar={9} icons={10}",
			m_second, spinner.transform.eulerAngles.z, bobber.transform.position.y, flyer.transform.position, flyer.nextNode.name,
			tween.transform.position, pulse.GetComponent<Renderer>().material.GetColor("_Color").r, scroller.materialInst.mainTextureOffset,
			impact.fx_explode.isPlaying ? "played" : "waiting", bar.valueTextMsh.text, icons.levelSlotMats[0].mainTexture.name));
	}
}
