/*
 * Steps through a horizontal sprite strip on one material of the renderer by shifting the texture
 * offset a fixed amount several times a second.
 */
using UnityEngine;

public class RMXVFX_2DSpriteAnim : MonoBehaviour
{
    int frameCount = 0;
    float nextUpdate=0;
    public int materialIndex = 0;
    public float numFrames = 4f;
    public float updateRate = 4.0f;
    public Vector2 scrollSpeed = new Vector2(0.1f,0.0f);
    private Vector2 texCoord = new Vector2(0,0);
    private Vector2 texScale = new Vector2(1,1);

	// Use this for initialization
	void Start () {
        texCoord = new Vector2(0.0f, 0.0f);
        texScale = new Vector2(1.0f, 1.0f);
		// With numFrames 4, both the scale and the step become 0.25, so each tick moves the view
		// to the next quarter of the strip.
		scrollSpeed.x = ( 1.0f / numFrames );
		texScale.x = ( 1.0f / numFrames );

        this.GetComponent<Renderer>().materials[materialIndex].mainTextureScale = texScale;
	}
	
	// Update is called once per frame
	void Update () {
        frameCount++;
        if (Time.time > nextUpdate){
            // updateRate is ticks per second: 4 gives one tick every 0.25 seconds.
            nextUpdate = Time.time + 1/updateRate;
			frameCount = 0;
			texCoord.x += scrollSpeed.x;
			texCoord.y += scrollSpeed.y * Time.deltaTime;

            this.GetComponent<Renderer>().materials[materialIndex].mainTextureOffset = texCoord;
        }
    }
}
