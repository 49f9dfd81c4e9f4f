// Stand-in for the Unity engine: the members called here, with messages sent by reflection.
using System.Reflection;

namespace UnityEngine;

public enum SendMessageOptions { DontRequireReceiver }

public struct Vector3
{
	public float x, y, z;
}

public struct Quaternion
{
	public System.Numerics.Quaternion value;
	public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => new() { value = System.Numerics.Quaternion.Slerp(a.value, b.value, Math.Clamp(t, 0, 1)) };
}

public static class Mathf
{
	public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
}

public static class Time
{
	public static float deltaTime;
}

public static class Application
{
	public static string loadedLevelName;

	public static void LoadLevel(string name)
	{
		// Unlike Unity, which loads the named level's contents, this stub only destroys every
		// object, sending each OnDestroy, and records the name.
		GameObject.loaded.ForEach(o => o.SendMessage("OnDestroy"));
		GameObject.loaded.Clear();
		loadedLevelName = name;
	}
}

public class Transform
{
	public Vector3 position;
	public Quaternion rotation = new() { value = System.Numerics.Quaternion.Identity };
	public Transform parent;
}

public class Component
{
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public void BroadcastMessage(string methodName, SendMessageOptions options) => gameObject.BroadcastMessage(methodName);
}

public class MonoBehaviour : Component { }

public class Collider : Component
{
	public bool enabled = true;
}

public class GameObject
{
	internal static List<GameObject> loaded = new();
	List<Component> components = new();
	public string name;
	public Transform transform = new();
	public bool activeSelf = true;

	public GameObject(string name)
	{
		this.name = name;
		loaded.Add(this);
	}

	/// <summary>
	/// Finds inactive objects too, unlike Unity's Find, which returns only active ones.
	/// </summary>
	public static GameObject Find(string name) => loaded.Find(o => o.name == name);
	public void SetActive(bool value) => activeSelf = value;
	public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
	public T[] GetComponentsInChildren<T>() => Children().SelectMany(o => o.components.OfType<T>()).ToArray();

	public T AddComponent<T>() where T : Component, new()
	{
		var component = new T { gameObject = this };
		components.Add(component);
		return component;
	}

	public void BroadcastMessage(string methodName) => Children().ForEach(o => o.SendMessage(methodName));

	List<GameObject> Children() => loaded.FindAll(o => { var t = o.transform; while (t != null && t != transform) t = t.parent; return t != null; });

	internal void SendMessage(string methodName)
	{
		foreach (var component in components)
			component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
	}
}
