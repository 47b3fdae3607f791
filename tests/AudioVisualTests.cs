using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Issue: sound, music, screen effects, video quality and store screenshots.
public class AudioVisualTests : GameTest
{
	[Fact]
	public void TheSoundManagerPicksPlaysPitchesAndSetsVolume() {
		BootToMainMenu();
		SQ_SoundManager snd = hud.sndManager;
		Assert.NotSame(snd.audSrc, snd.audSrcUI);
		AudioClip a = snd.inGmJump1, b = snd.inGmJump2, c = snd.inGmJump3;
		for (int i = 0; i < 30; i++) snd.PlaySound(a, b, c);
		Assert.True(new[] { a, b, c }.All(x => snd.audSrc.played.Contains(x)));
		snd.PlaySound(a);
		Assert.Equal(a, snd.audSrc.clip);
		// UI sounds go to their own source, so the game source keeps its last clip.
		snd.PlayUISound(snd.uiBtnDownBack);
		Assert.Equal(snd.uiBtnDownBack, snd.audSrcUI.clip);
		Assert.NotEqual(snd.uiBtnDownBack, snd.audSrc.clip);
		snd.audFXClip = snd.inGmEatGood;
		// The asserted pitches, 1.3 here for 3 and 1.2 for 2 in the music test, both sit above the
		// 1 that a plain PlaySound restores.
		snd.PlayFXSound(3);
		Assert.Equal(1.3f, snd.audSrc.pitch, 4);
		snd.PlaySound(a);
		Assert.Equal(1f, snd.audSrc.pitch);
		// Volume is clamped into 0..1 on both sources: 1.5 gives 1 and -1 gives 0.
		snd.SetVolumeLevel(1.5f);
		Assert.Equal(1f, snd.audSrc.volume);
		Assert.Equal(1f, snd.audSrcUI.volume);
		snd.SetVolumeLevel(-1f);
		Assert.Equal(0f, snd.audSrcUI.volume);
	}

	[Fact]
	public void TheMusicManagerPlaysEachScreensTrackAndSetsVolume() {
		BootToMainMenu();
		SQ_MusicManager mus = hud.musManager;
		// The played list shows boot ran the studio loading, title and main menu tracks in exactly
		// that order.
		Assert.Equal(new[] { mus.studioLoading, mus.titleTrack, mus.mainMenuTrack }, mus.audSrc.played.ToArray());
		Click(hud.uiMainMenuScreen.uiOptionsBtn);
		Assert.Equal(mus.optionsMenuTrack, mus.audSrc.clip);
		Click(hud.uiOptionsScreen.uiBackBtn);
		Click(hud.uiMainMenuScreen.uiAboutBtn);
		Assert.Equal(mus.aboutMenuTrack, mus.audSrc.clip);
		mus.audFXClip = mus.titleTrack;
		mus.PlayFXSound(2);
		Assert.Equal(1.2f, mus.audSrc.pitch, 4);
		mus.PlaySound(mus.mainMenuTrack);
		Assert.Equal(1f, mus.audSrc.pitch);
		mus.SetVolumeLevel(0.4f);
		Assert.Equal(0.4f, mus.audSrc.volume, 4);
	}

	[Fact]
	public void AMissionPlaysItsStagesTrackThroughThePause() {
		StartMission();
		SQ_MusicManager mus = hud.musManager;
		Assert.Equal(mus.inGmEvergreenForest, mus.audSrc.clip);
		// Two Escapes pause and resume the mission, and the stage track must survive both.
		Play("Escape", "wait 0.1", "Escape", "wait 0.1");
		Assert.Equal(RMXGUI_UI_State.inGame, hud.curUIState);
		Assert.Equal(mus.inGmEvergreenForest, mus.audSrc.clip);
		// the track is chosen by the stage's name when a mission starts
		mission.curLevel.levelName = "Snow Caps 1";
		// Escape opens the pause options; the exit button leads to the exit screen, whose restart
		// starts the mission again at its intro, picking the track from the renamed stage.
		Play("Escape", "wait 0.1");
		Click(hud.uiOptionsScreen.uiExitToMainMenuBtn);
		Click(hud.uiExitLevelScreen.uiRestartLevelBtn);
		Assert.Equal(RMXGUI_UI_State.inGame_mission_intro, hud.curUIState);
		Assert.Equal(mus.inGmSnowCaps, mus.audSrc.clip);
	}

