using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game as a player does, from the splash scene, in a fresh process state.
public abstract class GameTest : IDisposable {
	protected readonly string prefs = Path.GetTempFileName();
	protected StringWriter log;

	protected GameTest() {
		File.Delete(prefs);
		Restart();
	}

	public void Dispose() {
		File.Delete(prefs);
	}

	// A new launch: every static of the engine and the game back to its start, the engine's Random on a fixed seed, progress kept in the prefs file.
	protected void Restart() {
		Reset(typeof(GameObject).Assembly);
		UnityEngine.Random.seed = 1;
		PlayerPrefs.path = prefs;
		log = new StringWriter();
		Debug.output = log;
		Reset(typeof(Global).Assembly);
		Program.Start();
	}

	static void Reset(Assembly assembly) {
		Type[] types = assembly.GetTypes().Where(t => !t.IsGenericTypeDefinition && !t.Name.StartsWith("<")).ToArray();
		foreach (Type t in types) {
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
				if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			}
		}
		foreach (Type t in types) if (t.TypeInitializer != null) Initialize(t.TypeInitializer.MethodHandle.GetFunctionPointer());
	}

	// Runs a static initializer's body again (reflection would not run it twice).
	static unsafe void Initialize(IntPtr initializer) {
		((delegate*<void>)initializer)();
	}

	protected const string Straight = "swipe 400 100 400 300 0.2", Wide = "swipe 400 100 700 300 0.2", AtKeeper = "swipe 400 100 400 190 0.2";

	protected GameController Match { get { return (GameController)UnityEngine.Object.FindObjectOfType(typeof(GameController)); } }

	// From the main menu through the country pick into a match, help overlay dismissed.
	protected void Play(string menu, string mode, params string[] pick) {
		Do("tap " + menu, "tap " + mode);
		Do(pick);
		Do("tap ContinueAction", "wait 1", "tap HideHelpAction");
		Assert.Equal("GameScene", Application.loadedLevelName);
	}

	// One shot, then game time until the next ball is set up or the match has ended.
	protected void Kick(string swipe) {
		Do(swipe);
		for (int i = 0; i < 40 && !Match.ball.isSetupPhase && !Global.matchInfo.matchEnded; i++) Do("wait 0.5");
	}

	protected string Do(params string[] commands) {
		return string.Concat(commands.Select(Commands.Execute));
	}

	protected string Screen() {
		return Commands.Show();
	}
}
