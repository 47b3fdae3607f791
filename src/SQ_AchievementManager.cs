/*
 * Shows achievement unlock pop-ups and keeps player one's unlock flags saved on disk. A caller
 * passes an achievement type to PlayAchievementType. That method finds the matching entry in the
 * achievements list, writes its texts, and asks AlreadyAchieved whether the flag was set; the
 * check also sets the flag, so the first call for a type reports false and every later one true.
 * On a first unlock the icon is applied, every flag is written to sqrl_achievements.dat under
 * Application.persistentDataPath, and PlayFadeIn fires the animator trigger, particles and sound.
 * LoadAchievementData reads that file back into the same shared flag object, with a binder that
 * accepts only the achievement data type.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

/// <summary>
/// A scene component whose public references must all be assigned before any Play or Save method
/// runs, since each of those dereferences them without checks.
/// </summary>
public class SQ_AchievementManager : MonoBehaviour {

	/// <summary>
	/// Source of three shared services used below: hud.sndManager for the unlock sound,
	/// hud.uiOnScreenVFX for the loading spinner, and hud.missionControl.player1Info.achievements,
	/// the flag object read and written by AlreadyAchieved, Load and Save.
	/// </summary>
	public SQ_HUD hud; ///< reference to the induvidual HUD
	/// <summary>
	/// Receives the "fade_in" trigger from PlayFadeIn; the animator controller must define a
	/// trigger with exactly that name.
	/// </summary>
	public Animator anim;	///< animator for playing unlock animations
	/// <summary>
	/// Written only when the looked-up achievement has a non-empty statusName, so otherwise it
	/// keeps whatever text it showed before.
	/// </summary>
	public RMXGUI_GlyphText uiStatusNameTxt;	///< ties to the top text (name of level, number of items, number of enemies)
	/// <summary>
	/// Overwritten on every PlayAchievementType and PlayOverrideAchievement call, including when
	/// the achievement was already unlocked.
	/// </summary>
	public RMXGUI_GlyphText uiPhraseTxt;	///< ties to the line of description text that comes with the unlock
	/// <summary>
	/// Gets the achievement's own icon mesh on a first unlock, or defaultMesh when that entry has
	/// none.
	/// </summary>
	public MeshFilter uiIconMF; ///< ties to the 3D mesh of the acievement unlock
	/// <summary>
	/// Enabled only when the unlocked achievement has an icon texture. When it has none, the icon
	/// object is hidden rather than drawn with the fallback texture.
	/// </summary>
	public Renderer uiIconRndr;	///< ties to the 3D object's renderer
	/// <summary>
	/// Its mainTexture is replaced on each first unlock, with the achievement's texture or with
	/// defaultTexture when the icon is hidden.
	/// </summary>
	public Material uiIconMat;	///< hooks to the 3D mesh material (for updating with a new texture)
	public Mesh defaultMesh;	///< a reference to a default mesh
	public Texture2D defaultTexture;	///< a reference to a default texture
	/// <summary>
	/// Restarted by PlayFadeIn each time a pop-up is shown.
	/// </summary>
	public ParticleSystem fx_starExplode;	///< reference to the particle system that blows up stars behind the achievement

	/// <summary>
	/// Display entries searched by AchievementTypeToAchievement. The flags that record unlocks live
	/// on the HUD's player info, not here, so this list holds only what is shown.
	/// </summary>
	public List<SQ_Achievement> achievements = new List<SQ_Achievement>();	///< the list of achievements

	/// Only lets the save file resolve to the achievement data type
	private sealed class AchievementDataBinder : SerializationBinder {
		/// <summary>
		/// Called by BinaryFormatter while it reads the stream. The assembly name is ignored and
		/// only the full type name of SQ_AchievementData resolves. Any other name throws
		/// SerializationException, which LoadAchievementData catches and treats as an unreadable
		/// file.
		/// </summary>
		public override Type BindToType(string assemblyName, string typeName){
			if(typeName == typeof(SQ_AchievementData).FullName){
				return typeof(SQ_AchievementData);
			}
			throw new SerializationException("Unexpected type in achievement file: " + typeName);
		}
	}

	// Use this for initialization
	void Start () {
		HideAll();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// Plays the fade-in animation
	public void ShowAll(){
		// Also restarts the star particles and plays the unlock sound, with no check of, or change
		// to, any unlock flag.
		PlayFadeIn();
	}
	
	public void HideAll(){
		
	}
	
	public void NoteCharacterSelection(SQ_CharType p1,SQ_CharType p2,SQ_CharType p3, SQ_CharType p4, bool start=true){
		
	}
	
	public void NoteLevelSelection(string levelName, bool start=true){
		// Spaces become underscores, e.g. "Space Lab" gives "Space_Lab".
		string achievementName = levelName.Replace(" ", "_");
	}
	
	/// Plays a single achievement unlock understanding what it is and how to display it
	public void PlayAchievementType(SQ_AchievementType achievementType){
		// Linear search by type; returns null when no list entry has this type.
		SQ_Achievement achievement = AchievementTypeToAchievement(achievementType);
		// Leaves the status line untouched for entries with an empty statusName, so the previous
		// text shows.
		if(achievement.statusName != string.Empty){
			uiStatusNameTxt.text = achievement.statusName;
		}
		uiPhraseTxt.text = achievement.phrase;
		// AlreadyAchieved both tests and sets the flag. On the first call for a type it returns
		// false and flips the flag to true, so the save below writes the new unlock. A second call
		// returns true and only logs, though both text fields above were already changed.
		if(!AlreadyAchieved(achievementType)){
			Debug.Log("Achievement unlocked! " + achievement.phrase);
			// Icon 3D Mesh
			if(achievement.iconMesh != null){
				// sharedMesh swaps the mesh asset the filter points to, without making a
				// per-object copy.
				uiIconMF.sharedMesh = achievement.iconMesh;
			} else {
				uiIconMF.sharedMesh = defaultMesh;
			}
			// Texture
			if(achievement.iconTexture != null){
				// The renderer is switched on only for entries that carry their own texture.
				uiIconRndr.enabled = true;
				uiIconMat.mainTexture = achievement.iconTexture;
			} else {
				// With no texture the icon is hidden. The material still gets defaultTexture, so
				// an older achievement's texture does not remain on it.
				uiIconRndr.enabled = false;
				uiIconMat.mainTexture = defaultTexture;
			}
			// Saves every flag, not just this one, and must run after AlreadyAchieved so the flag
			// it just set is included.
			SaveAchievementData();
			// Runs only on a first unlock, so repeat calls produce no animation, particles or
			// sound.
			PlayFadeIn();
		} else {
			Debug.Log("Achievement already unlocked!");
		}
	}
	
	
	/// <summary>
	/// Shows an arbitrary phrase with the usual effects. It does not touch the status text or icon,
	/// does not look up or set any flag, and does not save, so whatever icon was last applied stays
	/// visible.
	/// </summary>
	public void PlayOverrideAchievement(string phraseStr){
		uiPhraseTxt.text = phraseStr;
		PlayFadeIn();
	}
	
	
	public void PlayFadeIn(){
		// Sets the trigger the animator consumes to start its fade-in state.
		anim.SetTrigger("fade_in");
		// Stop before Play restarts the burst from the beginning, even if the previous one is
		// still playing.
		fx_starExplode.Stop();
		fx_starExplode.Play();
		// Plays the shared unlock clip from the HUD's sound manager; the two null arguments are
		// passed through unchanged.
		hud.sndManager.PlaySound(hud.sndManager.achievementUnlock, null, null);
	}
	
	/// Takes an achievement type and says if it's already been unlocked or not
	public bool AlreadyAchieved(SQ_AchievementType aType){
		// Stays false for any enum value without a case below, and then no flag is set.
		bool achieved = false;
		// Every case has the same shape: read the player-one flag with the enum's name and, if it
		// was false, set it to true. Adding an achievement type needs a matching case here, a
		// matching field on SQ_AchievementData, and a copy line in both Load and Save.
		switch(aType){
			case SQ_AchievementType.PLAYING_THE_GAME:
				// Only player1Info is read or written, whatever other players exist.
				achieved = hud.missionControl.player1Info.achievements.PLAYING_THE_GAME;
				if(!achieved){
					// Setting the flag here is what makes the next call for this type return true,
					// before anything is saved.
					hud.missionControl.player1Info.achievements.PLAYING_THE_GAME = true;
				}
				break;
			case SQ_AchievementType.TABLE_MANNERS:
				achieved = hud.missionControl.player1Info.achievements.TABLE_MANNERS;
				if(!achieved){
					hud.missionControl.player1Info.achievements.TABLE_MANNERS = true;
				}
				break;
			case SQ_AchievementType.ENTER_THE_SPACE_LAB:
				achieved = hud.missionControl.player1Info.achievements.ENTER_THE_SPACE_LAB;
				if(!achieved){
					hud.missionControl.player1Info.achievements.ENTER_THE_SPACE_LAB = true;
				}
				break;
			case SQ_AchievementType.IM_HERE_FOR_THE_STORY:
				achieved = hud.missionControl.player1Info.achievements.IM_HERE_FOR_THE_STORY;
				if(!achieved){
					hud.missionControl.player1Info.achievements.IM_HERE_FOR_THE_STORY = true;
				}
				break;
			case SQ_AchievementType.ASTEROID_APOCALYPSE:
				achieved = hud.missionControl.player1Info.achievements.ASTEROID_APOCALYPSE;
				if(!achieved){
					hud.missionControl.player1Info.achievements.ASTEROID_APOCALYPSE = true;
				}
				break;
			case SQ_AchievementType.REMIX_THE_BEATS:
				achieved = hud.missionControl.player1Info.achievements.REMIX_THE_BEATS;
				if(!achieved){
					hud.missionControl.player1Info.achievements.REMIX_THE_BEATS = true;
				}
				break;
			case SQ_AchievementType.TURN_UP_THE_2612:
				achieved = hud.missionControl.player1Info.achievements.TURN_UP_THE_2612;
				if(!achieved){
					hud.missionControl.player1Info.achievements.TURN_UP_THE_2612 = true;
				}
				break;
			case SQ_AchievementType.SMOOTH_AS_SILK:
				achieved = hud.missionControl.player1Info.achievements.SMOOTH_AS_SILK;
				if(!achieved){
					hud.missionControl.player1Info.achievements.SMOOTH_AS_SILK = true;
				}
				break;
			case SQ_AchievementType.RETRO_CORE:
				achieved = hud.missionControl.player1Info.achievements.RETRO_CORE;
				if(!achieved){
					hud.missionControl.player1Info.achievements.RETRO_CORE = true;
				}
				break;
			case SQ_AchievementType.EMULATOR:
				achieved = hud.missionControl.player1Info.achievements.EMULATOR;
				if(!achieved){
					hud.missionControl.player1Info.achievements.EMULATOR = true;
				}
				break;
			case SQ_AchievementType.ITS_ALL_MINE:
				achieved = hud.missionControl.player1Info.achievements.ITS_ALL_MINE;
				if(!achieved){
					hud.missionControl.player1Info.achievements.ITS_ALL_MINE = true;
				}
				break;
			case SQ_AchievementType.GLUTTONS_TOGETHER:
				achieved = hud.missionControl.player1Info.achievements.GLUTTONS_TOGETHER;
				if(!achieved){
					hud.missionControl.player1Info.achievements.GLUTTONS_TOGETHER = true;
				}
				break;
			case SQ_AchievementType.PACKING_IT_IN:
				achieved = hud.missionControl.player1Info.achievements.PACKING_IT_IN;
				if(!achieved){
					hud.missionControl.player1Info.achievements.PACKING_IT_IN = true;
				}
				break;
			case SQ_AchievementType.GASTRIC_FORCE:
				achieved = hud.missionControl.player1Info.achievements.GASTRIC_FORCE;
				if(!achieved){
					hud.missionControl.player1Info.achievements.GASTRIC_FORCE = true;
				}
				break;
			case SQ_AchievementType.EATING_MASTER:
				achieved = hud.missionControl.player1Info.achievements.EATING_MASTER;
				if(!achieved){
					hud.missionControl.player1Info.achievements.EATING_MASTER = true;
				}
				break;
			case SQ_AchievementType.IM_ON_A_DIET:
				achieved = hud.missionControl.player1Info.achievements.IM_ON_A_DIET;
				if(!achieved){
					hud.missionControl.player1Info.achievements.IM_ON_A_DIET = true;
				}
				break;
			case SQ_AchievementType.VEGETABLE:
				achieved = hud.missionControl.player1Info.achievements.VEGETABLE;
				if(!achieved){
					hud.missionControl.player1Info.achievements.VEGETABLE = true;
				}
				break;
			case SQ_AchievementType.MEGA_OMNIVORE:
				achieved = hud.missionControl.player1Info.achievements.MEGA_OMNIVORE;
				if(!achieved){
					hud.missionControl.player1Info.achievements.MEGA_OMNIVORE = true;
				}
				break;
			case SQ_AchievementType.CLEVER:
				achieved = hud.missionControl.player1Info.achievements.CLEVER;
				if(!achieved){
					hud.missionControl.player1Info.achievements.CLEVER = true;
				}
				break;
			case SQ_AchievementType.ALPACA_OUT_OF_NOWHERE:
				achieved = hud.missionControl.player1Info.achievements.ALPACA_OUT_OF_NOWHERE;
				if(!achieved){
					hud.missionControl.player1Info.achievements.ALPACA_OUT_OF_NOWHERE = true;
				}
				break;
			case SQ_AchievementType.ALPACA_VICTORY:
				achieved = hud.missionControl.player1Info.achievements.ALPACA_VICTORY;
				if(!achieved){
					hud.missionControl.player1Info.achievements.ALPACA_VICTORY = true;
				}
				break;
			case SQ_AchievementType.SWAG_OVERLOAD:
				achieved = hud.missionControl.player1Info.achievements.SWAG_OVERLOAD;
				if(!achieved){
					hud.missionControl.player1Info.achievements.SWAG_OVERLOAD = true;
				}
				break;
			case SQ_AchievementType.PLUM:
				achieved = hud.missionControl.player1Info.achievements.PLUM;
				if(!achieved){
					hud.missionControl.player1Info.achievements.PLUM = true;
				}
				break;
			case SQ_AchievementType.SQUIRREL:
				achieved = hud.missionControl.player1Info.achievements.SQUIRREL;
				if(!achieved){
					hud.missionControl.player1Info.achievements.SQUIRREL = true;
				}
				break;
			case SQ_AchievementType.SQUIRREL_TINT_BLUE:
				achieved = hud.missionControl.player1Info.achievements.SQUIRREL_TINT_BLUE;
				if(!achieved){
					hud.missionControl.player1Info.achievements.SQUIRREL_TINT_BLUE = true;
				}
				break;
			case SQ_AchievementType.SQUIRREL_TINT_CYAN:
				achieved = hud.missionControl.player1Info.achievements.SQUIRREL_TINT_CYAN;
				if(!achieved){
					hud.missionControl.player1Info.achievements.SQUIRREL_TINT_CYAN = true;
				}
				break;
			case SQ_AchievementType.SQUIRREL_TINT_GREEN:
				achieved = hud.missionControl.player1Info.achievements.SQUIRREL_TINT_GREEN;
				if(!achieved){
					hud.missionControl.player1Info.achievements.SQUIRREL_TINT_GREEN = true;
				}
				break;
			case SQ_AchievementType.SQUIRREL_TINT_MAGENTA:
				achieved = hud.missionControl.player1Info.achievements.SQUIRREL_TINT_MAGENTA;
				if(!achieved){
					hud.missionControl.player1Info.achievements.SQUIRREL_TINT_MAGENTA = true;
				}
				break;
			case SQ_AchievementType.SQUIRREL_TINT_RED:
				achieved = hud.missionControl.player1Info.achievements.SQUIRREL_TINT_RED;
				if(!achieved){
					hud.missionControl.player1Info.achievements.SQUIRREL_TINT_RED = true;
				}
				break;
			case SQ_AchievementType.SQUIRREL_TINT_YELLOW:
				achieved = hud.missionControl.player1Info.achievements.SQUIRREL_TINT_YELLOW;
				if(!achieved){
					hud.missionControl.player1Info.achievements.SQUIRREL_TINT_YELLOW = true;
				}
				break;
			case SQ_AchievementType.RED_SQRL:
				achieved = hud.missionControl.player1Info.achievements.RED_SQRL;
				if(!achieved){
					hud.missionControl.player1Info.achievements.RED_SQRL = true;
				}
				break;
			case SQ_AchievementType.FOX_SQRL:
				achieved = hud.missionControl.player1Info.achievements.FOX_SQRL;
				if(!achieved){
					hud.missionControl.player1Info.achievements.FOX_SQRL = true;
				}
				break;
			case SQ_AchievementType.EASTERN_GREY_SQRL:
				achieved = hud.missionControl.player1Info.achievements.EASTERN_GREY_SQRL;
				if(!achieved){
					hud.missionControl.player1Info.achievements.EASTERN_GREY_SQRL = true;
				}
				break;
			case SQ_AchievementType.SOUTHERN_FLYING_SQRL:
				achieved = hud.missionControl.player1Info.achievements.SOUTHERN_FLYING_SQRL;
				if(!achieved){
					hud.missionControl.player1Info.achievements.SOUTHERN_FLYING_SQRL = true;
				}
				break;
			case SQ_AchievementType.ABERT_SQRL:
				achieved = hud.missionControl.player1Info.achievements.ABERT_SQRL;
				if(!achieved){
					hud.missionControl.player1Info.achievements.ABERT_SQRL = true;
				}
				break;
			case SQ_AchievementType.AMERICAN_RED_SQRL:
				achieved = hud.missionControl.player1Info.achievements.AMERICAN_RED_SQRL;
				if(!achieved){
					hud.missionControl.player1Info.achievements.AMERICAN_RED_SQRL = true;
				}
				break;
			case SQ_AchievementType.NORTHERN_FLYING_SQRL:
				achieved = hud.missionControl.player1Info.achievements.NORTHERN_FLYING_SQRL;
				if(!achieved){
					hud.missionControl.player1Info.achievements.NORTHERN_FLYING_SQRL = true;
				}
				break;
			case SQ_AchievementType.INDIAN_GIANT_SQRL:
				achieved = hud.missionControl.player1Info.achievements.INDIAN_GIANT_SQRL;
				if(!achieved){
					hud.missionControl.player1Info.achievements.INDIAN_GIANT_SQRL = true;
				}
				break;
			case SQ_AchievementType.INDIAN_GIANT_FLYING_SQRL:
				achieved = hud.missionControl.player1Info.achievements.INDIAN_GIANT_FLYING_SQRL;
				if(!achieved){
					hud.missionControl.player1Info.achievements.INDIAN_GIANT_FLYING_SQRL = true;
				}
				break;
			case SQ_AchievementType.INDONESIAN_GIANT_SQRL:
				achieved = hud.missionControl.player1Info.achievements.INDONESIAN_GIANT_SQRL;
				if(!achieved){
					hud.missionControl.player1Info.achievements.INDONESIAN_GIANT_SQRL = true;
				}
				break;
			case SQ_AchievementType.AFRICAN_GREEN_BUSH_SQRL:
				achieved = hud.missionControl.player1Info.achievements.AFRICAN_GREEN_BUSH_SQRL;
				if(!achieved){
					hud.missionControl.player1Info.achievements.AFRICAN_GREEN_BUSH_SQRL = true;
				}
				break;
			case SQ_AchievementType.AFRICAN_SMITHS_BUSH_SQRL:
				achieved = hud.missionControl.player1Info.achievements.AFRICAN_SMITHS_BUSH_SQRL;
				if(!achieved){
					hud.missionControl.player1Info.achievements.AFRICAN_SMITHS_BUSH_SQRL = true;
				}
				break;
			case SQ_AchievementType.FRANKLINS_GROUND_SQRL:
				achieved = hud.missionControl.player1Info.achievements.FRANKLINS_GROUND_SQRL;
				if(!achieved){
					hud.missionControl.player1Info.achievements.FRANKLINS_GROUND_SQRL = true;
				}
				break;
			case SQ_AchievementType.MALAYSIAN_BLACK_GIANT_SQRL:
				achieved = hud.missionControl.player1Info.achievements.MALAYSIAN_BLACK_GIANT_SQRL;
				if(!achieved){
					hud.missionControl.player1Info.achievements.MALAYSIAN_BLACK_GIANT_SQRL = true;
				}
				break;
			case SQ_AchievementType.PALE_GIANT_SQRL:
				achieved = hud.missionControl.player1Info.achievements.PALE_GIANT_SQRL;
				if(!achieved){
					hud.missionControl.player1Info.achievements.PALE_GIANT_SQRL = true;
				}
				break;
			case SQ_AchievementType.ANDEAN_SQRL:
				achieved = hud.missionControl.player1Info.achievements.ANDEAN_SQRL;
				if(!achieved){
					hud.missionControl.player1Info.achievements.ANDEAN_SQRL = true;
				}
				break;
			case SQ_AchievementType.BOLIVIAN_SQRL:
				achieved = hud.missionControl.player1Info.achievements.BOLIVIAN_SQRL;
				if(!achieved){
					hud.missionControl.player1Info.achievements.BOLIVIAN_SQRL = true;
				}
				break;
			case SQ_AchievementType.BRAZILIAN_SQRL:
				achieved = hud.missionControl.player1Info.achievements.BRAZILIAN_SQRL;
				if(!achieved){
					hud.missionControl.player1Info.achievements.BRAZILIAN_SQRL = true;
				}
				break;
			case SQ_AchievementType.CHIPMUNK:
				achieved = hud.missionControl.player1Info.achievements.CHIPMUNK;
				if(!achieved){
					hud.missionControl.player1Info.achievements.CHIPMUNK = true;
				}
				break;
			case SQ_AchievementType.MARMOT:
				achieved = hud.missionControl.player1Info.achievements.MARMOT;
				if(!achieved){
					hud.missionControl.player1Info.achievements.MARMOT = true;
				}
				break;
			case SQ_AchievementType.RABBIT:
				achieved = hud.missionControl.player1Info.achievements.RABBIT;
				if(!achieved){
					hud.missionControl.player1Info.achievements.RABBIT = true;
				}
				break;
			case SQ_AchievementType.TYRANNOSAURUS_REX:
				achieved = hud.missionControl.player1Info.achievements.TYRANNOSAURUS_REX;
				if(!achieved){
					hud.missionControl.player1Info.achievements.TYRANNOSAURUS_REX = true;
				}
				break;
			case SQ_AchievementType.GIGANOTOSAURUS:
				achieved = hud.missionControl.player1Info.achievements.GIGANOTOSAURUS;
				if(!achieved){
					hud.missionControl.player1Info.achievements.GIGANOTOSAURUS = true;
				}
				break;
			case SQ_AchievementType.TREX_CAT:
				achieved = hud.missionControl.player1Info.achievements.TREX_CAT;
				if(!achieved){
					hud.missionControl.player1Info.achievements.TREX_CAT = true;
				}
				break;
		}
		// Returns the value from before this call, so true means it was unlocked earlier, not now.
		return achieved;
	}
	
	/// Take's an Achievement Type and finds the actual achievement in the list
	public SQ_Achievement AchievementTypeToAchievement(SQ_AchievementType aType){
		// Stays null when the list has no entry of this type.
		SQ_Achievement achievement = null;
		for(int a = 0; a < achievements.Count; a++){
			// The first matching entry wins; any later entry with the same type is never used.
			if(achievements[a].type == aType){
				achievement = achievements[a];
				break;
			}
		}
		return achievement;
	}
	
	/// Loads acheivement data from the persistant file
	public void LoadAchievementData(){
		// Called before any file access, so it also runs when no save file exists.
		hud.uiOnScreenVFX.ShowLoadingSpinner();
		Debug.Log(">> Loading achievements from " + Application.persistentDataPath);
		// This local shadows the achievements field. It is the shared flag object on player one's
		// info, and the copies below change it in place.
		SQ_AchievementData achievements = hud.missionControl.player1Info.achievements;
		BinaryFormatter bf = new BinaryFormatter();
		// Limits what the formatter may build from the file to SQ_AchievementData.
		bf.Binder = new AchievementDataBinder();
		// When the file does not exist, nothing is changed and the flags keep their current
		// values.
		if (File.Exists (Application.persistentDataPath+"/sqrl_achievements.dat")) {
			// Opened for reading; a failure here is thrown before the try block, so only the
			// deserialize step is guarded.
			FileStream file = File.Open (Application.persistentDataPath+"/sqrl_achievements.dat", FileMode.Open);
			SQ_AchievementData data = null;
			try {
				// The `as` cast yields null if the stored object is not SQ_AchievementData.
				data = bf.Deserialize (file) as SQ_AchievementData;
			} catch (SerializationException) {
				// Only SerializationException is caught. Any other exception still leaves the
				// method, after the finally block closes the stream.
				data = null;
			} finally {
				// Closed whether deserializing succeeded or threw, before any flag is copied.
				file.Close();
			}
			// A null result means nothing usable was read, so the method returns and leaves the
			// in-memory flags as they were rather than clearing them.
			if (data == null) {
				return;
			}
			// Each flag is copied field by field into the existing object, so other holders of
			// this object see the loaded values. Flags without a copy line here keep their
			// in-memory value.
			Debug.Log(">> Loading success");
			//loads the achievement data from the persistant file
			achievements.PLAYING_THE_GAME = data.PLAYING_THE_GAME;
			achievements.TABLE_MANNERS = data.TABLE_MANNERS;
			achievements.ENTER_THE_SPACE_LAB = data.ENTER_THE_SPACE_LAB;
			achievements.IM_HERE_FOR_THE_STORY = data.IM_HERE_FOR_THE_STORY;
			achievements.ASTEROID_APOCALYPSE = data.ASTEROID_APOCALYPSE;
			achievements.REMIX_THE_BEATS = data.REMIX_THE_BEATS;
			achievements.TURN_UP_THE_2612 = data.TURN_UP_THE_2612;
			achievements.SMOOTH_AS_SILK = data.SMOOTH_AS_SILK;
			achievements.RETRO_CORE = data.RETRO_CORE;
			achievements.EMULATOR = data.EMULATOR;
			achievements.ITS_ALL_MINE = data.ITS_ALL_MINE;
			achievements.GLUTTONS_TOGETHER = data.GLUTTONS_TOGETHER;
			achievements.PACKING_IT_IN = data.PACKING_IT_IN;
			achievements.GASTRIC_FORCE = data.GASTRIC_FORCE;
			achievements.EATING_MASTER = data.EATING_MASTER;
			achievements.IM_ON_A_DIET = data.IM_ON_A_DIET;
			achievements.VEGETABLE = data.VEGETABLE;
			achievements.MEGA_OMNIVORE = data.MEGA_OMNIVORE;
			achievements.CLEVER = data.CLEVER;
			achievements.ALPACA_OUT_OF_NOWHERE = data.ALPACA_OUT_OF_NOWHERE;
			achievements.ALPACA_VICTORY = data.ALPACA_VICTORY;
			achievements.SWAG_OVERLOAD = data.SWAG_OVERLOAD;
			achievements.PLUM = data.PLUM;
			achievements.SQUIRREL = data.SQUIRREL;
			achievements.SQUIRREL_TINT_BLUE = data.SQUIRREL_TINT_BLUE;
			achievements.SQUIRREL_TINT_CYAN = data.SQUIRREL_TINT_CYAN;
			achievements.SQUIRREL_TINT_GREEN = data.SQUIRREL_TINT_GREEN;
			achievements.SQUIRREL_TINT_MAGENTA = data.SQUIRREL_TINT_MAGENTA;
			achievements.SQUIRREL_TINT_RED = data.SQUIRREL_TINT_RED;
			achievements.SQUIRREL_TINT_YELLOW = data.SQUIRREL_TINT_YELLOW;
			achievements.RED_SQRL = data.RED_SQRL;
			achievements.FOX_SQRL = data.FOX_SQRL;
			achievements.EASTERN_GREY_SQRL = data.EASTERN_GREY_SQRL;
			achievements.SOUTHERN_FLYING_SQRL = data.SOUTHERN_FLYING_SQRL;
			achievements.ABERT_SQRL = data.ABERT_SQRL;
			achievements.AMERICAN_RED_SQRL = data.AMERICAN_RED_SQRL;
			achievements.NORTHERN_FLYING_SQRL = data.NORTHERN_FLYING_SQRL;
			achievements.INDIAN_GIANT_SQRL = data.INDIAN_GIANT_SQRL;
			achievements.INDIAN_GIANT_FLYING_SQRL = data.INDIAN_GIANT_FLYING_SQRL;
			achievements.INDONESIAN_GIANT_SQRL = data.INDONESIAN_GIANT_SQRL;
			achievements.AFRICAN_GREEN_BUSH_SQRL = data.AFRICAN_GREEN_BUSH_SQRL;
			achievements.AFRICAN_SMITHS_BUSH_SQRL = data.AFRICAN_SMITHS_BUSH_SQRL;
			achievements.FRANKLINS_GROUND_SQRL = data.FRANKLINS_GROUND_SQRL;
			achievements.MALAYSIAN_BLACK_GIANT_SQRL = data.MALAYSIAN_BLACK_GIANT_SQRL;
			achievements.PALE_GIANT_SQRL = data.PALE_GIANT_SQRL;
			achievements.ANDEAN_SQRL = data.ANDEAN_SQRL;
			achievements.BOLIVIAN_SQRL = data.BOLIVIAN_SQRL;
			achievements.BRAZILIAN_SQRL = data.BRAZILIAN_SQRL;
			achievements.CHIPMUNK = data.CHIPMUNK;
			achievements.MARMOT = data.MARMOT;
			achievements.RABBIT = data.RABBIT;
			achievements.TYRANNOSAURUS_REX = data.TYRANNOSAURUS_REX;
			achievements.GIGANOTOSAURUS = data.GIGANOTOSAURUS;
			achievements.TREX_CAT = data.TREX_CAT;
		}
	}
	/// Saves the achievement data persistantly
	public void SaveAchievementData(){
		// Called before the flags are gathered and written.
		hud.uiOnScreenVFX.ShowLoadingSpinner();
		BinaryFormatter bf = new BinaryFormatter();
		Debug.Log(">> Saving achievements to " + Application.persistentDataPath);
		// The live flag object on player one's info, the same instance that AlreadyAchieved
		// updates.
		SQ_AchievementData achievements = hud.missionControl.player1Info.achievements;
		// A fresh instance is filled from the live flags and serialized, so the file gets a
		// snapshot of values at this moment. Its field list must match the copy lines in
		// LoadAchievementData, or a flag is saved but never restored, or the reverse.
		SQ_AchievementData data = new SQ_AchievementData();
		//saves the achievement data to the persistant file
		data.PLAYING_THE_GAME = achievements.PLAYING_THE_GAME;
		data.TABLE_MANNERS = achievements.TABLE_MANNERS;
		data.ENTER_THE_SPACE_LAB = achievements.ENTER_THE_SPACE_LAB;
		data.IM_HERE_FOR_THE_STORY = achievements.IM_HERE_FOR_THE_STORY;
		data.ASTEROID_APOCALYPSE = achievements.ASTEROID_APOCALYPSE;
		data.REMIX_THE_BEATS = achievements.REMIX_THE_BEATS;
		data.TURN_UP_THE_2612 = achievements.TURN_UP_THE_2612;
		data.SMOOTH_AS_SILK = achievements.SMOOTH_AS_SILK;
		data.RETRO_CORE = achievements.RETRO_CORE;
		data.EMULATOR = achievements.EMULATOR;
		data.ITS_ALL_MINE = achievements.ITS_ALL_MINE;
		data.GLUTTONS_TOGETHER = achievements.GLUTTONS_TOGETHER;
		data.PACKING_IT_IN = achievements.PACKING_IT_IN;
		data.GASTRIC_FORCE = achievements.GASTRIC_FORCE;
		data.EATING_MASTER = achievements.EATING_MASTER;
		data.IM_ON_A_DIET = achievements.IM_ON_A_DIET;
		data.VEGETABLE = achievements.VEGETABLE;
		data.MEGA_OMNIVORE = achievements.MEGA_OMNIVORE;
		data.CLEVER = achievements.CLEVER;
		data.ALPACA_OUT_OF_NOWHERE = achievements.ALPACA_OUT_OF_NOWHERE;
		data.ALPACA_VICTORY = achievements.ALPACA_VICTORY;
		data.SWAG_OVERLOAD = achievements.SWAG_OVERLOAD;
		data.PLUM = achievements.PLUM;
		data.SQUIRREL = achievements.SQUIRREL;
		data.SQUIRREL_TINT_BLUE = achievements.SQUIRREL_TINT_BLUE;
		data.SQUIRREL_TINT_CYAN = achievements.SQUIRREL_TINT_CYAN;
		data.SQUIRREL_TINT_GREEN = achievements.SQUIRREL_TINT_GREEN;
		data.SQUIRREL_TINT_MAGENTA = achievements.SQUIRREL_TINT_MAGENTA;
		data.SQUIRREL_TINT_RED = achievements.SQUIRREL_TINT_RED;
		data.SQUIRREL_TINT_YELLOW = achievements.SQUIRREL_TINT_YELLOW;
		data.RED_SQRL = achievements.RED_SQRL;
		data.FOX_SQRL = achievements.FOX_SQRL;
		data.EASTERN_GREY_SQRL = achievements.EASTERN_GREY_SQRL;
		data.SOUTHERN_FLYING_SQRL = achievements.SOUTHERN_FLYING_SQRL;
		data.ABERT_SQRL = achievements.ABERT_SQRL;
		data.AMERICAN_RED_SQRL = achievements.AMERICAN_RED_SQRL;
		data.NORTHERN_FLYING_SQRL = achievements.NORTHERN_FLYING_SQRL;
		data.INDIAN_GIANT_SQRL = achievements.INDIAN_GIANT_SQRL;
		data.INDIAN_GIANT_FLYING_SQRL = achievements.INDIAN_GIANT_FLYING_SQRL;
		data.INDONESIAN_GIANT_SQRL = achievements.INDONESIAN_GIANT_SQRL;
		data.AFRICAN_GREEN_BUSH_SQRL = achievements.AFRICAN_GREEN_BUSH_SQRL;
		data.AFRICAN_SMITHS_BUSH_SQRL = achievements.AFRICAN_SMITHS_BUSH_SQRL;
		data.FRANKLINS_GROUND_SQRL = achievements.FRANKLINS_GROUND_SQRL;
		data.MALAYSIAN_BLACK_GIANT_SQRL = achievements.MALAYSIAN_BLACK_GIANT_SQRL;
		data.PALE_GIANT_SQRL = achievements.PALE_GIANT_SQRL;
		data.ANDEAN_SQRL = achievements.ANDEAN_SQRL;
		data.BOLIVIAN_SQRL = achievements.BOLIVIAN_SQRL;
		data.BRAZILIAN_SQRL = achievements.BRAZILIAN_SQRL;
		data.CHIPMUNK = achievements.CHIPMUNK;
		data.MARMOT = achievements.MARMOT;
		data.RABBIT = achievements.RABBIT;
		data.TYRANNOSAURUS_REX = achievements.TYRANNOSAURUS_REX;
		data.GIGANOTOSAURUS = achievements.GIGANOTOSAURUS;
		data.TREX_CAT = achievements.TREX_CAT;
		// Serializing into memory first means the file is only written once the full byte array
		// exists.
		MemoryStream file = new MemoryStream();
		bf.Serialize(file, data);
		// Writes all bytes in one call, creating the file or overwriting the previous one. The
		// path is the one LoadAchievementData checks: with a persistentDataPath of "/data" it
		// becomes "/data/sqrl_achievements.dat".
		File.WriteAllBytes(Application.persistentDataPath + "/sqrl_achievements.dat", file.ToArray());
	}
}
