// Stand-in of the ad service: it shows no ads, it only writes what it would show.
public class AdmobManager
{
	public static AdmobManager instance = new AdmobManager();
	public void hideBannerAd() { System.Console.Error.WriteLine("ad: banner hidden"); }
	public void showBannerAd() { System.Console.Error.WriteLine("ad: banner shown"); }
	public void ShowInterstitial() { System.Console.Error.WriteLine("ad: interstitial shown"); }
}
