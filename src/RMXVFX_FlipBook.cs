/*
 * Plays a sprite sheet by moving the material's texture offset across numFrames.x columns,
 * advancing curFrame updatePerSec times a second while animate is set. Start sets tiling to one
 * cell, clamps the start frame into the play range, and can show a fixed frame. GoToFrame does
 * every offset change; GoToAndStop and GoToAndPlay also set animate. Only the horizontal offset
 * changes.
 */
using UnityEngine;

public class RMXVFX_FlipBook : MonoBehaviour
{

	public Vector2 scrollSpeed = new Vector2(0.1f, 0.1f);
	public Vector2 numFrames = new Vector2(2.0f, 1.0f);
	public Vector2 playRange = new Vector2(0, 1);
	public float curFrame = 0;
	public float sitOnFrame = -1;
	public bool animate = true;
	public bool usePlayRange = false;
	public int materialIndex = 0;

	private int frameCount;
	private float nextUpdate;
    // updates per second
    public float updatePerSec = 4.0f;

	private Vector2 texCoord = new Vector2(1, 1);
	private Vector2 tilingCoord = new Vector2(1, 1); 



	void Start () 
	{
		// Replaces the inspector scrollSpeed: 4 columns give 0.25 per frame, so frame 2 sits at
		// offset 0.5.
		scrollSpeed.x = 1f/numFrames.x;
		scrollSpeed.y = 1f/numFrames.y;

		tilingCoord.x = 1f/numFrames.x;
		tilingCoord.y = 1f/numFrames.y;

		//set the tiling 
		GetComponent<Renderer>().materials[materialIndex].mainTextureScale = tilingCoord;

		// Raises curFrame to the start of the play range.
		if(usePlayRange)
			if(curFrame < playRange.x)
				curFrame = playRange.x;

		// sit on a specific frame
		if(sitOnFrame >= 0 && !animate)
			GoToFrame(sitOnFrame);
	}


	void Update()
	{   
		if(animate)
		{
			frameCount++;
			if(Time.time > nextUpdate)
			{
				nextUpdate = Time.time + 1.0f/updatePerSec;
				frameCount = 0;

				// This check runs before drawing, so playRange.y itself is shown before wrapping
				// back to playRange.x.
				if(usePlayRange)
					if(curFrame > playRange.y)
						curFrame = playRange.x;


				GoToFrame(curFrame);

				curFrame++;
			}
		}

	}

	public void GoToFrame(float frameIndex)
	{
		curFrame = frameIndex;

		// Indexes at or past the column count show frame 0; with 4 columns, frame 4 becomes 0, and
		// Update then increments it to 1.
		if(frameIndex >= numFrames.x)
			curFrame = 0;

		//find current offset
		texCoord.x = curFrame * scrollSpeed.x;

		//apply offset to material
		GetComponent<Renderer>().materials[materialIndex].mainTextureOffset = texCoord;
	}


	public void GoToAndStop(float frameIndex)
	{
		GoToFrame(frameIndex);
		animate = false;
	}

	public void GoToAndPlay(float frameIndex)
	{
		GoToFrame(frameIndex);
		animate = true;
	}
}
