/*
 * Runs the built Example.dll as a separate process twice and checks its console output. The second
 * run gets mouse input arguments, and the test expects it to see the high score that the first run
 * left in PlayerPrefs.txt.
 */
using System.Diagnostics;
using System.IO;
using Xunit;

public class StartTests
{
	static string Run(string args)
	{
		ProcessStartInfo start = new ProcessStartInfo("dotnet", "Example.dll " + args) { RedirectStandardOutput = true, WorkingDirectory = System.AppContext.BaseDirectory };
		using (Process p = Process.Start(start))
		{
			// The output is read to the end before WaitForExit, so a full output pipe cannot stall
			// the child process.
			string output = p.StandardOutput.ReadToEnd();
			p.WaitForExit();
			return output;
		}
	}

	[Fact]
	public void TheExamplePlaysALevelAndASecondRunShowsTheSavedHighScore()
	{
		File.Delete(Path.Combine(System.AppContext.BaseDirectory, "PlayerPrefs.txt"));
		string first = Run("");
		Assert.Contains("high score kept from earlier runs: 0", first);
		Assert.Contains("cans down: 3/3", first);
		Assert.Contains("won, stars: 3", first);
		Assert.Contains("high score kept in PlayerPrefs: 2300", first);
		string second = Run("100,100 100,600 1200,100");
		Assert.Contains("high score kept from earlier runs: 2300", second);
		Assert.Contains("lost", second);
	}
}
