using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in's frame loop running the scripts: the state machine and a per-frame component.
public class CoreTests : EngineTest
{
	[Fact]
	public void StateMachinePushAndPopLogInOrder() {
		GameObject go = new GameObject("machine");
		BELREBEXStateMachine machine = go.AddComponent<BELREBEXStateMachine>();
		BELREBEXState a = new GameObject("a").AddComponent<BELREBEXState>();
		BELREBEXState b = new GameObject("b").AddComponent<BELREBEXState>();
		// One frame runs first, so the components are set up before any state is pushed.
		Engine.Frame();

		machine.PushState(a);
		machine.PushState(b);
		machine.UpdateState();
		machine.PopState();
		// The second pop empties the stack, so the following update finds no current state.
		machine.PopState();
		machine.UpdateState();

		// Blank lines and padding are dropped, so only the order of the logged calls is compared.
		string[] lines = log.Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0).ToArray();
		Assert.Equal(new[] {
			"BELREBEX_STATE: InitState", "BELREBEX_STATE: EnterState",                                   // push a
			"BELREBEX_STATE: ExitState", "BELREBEX_STATE: InitState", "BELREBEX_STATE: EnterState",      // push b
			"BELREBEX_STATE: UpdateState",
			"BELREBEX_STATE: ExitState", "BELREBEX_STATE: KillState", "BELREBEX_STATE: InitState", "BELREBEX_STATE: EnterState", // pop b
			"BELREBEX_STATE: ExitState", "BELREBEX_STATE: KillState", "BELREBEX_STATEMACHINE: NO MORE STATES",
			"BELREBEX_STATEMACHINE: CURRENT STATE IS NULL",                                               // the popped a is not updated
		}, lines);
	}
}
