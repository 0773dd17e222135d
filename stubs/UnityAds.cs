// Stand-in for Unity Ads, an ad service: it only records that it was started, and with which id.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static string gameId { get; private set; }
		public static void Initialize (string id) => gameId = id;
	}
}
