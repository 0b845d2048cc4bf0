// Stand-in for the Unity engine: a rotation.
using System;

namespace UnityEngine;
public struct Quaternion {
	public float x, y, z, w;

	public Quaternion(float x, float y, float z, float w){
		this.x = x;
		this.y = y;
		this.z = z;
		this.w = w;
	}

	public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

	/// <summary>
	/// Rotates about z, then x, then y, as Unity does.
	/// </summary>
	public static Quaternion Euler(float x, float y, float z){
		double h = Math.PI / 360.0;
		float sx = (float)Math.Sin(x * h), cx = (float)Math.Cos(x * h);
		float sy = (float)Math.Sin(y * h), cy = (float)Math.Cos(y * h);
		float sz = (float)Math.Sin(z * h), cz = (float)Math.Cos(z * h);
		return new Quaternion(cy * sx * cz + sy * cx * sz, sy * cx * cz - cy * sx * sz, cy * cx * sz - sy * sx * cz, cy * cx * cz + sy * sx * sz);
	}

	public static Quaternion Lerp(Quaternion a, Quaternion b, float t){
		t = Mathf.Clamp01(t);
		if(a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0f)
			b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
		var q = new Quaternion(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t);
		float n = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
		return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
	}
}
