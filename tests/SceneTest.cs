using UnityEngine;
using Xunit;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts each test with no stored values, unpaid billing, ads on and time running.</summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		GSSInAppPurchases.paid = false;
		ConsoliGSSUtills.adsRemoved = false;
		ConsoliGSSUtills.lastAd = null;
		Application.lastOpenedURL = null;
		SystemInfo.graphicsMemorySize = 0;
	}

	/// <summary>Keeps other inside zone for that many seconds of frames.</summary>
	protected static void Stay(GameObject zone, GameObject other, float seconds)
	{
		for (int i = 0; i < seconds / 0.02f; i++)
		{
			Scenes.Touch("OnTriggerStay", zone, other);
			PlayerLoop.Step();
		}
	}
}
