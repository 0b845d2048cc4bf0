// Stand-in for the Unity engine: float helpers.
using System;

namespace UnityEngine;
public static class Mathf {
	public static int CeilToInt(float f){
		return (int)Math.Ceiling(f);
	}

	public static float Clamp01(float value){
		return value < 0f ? 0f : value > 1f ? 1f : value;
	}

	public static float Lerp(float a, float b, float t){
		return a + (b - a) * Clamp01(t);
	}
}
