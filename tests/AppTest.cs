// Base of the tests: each test starts the app as `dotnet run --project example` does, in a data folder
// of its own, with the example's scenes and commands, and reads what the scripts printed.
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class AppTest : IDisposable
{
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();
	protected readonly string Data = Path.Combine(Path.GetTempPath(), "arapp-test-" + Guid.NewGuid().ToString("N"));

	protected AppTest() { Console.SetOut(output); }

	public void Dispose()
	{
		Console.SetOut(console);
		if (Directory.Exists(Data)) Directory.Delete(Data, true);
	}

	/// <summary>Starts the app at scene 0 and, unless told otherwise, waits until scene "Main" runs.</summary>
	protected void Start(bool toMain = true)
	{
		Game.Start(Data);
		if (toMain) Run("wait 0.1");
	}

	/// <summary>Carries out example commands, one a line.</summary>
	protected void Run(string commands)
	{
		foreach (string line in commands.Split('\n')) Assert.True(Game.Command(line.Trim()), line);
	}

	protected string Output { get { return output.ToString(); } }
	protected int Count(string text) { return Regex.Matches(Output, Regex.Escape(text)).Count; }
	protected void ClearOutput() { output.GetStringBuilder().Clear(); }
	protected GameObject Obj(string name) { return Host.FindAny(name); }
	protected T Get<T>(string name) { return Obj(name).GetComponent<T>(); }
	protected string Shown(string name) { return Game.Describe(Obj(name)); }
	protected void NoErrors() { Assert.Empty(Host.Errors); }
}
