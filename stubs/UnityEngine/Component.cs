// Stand-in for the Unity engine: a part of a GameObject.
using System.Linq;

namespace UnityEngine;
public class Component : Object {
	public GameObject gameObject { get; internal set; }

	public Transform transform { get { return gameObject.transform; } }

	public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

	public T GetComponent<T>(){
		return gameObject.GetComponent<T>();
	}

	public T[] GetComponents<T>(){
		return gameObject.components.OfType<T>().ToArray();
	}

	/// <summary>
	/// Removed at once; Unity delays destruction until after Update.
	/// </summary>
	internal override void DestroyNow(){
		base.DestroyNow();
		gameObject.components.Remove(this);
	}
}
