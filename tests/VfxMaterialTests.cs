/*
 * Builds bare objects with renderers and VFX components, advances the engine by a set number of
 * frames, and checks material offsets, colours, light values, meshes and frame indices against
 * values worked out from the elapsed time. Frames and Engine.Frame step the engine, while Sine and
 * dt from the base class give the expected wave values. With updateRate at 1000, the
 * frame-sequence assertions expect exactly one step per frame. Mat reads each object's renderer
 * material, which is where the components write.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Issue: the reusable material, colour, light and frame-animation components.
public class VfxMaterialTests : VfxTest
{
	/// <summary>
	/// Renderer.material returns the renderer's own material instance, creating it on first access.
	/// </summary>
	static Material Mat(Component c) { return c.GetComponent<Renderer>().material; }

	[Fact]
	public void TextureOffsetsScrollStepAndFrame() {
		GameObject scroll = Obj("scroller");
		Rendered<MeshRenderer>(scroll);
		// A y speed of -6 over three frames gives -6 * 3/60 = -0.3, and the x offset wraps as
		// noted below.
		Add<RMXVFX_UVScroller>(scroll, c => c.scrollSpeed = new Vector2(30f, -6f));
		GameObject book = Obj("flipbook");
		Rendered<MeshRenderer>(book);
		// Four columns and one row give a scale of (0.25, 1); after three frames the x offset of
		// 0.5 is column 2 of 0 to 3.
		Add<RMXVFX_FlipBook>(book, c => { c.numFrames = new Vector2(4f, 1f); c.updatePerSec = 1000f; });
		GameObject sprite = Obj("sprite");
		Rendered<MeshRenderer>(sprite);
		// Eight frames across give a scale of 1/8 = 0.125, and after three frames the offset is at
		// frame 3, or 3 * 0.125.
		Add<RMXVFX_2DSpriteAnim>(sprite, c => { c.numFrames = 8f; c.updateRate = 1000f; });
		GameObject item = Obj("item");
		Rendered<MeshRenderer>(item);
		item.transform.localScale = new Vector3(2f, 2f, 1f);
		// startUV (0.25, 1) with a height of 0.25 gives offset y 1 - 0.25 = 0.75, so startUV marks
		// the top-left corner. With m_scaleToAspect set, the 2x2 object's x scale is expected to
		// become 1.
		Add<RMXVFX_AtlasItem>(item, c => { c.startUV = new Vector2(0.25f, 1f); c.dimenUV = new Vector2(0.5f, 0.25f); c.m_scaleToAspect = true; });
		Frames(3);

		// 30 * 3/60 = 1.5 wraps past 1 to -1 on the third frame
		Assert.Equal(-1f, Mat(scroll.transform).mainTextureOffset.x, 4);
		Assert.Equal(-0.3f, Mat(scroll.transform).mainTextureOffset.y, 4);
		Assert.Equal(new Vector2(0.25f, 1f), Mat(book.transform).mainTextureScale);
		Assert.Equal(0.5f, Mat(book.transform).mainTextureOffset.x, 4);
		Assert.Equal(0.125f, Mat(sprite.transform).mainTextureScale.x, 4);
		Assert.Equal(3 * 0.125f, Mat(sprite.transform).mainTextureOffset.x, 4);
		Assert.Equal(new Vector2(0.25f, 0.75f), Mat(item.transform).mainTextureOffset);
		Assert.Equal(new Vector2(0.5f, 0.25f), Mat(item.transform).mainTextureScale);
		Assert.Equal(1f, item.transform.localScale.x, 4);
	}

	/// <summary>
	/// Six frames, each 0.1 wide, put frame i at offset i * 0.1. The loop sequence plays frames 1
	/// to 3 and repeats; the once sequence plays 4 to 5 without looping.
	/// </summary>
	static RMXVFX_Atlas Atlas(GameObject go) {
		Rendered<MeshRenderer>(go);
		return Add<RMXVFX_Atlas>(go, a => {
			a.updateRate = 1000f;
			for (int i = 0; i < 6; i++) { a.labels.Add("f" + i); a.startUVs.Add(new Vector2(i * 0.1f, 1f)); a.dimenUVs.Add(new Vector2(0.1f, 1f)); }
			a.animNames.AddRange(new[] { "loop", "once" });
			a.animSequences.AddRange(new[] { new Vector2(1, 3), new Vector2(4, 5) });
			a.animSequencesLoop.AddRange(new[] { true, false });
		});
	}

	[Fact]
	public void TheAtlasLoopsItsSequenceFromItsFirstFrameAndPlaysAQueuedOneToItsEnd() {
		RMXVFX_Atlas atlas = Atlas(Obj("atlas"));
		// a frame jumped to before any sequence is loaded
		atlas.GotoAndStop(5);
		// GotoAndStop shows frame 5, at offset 0.5, even with no sequence loaded.
		Assert.Equal(0.5f, atlas.m_material.mainTextureOffset.x, 4);
		RMXVFX_Atlas quiet = Atlas(Obj("quiet"));
		List<int> done = new List<int>();
		// Only atlas gets the done callback; quiet plays the same sequences without one.
		atlas.PassSequenceDoneCallback(i => done.Add(i));
		atlas.Play("loop");
		quiet.Play("loop");
		List<int> frames = new List<int>();
		for (int i = 0; i < 7; i++) { Engine.Frame(); frames.Add(atlas.m_currentFrame); }
		// The index steps once per tick, 2 then 3, and wraps back to the sequence's first frame,
		// 1. After the seventh tick the index is 2 while the rendered offset is frame 1's 0.1.
		Assert.Equal(new[] { 2, 3, 1, 2, 3, 1, 2 }, frames);
		// each tick renders the current frame, then steps on
		Assert.Equal(0.1f, atlas.m_material.mainTextureOffset.x, 4);

		// QueuePlay lets the running loop reach 3 before moving on to 4 and 5. The index then
		// reads 4 on the last two ticks, playing has stopped, and the callback has received -1 and
		// -2.
		atlas.QueuePlay("once");
		quiet.QueuePlay("once");
		frames.Clear();
		for (int i = 0; i < 5; i++) { Engine.Frame(); frames.Add(atlas.m_currentFrame); }
		Assert.Equal(new[] { 3, 4, 5, 4, 4 }, frames);
		Assert.False(atlas.m_playing);
		Assert.Equal(new[] { -1, -2 }, done);
		// with no callback passed, the queued sequence plays to its end the same way
		Assert.False(quiet.m_playing);
		AssertNoException();
	}

	[Fact]
	public void TheMeshSwapAnimationSwapsMeshesFrameByFrame() {
		GameObject go = Obj("meshswap");
		MeshFilter mf = go.AddComponent<MeshFilter>();
		RMXVFX_MeshSwapAnim anim = Add<RMXVFX_MeshSwapAnim>(go, a => {
			a.m_mf = mf;
			a.updateRate = 1000f;
			a.orderedMeshs = new Mesh[4];
			// Four meshes labelled m0 to m3, and a single sequence that loops over all of them, 0
			// to 3.
			for (int i = 0; i < 4; i++) { a.labels.Add("m" + i); a.orderedMeshs[i] = new Mesh { name = "mesh" + i }; }
			a.animNames.Add("all");
			a.animSequences.Add(new Vector2(0, 3));
			a.animSequencesLoop.Add(true);
		});
		// GotoAndStop swaps mesh2 into the filter directly.
		anim.GotoAndStop(2);
		Assert.Equal("mesh2", mf.sharedMesh.name);
		anim.Play("all");
		List<string> meshes = new List<string>();
		// After Play, the first tick shows mesh0, steps through to mesh3, then wraps to mesh0.
		for (int i = 0; i < 6; i++) { Engine.Frame(); meshes.Add(mf.sharedMesh.name); }
		Assert.Equal(new[] { "mesh0", "mesh1", "mesh2", "mesh3", "mesh0", "mesh1" }, meshes);
	}

	[Fact]
	public void ThePartAnimatorPlaysItsClips() {
		GameObject go = Obj("parts");
		Rendered<MeshRenderer>(go);
		RMXVFX_PartAnimClip clip = go.AddComponent<RMXVFX_PartAnimClip>();
		// The clip lists frames 2, 3 and 4 out of five UV frames, and the clip itself serves as
		// the animator's walk sequence.
		foreach (int f in new[] { 2, 3, 4 }) clip.frames.Add(new RMXVFX_PartAnimFrame { frameIndex = f });
		RMXVFX_PartAnimator anim = Add<RMXVFX_PartAnimator>(go, a => {
			a.updateRate = 1000f;
			for (int i = 0; i < 5; i++) { a.labels.Add("p" + i); a.startUVs.Add(new Vector2(i * 0.2f, 1f)); a.dimenUVs.Add(new Vector2(0.2f, 1f)); }
			a.animNames.Add("walk");
			a.animSequences.Add(clip);
		});
		// Loading by name starts playback at once, and the index then cycles 3, 4, 2.
		anim.LoadSequenceFromName("walk");
		Assert.True(anim.m_playing);
		List<int> frames = new List<int>();
		for (int i = 0; i < 5; i++) { Engine.Frame(); frames.Add(anim.m_currentFrame); }
		Assert.Equal(new[] { 3, 4, 2, 3, 4 }, frames);
		// With looping turned off mid-play, the clip must run out within three frames.
		anim.m_loop = false;
		Frames(3);
		Assert.False(anim.m_playing);
		// After GotoAndPlay(0) the index reads 4, and one tick later it reads 2, the clip's first
		// frame.
		anim.GotoAndPlay(0);
		Assert.Equal(4, anim.m_currentFrame);
		Engine.Frame();
		Assert.Equal(2, anim.m_currentFrame);
		AssertNoException();
	}

	[Fact]
	public void SineColourLerpAndRandomizeDriveTheMaterialColour() {
		GameObject sine = Obj("sine");
		// The tint starts at (0.1, 0.2, 0.3, 0.4). Locking onto RB drives only red and blue, so
		// green stays at 0.2.
		Rendered<MeshRenderer>(sine, "_TintColor", new Color(0.1f, 0.2f, 0.3f, 0.4f));
		Add<RMXVFX_SineColor>(sine, c => { c.shaderChannel = RMXVFX_SineColor.UseShaderChannel.TintColor; c.lockOnChannel = RMXVFX_SineColor.UseChannel.RB; });
		GameObject lerp = Obj("lerp");
		Rendered<MeshRenderer>(lerp, "_Color", Color.white);
		// Lerping from black toward white with smoothing 0.5 leaves a gap of 0.5^4 = 1/16 after
		// four frames, so green reads 15/16.
		Add<RMXVFX_ColorLerp>(lerp, c => { c.isAdditiveShader = false; c.currentColor = Color.black; c.lerpSmooth = 0.5f; });
		GameObject rand = Obj("random");
		Rendered<MeshRenderer>(rand, "_TintColor");
		// A 0.05 second refresh must change the tint within four frames, with red between 0.25 and
		// 1.
		Add<RMXVFX_ColorRandomize>(rand, c => c.RefreshRate = 0.05f);
		Frames(4);
		Color s = Mat(sine.transform).GetColor("_TintColor");
		// Red and blue are expected at Sine(4, 10f) scaled by 0.1 around 0.5.
		float v = Sine(4, 10f) * 0.1f + 0.5f;
		Assert.Equal(v, s.r, 4);
		Assert.Equal(v, s.b, 4);
		Assert.Equal(0.2f, s.g, 4);
		Assert.Equal(1f - 1f / 16f, Mat(lerp.transform).GetColor("_Color").g, 4);
		Color r = Mat(rand.transform).GetColor("_TintColor");
		Assert.InRange(r.r, 0.25f, 1f);
		Assert.NotEqual(new Color(0.1f, 0.2f, 0.3f, 0.4f), r);
	}

	[Fact]
	public void CurveColoursFollowTheirCurvesAndTheChannelOffsetDoesNotPileUp() {
		GameObject all = Obj("curveColor");
		Rendered<MeshRenderer>(all, "_Color");
		// Red rises and green falls linearly over the same curve, so at the curve's midpoint both
		// read 0.5.
		Add<RMXVFX_CurveColor>(all, c => {
			c.isAdditiveShader = false; c.updateRate = 1000f; c.timeLength = 4f;
			c.curveR = AnimationCurve.Linear(0f, 0f, 1f, 1f); c.curveG = AnimationCurve.Linear(0f, 1f, 1f, 0f);
			c.curveB = AnimationCurve.Linear(0f, 0f, 1f, 0f); c.curveA = AnimationCurve.Linear(0f, 1f, 1f, 1f);
		});
		GameObject one = Obj("curveChannel");
		Rendered<MeshRenderer>(one, "_TintColor", new Color(0.1f, 0.2f, 0.3f, 0.4f));
		// Alpha is offset from its start value of 0.4. The expected 0.6 is that start plus a
		// single curve value of 0.2, not a sum across frames, and red and blue keep 0.1 and 0.3.
		Add<RMXVFX_CurveColorChannel>(one, c => {
			c.channel = RMXVFX_CurveColorChannel.VFX_ColorChannel.A; c.curve = AnimationCurve.Linear(0f, 0f, 1f, 0.4f);
			c.updateRate = 1000f; c.timeLength = 4f; c.offsetFromStartColor = true;
		});
		GameObject bounce = Obj("curveBounce");
		Rendered<MeshRenderer>(bounce, "_Color");
		Add<RMXVFX_CurveColorChannel>(bounce, c => {
			c.channel = RMXVFX_CurveColorChannel.VFX_ColorChannel.R; c.curve = AnimationCurve.Linear(0f, 0f, 1f, 1f); c.isAdditiveShader = false;
			c.updateRate = 1000f; c.timeLength = 2f; c.loopMode = RMXVFX_CurveColorChannel.VFX_LoopMode.LOOP_RUBBER_BAND;
		});
		Frames(3);
		Color a = Mat(all.transform).GetColor("_Color");
		Assert.Equal(0.5f, a.r, 4);
		Assert.Equal(0.5f, a.g, 4);
		Color b = Mat(one.transform).GetColor("_TintColor");
		Assert.Equal(0.1f, b.r, 4);
		Assert.Equal(0.3f, b.b, 4);
		Assert.Equal(0.4f + 0.2f, b.a, 4);
		// the rubber band runs to the curve's end, then back
		Assert.Equal(1f, Mat(bounce.transform).GetColor("_Color").r, 4);
		// One frame after reaching 1, the rubber band has turned back and reads 0.5.
		Engine.Frame();
		Assert.Equal(0.5f, Mat(bounce.transform).GetColor("_Color").r, 4);
	}

	[Fact]
	public void PulserAndLightFlickerFollowASine() {
		GameObject pulse = Obj("pulser");
		// The pulser drives _glow_color on a skinned renderer, and its green is expected at
		// Sine(5, 2f) * 0.4 + 0.5 * 0.125 = 0.0625 offset.
		Material m = Rendered<SkinnedMeshRenderer>(pulse, "_glow_color", Color.black);
		Add<RMXVFX_MaterialPulser>(pulse);
		GameObject lamp = Obj("lamp");
		Light light = lamp.AddComponent<Light>();
		// lamp has a light and a projector and flickers its light. shade has both but isLight is
		// false, so it flickers the projector colour instead, with alpha 0. bulb has a light only.
		lamp.AddComponent<Projector>().material = new Material(Shader.Find("Projector/Light"));
		Add<RMXVFX_LightFlicker>(lamp);
		GameObject shade = Obj("shade");
		Projector projector = shade.AddComponent<Projector>();
		projector.material = new Material(Shader.Find("Projector/Light"));
		shade.AddComponent<Light>();
		Add<RMXVFX_LightFlicker>(shade, c => c.isLight = false);
		GameObject bulb = Obj("bulb");
		Light bulbLight = bulb.AddComponent<Light>();
		Add<RMXVFX_LightFlicker>(bulb);
		Frames(5);
		float pv = Sine(5, 2f) * 0.4f + 0.5f * 0.125f;
		Assert.Equal(pv, pulse.GetComponent<Renderer>().material.GetColor("_glow_color").g, 4);
		// Light intensity swings by 0.5 around 2, and projector red swings by 0.5 around 0.25,
		// following the same Sine(5, 10f).
		Assert.Equal(Sine(5, 10f) * 0.5f + 2f, light.intensity, 4);
		Assert.Equal(Sine(5, 10f) * 0.5f + 0.25f, projector.material.color.r, 4);
		Assert.Equal(0f, projector.material.color.a);
		// a light with no projector flickers the same
		Assert.Equal(light.intensity, bulbLight.intensity);
		AssertNoException();
	}

	[Fact]
	public void TheShaderSwapsByTheCamerasDistance() {
		Camera cam = MainCamera(0f, 0f, -5f);
		GameObject go = Obj("swapper");
		Material m = Rendered<MeshRenderer>(go);
		Add<RMXVFX_ShaderDistSwap>(go, c => {
			// The first range, 0 to 10, selects Hi/Detail and the second, 10 to 100, selects
			// Lo/Detail. The camera starts 5 units away and then moves to 50.
			c.Ranges = new[] { new Vector2(0f, 10f), new Vector2(10f, 100f) };
			c.ShaderNames = new[] { "Hi/Detail", "Lo/Detail" };
			c.m_Materials = new[] { m };
		});
		Engine.Frame();
		Assert.Equal("Hi/Detail", m.shader.name);
		cam.transform.position = new Vector3(0f, 0f, -50f);
		Engine.Frame();
		Assert.Equal("Lo/Detail", m.shader.name);
	}

	[Fact]
	public void TheExampleMovesTheMeshAlongItsNormals() {
		GameObject go = Obj("example");
		// One vertex has an up normal and the other a forward normal, so each vertex's movement
		// shows on a single axis.
		go.AddComponent<MeshFilter>().sharedMesh = new Mesh {
			vertices = new[] { new Vector3(0f, 0f, 0f), new Vector3(1f, 0f, 0f) },
			normals = new[] { Vector3.up, Vector3.forward },
		};
		go.AddComponent<Example>();
		Frames(3);
		float moved = 0f;
		// The expected displacement is the sum of sin(i * dt) over the three frames, applied along
		// each vertex's normal.
		for (int i = 1; i <= 3; i++) moved += (float)System.Math.Sin(i * dt);
		Vector3[] v = go.GetComponent<MeshFilter>().mesh.vertices;
		Assert.Equal(moved, v[0].y, 4);
		Assert.Equal(moved, v[1].z, 4);
	}
}
