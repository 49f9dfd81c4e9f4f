/*
 * Disables every collider on the panel and its descendants, so its buttons stop taking clicks.
 */
using UnityEngine;

public static class AppEventHandler
{
	public static void DisableAllButtons(GameObject panel)
	{
		foreach (var button in panel.GetComponentsInChildren<Collider>())
			button.enabled = false;
	}
}
