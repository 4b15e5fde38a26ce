/*
 * Checks a start of the app in a prepared data folder: old .png files there are deleted while
 * other files are kept, the offline retry message appears, scene Main loads, and analytics logs
 * its start and the OS once. Reloading Main and starting again then show that the analytics object
 * stays single and that the OS event is not sent a second time.
 */
using System.IO;
using UnityEngine;
using Vuforia;
using Xunit;

public class StartupTests : AppTest
{
	[Fact]
	public void StartDeletesScreenshotsLoadsMainAndLogsTheOsOncePerInstall()
	{
		// Two PNGs and one text file make the deleted count of 2, together with the surviving
		// notes.txt, a check that only .png files are removed.
		Directory.CreateDirectory(Data);
		File.WriteAllText(Path.Combine(Data, "old1.png"), "");
		File.WriteAllText(Path.Combine(Data, "old2.png"), "");
		File.WriteAllText(Path.Combine(Data, "notes.txt"), "");
		Start();
		Run("wait 6");
		Assert.Contains("### Deleted: 2", Output);
		Assert.True(File.Exists(Path.Combine(Data, "notes.txt")));
		Assert.Contains("No Internet connection. Retrying in 2 seconds", Output);
		Assert.Contains("# scene 1 \"Main\" loaded", Output);
		Assert.IsType<VuforiaBehaviourComponentFactory>(BehaviourComponentFactory.Instance);
		Assert.Equal(1, Count("### ANALYTICS INITIALIZED"));
		Assert.Equal(1, Count("### ANALYTICS_OS: Android"));
		Assert.Contains("text=\"SCANNING...\"", Shown("Title"));

		// Scene 1 again: the Analytics object carried over is the only one.
		Run("load Main\nwait 1");
		Assert.Single(Host.FindAll("Analytics"));
		Assert.Equal(1, Count("### ANALYTICS INITIALIZED"));

		// A second start of the same install sends no OS event.
		ClearOutput();
		Start();
		Run("wait 6");
		Assert.Contains("### ANALYTICS INITIALIZED", Output);
		Assert.DoesNotContain("ANALYTICS_OS", Output);
		NoErrors();
	}
}
