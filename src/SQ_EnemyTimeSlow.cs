/*
	For killing enemies upon contact - DON'T USE ON PLAYERS!
*/
using UnityEngine;

public class SQ_EnemyTimeSlow : MonoBehaviour 
{
	#region STANDARD_UNITY_FUNCS -------------------------------- //
	void Start () {
	
	}


	void Update () {
	
	}
	#endregion ------------------------------------------------ //


	#region FUNCTIONALITY --------------------------------------//
	//if the trigger collider hits anything, if it is an enemy, kill it
	public void OnTriggerEnter(Collider other)
	{
		SQ_Enemy enemyTemp						= null;
		
		if(other != null)
		{
			enemyTemp							= other.gameObject.GetComponent<SQ_Enemy>();
			
			if(enemyTemp != null)
			{
				//check if it's already dead, and if not, then do something
				if(!enemyTemp.isDead)
				{
					enemyTemp.Kill();
					enemyTemp.parentSpawner.ResetLastSpawn(enemyTemp);
				}
			}
		}
	}

	//if the trigger collider hits anything, if it is an enemy, kill it
	public void OnCollisionEnter(Collision other)
	{
		SQ_Enemy enemyTemp						= null;
		
		if(other != null)
		{
			enemyTemp							= other.gameObject.GetComponent<SQ_Enemy>();
			
			if(enemyTemp != null)
			{
				//check if it's already dead, and if not, then do something
				if(!enemyTemp.isDead)
				{
					enemyTemp.Kill();
					enemyTemp.parentSpawner.ResetLastSpawn(enemyTemp);
				}
			}
		}
	}
	#endregion ------------------------------------------------ //
}