	/// <summary>
	/// Each effect type exposes a public shader field, read by reflection so one helper serves them
	/// all; the first blit whose material uses that shader is returned, and First throws if none
	/// matches.
	/// </summary>
	Material Blitted(Component effect) {
		return Graphics.blits.Select(b => b.mat).First(m => m != null && m.shader == (Shader)effect.GetType().GetField("shader").GetValue(effect));
	}

	[Fact]
	public void ScreenEffectsBlitThroughMaterialsCarryingTheirValues() {
		GameObject go = new GameObject("effectsCamera");
		// The object stays inactive while components are added and fields set, so their
		// enable-time code runs only at SetActive(true), after the values below are in place.
		go.SetActive(false);
		go.AddComponent<Camera>();
		BELREBEX_SCRNFX_Bend bend = go.AddComponent<BELREBEX_SCRNFX_Bend>();
		bend.bend = 2f;
		BELREBEX_SCRNFX_Half half = go.AddComponent<BELREBEX_SCRNFX_Half>();
		half.resDropX = 4;
		half.resDropY = 2;
		BELREBEX_SCRNFX_OneBitShader oneBit = go.AddComponent<BELREBEX_SCRNFX_OneBitShader>();
		oneBit.contrast = 0.5f;
		BELREBEX_SCRNFX_OneBitDitherShader dither = go.AddComponent<BELREBEX_SCRNFX_OneBitDitherShader>();
		dither.shader = Shader.Find("BELREBEX/Screen/SCRN_OneBitDither");
		dither.ditherTexture = new Texture2D(8, 8);
		dither.whiteColor = Color.yellow;
		BELREBEX_SCRNFX_Overlay overlay = go.AddComponent<BELREBEX_SCRNFX_Overlay>();
		overlay.shader = Shader.Find("BELREBEX/Screen/SCRN_Overlay");
		overlay.threshold = 0.5f;
		overlay.offset = new Vector2(10f, 20f);
		BELREBEX_SCRNFX_RedShift red = go.AddComponent<BELREBEX_SCRNFX_RedShift>();
		red.offset = new Vector2(30f, 40f);
		// A second overlay left without a shader, which must disable itself rather than throw.
		BELREBEX_SCRNFX_Overlay noShader = go.AddComponent<BELREBEX_SCRNFX_Overlay>();
		go.SetActive(true);
		Engine.Frame();

		Assert.False(noShader.enabled);
		Assert.Equal(2f, Blitted(bend).GetFloat("_bend"));
		Assert.Equal(new Vector4(0.005f, 0f, -0.005f, 0f), Blitted(bend).GetVector("_rgbOffset"));
		Assert.Equal(1.05f, Blitted(bend).GetFloat("_ImageZoom"));
		var halfBlit = Graphics.blits.First(b => b.mat == Blitted(half));
		// Half-res blits into a target of screen size divided by the drop factors, 4 across and 2
		// down, with point filtering.
		Assert.Equal(Screen.width / 4, halfBlit.dest.width);
		Assert.Equal(Screen.height / 2, halfBlit.dest.height);
		Assert.Equal(FilterMode.Point, halfBlit.dest.filterMode);
		Assert.Equal(0.5f, Blitted(oneBit).GetFloat("_Contrast"));
		Assert.Same(dither.ditherTexture, Blitted(dither).GetTexture("_DitherTex"));
		Assert.Equal(Color.yellow, Blitted(dither).GetColor("_WhiteColor"));
		Assert.Equal(0.25f, Blitted(overlay).GetFloat("_Treshold"), 4);
		// Offsets reach the shader scaled down ten-thousandfold: overlay y 20 becomes 0.002 and
		// the red shift's x 30 becomes 0.003.
		Assert.Equal(0.002f, Blitted(overlay).GetVector("_Offset").y, 5);
		Assert.Equal(0.003f, Blitted(red).GetVector("_Offset").x, 5);

		Material bendMat = Blitted(bend);
		bend.enabled = false;
		// Disabling the effect destroys its material; the overloaded == reports a destroyed object
		// as null, which Assert.Null would not see.
		Assert.True(bendMat == null);
		AssertNoException();
	}

