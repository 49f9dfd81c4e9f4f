// Stand-in for NGUI and its RetinaPro add-on; nothing is drawn here.
using UnityEngine;

public class UICamera
{
	public class Touch { public GameObject current; }

	public static Touch currentTouch;
}

public class UIPanel : MonoBehaviour { }

public class retinaProUtil
{
	public static retinaProUtil sharedInstance = new();
	public void refreshAllWidgetsPixelPerfect(GameObject panel) { }
}
