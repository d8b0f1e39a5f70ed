// Stands in for the store's billing, which can't be had here: every purchase answers unpaid.
using UnityEngine;

/// <summary>
/// Refuses every purchase as unpaid and stores nothing.
/// </summary>
[System.Serializable]
public class StoreBilling : MonoBehaviour
{

	public virtual void TryToPurchaseProduct (int product)
	{
		Debug.Log("purchase of product " + product + " refused: unpaid");
	}

}
