using UnityEngine;

public class SQ_Teleporter : MonoBehaviour {

	public GameObject destination;	///< where to teleport something to
	public bool acceptEnemies;		///< does this teleporter accept enemies
	public bool acceptPlayers = true;	///< does this teleporter accept players
	public bool pushToUse;	///< does it need the player to push a button to activate
	public bool activated = true;	///< can the teleporter be activated
	public bool m_ready = true;		///< is the teleporter ready to be used

	// Use this for initialization
	void Start () {
		// m_ready is recomputed only here, overwriting any Inspector value; call CheckReady again
		// after assigning destination at runtime.
		CheckReady();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void OnTriggerEnter(Collider other){
		SQ_Enemy enemy = null;
		SQ_Player player = null;
		if(m_ready && activated && other != null){
			if(acceptEnemies){
				enemy = other.GetComponent<SQ_Enemy>();
				if(enemy != null){
					enemy.transform.position = destination.transform.position;
				}
			}
			if(acceptPlayers){
				player = other.GetComponent<SQ_Player>();
				if(player != null){
					if(pushToUse){
						// Push-to-use only hands the player this teleporter; nothing moves here.
						player.teleporter = this;
					} else {
						player.transform.position = destination.transform.position;
					}
				}
			}
		}
	}
	
	/// Teleports a generic transform to the destination's position
	public void TeleportPlayer(Transform trans){
		// Unlike OnTriggerEnter, this ignores activated and checks only m_ready.
		if(m_ready){
			trans.position = destination.transform.position;
		}
	}
	
	public void CheckReady(){
		m_ready = true;
		if(destination == null){
			m_ready = false;
		}
		if(!m_ready){
			Debug.LogError(">>>> SQ_Teleporter " + gameObject.name + " NOT READY");
		}
	}
}
