/*
 * xUnit tests drive the select-car screen through Scene: each reloads the scene, clicks buttons
 * and steps frames at 60 per second, then checks the active Features panel, the camera's distance,
 * the loaded level or the shared prefs.
 */
using UnityEngine;
using Xunit;
using static Scene;

public class SelectCarTests
{
	/// <summary>
	/// The prefs instance survives Load, so tests set the fields they check before acting.
	/// </summary>
	static SingletonPlayerPref prefs = SingletonPlayerPref.Instance;

	/// <summary>
	/// Zero when the camera matches the car's x and rotation: the x distance plus 1 − |dot|, so a
	/// camera 5 units off with an equal rotation gives 5.
	/// </summary>
	static float Gap(int car)
	{
		Transform a = screen.transform, b = screen.ShowCar[car].transform;
		return Math.Abs(a.position.x - b.position.x) + 1 - Math.Abs(System.Numerics.Quaternion.Dot(a.rotation.value, b.rotation.value));
	}

	static void Shows(int car) => Assert.Equal(new[] { screen.Features[car] }, screen.Features.Where(f => f.activeSelf));

	[Fact]
	public void OpeningGlidesSlowlyToTheFirstCar()
	{
		Load();
		Frames(120);
		Assert.InRange(Gap(0), 5, 9);
	}

	[Fact]
	public void BrowsingWrapsSwitchesPanelsAndReachesTheCar()
	{
		Load();
		// Going back from car 0 wraps to car 3.
		Click("PreviousCar");
		Shows(3);
		Click("NextCar");
		Shows(0);
		Click("NextCar");
		Frames(120);
		Shows(1);
		Assert.InRange(Gap(1), 0, 0.5f);
	}

	[Fact]
	public void BackBlocksClicksThenLoadsMainMenuAndStopsListening()
	{
		Load();
		Click("Back");
		// This click is ignored after Back, so panel 0 stays, and the level changes only after the
		// fade, somewhere between 30 and 90 frames.
		Click("NextCar");
		Frames(30);
		Shows(0);
		Assert.Equal("SelectCar", Application.loadedLevelName);
		Frames(60);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		prefs.NextSceneToLoad = "GamePlay";
		// Posting another fade-done leaves the level unchanged, so the screen no longer reacts to
		// it.
		NotificationCenter.defaultCenter.postNotification(new Notification(NotificationType.OnFadeOutDone));
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void FadeDoneTowardGamePlaySetsShouldFadeIn()
	{
		Load();
		Click("Back");
		prefs.NextSceneToLoad = "GamePlay";
		Frames(90);
		Assert.True(prefs.ShouldFadeIn);
	}

	[Fact]
	public void StoreButtonsSetPlayerBuyingAndAskUnpaid()
	{
		Load();
		var output = new StringWriter();
		Console.SetOut(output);
		foreach (var (button, request) in new[] { ("Restore", "restorePurchases"), ("NoAds", ".noads"), ("UnlockAll", ".unlockall") })
		{
			prefs.PlayerBuying = false;
			Click(button);
			Assert.True(prefs.PlayerBuying);
			Assert.EndsWith(request + ": not paid", output.ToString().Trim());
		}
	}

	[Fact]
	public void UnknownButtonAndNoTouchChangeNothing()
	{
		Load();
		prefs.PlayerBuying = false;
		Click("Play");
		screen.gameObject.BroadcastMessage("OnClick");
		Frames(120);
		Shows(0);
		Assert.Equal("SelectCar", Application.loadedLevelName);
		Assert.False(prefs.PlayerBuying);
	}
}
