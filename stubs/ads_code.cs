// Stand-in for the ad networks (AdMob, Unity Ads, Heyzap) behind the game's ad helper: it shows
// no ad, it says that one was asked for.
using System;
using UnityEngine;

public class ads_code : MonoBehaviour
{
	public static ads_code instance;

	void Awake ()
	{
		instance = this;
	}

	public void AdMob_Unity_Heyzap ()
	{
		Console.WriteLine ("AdMob_Unity_Heyzap:");
	}
}
