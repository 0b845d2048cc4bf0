/*
 * Feeds typed lines to Program.Main through standard input and checks the console output: a
 * deploy, an unknown line reported, and nothing read after quit.
 */
using System;
using System.IO;
using Xunit;

public class ExampleTests : SceneTest {
	[Fact]
	public void TypedLinesDriveTheGameUntilQuit(){
		Console.SetIn(new StringReader("drag Rifleman A1\nfly away\noptions\nquit\nready\n"));
		var output = Logged(Program.Main);
		Assert.Contains("A1: Rifleman(1c 2/3)", output);
		Assert.Contains("Not understood: fly away", output);
		Assert.DoesNotContain("> ready", output);
	}
}
