/*
 * Builds the character select and stage select HUD screens under a given parent from the Build
 * helpers, and wires the pad navigation between their buttons, partly through Row and Column and
 * partly by setting controller_above and controller_below directly. Each builder makes a screen
 * object, adds its SQ_HUD component, fills that component's fields with the texts, buttons, icon
 * meshes and preview slots it creates, and returns it. Both copy the static hud of Scenes into the
 * component as it stands when they are called. The icon meshes are new meshes that carry only a
 * name.
 */
using System.Collections.Generic;
using UnityEngine;
using static Build;

// sqrl_game: the character select and stage select screens.
public static partial class Scenes
{
	static SQ_HUD_CharSelect CharSelect(Transform parent) {
		GameObject go = Obj("uiCharSelectScreen", parent);
		SQ_HUD_CharSelect c = go.AddComponent<SQ_HUD_CharSelect>();
		c.hud = hud;
		c.uiCharNameTxt = GlyphText("uiCharNameTxt", go.transform, -5.5f, -1.6f);
		c.uiCharLengthTxt = GlyphText("uiCharLengthTxt", go.transform, -2.5f, -1.6f);
		c.uiCharWeightTxt = GlyphText("uiCharWeightTxt", go.transform, 0.5f, -1.6f);
		c.uiCharEraTxt = GlyphText("uiCharEraTxt", go.transform, 3.5f, -1.6f);
		c.uiCharDietIcon = Quad("uiCharDietIcon", go.transform, -6f, -1.6f).GetComponent<MeshFilter>();
		c.meshCarnivore = new Mesh { name = "icon_carnivore" };
		c.meshOmnivore = new Mesh { name = "icon_omnivore" };
		c.meshHerbivore = new Mesh { name = "icon_herbivore" };
		c.meshInsectivore = new Mesh { name = "icon_insectivore" };
		c.meshCPU = new Mesh { name = "icon_cpu" };
		c.meshPlayer = new Mesh { name = "icon_player" };
		c.meshSelected = new Mesh { name = "icon_selected" };
		c.meshUnselected = new Mesh { name = "icon_unselected" };
		c.uiBackBtn = Button("uiCsBackBtn", go.transform, -4.5f, -3f);
		c.uiContinueBtn = Button("uiCsContinueBtn", go.transform, 4.5f, -3f);
		Row(c.uiBackBtn, c.uiContinueBtn);

		// a column per player: species, CPU and selected toggles over the preview slot
		RMXGUIButton[] species = new RMXGUIButton[4], cpu = new RMXGUIButton[4], selected = new RMXGUIButton[4];
		GameObject[] previews = new GameObject[4];
		for (int p = 0; p < 4; p++) {
			// Columns sit 3 apart, so x is -4.5, -1.5, 1.5 and 4.5 for players 1 to 4, with the
			// CPU and selected toggles 0.6 to either side of that.
			float x = -4.5f + p * 3f;
			previews[p] = Obj("uiPlayer" + (p + 1) + "CharPreview", go.transform, x, 1.5f, -1f);
			species[p] = Button("uiPlayer" + (p + 1) + "SpeciesBtn", go.transform, x, 0.2f);
			cpu[p] = Button("uiPlayer" + (p + 1) + "CPUChk", go.transform, x - 0.6f, -0.9f);
			selected[p] = Button("uiPlayer" + (p + 1) + "SelectedChk", go.transform, x + 0.6f, -0.9f);
			Column(species[p], cpu[p]);
			Row(cpu[p], selected[p]);
			// The selected toggle is left out of the Column call, so its move up to the species
			// button is set here directly.
			selected[p].controller_above = species[p];
		}
		Row(species);
		// These rows join each player's selected toggle to the next player's CPU toggle, so moving
		// sideways along the toggle row crosses from one column to the next.
		Row(selected[0], cpu[1]);
		Row(selected[1], cpu[2]);
		Row(selected[2], cpu[3]);
		for (int p = 0; p < 4; p++) {
			// Players 1 and 2 move down to Back and players 3 and 4 to Continue, while Back and
			// Continue move back up to the CPU toggles of the outer columns.
			cpu[p].controller_below = p < 2 ? c.uiBackBtn : c.uiContinueBtn;
			selected[p].controller_below = p < 2 ? c.uiBackBtn : c.uiContinueBtn;
		}
		c.uiBackBtn.controller_above = cpu[0];
		c.uiContinueBtn.controller_above = cpu[3];
		// The loop's arrays live only in this method, so each column's buttons and preview are
		// copied into the component's per-player fields.
		c.uiPlayer1SpeciesBtn = species[0]; c.uiPlayer1CPUChk = cpu[0]; c.uiPlayer1SelectedChk = selected[0]; c.uiPlayer1CharPreview = previews[0];
		c.uiPlayer2SpeciesBtn = species[1]; c.uiPlayer2CPUChk = cpu[1]; c.uiPlayer2SelectedChk = selected[1]; c.uiPlayer2CharPreview = previews[1];
		c.uiPlayer3SpeciesBtn = species[2]; c.uiPlayer3CPUChk = cpu[2]; c.uiPlayer3SelectedChk = selected[2]; c.uiPlayer3CharPreview = previews[2];
		c.uiPlayer4SpeciesBtn = species[3]; c.uiPlayer4CPUChk = cpu[3]; c.uiPlayer4SelectedChk = selected[3]; c.uiPlayer4CharPreview = previews[3];
		return c;
	}

