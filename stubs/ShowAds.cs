// Stand-in for the ad services, which are not rebuilt: it shows no ad and prints which one was
// asked for.
using UnityEngine;
using System;

public class ShowAds {

	public static void ShowUnityadd(){
		Console.WriteLine("ad asked for: Unity ad (none shown)");
	}
	public static void ShowStartApp(){
		Console.WriteLine("ad asked for: StartApp ad (none shown)");
	}
	public static void ShowInterstitial(){
		Console.WriteLine("ad asked for: interstitial (none shown)");
	}
}
