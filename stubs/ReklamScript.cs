// Stand-in for the ad service: it shows no ads, it only prints which ad would be shown.
public static class ReklamScript
{
	public static void BannerGoster() => System.Console.WriteLine("[ad] banner shown");

	public static void InsterstitialGoster() => System.Console.WriteLine("[ad] interstitial shown");
}
