/*
 * Awake publishes the instance statically; SetPrice fills the label, UnlockNoAds saves NOADS as 1
 * and hides the offer.
 */
using UnityEngine;

public class NoAds : MonoBehaviour
{
	public static NoAds Instance;
	public UILabel priceLabel;
	public GameObject offer;

	void Awake ()
	{
		Instance = this;
	}

	public void SetPrice (string price)
	{
		priceLabel.text = price;
	}

	public void UnlockNoAds ()
	{
		PlayerPrefs.SetInt ("NOADS", 1);
		offer.SetActive (false);
	}
}
