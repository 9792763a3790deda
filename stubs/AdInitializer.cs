// Stand-in for the ad and link service that the menus call: it shows no ad, opens no page and grants
// nothing; each call only prints what it was asked to show. The two ...NonStatic receivers sit on a
// GameObject named AdInitializer.
using UnityEngine;

public class AdInitializer : MonoBehaviour
{
	static void Asked(string what)
	{
		Debug.Log("AdInitializer: asked to show " + what);
	}

	public static void ShowStartButtonPressAdd() { Asked("the start ad"); }
	public static void ShowGameCompleteScreenAdd() { Asked("the game-complete ad"); }
	public static void ShowUnityAdIncentivized() { Asked("a rewarded ad"); }
	public static void ShowCBMoreApps() { Asked("CB more apps"); }
	public static void MoreAppsButtonPress() { Asked("more apps"); }
	public static void RateUsButtonPress() { Asked("the rate-us page"); }
	public static void PrivacyPolicyButtonPress() { Asked("the privacy policy"); }
	public static void FBButtonClick() { Asked("Facebook"); }
	public static void TwitterButtonClick() { Asked("Twitter"); }
	public static void GPlusButtonClick() { Asked("G+"); }

	void ShowGameFaillScreenAddNonStatic() { Asked("the fail ad"); }
	void ShowGameCompleteScreenAddNonStatic() { Asked("the game-complete ad"); }
}