	[Fact]
	public void TheAntiAliasSliderSetsTheQualityAndTheCameraEffects() {
		BootToMainMenu();
		Click(hud.uiMainMenuScreen.uiOptionsBtn);
		SQ_HUD_Options o = hud.uiOptionsScreen;
		SQ_HUD_OnScreenVFX fx = hud.uiOnScreenVFX;
		// Each step down the slider changes camera quality: the first gives QUAD_PIXEL with
		// half-res at drop 4, the second RECT_PIXEL with half-res off and the TV bend on.
		Click(o.uiAntiAliasSliderDec);
		Assert.Equal(BELREBEX_AntiAliasMode.QUAD_PIXEL, hud.uiInGameHUD.camQuality);
		Assert.Same(fx.camUI3D.GetComponent<BELREBEX_SCRNFX_Half>(), fx.camHalfRes);
		Assert.True(fx.camHalfRes.enabled);
		Assert.Equal(4, fx.camHalfRes.resDropX);
		Click(o.uiAntiAliasSliderDec);
		Assert.Equal(BELREBEX_AntiAliasMode.RECT_PIXEL, hud.uiInGameHUD.camQuality);
		Assert.False(fx.camHalfRes.enabled);
		Assert.True(fx.camTVBendFX.enabled);
		Assert.Equal(1.02f, fx.camTVBendFX.imageZoom);
		Play("wait 0.1");
		Assert.Contains(Graphics.blits, b => b.mat != null && b.mat.GetFloat("_bend") == 3.25f);
		// Stepping up twice returns to NONE and turns the bend off; further steps set MSAA to 2
		// and then 4.
		Click(o.uiAntiAliasSliderInc);
		Click(o.uiAntiAliasSliderInc);
		Assert.Equal(BELREBEX_AntiAliasMode.NONE, hud.uiInGameHUD.camQuality);
		Assert.False(fx.camTVBendFX.enabled);
		Click(o.uiAntiAliasSliderInc);
		Assert.Equal(2, QualitySettings.antiAliasing);
		// Half-res is forced on outside the slider to check that the next slider step turns it off
		// again.
		fx.EnableHalfRes();
		Click(o.uiAntiAliasSliderInc);
		Assert.Equal(4, QualitySettings.antiAliasing);
		Assert.False(fx.camHalfRes.enabled);
		AssertNoException();
	}

	[Fact]
	public void F4WritesAScreenshotPerCaptureCamera() {
		BootToMainMenu();
		Play("F4");
		// F4 writes one PNG per capture camera into this folder, each name ending in the camera
		// and the 1280x720 size.
		string folder = Path.Combine(dataPath, "PC", "aspectRatio_177");
		string[] files = Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(f => f).ToArray();
		Assert.Equal(3, files.Length);
		Assert.Contains(files, f => f.EndsWith("_sqrl_Cam1_1280x720.png"));
		Assert.Contains(files, f => f.EndsWith("_sqrl_ui_1280x720.png"));
		Assert.Contains(files, f => f.EndsWith("_sqrl_ui3D_1280x720.png"));
		byte[] png = File.ReadAllBytes(Directory.GetFiles(folder).First());
		// The first four bytes are the PNG signature's start; width and height are big-endian ints
		// at bytes 16-19 and 20-23, inside the IHDR chunk after the 8-byte signature and chunk
		// header.
		Assert.Equal(new byte[] { 137, 80, 78, 71 }, png.Take(4));
		Assert.Equal(1280, (png[16] << 24) | (png[17] << 16) | (png[18] << 8) | png[19]);
		Assert.Equal(720, (png[20] << 24) | (png[21] << 16) | (png[22] << 8) | png[23]);
		// F7 writes the same three captures into the Android folder.
		Play("F7");
		Assert.Equal(3, Directory.GetFiles(Path.Combine(dataPath, "Android", "aspectRatio_177")).Length);
	}
}