	// two pages of two stage buttons (stages 0-3), a check icon per slot, and the spinning preview slot
	static SQ_HUD_StageSelect StageSelect(Transform parent) {
		GameObject go = Obj("uiStageSelectScreen", parent);
		SQ_HUD_StageSelect s = go.AddComponent<SQ_HUD_StageSelect>();
		s.hud = hud;
		s.uiStageNameTxt = GlyphText("uiStageNameTxt", go.transform, -1f, 3f);
		s.uiStageWeatherTxt = GlyphText("uiStageWeatherTxt", go.transform, -1f, 2.5f);
		s.uncheckedMesh = new Mesh { name = "icon_unchecked" };
		s.checkedMesh = new Mesh { name = "icon_checked" };
		s.uiBackBtn = Button("uiSsBackBtn", go.transform, -4.5f, -3f);
		s.uiContinueBtn = Button("uiSsContinueBtn", go.transform, 4.5f, -3f);
		s.uiPageBackBtn = Button("uiPageBackBtn", go.transform, -1.5f, -3f);
		s.uiPageForwardBtn = Button("uiPageForwardBtn", go.transform, 1.5f, -3f);
		Row(s.uiBackBtn, s.uiPageBackBtn, s.uiPageForwardBtn, s.uiContinueBtn);

		// A stage's index is p * perPage + i, so page 0 holds stages 0 and 1 and page 1 holds
		// stages 2 and 3, each pair at x -3 and 3.
		const int perPage = 2, pages = 2;
		s.uiPageGroups = new GameObject[pages];
		for (int p = 0; p < pages; p++) {
			GameObject page = Obj("uiPageGroup" + p, go.transform);
			SQ_StageSelectPage sp = page.AddComponent<SQ_StageSelectPage>();
			for (int i = 0; i < perPage; i++) {
				RMXGUIButton b = Button("uiStageBtn" + (p * perPage + i), page.transform, -3f + i * 6f, -1.5f);
				b.infoInt = p * perPage + i;
				b.setID = 1;
				sp.uiStageButtons.Add(b);
			}
			Row(sp.uiStageButtons.ToArray());
			// Each page records its first and last stage button as its uiBackBtnAboveBtn and
			// uiForwardBtnAboveBtn.
			sp.uiBackBtnAboveBtn = sp.uiStageButtons[0];
			sp.uiForwardBtnAboveBtn = sp.uiStageButtons[perPage - 1];
			foreach (RMXGUIButton b in sp.uiStageButtons) b.controller_below = s.uiContinueBtn;
			s.uiPageGroups[p] = page;
		}
		// Back, Continue and uiStageButtons are all taken from page 0's buttons, not page 1's.
		s.uiBackBtn.controller_above = s.uiPageGroups[0].GetComponent<SQ_StageSelectPage>().uiStageButtons[0];
		s.uiContinueBtn.controller_above = s.uiPageGroups[0].GetComponent<SQ_StageSelectPage>().uiStageButtons[perPage - 1];
		s.uiStageButtons = s.uiPageGroups[0].GetComponent<SQ_StageSelectPage>().uiStageButtons.ToArray();
		// There is one check icon per slot (perPage of them), not one per stage, each 0.8 left of
		// its slot's button at z -0.1.
		s.uiStageCheckIcons = new MeshFilter[perPage];
		for (int i = 0; i < perPage; i++) s.uiStageCheckIcons[i] = Quad("uiStageCheckIcon" + i, go.transform, -3f + i * 6f - 0.8f, -1.5f, -0.1f).GetComponent<MeshFilter>();

		GameObject slot = Obj("uiLevelPreviewSpinner", go.transform, 0f, 0.5f, 2f);
		s.curveRotateSlot = slot.AddComponent<RMXVFX_CurveTransRot>();
		s.curveRotateSlot.useMode = RMXVFX_CurveTransRot.VFX_TransformMode.ROTATE;
		s.curveRotateSlot.curveY = AnimationCurve.Linear(0f, 0f, 1f, 360f);
		s.curveRotateSlot.timeLength = 8f;
		s.uiLevelPreview = Obj("uiLevelPreview", slot.transform);
		s.uiLevelPreview.transform.localScale = Vector3.one * 0.1f;
		return s;
	}
}
