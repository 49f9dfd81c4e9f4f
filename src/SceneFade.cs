/*
 * After FadeOut is called, raises alpha from 0 to 1 over fadeTime seconds, about 60 frames at 1/60
 * s with fadeTime 1, then posts OnFadeOutDone.
 */
using UnityEngine;

public class SceneFade : MonoBehaviour
{
	public float fadeTime = 1;
	public float alpha;
	bool fadingOut;

	public void FadeOut() => fadingOut = true;

	void Update()
	{
		if (!fadingOut)
			return;
		alpha = Math.Min(alpha + Time.deltaTime / fadeTime, 1);
		if (alpha < 1)
			return;
		fadingOut = false;
		NotificationCenter.defaultCenter.postNotification(new Notification(NotificationType.OnFadeOutDone));
	}
}
