using UnityEngine;

/// <summary>
/// The content of a selection menu; SelectionMenu refreshes it once a purchase is answered.
/// </summary>
public abstract class ContentHandler : MonoBehaviour
{
	public abstract void InitContent();

	public abstract void RefreshAfterPurchase(GameObject o);

	public abstract void RefreshIgnorePurchase();
}
