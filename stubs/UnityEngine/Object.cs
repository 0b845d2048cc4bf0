// Stand-in for the Unity engine: object lifetime, cloning, lookup and the frame the host runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;
public class Object {
	static List<KeyValuePair<Object, float>> pendingDestroys = new List<KeyValuePair<Object, float>>();
	internal bool destroyed;

	public virtual string name { get; set; }

	public static implicit operator bool(Object o){
		return !ReferenceEquals(o, null) && !o.destroyed;
	}

	public override string ToString(){
		return name + " (" + GetType().Name + ")";
	}

	public static T Instantiate<T>(T original) where T : Object{
		var component = original as Component;
		var source = component ? component.gameObject : original as GameObject;
		var clone = new GameObject(source.name + "(Clone)");
		clone.SetActive(false);
		// Skips the transform, so unlike Unity the clone does not copy position, rotation or
		// scale; only public fields are copied, not Unity's private serialized ones.
		foreach(var c in source.components.Skip(1)){
			var copy = (Component)Activator.CreateInstance(c.GetType());
			foreach(var f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)){
				var value = f.GetValue(c);
				if(value is Array)
					value = ((Array)value).Clone();
				else if(value is IList)
					value = Activator.CreateInstance(f.FieldType, value);
				f.SetValue(copy, value);
			}
			clone.Attach(copy);
		}
		clone.SetActive(source.activeSelf);
		return component ? (T)(Object)clone.components[source.components.IndexOf(component)] : (T)(Object)clone;
	}

	public static void Destroy(Object o, float t = 0f){
		// A zero delay destroys at once; Unity waits until after Update.
		if(t > 0f)
			pendingDestroys.Add(new KeyValuePair<Object, float>(o, Time.time + t));
		else if(o)
			o.DestroyNow();
	}

	internal virtual void DestroyNow(){
		destroyed = true;
	}

	public static T[] FindObjectsOfType<T>() where T : Object{
		return GameObject.live.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<T>()).ToArray();
	}

	/// <summary>
	/// Not Unity's: the host runs one frame with it (Start, Update, coroutines, delayed destroys).
	/// </summary>
	public static void RunFrame(float deltaTime){
		Time.deltaTime = deltaTime;
		Time.time += deltaTime;
		var behaviours = FindObjectsOfType<MonoBehaviour>().Where(b => b.enabled).ToList();
		foreach(var b in behaviours.Where(b => !b.started)){
			b.started = true;
			b.Call("Start");
		}
		foreach(var b in behaviours.Where(b => b))
			b.Call("Update");
		MonoBehaviour.StepCoroutines();
		foreach(var d in pendingDestroys.Where(d => d.Value <= Time.time).ToList()){
			pendingDestroys.Remove(d);
			Destroy(d.Key);
		}
	}
}
