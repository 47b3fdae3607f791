/*
 * Holds clip data as nested serializable lists: a clip component owns frames, and each frame owns
 * part placements with position, size, rotation, scale and skew. RMXVFX_PartAnimator reads only
 * the frameIndex of a clip's first and last frame as its playback range, so those frames need to
 * be in ascending frameIndex order.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class RMXVFX_PartAnimClip : MonoBehaviour
{
	public List<RMXVFX_PartAnimFrame> frames = new List<RMXVFX_PartAnimFrame>();
	
	public int frameCount = 0;
	public string clipName = string.Empty;
}
[System.Serializable]
public class RMXVFX_PartAnimFrame
{
	public List<RMXVFX_PartAnimFramePart> frameParts = new List<RMXVFX_PartAnimFramePart>();
	public int frameIndex = 0;
	
	/// <summary>
	/// Copies each component into a new part and appends it. Calling it twice with the same values
	/// adds two parts.
	/// </summary>
	public void AddFramePart(int aFrameIndex, string aPartName, string aClipName, Vector3 aPos, Vector2 aDim, float aRot, Vector2 aScale, Vector2 aSkew)
	{
		RMXVFX_PartAnimFramePart framePart = new RMXVFX_PartAnimFramePart();
		framePart.frameIndex = aFrameIndex;
		framePart.partName = aPartName;
		framePart.clipName = aClipName;
		
		framePart.pos.x = aPos.x;
		framePart.pos.y = aPos.y;
		framePart.pos.z = aPos.z;
		
		framePart.dimen.x = aDim.x;
		framePart.dimen.y = aDim.y;
		
		framePart.rotation = aRot;
		
		framePart.scale.x = aScale.x;
		framePart.scale.y = aScale.y;
		
		framePart.skew.x = aSkew.x;
		framePart.skew.y = aSkew.y;
		
		frameParts.Add(framePart);
	}
}

[System.Serializable]
public class RMXVFX_PartAnimFramePart
{
	public int frameIndex = 0;
	public string partName = string.Empty;
	public string clipName = string.Empty;
	
	public Vector3 pos = Vector3.zero;
	/// <summary>
	/// Size and scale default to one, and skew and position default to zero.
	/// </summary>
	public Vector2 dimen = Vector2.one;
	public Vector2 scale = Vector2.one;
	public Vector2 skew = Vector2.zero;
	public float rotation;
}
