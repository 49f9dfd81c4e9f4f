// Stand-in for the store bridge: with no store here, every request answers unpaid.
namespace LabCave;

public static class Bridge
{
	public static void buyProduct(string productId) => Console.WriteLine($"buyProduct {productId}: not paid");
	public static void restorePurchases() => Console.WriteLine("restorePurchases: not paid");
}
