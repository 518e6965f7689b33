// Stand-in for the Unity engine (not Unity's code): objects, components and the frame loop that
// Unity runs, written from what this project calls.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// Deferred to the end of the frame, as in Unity.
		public static void DestroyObject(Object obj)
		{
			Engine.m_DestroyList.Add(obj);
		}

		// Builds a new instance of a prefab that Resources.Load gave.
		public static Object Instantiate(Object original)
		{
			return Resources.Build(original.name);
		}
	}

	public class Component : Object
	{
		internal GameObject	m_GameObject;
		internal bool		m_IsStarted;

		public GameObject gameObject	{ get { return m_GameObject;				} }
		public Transform transform		{ get { return m_GameObject.transform;		} }

		public T GetComponent<T>() where T : Component
		{
			return m_GameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class Transform : Component
	{
		internal Transform				m_Parent;
		internal List<Transform>		m_Children = new List<Transform>();
		public Vector3					localPosition;
		public Vector3					localScale = new Vector3(1, 1, 1);

		// Setting the parent moves the object in the tree.
		public Transform parent
		{
			get { return m_Parent; }
			set
			{
				if (m_Parent != null) { m_Parent.m_Children.Remove(this); }
				m_Parent = value;
				if (m_Parent != null) { m_Parent.m_Children.Add(this); }
			}
		}

		public int childCount				{ get { return m_Children.Count; } }
		public Transform GetChild(int index)	{ return m_Children[index]; }
	}

	public class GameObject : Object
	{
		internal List<Component>	m_Components = new List<Component>();
		private bool				m_IsActive = true;
		private Transform			m_Transform;

		public GameObject(string name)
		{
			this.name = name;
			m_Transform = new Transform();
			m_Transform.m_GameObject = this;
			m_Components.Add(m_Transform);
		}

		public Transform transform		{ get { return m_Transform;	} }
		public bool activeSelf			{ get { return m_IsActive;	} }

		// False too when a parent is inactive.
		public bool activeInHierarchy
		{
			get { return m_IsActive && (m_Transform.m_Parent == null || m_Transform.m_Parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			m_IsActive = value;
		}

		// Awake runs at once; Start runs in the next frame.
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.m_GameObject = this;
			m_Components.Add(component);
			Engine.m_Components.Add(component);
			Engine.Call(component, "Awake");
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in m_Components)
			{
				if (component is T) { return (T)component; }
			}
			return null;
		}
	}

	/// <summary>
	/// Stand-in only: the frame loop that Unity runs for the objects of its world.
	/// </summary>
	public static class Engine
	{
		internal static List<Component>	m_Components = new List<Component>();
		internal static List<Object>		m_DestroyList = new List<Object>();

		// One frame: Start for components made before it, Update, the GUI pass, then the destroys.
		public static void Frame()
		{
			Time.time += Time.deltaTime;
			Component[] list = m_Components.ToArray();
			foreach (Component component in list)
			{
				if (!component.m_IsStarted && IsRunning(component))
				{
					component.m_IsStarted = true;
					Call(component, "Start");
				}
			}
			foreach (Component component in list)
			{
				if (component.m_IsStarted && IsRunning(component)) { Call(component, "Update"); }
			}
			GUI.BeginPass();
			foreach (Component component in list)
			{
				if (component.m_IsStarted && IsRunning(component)) { Call(component, "OnGUI"); }
			}
			while (m_DestroyList.Count > 0)
			{
				Object obj = m_DestroyList[0];
				m_DestroyList.RemoveAt(0);
				DestroyNow(obj);
			}
			Input.EndFrame();
		}

		// Clears the world, time, input and drawing records, so each test starts anew.
		public static void Reset()
		{
			m_Components.Clear();
			m_DestroyList.Clear();
			Time.time = 0;
			Input.Reset();
			GUI.Reset();
			Application.HasQuit = false;
		}

		static bool IsRunning(Component component)
		{
			Behaviour behaviour = component as Behaviour;
			return (behaviour == null || behaviour.enabled) && component.gameObject.activeInHierarchy;
		}

		static void DestroyNow(Object obj)
		{
			GameObject gameObj = obj as GameObject;
			if (gameObj == null)
			{
				Component component = obj as Component;
				if (component != null && component.m_GameObject.m_Components.Remove(component) && m_Components.Remove(component))
				{
					Call(component, "OnDestroy");
				}
				return;
			}
			if (!gameObj.m_Components.Contains(gameObj.transform)) { return; }
			foreach (Transform child in gameObj.transform.m_Children.ToArray())
			{
				DestroyNow(child.gameObject);
			}
			foreach (Component component in gameObj.m_Components.ToArray())
			{
				if (m_Components.Remove(component)) { Call(component, "OnDestroy"); }
			}
			gameObj.m_Components.Clear();
			gameObj.transform.parent = null;
		}

		// Unity's messages are private or protected methods found by name.
		internal static void Call(Component component, string method)
		{
			for (Type type = component.GetType(); type != null; type = type.BaseType)
			{
				MethodInfo info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (info != null)
				{
					info.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
					return;
				}
			}
		}
	}
}
