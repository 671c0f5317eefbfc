// Stand-in for Unity Ads: Show logs that a video is shown.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static void Show()
		{
			Debug.Log("Unity Ads video shown");
		}
	}
}
