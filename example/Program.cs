// Does the engine's part for the screen: the scene, the clicks and the frames.
using UnityEngine;

public static class Scene
{
	/// <summary>
	/// The SelectCar component on the Camera object; Click, Frames and the tests reach the scene
	/// through it.
	/// </summary>
	public static SelectCar screen;

	public static void Load()
	{
		// In the engine stub this destroys every earlier object, so each Load starts from an empty
		// scene.
		Application.LoadLevel("SelectCar");
		screen = new GameObject("Camera").AddComponent<SelectCar>();
		(screen.NGUIPanel = new GameObject("Panel")).AddComponent<UIPanel>();
		// Buttons are children of the panel, so disabling the panel's colliders reaches all of
		// them.
		foreach (var name in new[] { "PreviousCar", "NextCar", "Back", "Restore", "NoAds", "UnlockAll" })
			Button(name);
		for (int i = 0; i < 4; i++)
		{
			var car = (screen.ShowCar[i] = new GameObject("Car" + i)).transform;
			// Car i stands at x = 10i + 10, so car 2 is at x = 30, turned i radians of yaw.
			car.position = new Vector3 { x = 10 * i + 10, y = 1, z = 20 };
			car.rotation.value = System.Numerics.Quaternion.CreateFromYawPitchRoll(i, 0, 0);
			screen.Features[i] = new GameObject("Features" + i);
			screen.Features[i].SetActive(i == 0);
		}
		new GameObject("SceneFade").AddComponent<SceneFade>();
		screen.gameObject.BroadcastMessage("Start");
	}

	static GameObject Button(string name)
	{
		var button = new GameObject(name);
		button.transform.parent = screen.NGUIPanel.transform;
		return button.AddComponent<Collider>().gameObject;
	}

	public static void Click(string name)
	{
		// An unknown name gets a fresh enabled button, so its click is still delivered.
		var button = GameObject.Find(name) ?? Button(name);
		UICamera.currentTouch = new UICamera.Touch { current = button };
		// A disabled collider drops the click, and the touch is cleared afterwards so a bare
		// broadcast sees no touch.
		if (button.GetComponent<Collider>().enabled)
			screen.gameObject.BroadcastMessage("OnClick");
		UICamera.currentTouch = null;
	}

	public static void Frames(int count)
	{
		// At this fixed step, 120 frames are two seconds.
		Time.deltaTime = 1 / 60f;
		for (int i = 0; i < count; i++)
		{
			screen.gameObject.BroadcastMessage("Update");
			// Looked up each frame with ?. because a level load can remove SceneFade partway
			// through the loop.
			GameObject.Find("SceneFade")?.BroadcastMessage("Update");
		}
	}

	public static void Main(string[] args)
	{
		Load();
		foreach (var name in args)
		{
			Click(name);
			Frames(120);
			var position = screen.transform.position;
			Console.WriteLine($"{name}: car {Array.FindIndex(screen.Features, f => f.activeSelf)}, camera ({position.x:F2}, {position.y:F2}, {position.z:F2}), level {Application.loadedLevelName}");
		}
	}
}
