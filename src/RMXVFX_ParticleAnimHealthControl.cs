/*
 * Every 100 Update calls, switches ParticleRoot off when the Animator's Health float is below 0.01
 * and on when it is above. At exactly 0.01 the state is left unchanged.
 */
using UnityEngine;

public class RMXVFX_ParticleAnimHealthControl : MonoBehaviour
{
    private const string HEALTH_VAR_NAME = "Health";

    public GameObject ParticleRoot;
    public Animator Anim;
    public int UpdateDelay = 100;

    private int _delayCnt;

	// Use this for initialization
	void Start ()
    {
        // This replaces any Animator set in the inspector with the first one found on this object
        // or its children.
        Anim = GetComponentInChildren<Animator>();
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Counted in Update calls, not seconds. The first check happens on the 101st call and then
        // every 100 calls after that.
        if (_delayCnt >= UpdateDelay)
        {
            if (Anim.GetFloat(HEALTH_VAR_NAME) < 0.01f)
            {
                ParticleRoot.SetActive(false);
            }
            if (Anim.GetFloat(HEALTH_VAR_NAME) > 0.01f)
            {
                ParticleRoot.SetActive(true);
            }
            _delayCnt = 0;
        }
        _delayCnt++;
    }
}
