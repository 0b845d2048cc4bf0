// Stand-in for the Unity engine: a scripted component, its messages and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;
public class MonoBehaviour : Component {
	static List<KeyValuePair<MonoBehaviour, IEnumerator>> coroutines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();
	internal bool awoken, started;

	public bool enabled = true;

	public void StartCoroutine(IEnumerator routine){
		if(routine.MoveNext())
			coroutines.Add(new KeyValuePair<MonoBehaviour, IEnumerator>(this, routine));
	}

	internal static void StepCoroutines(){
		foreach(var c in coroutines.ToList())
			if(!c.Key || !c.Key.gameObject.activeSelf || !c.Value.MoveNext())
				coroutines.Remove(c);
	}

	internal void Activate(){
		if(!awoken){
			awoken = true;
			Call("Awake");
		}
		if(enabled)
			Call("OnEnable");
	}

	/// <summary>
	/// Calls a message as Unity does: the most derived declaration of that name, private ones too.
	/// </summary>
	internal void Call(string message){
		for(var t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType){
			var m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
			if(m == null)
				continue;
			try{
				m.Invoke(this, null);
			}
			catch(TargetInvocationException e){
				Debug.LogException(e.InnerException);
			}
			return;
		}
	}

	internal override void DestroyNow(){
		if(awoken)
			Call("OnDestroy");
		base.DestroyNow();
	}
}
