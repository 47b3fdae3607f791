using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a clean engine, its own persistent-data folder and its own captured log.
public abstract class EngineTest : IDisposable
{
	readonly TextWriter m_Out;
	readonly StringWriter m_Log = new StringWriter();
	/// <summary>
	/// Each test gets a fresh folder, so save and options files never carry over between tests.
	/// </summary>
	protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "sqrl-tests", Guid.NewGuid().ToString("N"));

	protected EngineTest() {
		Engine.Reset();
		Directory.CreateDirectory(dataPath);
		// The tests read saves from dataPath, which they point the program at through this
		// variable.
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", dataPath);
		m_Out = Console.Out;
		// The console and the environment are process-wide, which is why parallel test runs are
		// disabled.
		Console.SetOut(m_Log);
	}

	public void Dispose() {
		Console.SetOut(m_Out);
		Engine.Reset();
		Directory.Delete(dataPath, true);
	}

	protected string log { get { return m_Log.ToString(); } }

	/// <summary>Loads a scene through play's builders, as the program does.</summary>
	protected void Load(string scene) {
		Scenes.Register();
		Assert.True(Engine.LoadScene(scene));
	}

	/// <summary>Runs commands as the program reads them from stdin.</summary>
	protected void Play(params string[] commands) {
		foreach (string c in commands) Program.Command(c);
	}

	protected void AssertNoException() {
		// Any line naming an exception or starting a stack frame counts; at most 12 appear in the
		// failure message.
		string[] errors = log.Split('\n').Where(l => l.Contains("Exception") || l.StartsWith("   at ")).Take(12).ToArray();
		Assert.True(errors.Length == 0, string.Join("\n", errors));
	}
}
