// Stands in for Unity's ad service: no network; an ad is always ready, and showing one prints that it is shown.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool IsReady()
        {
            // Unity's is false until an ad has loaded.
            return true;
        }

        public static void Show()
        {
            System.Console.WriteLine("Advertisement.Show: an ad is shown");
        }
    }
}
