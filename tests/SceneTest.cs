using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays on a fresh scene of the example, through its typed lines where it can.
/// </summary>
public abstract class SceneTest {
	protected Scene scene;

	protected SceneTest(){
		Options.autoSkipCombat.Value = false;
		scene = new Scene();
	}

	protected Card C(string title){
		return scene.Card(title);
	}

	protected Ability A(string title){
		return C(title).triggeredAbilities[0];
	}

	protected void Run(params string[] lines){
		foreach(var line in lines)
			Assert.True(scene.Run(line), line);
	}

	protected string Log(params string[] lines){
		return Logged(() => Run(lines));
	}

	protected string Logged(Action action){
		var log = new StringWriter();
		var console = Console.Out;
		Console.SetOut(log);
		try{
			action();
		}finally{
			Console.SetOut(console);
		}
		return log.ToString();
	}
}
