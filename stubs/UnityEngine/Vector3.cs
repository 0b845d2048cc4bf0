// Stand-in for the Unity engine: a point or scale in space.
using System.Globalization;

namespace UnityEngine;
public struct Vector3 {
	public float x, y, z;

	public Vector3(float x, float y, float z){
		this.x = x;
		this.y = y;
		this.z = z;
	}

	public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }

	public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }

	public static Vector3 Lerp(Vector3 a, Vector3 b, float t){
		return new Vector3(Mathf.Lerp(a.x, b.x, t), Mathf.Lerp(a.y, b.y, t), Mathf.Lerp(a.z, b.z, t));
	}

	public static Vector3 operator *(Vector3 a, float d){
		return new Vector3(a.x * d, a.y * d, a.z * d);
	}

	public static Vector3 operator +(Vector3 a, Vector3 b){
		return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	}

	public override string ToString(){
		return "(" + x.ToString("F2", CultureInfo.InvariantCulture) + ", " + y.ToString("F2", CultureInfo.InvariantCulture) + ", " + z.ToString("F2", CultureInfo.InvariantCulture) + ")";
	}
}
