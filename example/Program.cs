using System;

/// <summary>
/// Reads typed lines from standard input and prints the log and the board after each.
/// </summary>
public static class Program {
	public static void Main(){
		var scene = new Scene();
		Console.WriteLine(scene.Board());
		string line;
		while(!scene.quit && (line = Console.ReadLine()) != null){
			Console.WriteLine("> " + line);
			if(scene.Run(line))
				Console.WriteLine(scene.Board());
		}
	}
}
