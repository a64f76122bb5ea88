using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test builds its scene with the example host's own commands, on a fresh engine.
public abstract class SceneTest
{
	protected SceneTest()
	{
		Host.Reset();
		AndroidPurchases.Forget();
	}

	// Runs host commands and checks that no script threw.
	protected static void Run(params string[] lines)
	{
		foreach (var line in lines) Commands.Execute(line);
		Assert.DoesNotContain(Host.Events, e => e.StartsWith("exception"));
	}

	// A GUITexture button with its script.
	protected static void Button(string name, string type, string members = "")
	{
		Run("object " + name, "add " + name + " GUITexture", "add " + name + " " + type + " " + members);
	}

	protected static GameObject Obj(string name) => Host.Objects.First(o => o.name == name);
	protected static T Get<T>(string name) => Obj(name).GetComponent<T>();
	protected static bool Drew(string text) => Host.Drawn.Any(d => d.text == text);
	protected static bool Loaded(string scene) => Host.Events.Any(e => string.Equals(e, "load: " + scene, System.StringComparison.OrdinalIgnoreCase));
}
