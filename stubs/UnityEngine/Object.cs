// Stands in for the Unity engine: the objects of a scene, their components and scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Anything the engine holds; copies and removes game objects.
	/// </summary>
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// Copies a game object with its components' field values into the scene, names it NAME(Clone)
		/// and wakes it at once.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			var source = (GameObject)original;
			var copy = new GameObject(source.name + "(Clone)", Engine.objects);
			copy.tag = source.tag;
			copy.transform.position = position;
			foreach (var component in source.components.Skip(1))
				copy.components.Add(component.CopyTo(copy));
			Engine.Awake(copy);
			return copy;
		}

		/// <summary>
		/// Removes the game object at the end of the frame, with its pending invokes.
		/// </summary>
		public static void Destroy (Object obj)
		{
			Engine.destroyed.Add((GameObject)obj);
		}

		/// <summary>
		/// The scene's active game objects and their components, of the given type, in scene order.
		/// </summary>
		public static T[] FindObjectsOfType<T> () where T : Object
		{
			return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => new Object[] { o }.Concat(o.components)).OfType<T>().ToArray();
		}
	}

	/// <summary>
	/// An object of a scene: a name, a tag, an active flag and its components, the first its Transform.
	/// </summary>
	public class GameObject : Object
	{
		public string tag;
		internal bool active;
		internal List<Component> components;

		/// <summary>
		/// Made while the host lays a scene, it is laid into that scene; else it is a prefab, kept out
		/// of the scene.
		/// </summary>
		public GameObject (string name) : this(name, Engine.laying ? Engine.objects : Engine.assets)
		{
		}

		internal GameObject (string name, List<GameObject> holder)
		{
			this.name = name;
			tag = "Untagged";
			active = true;
			components = new List<Component>();
			AddComponent<Transform>();
			holder.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }

		/// <summary>
		/// False when the object or any parent above it is inactive.
		/// </summary>
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public virtual void SetActive (bool value)
		{
			active = value;
		}

		public virtual T AddComponent<T> () where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public virtual Component GetComponent (Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}

		public virtual T GetComponent<T> ()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		/// <summary>
		/// Calls the named method on each of the object's components that has it, and starts it as a
		/// coroutine when it returns IEnumerator.
		/// </summary>
		public virtual void BroadcastMessage (string methodName, object parameter = null)
		{
			foreach (var component in components.ToArray())
				if (Engine.Call(component, methodName, parameter) is IEnumerator routine)
					((MonoBehaviour)component).StartCoroutine(routine);
		}

		/// <summary>
		/// The scene's first active object of that name, or null.
		/// </summary>
		public static GameObject Find (string name)
		{
			return FindObjectsOfType<GameObject>().FirstOrDefault(o => o.name == name);
		}
	}

	/// <summary>
	/// A part of a game object.
	/// </summary>
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public string tag { get { return gameObject.tag; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		internal Component CopyTo (GameObject holder)
		{
			var copy = (Component)MemberwiseClone();
			copy.gameObject = holder;
			return copy;
		}
	}

	/// <summary>
	/// Where an object stands, and the object it hangs under.
	/// </summary>
	public class Transform : Component
	{
		public Vector3 position;
		public Transform parent;

		public virtual void Translate (Vector3 translation)
		{
			position = new Vector3(position.x + translation.x, position.y + translation.y, position.z + translation.z);
		}
	}

	/// <summary>
	/// A script: the engine calls its Awake, Start, Update and FixedUpdate, and runs its invokes and
	/// coroutines in scaled time.
	/// </summary>
	public class MonoBehaviour : Component
	{
		internal bool started;

		public virtual void Invoke (string methodName, float time)
		{
			Engine.Schedule(this, methodName, null, time, 0);
		}

		public virtual void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			Engine.Schedule(this, methodName, null, time, repeatRate);
		}

		public virtual void CancelInvoke (string methodName)
		{
			Engine.pending.RemoveAll(p => p.owner == this && p.method == methodName);
		}

		/// <summary>
		/// Runs the routine to its first yield at once.
		/// </summary>
		public virtual Coroutine StartCoroutine (IEnumerator routine)
		{
			Engine.Step(this, routine);
			return new Coroutine();
		}
	}

	public class Coroutine
	{
	}

	/// <summary>
	/// Resumes a coroutine once that much scaled time has passed.
	/// </summary>
	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}
}
