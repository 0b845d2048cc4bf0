// Stand-in for the Unity engine: an object of the scene holding its components.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;
public class GameObject : Object {
	internal static List<GameObject> live = new List<GameObject>();
	internal List<Component> components = new List<Component>();

	public bool activeSelf { get; private set; }
	public Transform transform { get; private set; }

	public GameObject(string name){
		this.name = name;
		activeSelf = true;
		transform = Attach(new Transform());
		live.Add(this);
	}

	internal T Attach<T>(T component) where T : Component{
		component.gameObject = this;
		components.Add(component);
		return component;
	}

	public T AddComponent<T>() where T : Component, new(){
		var component = Attach(new T());
		var behaviour = component as MonoBehaviour;
		if(activeSelf && behaviour)
			behaviour.Activate();
		return component;
	}

	public T GetComponent<T>(){
		return components.OfType<T>().FirstOrDefault();
	}

	public void SetActive(bool value){
		if(value == activeSelf)
			return;
		activeSelf = value;
		// Unlike Unity, turning an object off calls no OnDisable.
		if(value)
			foreach(var b in components.OfType<MonoBehaviour>().ToList())
				b.Activate();
	}

	public void SendMessage(string methodName){
		foreach(var b in components.OfType<MonoBehaviour>().ToList())
			b.Call(methodName);
	}

	internal override void DestroyNow(){
		// Unity would also destroy child objects; here only components go.
		foreach(var c in components.ToList())
			Destroy(c);
		base.DestroyNow();
		live.Remove(this);
	}
}
