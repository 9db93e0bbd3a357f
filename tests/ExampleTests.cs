/*
 * Runs the example's Main, capturing its console output. The test checks that each call prints its
 * result and that the commits print the expected lines in between.
 */
using Xunit;

namespace Janus.ExtensionUI.Tests
{
	/// <summary>
	/// The example's driver under the stand-in host.
	/// </summary>
	public class ExampleTests
	{
		[Fact]
		public void ExampleAnswersEachCallAndPrintsWhatItsCommitsSent()
		{
			string output = TestDriver.Output(() => Example.Program.Main(new string[0]));

			Assert.Contains("host: send command scene(evening)\nStatus = Scene evening\nPower = True\nLevel = 30\nhost: result Success\n", output);
			// The driver's refusal message becomes the text after "Error:", while the unknown
			// command dance gives a bare Error.
			Assert.Contains("host: send Level = 150\nhost: result Error: Level 150 is outside 0 to 100\n", output);
			Assert.Contains("{Name=Kitchen, Level=75}", output);
			Assert.Contains("host: send command dance\nhost: result Error\n", output);
		}
	}
}
