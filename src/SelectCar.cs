/*
 * Runs a car-selection screen in which the camera eases toward the selected showcase object every
 * frame, while button clicks change the selection, go back, or start store requests. OnClick
 * dispatches on the clicked object's name and shares indexSelected and the easing factor with
 * Update. Back saves the next scene name and starts a fade-out, and the fade-out-done
 * notification, subscribed in Start and removed in OnDestroy, then loads that scene.
 */
using UnityEngine;
using LabCave;

public class SelectCar : MonoBehaviour
{
	public GameObject NGUIPanel;
    public GameObject[] ShowCar = new GameObject[4];
    public GameObject[] Features = new GameObject[4];

    int indexSelected;
    /// <summary>
    /// Grows every frame and scales the interpolation fraction, so the approach speeds up over
    /// time; resetting it to zero restarts a slow glide toward a newly chosen car.
    /// </summary>
    float timeStopNormalize;
    Vector3 camPosition;
    Quaternion camRotation;
    bool intro = true;

    SceneFade sceneFade;

    void Start ()
    {
        // Seeding from the current transform keeps the first Update frame from jumping the camera.
        camPosition = transform.position;
        camRotation = transform.rotation;

        sceneFade = GameObject.Find("SceneFade").GetComponent<SceneFade>();
        NotificationCenter.defaultCenter.addListener (OnLoadNextScene, NotificationType.OnFadeOutDone);
    }

	void OnDestroy()
	{
		NotificationCenter.defaultCenter.removeListener (OnLoadNextScene, NotificationType.OnFadeOutDone);
	}
	
	public void OnClick()
	{
        if (UICamera.currentTouch != null && UICamera.currentTouch.current != null)
        {
				string objectName = UICamera.currentTouch.current.name;

                if (objectName == "PreviousCar" || objectName == "NextCar")
                {
                    intro = false;
                    Features[indexSelected].SetActive(false);
                    timeStopNormalize = 0;

                    if (objectName == "PreviousCar")
                    {
                        indexSelected--;
                    }
                    else if (objectName == "NextCar")
                    {
                        indexSelected++;
                    }

                    // Wrapping uses the length of Features but also indexes ShowCar, so ShowCar
                    // needs at least as many entries. With four entries, Previous at 0 gives -1,
                    // which wraps to 3.
                    if (indexSelected < 0)
                    {
                        indexSelected = Features.Length - 1;
                    }
                    else if (indexSelected > Features.Length - 1)
                    {
                        indexSelected = 0;
                    }
                    Features[indexSelected].SetActive(true);
					
					retinaProUtil.sharedInstance.refreshAllWidgetsPixelPerfect(NGUIPanel);
					
					// For refreshing position of UIAnchor.
					UIPanel panel = NGUIPanel.GetComponent<UIPanel>();
					if(panel != null)
						panel.BroadcastMessage("Update", SendMessageOptions.DontRequireReceiver );
                }
                else if (objectName == "Back")
                {
                    SingletonPlayerPref.Instance.NextSceneToLoad = "MainMenu";
                    AppEventHandler.DisableAllButtons(NGUIPanel);
                    sceneFade.FadeOut();
                }
                else if (objectName == "Restore")
                {
                    SingletonPlayerPref.Instance.PlayerBuying = true;
                    Bridge.restorePurchases();
                }
                else if (objectName == "NoAds")
                {
                    SingletonPlayerPref.Instance.PlayerBuying = true;
                    Bridge.buyProduct("com.Iron.Tank.Simulator.War.noads");
                }
                else if (objectName == "UnlockAll")
                {
                    SingletonPlayerPref.Instance.PlayerBuying = true;
                    Bridge.buyProduct("com.Iron.Tank.Simulator.War.unlockall");
                }
        }
    }

    void Update()
    {
        // The transform is written before the new values are computed, so the camera shows last
        // frame's result.
        transform.position = camPosition;
        transform.rotation = camRotation;

        if (intro)
        {
            timeStopNormalize += 0.003f;
        }
        else
        {
            // After the first selection change the ramp is faster. At 0.04 per frame, the factor
            // reaches 1 after 25 frames, giving a fraction of about 0.016 at a 0.016 s frame time.
            timeStopNormalize += 0.04f;
        }
        camPosition.x = Mathf.Lerp(camPosition.x, ShowCar[indexSelected].transform.position.x, timeStopNormalize * Time.deltaTime);
        camPosition.y = Mathf.Lerp(camPosition.y, ShowCar[indexSelected].transform.position.y, timeStopNormalize * Time.deltaTime);
        camPosition.z = Mathf.Lerp(camPosition.z, ShowCar[indexSelected].transform.position.z, timeStopNormalize * Time.deltaTime);

        camRotation = Quaternion.Slerp(camRotation, ShowCar[indexSelected].transform.rotation, timeStopNormalize * Time.deltaTime);
    }

	void OnLoadNextScene(Notification note)
	{
		// Only gameplay requests a fade-in on arrival.
		if(SingletonPlayerPref.Instance.NextSceneToLoad == "GamePlay")
		{
			SingletonPlayerPref.Instance.ShouldFadeIn = true;
		}
		Application.LoadLevel(SingletonPlayerPref.Instance.NextSceneToLoad);
	}
}
