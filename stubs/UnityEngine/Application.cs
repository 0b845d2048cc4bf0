// Stand-in for the Unity engine: quitting hands over to whoever hosts the game.
using System;

namespace UnityEngine;
public static class Application {
	public static event Action quitting;

	public static void Quit(){
		if(quitting != null)
			quitting();
	}
}
