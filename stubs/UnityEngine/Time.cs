// Stand-in for the Unity engine: engine time, advanced by Object.RunFrame.
namespace UnityEngine;
public static class Time {
	public static float deltaTime { get; internal set; }
	public static float time { get; internal set; }
}
