// The tests' host: it lays out the scene as Unity and example/Program.cs do, and clears it with
// the prefs before and after each test, so that each test gets new singletons.
using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Counts EndRewardedCallback calls on the GameGui object. The method is private, so it can only be
/// reached by a message sent to that object.
/// </summary>
public class PauseMenu : MonoBehaviour
{
	public int rewardedCallbacks;

	void EndRewardedCallback()
	{
		rewardedCallbacks++;
	}
}

public abstract class HostedTest : IDisposable
{
	protected PauseMenu pauseMenu;

	/// <summary>
	/// xUnit makes a new instance for each test and calls Dispose after it, so clearing here as
	/// well means each test starts with an empty scene and empty prefs.
	/// </summary>
	protected HostedTest()
	{
		Dispose();
	}

	public void Dispose()
	{
		DestroyScene();
		PlayerPrefs.DeleteAll();
	}

	// What a quit leaves: the prefs stay.
	protected static void DestroyScene()
	{
		foreach (string name in new[] { "GameGui", "ChallengeController", "CommercialController", "LocalizationController", "Notification", "Fyber Internet Reachability Verifier" })
		{
			// Find is repeated until it returns null, so every object with that name is destroyed,
			// not only the first.
			for (GameObject go = GameObject.Find(name); go != null; go = GameObject.Find(name))
			{
				UnityEngine.Object.Destroy(go);
			}
		}
	}

	protected ChallengeController StartChallenges(float subTaskChance = 0.5f)
	{
		pauseMenu = new GameObject("GameGui").AddComponent<PauseMenu>();
		GameObject go = new GameObject("ChallengeController");
		// The object stays inactive while its fields are filled, so the controller is enabled only
		// once its curves are set.
		go.SetActive(false);
		ChallengeController challenges = go.AddComponent<ChallengeController>();
		// A curve with one key gives that value at every time, e.g. 0.5 everywhere by default.
		challenges.subTaskChanceFactor = new AnimationCurve(new Keyframe(0f, subTaskChance));
		challenges.globalTaskChanceFactor = new AnimationCurve(new Keyframe(0f, 0.5f));
		challenges.challengeGrovFactors = new AnimationCurve[6];
		for (int i = 0; i < challenges.challengeGrovFactors.Length; i++)
		{
			// Each of the six curves gives 1 at time 0 and 5 at time 10.
			challenges.challengeGrovFactors[i] = new AnimationCurve(new Keyframe(0f, 1f), new Keyframe(10f, 5f));
		}
		go.SetActive(true);
		go.SendMessage("Start");
		return challenges;
	}

	protected static CommercialController StartAds()
	{
		return new GameObject("CommercialController").AddComponent<CommercialController>();
	}

	protected static void Frame(ChallengeController challenges, ChallengeCheckers.CheckerData data, float deltaTime = 0.1f)
	{
		// The frame time is global and stays set for later calls until another Frame changes it.
		Time.deltaTime = deltaTime;
		challenges.UpdateChallange(ref data, true);
	}
}
