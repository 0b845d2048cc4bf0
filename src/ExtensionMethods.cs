using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace ExtensionMethods {
	public static class ComponentExtensions {
		static Dictionary<Transform, int> moves = new Dictionary<Transform, int>();

		/// <summary>
		/// Moves the object under parent to the given local pose over time; a later move of the
		/// same object stops this one.
		/// </summary>
		public static IEnumerator DoMoveTransform(this Component c, float time, Vector3 position, Quaternion rotation, Transform parent, Vector3 scale){
			var t = c.transform;
			int move;
			moves.TryGetValue(t, out move);
			moves[t] = ++move;
			t.parent = parent;
			Vector3 fromPosition = t.localPosition, fromScale = t.localScale;
			Quaternion fromRotation = t.localRotation;
			for(float elapsed = 0f; elapsed < time; elapsed += Time.deltaTime){
				float k = elapsed / time;
				t.localPosition = Vector3.Lerp(fromPosition, position, k);
				t.localRotation = Quaternion.Lerp(fromRotation, rotation, k);
				t.localScale = Vector3.Lerp(fromScale, scale, k);
				yield return null;
				if(moves[t] != move)
					yield break;
			}
			t.localPosition = position;
			t.localRotation = rotation;
			t.localScale = scale;
		}
	}
}
