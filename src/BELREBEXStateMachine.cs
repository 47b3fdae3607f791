/*
 * Keeps a stack of states whose top is the current one; pushing calls only ExitState on the
 * previous top, while popping exits and kills the top and then re-initialises and re-enters the
 * state below.
 */
using UnityEngine;
using System.Collections.Generic;

public class BELREBEXStateMachine : MonoBehaviour 
{
	private BELREBEXState _currentState;
	private List<BELREBEXState> _states;

	void Start () 
	{
	
	}
	
	void Update () 
	{
	
	}

	void Awake()
	{
		// A null sentinel at the bottom makes GetCurrentState return null once every real state is
		// popped; PopState never removes it, so with [null, A] the first pop leaves current null
		// and a second pop only logs.
		_states = new List<BELREBEXState>();
		_states.Add( null );
	}

	public void UpdateState()
	{
		if(_currentState != null)
		{
			_currentState.UpdateState();
		} else {
			Debug.Log( "BELREBEX_STATEMACHINE: CURRENT STATE IS NULL" );
		}
	}

	public void PushState( BELREBEXState s )
	{
		BELREBEXState state = GetCurrentState();
		if(state != null)
		{
			state.ExitState();
		}

		_states.Add( s );
		_currentState = s;

		s.InitState();
		s.EnterState();
	}

	public void PopState()
	{
		BELREBEXState state = _states[ _states.Count - 1 ];
		if(state != null)
		{
			state.ExitState();
			state.KillState();
			_states.RemoveAt( _states.Count - 1 );
		}


		BELREBEXState nstate = GetCurrentState();
		if(nstate != null)
		{
			nstate.InitState();
			nstate.EnterState();
			_currentState = nstate;
		}else {
			_currentState = null;
			Debug.Log( "BELREBEX_STATEMACHINE: NO MORE STATES" );
		}
	}

	public BELREBEXState GetCurrentState()
	{
		if(_states.Count == 0)
			return null;
		return _states[ _states.Count - 1 ];
	}
}
