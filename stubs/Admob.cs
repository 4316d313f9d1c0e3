// Stand-in for the ad service's plug-in: no ads can be had here, so each call prints its line.
using System;

public class Admob {

	public static Admob admob = new Admob();

	public void ShowInterstitial() => Console.WriteLine("Ad: interstitial shown");

	public void StopAd() => Console.WriteLine("Ad: stopped");
}
