// Stand-in for the Unity engine: game objects, their components and the scene that holds them.
// No physics and no rendering: the host sets what those would (velocities, wheel hits, triggers).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static T[] FindObjectsOfType<T>() where T : Component
		{
			return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToArray();
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		private bool active = true;

		public string tag = "Untagged";

		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf
		{
			get { return active; }
		}

		// an object under an inactive parent is inactive
		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			active = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			component.name = name;
			// public GUIStyle fields are made as Unity's serializer would, named after the field
			foreach (FieldInfo field in typeof(T).GetFields().Where(f => f.FieldType == typeof(GUIStyle)))
			{
				field.SetValue(component, new GUIStyle { name = field.Name });
			}
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		// calls the method of that name, public or private, on every behaviour of this object
		public void SendMessage(string methodName, object value)
		{
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
			{
				Engine.Call(behaviour, methodName, value);
			}
		}

		public static GameObject FindWithTag(string tag)
		{
			return Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public string tag
		{
			get { return gameObject.tag; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	// positions and rotations are kept as set: a parent's are not carried to its children
	public class Transform : Component
	{
		public Vector3 position;

		public Quaternion rotation;

		public Transform parent;

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public struct WheelHit
	{
		public float sidewaysSlip;
	}

	public class WheelCollider : Collider
	{
		public float motorTorque;

		public float brakeTorque;

		public float steerAngle;

		// what the ground does to the wheel: set by the host, as physics would
		public WheelHit groundHit;

		public bool GetGroundHit(out WheelHit hit)
		{
			hit = groundHit;
			return true;
		}
	}

	public class Material
	{
		public Color color;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class AudioSource : Component
	{
		public void Play()
		{
			if (!AudioListener.pause)
			{
				Console.WriteLine("sound: " + name);
			}
		}
	}
}
