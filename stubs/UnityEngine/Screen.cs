// Stand-in for the Unity engine: the size of the window, which the host sets.
namespace UnityEngine;
public static class Screen {
	public static int width = 1920, height = 1080;
}
