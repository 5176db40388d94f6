/*
 * Runs the host example in its own process with a script of commands and checks its printed
 * report. The report covers each command's effect on the control, an unknown word that is skipped
 * without stopping the run, a resize, and the final state after close.
 */
using Xunit;

public class HostTests
{
	[Fact]
	public void TheStartRunsCommandsThroughTheWindowAndSkipsUnknownOnes()
	{
		(string output, int exitCode) = Plugin.RunHost(Plugin.Folder, "lung highlight bogus size 320 240 collaborate close");
		Assert.Equal(0, exitCode);
		Assert.Contains("plug-in id: CalciumScoringPlugin", output);
		Assert.Contains("lung:\n  control: attached to window 1; volume 16 x 16 x 8; window width 1500, center -600; calcium highlighting off", output);
		Assert.Contains("highlight:\n  control: attached to window 1; volume 16 x 16 x 8; window width 1500, center -600; calcium highlighting on", output);
		Assert.Contains("unknown command: bogus (skipped)", output);
		Assert.Contains("size 320x240", output);
		// After close, the control's window is 0 because destroying the window detaches it, while
		// highlighting stays on from the earlier command.
		Assert.Contains("close:\n  control: attached to window 0; volume 16 x 16 x 8; window width 1500, center -600; calcium highlighting on; description \"\"; image details requested 0 (released)\n", output);
		// Closing in the collaborate step hides and destroys the window, and the report ends with
		// these counters.
		Assert.EndsWith("visible no, focus no, capture no, repaints 0, default handling 1, size 320x240, grid activations 0, destroyed yes\n", output);
	}
}
