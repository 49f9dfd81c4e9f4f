/// <summary>
/// A single shared instance that carries the next scene and the purchase and fade flags.
/// </summary>
public class SingletonPlayerPref
{
	public static SingletonPlayerPref Instance = new();
	public string NextSceneToLoad;
	public bool PlayerBuying;
	public bool ShouldFadeIn;
}
