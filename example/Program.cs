// The start: it does Unity's part for the game's scripts and no more. It lays out the scene with
// its inspector values, lets Awake and Start run, drives one run's frames through the challenge
// and skips a task with a rewarded video. Usage: dotnet run --project example -- [tier]
using System;
using UnityEngine;

class Program
{
	static void Main(string[] args)
	{
		int tier = args.Length > 0 ? int.Parse(args[0]) : 0;

		// The scene: the pause menu, the challenge controller with its inspector curves, the ads.
		new GameObject("GameGui");
		GameObject challengeObject = new GameObject("ChallengeController");
		challengeObject.SetActive(false);
		ChallengeController challenges = challengeObject.AddComponent<ChallengeController>();
		challenges.subTaskChanceFactor = new AnimationCurve(new Keyframe(0f, 0.3f), new Keyframe(10f, 0.9f));
		challenges.globalTaskChanceFactor = new AnimationCurve(new Keyframe(0f, 0.2f), new Keyframe(10f, 0.6f));
		challenges.challengeGrovFactors = new AnimationCurve[6];
		for (int i = 0; i < challenges.challengeGrovFactors.Length; i++)
		{
			challenges.challengeGrovFactors[i] = new AnimationCurve(new Keyframe(0f, 0.5f), new Keyframe(10f, 4f));
		}
		challengeObject.SetActive(true);
		challengeObject.SendMessage("Start");
		CommercialController ads = new GameObject("CommercialController").AddComponent<CommercialController>();

		challenges.RestartData(tier + 2);
		Console.WriteLine("Challenge of tier " + challenges.challenge.difficulty + ":");
		PrintTasks(challenges.challenge, false);
		foreach (RewardInfo r in challenges.challenge.rewards)
		{
			Console.WriteLine("  reward " + r.type + " value " + r.value + " power " + r.power);
		}

		// One run: 600 frames at 60 frames a second through the lands, jumping, sliding and
		// turning now and then, in and out of beast form.
		for (int frame = 0; frame < 600; frame++)
		{
			Time.deltaTime = 1f / 60f;
			ChallengeCheckers.CheckerData data = ChallengeCheckers.EmptyCheckerData;
			data.isRun = true;
			data.score = 40;
			data.distance = 2;
			data.collectSouls = 1;
			data.spendSouls = frame % 2;
			data.shards = frame % 50 == 0 ? 1 : 0;
			data.pickUps = frame % 100 == 0 ? 1 : 0;
			data.gemsUsed = frame % 150 == 0 ? 1 : 0;
			data.isJump = frame % 20 < 5;
			data.isSlide = frame % 30 >= 25;
			data.isTurn = frame % 40 == 0;
			data.isMagnet = frame % 200 < 50;
			data.isShild = frame % 300 < 40;
			data.isMonsterBehinde = frame % 120 < 30;
			data.location = 1 + frame / 150;
			data.characterType = 0;
			data.animalForm = frame % 200 >= 100 ? (frame / 200) % 3 : -1;
			data.runningSide = frame % 60 < 20 ? -1 : (frame % 60 < 40 ? 0 : 1);
			data.tutorTask1 = frame == 100 ? 1 : 0;
			data.tutorTask2 = frame == 200 ? 1 : 0;
			data.tutorTask3 = frame == 300 ? 1 : 0;
			data.isDead = frame == 599;
			challenges.UpdateChallange(ref data, true);
		}
		Console.WriteLine("After the run:");
		PrintTasks(challenges.challenge, true);

		// The second task is skipped by watching a rewarded video.
		challenges.currentChallengeSkipID = 1;
		ads.ShowRewardedVideoAdvertisement(challenges.DefaultRewardCallBack);
		Console.WriteLine("After skipping the second task with a rewarded video:");
		PrintTasks(challenges.challenge, true);

		bool allCompleted = Array.TrueForAll(challenges.challenge.tasks, t => t.isCompleted);
		challenges.UpdateAndClearData(allCompleted ? tier + 3 : tier + 2);
		Console.WriteLine((allCompleted ? "All tasks completed, the next tier is " : "The run is saved, the tier stays ")
			+ challenges.challenge.difficulty + " (playerprefs.txt).");
	}

	static void PrintTasks(Challenge challenge, bool progress)
	{
		for (int i = 0; i < challenge.tasks.Length; i++)
		{
			MainTask t = challenge.tasks[i];
			string line = "  " + (i + 1) + ". " + string.Format(t.description, t.limmit);
			if (t.subTask != null && t.subTask.description != "")
			{
				line += " " + string.Format(t.subTask.description, t.subTask.value);
			}
			line += t.isPerSession ? " (in one run)" : " (in total)";
			if (progress)
			{
				line += ": " + (t.counter + t.globTmpCounter) + " of " + t.limmit
					+ (t.isCompleted ? ", completed" : "") + (challenge.isSkiped[i] == 1 ? ", skipped" : "");
			}
			Console.WriteLine(line);
		}
	}
}
