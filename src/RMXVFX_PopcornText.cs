/*
 * Shows a text label over a target through OnGUI, drifting it upward by a growing pixel offset and
 * destroying the object once lifetime has passed. Initialize must supply the target and camera
 * before anything is drawn.
 */
using UnityEngine;

public class RMXVFX_PopcornText : MonoBehaviour {
    public float lifetime = 1f;
    public bool goesUp = true;
    public float speed = 6f;
    private float creationTime;
    private float offset = 0f;

    private string text;
    private Transform target;
    private Camera targetCamera;

    void Start() {
        creationTime = Time.time;
    }

    public void Initialize(Transform t, Camera c, string text) {

        // A child MeshRenderer's transform is preferred over t itself.
        Renderer r = t.GetComponentInChildren<MeshRenderer>();
        if (r != null) {
            this.target = r.transform;
        } else {
            this.target = t;
        }

        this.targetCamera = c;
        this.text = text;
    }

    void Update() {
        if (Time.time - this.creationTime > this.lifetime) {
            Destroy(this.gameObject);
        } else if (this.goesUp) {
            // At speed 6 the label has risen 3 pixels after half a second.
            this.offset += Time.deltaTime * this.speed;
        }
    }

    void OnGUI() {
        if (this.target != null && this.targetCamera != null) {
            Vector3 pos = this.targetCamera.WorldToScreenPoint(this.target.position);
            // Drawn only when the point is in front of the camera and inside the screen.
            if (pos.z > 0 && pos.x > 0 && pos.x < Screen.width && pos.y > 0 && pos.y < Screen.height) {
                // Screen y counts up from the bottom while GUI y counts down from the top, so y is
                // flipped, and subtracting the offset moves the label up.
                GUI.Label(new Rect(pos.x, Screen.height - pos.y - this.offset, 100, 20), this.text);
            }
        }
    }
}
