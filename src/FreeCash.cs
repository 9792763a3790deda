/*
 * Shows the saved coin total, then asks AdInitializer for an incentivized Unity ad.
 */
using UnityEngine.UI;
using UnityEngine;


public class FreeCash : MonoBehaviour
{
	public Text freeCashText;

	public void check()
	{
		int amount = PlayerPrefs.GetInt("TotalCoins");
		freeCashText.text = amount.ToString();
		AdInitializer.ShowUnityAdIncentivized();
	}
}
