/*
 * Moves a handle along a track between two pole objects and shows its position as a percentage in
 * a TextMesh. Update is empty, so GetMouse must be called each frame from outside: while the left
 * button is held it drags the handle to where the mouse ray meets a plane, and on release it calls
 * ResetPositionToStartPos. Dragging only happens while triggerWithBar is set by trigger contacts
 * and while no button has set the HUD's uiInteract flag.
 */
using UnityEngine;
using UnityEngine.Events;



public class RMXGUIValueBar : MonoBehaviour {
	public GameObject uiStartPole;
	public GameObject uiFinishPole;

	public GameObject hitPlane;
	private Plane m_hitPlane;

	public float distToStart;
	public float playerDistToFin;
	public float uiTrackDist = 1f;
	public float worldTrackDist = 1f;

	public TextMesh valueTextMsh;

	public bool wasHolding;
	public bool horizontal = true;

	public bool triggerWithBar;
	public RMXGUI_HUD m_hud;

	private BoxCollider bxc;

	private RaycastHit[] hits;
	private bool m_ready = true;
	private bool planeAcceptHit = true;

	private Vector3 pos = Vector3.zero;
	
	private void Awake() {
		bxc = base.gameObject.AddComponent<BoxCollider>();
		bxc.size = new Vector3(bxc.size.x * 1.05f, bxc.size.y * 1.05f, 0.1f);
		bxc.isTrigger = true;
	}

	void Start() {
		if (hitPlane != null) {
			// The drag plane faces along the world z axis and passes through hitPlane's position.
			m_hitPlane = new Plane(Vector3.forward, hitPlane.transform.position);
		}
		// Straight-line pole distance, used as the track length along the single moving axis.
		this.uiTrackDist = Vector3.Distance(this.uiStartPole.transform.position, this.uiFinishPole.transform.position);
		this.worldTrackDist = Screen.width;
	}
	
	void Update() {
	}

	public void SetToPercent( float zeroToOne ) {
		Vector3 position = base.transform.position;
		// Shown as three digits: 0.5 gives 050 and 1 gives 100.
		this.valueTextMsh.text = (zeroToOne * 100f).ToString("000");
		if (this.horizontal) 
		{
			// Example: a start pole at x 2, a track length of 4 and zeroToOne of 0.25 put the
			// handle at x 3.
			position.x = this.uiStartPole.transform.position.x + this.uiTrackDist * zeroToOne;
		}
		if (!this.horizontal) 
		{
			position.y = this.uiStartPole.transform.position.y + this.uiTrackDist * zeroToOne;
		}
		base.transform.position = position;
	}

	public void RelocateReticleAtMouse() {
		this.wasHolding = true;
		if (this.m_ready && !this.m_hud.uiInteract) 
		{
			if (this.horizontal) 
			{
				// Out-of-range positions snap to the whole pole position, y and z included.
				if (base.transform.position.x < this.uiStartPole.transform.position.x) 
				{
					Debug.Log(base.transform.position.x + " < " + this.uiStartPole.transform.position.x + "sta");
					this.pos = this.uiStartPole.transform.position;
					this.pos.x = this.uiStartPole.transform.position.x;
					base.transform.position = this.pos;
				}
				if (base.transform.position.x > this.uiFinishPole.transform.position.x) 
				{
					Debug.Log(base.transform.position.x + " > " + this.uiFinishPole.transform.position.x + "fin");
					this.pos = this.uiFinishPole.transform.position;
					this.pos.x = this.uiFinishPole.transform.position.x;
					base.transform.position = this.pos;
				}
			}
			if( this.triggerWithBar ) 
			{
				// The percentage comes from the position before this frame's mouse move, so the
				// text lags the handle by one frame.
				this.distToStart = Vector3.Distance(base.transform.position, this.uiStartPole.transform.position);
				this.distToStart /= this.uiTrackDist;
				this.distToStart = Mathf.Clamp01(this.distToStart);
				this.SetToPercent(this.distToStart);
				this.pos = new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z);
				Ray ray = m_hud.hudCam.ScreenPointToRay (Input.mousePosition);
				float distance = 0f;
				if (this.m_hitPlane.Raycast(ray, out distance)) 
				{
					Vector3 point = ray.GetPoint(distance);
					if (distToStart >= 0f && distToStart <= 1f) 
					{
						if (this.horizontal) 
						{
							this.pos.x = point.x;
						}
						if (!this.horizontal) 
						{
							this.pos.y = point.y;
						}
					}
					// Only the tracked axis follows the mouse; the other coordinates stay where
					// SetToPercent left them.
					base.transform.position = this.pos;
				}
			}
		}
	}

	private void OnMouseDown() {
	}
	

	public void GetMouse() {
		if (Input.GetMouseButton(0)) {
			this.RelocateReticleAtMouse();
		}
		if (Input.GetMouseButtonUp(0) && this.wasHolding) {
			this.wasHolding = false;
			this.ResetPositionToStartPos();
		}
	}

	public void OnTriggerEnter(Collider other) {
		this.triggerWithBar = true;

	}

	public void OnTriggerStay( Collider other ) {
		if (other != null) {
			// Touching another value bar switches dragging off; touching anything else switches it
			// on.
			if (other.GetComponent<RMXGUIValueBar>() != null) {
				this.triggerWithBar = false;
			}
			else {
				this.triggerWithBar = true;
			}
		}
	}

	public void OnTriggerExit(Collider other) {
		this.triggerWithBar = false;
	}

	public void ResetPositionToStartPos() {
	}
}
