/*
 * Shows level preview icons in pages of eight slots. GoToPage writes one texture into each slot
 * material, and LevelNumToLevelPreviewIcon supplies it, falling back to failTexture when the icon
 * list is empty, too short or holds a null.
 */
using UnityEngine;
using System.Collections.Generic;	// List<T>

public class SQ_IconManager : MonoBehaviour 
{
	public Texture failTexture;
	public List<Material> levelSlotMats = new List<Material>();
	public List<Texture> levelIcons	= new List<Texture>();
	
	private void Start () 
	{
		
	}
	
	private void Update () 
	{
		
	}

	public void GoToPage(int pageIndex)
	{
		// Page 0 covers levels 1 to 8 and page 2 covers levels 17 to 24; levelSlotMats needs at
		// least eight entries.
		int levelNum = pageIndex * 8 + 1;
		
		levelSlotMats[0].mainTexture = LevelNumToLevelPreviewIcon(levelNum);
		levelSlotMats[1].mainTexture = LevelNumToLevelPreviewIcon(levelNum + 1);
		levelSlotMats[2].mainTexture = LevelNumToLevelPreviewIcon(levelNum + 2);
		levelSlotMats[3].mainTexture = LevelNumToLevelPreviewIcon(levelNum + 3);
		levelSlotMats[4].mainTexture = LevelNumToLevelPreviewIcon(levelNum + 4);
		levelSlotMats[5].mainTexture = LevelNumToLevelPreviewIcon(levelNum + 5);
		levelSlotMats[6].mainTexture = LevelNumToLevelPreviewIcon(levelNum + 6);
		levelSlotMats[7].mainTexture = LevelNumToLevelPreviewIcon(levelNum + 7);
	}	

	public Texture LevelNumToLevelPreviewIcon(int levelNumber)
	{
		Texture returnTex = failTexture;

		int texIndex = 0;
		if (levelIcons.Count > 0)
		{
			// Levels are 1-based, so level 1 reads levelIcons[0]; a level of 0 or below is clamped
			// to that same first icon.
			texIndex = levelNumber - 1;
			if (texIndex < 0)
			{
				texIndex = 0;
			}
		}
		else 	// no textures at all, just return default
		{
			Debug.LogError("ERR >> IconManager: no textures listed, returning default");
			return failTexture;
		}

		if (texIndex >= levelIcons.Count)
		{
			Debug.LogError("ERR >> IconManager: no texture for this level, returning default");
			return failTexture;
		}
		
		returnTex = levelIcons[texIndex];

		if (returnTex == null)
		{
			Debug.LogError("ERR >> IconManager: failed to load texture");
			returnTex = failTexture;
		}

		return returnTex;
	}
}
