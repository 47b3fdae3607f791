/*
 * Counts frames and, four times a second, logs frameCount*updateRate as fps; for example, 15
 * frames in a 0.25 s window logs 60.
 */
using UnityEngine;

public class RMXVFX_FPS : MonoBehaviour 
{
    private int frameCount;
    private float nextUpdate;
    private float fps;
    private float updateRate = 4.0f;

    void Start()
    {
        return;
    }

    void Update()
    {

        frameCount++;
        if (Time.time > nextUpdate)
        {
            nextUpdate = Time.time + 1.0f / updateRate;
            fps = frameCount * updateRate;
            frameCount = 0;
            Debug.Log("fps: " + fps);
        }
    }
}
