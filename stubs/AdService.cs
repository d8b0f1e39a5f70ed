// Stands in for the ad service, which can't be had here: it only tells that an ad was shown.
using UnityEngine;

/// <summary>
/// Shows no ad; prints that one was shown.
/// </summary>
[System.Serializable]
public class AdService : MonoBehaviour
{

	public virtual void ShowChartboostAd_invoked ()
	{
		Debug.Log("ad shown");
	}

}
