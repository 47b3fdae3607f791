/*
 * Base state that logs each lifecycle call the state machine makes; UpdateState forwards to this
 * component's own Update, which is empty here, and PassMachine stores the owning machine in a
 * protected field.
 */
using UnityEngine;

public class BELREBEXState : MonoBehaviour 
{
	protected BELREBEXStateMachine machine;

	void Start () 
	{
	
	}
	
	void Update () 
	{
	
	}

	void Awake()
	{

	}

	public void PassMachine( BELREBEXStateMachine stateMachine )
	{
		machine = stateMachine;
	}

	public void InitState()
	{
		Debug.Log( "BELREBEX_STATE: InitState" );
	}

	public void KillState()
	{
		Debug.Log( "BELREBEX_STATE: KillState" );
	}
	
	public void EnterState()
	{
		Debug.Log( "BELREBEX_STATE: EnterState" );
	}
	
	public void UpdateState()
	{
		Debug.Log( "BELREBEX_STATE: UpdateState" );
		Update();
	}

	public void ExitState()
	{
		Debug.Log( "BELREBEX_STATE: ExitState" );
	}
}
