using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ChallengeTests : HostedTest
{
	static ChallengeCheckers.CheckerData Data()
	{
		return ChallengeCheckers.EmptyCheckerData;
	}

	[Fact]
	public void StartLoadsTheTasksAndRestoresASavedChallenge()
	{
		ChallengeController first = StartChallenges();
		Assert.Same(first, Singleton<ChallengeController>.Instance);
		Assert.Null(first.challenge);
		first.RestartData(2);

		DestroyScene();
		ChallengeController second = StartChallenges();
		Assert.NotSame(first, second);
		Assert.Equal(0, second.challenge.difficulty);
		Assert.Equal(MainTask.Type.TASK_TUTOR1, second.challenge.task1.type);
	}

	[Fact]
	public void BuildsPredefinedPartlyPredefinedAndGeneratedTiers()
	{
		ChallengeController challenges = StartChallenges();
		challenges.RestartData(2);
		Challenge tutor = challenges.challenge;
		Assert.Equal(new[] { MainTask.Type.TASK_TUTOR1, MainTask.Type.TASK_TUTOR2, MainTask.Type.TASK_TUTOR3 }, Array.ConvertAll(tutor.tasks, t => t.type));
		Assert.All(tutor.tasks, t => Assert.Equal(1f, t.limmit));
		Assert.Same(challenges.rewardInfo[0], tutor.rewards);

		challenges.RestartData(16);
		Challenge partly = challenges.challenge;
		Assert.Equal(14, partly.difficulty);
		Assert.Equal("SoulWhileDeadMore", partly.task1.name);
		Assert.Equal(10f, partly.task1.limmit);
		Assert.NotEqual(MainTask.Type.TASK_SOUL_WHILE_FALL, partly.task2.type);
		Assert.True(partly.task3.limmit > 0);

		Challenge generated = challenges.BuildNextChallenge(12);
		Assert.Equal(3, generated.tasks.Length);
		Assert.All(generated.tasks, t => Assert.True(t.isLimmitBuilded && t.limmit > 0));
		Assert.Same(challenges.rewardInfo[10], generated.rewards);
		Assert.Same(partly, challenges.challenge);

		Assert.Equal(new[] { RewardInfo.Type.REWARD_Gems, RewardInfo.Type.REWARD_Multiplier }, Array.ConvertAll(challenges.BuildNextChallenge(31).rewards, r => r.type));
		Assert.Equal(new[] { RewardInfo.Type.REWARD_Multiplier }, Array.ConvertAll(challenges.BuildNextChallenge(30).rewards, r => r.type));
	}

	[Fact]
	public void EachCounterLandsInItsTask()
	{
		ChallengeController challenges = StartChallenges();
		challenges.RestartData(12);
		MainTask task = challenges.challenge.task1;
		task.subTask = null;
		task.isPerSession = true;
		task.limmit = 1000;
		var expected = new Dictionary<MainTask.Type, float> {
			{ MainTask.Type.TASK_SCORE, 1 }, { MainTask.Type.TASK_DISTANCE, 2 }, { MainTask.Type.TASK_SOUL, 7 },
			{ MainTask.Type.TASK_PICK_UP, 5 }, { MainTask.Type.TASK_SPEND_SOUL, 6 }, { MainTask.Type.TASK_SHARDS, 9 },
			{ MainTask.Type.TASK_JUMP, 11 }, { MainTask.Type.TASK_SLIDE, 12 }, { MainTask.Type.TASK_TUTOR1, 13 },
			{ MainTask.Type.TASK_TUTOR2, 14 }, { MainTask.Type.TASK_TUTOR3, 15 }, { MainTask.Type.TASK_WHILE_TIME, 0.5f },
			{ MainTask.Type.TASK_GEMS_USE, 10 }, { MainTask.Type.TASK_SOUL_WHILE_FALL, 4 } };
		foreach (var e in expected)
		{
			challenges.RestartData(12);
			task.type = e.Key;
			var d = Data();
			d.score = 1; d.distance = 2; d.collectSouls = 3; d.pickUps = 5; d.spendSouls = 6; d.shards = 9; d.gemsUsed = 10;
			d.jumps = 11; d.slides = 12; d.tutorTask1 = 13; d.tutorTask2 = 14; d.tutorTask3 = 15; d.location = 1;
			Frame(challenges, d, 0.25f);
			d = Data();
			d.collectSouls = 4; d.isDead = true; d.location = 1;
			Frame(challenges, d, 0.25f);
			Assert.Equal(e.Value, task.counter);
		}
	}

	[Fact]
	public void PerSessionProgressIsDroppedAtTheRunsEndAndTotalProgressKept()
	{
		ChallengeController challenges = StartChallenges();
		challenges.RestartData(5);
		MainTask spend = challenges.challenge.task1, score = challenges.challenge.task2, souls = challenges.challenge.task3;
		Assert.True(souls.isPerSession && !score.isPerSession);

		var d = Data();
		d.collectSouls = 200; d.score = 30000; d.spendSouls = 300;
		Frame(challenges, d);
		Assert.Equal(200, souls.counter);
		Assert.Equal(30000, score.counter + score.globTmpCounter);
		challenges.ClearTmpData();
		Assert.Equal(0, souls.counter);
		Assert.Equal(30000, score.counter);

		challenges.RestartData(5);
		d = Data();
		d.collectSouls = 200; d.score = 30000; d.spendSouls = 100;
		Frame(challenges, d);
		Assert.False(souls.isCompleted);
		Assert.True(score.isCompleted);
		d = Data();
		d.collectSouls = 150;
		Frame(challenges, d);
		Assert.True(souls.isCompleted);

		challenges.UpdateAndClearData(5);
		Assert.Equal(400, spend.counter);
		Assert.Equal(0, spend.globTmpCounter);
		Assert.Equal(350, souls.counter);
	}

	[Fact]
	public void SubtasksCountOnlyWhileTheirConditionHolds()
	{
		ChallengeController challenges = StartChallenges();
		challenges.RestartData(9);
		MainTask reachLava = challenges.challenge.task2;
		var d = Data();
		d.distance = 5; d.location = 2;
		Frame(challenges, d);
		Assert.Equal(0, reachLava.counter + reachLava.globTmpCounter);
		d = Data();
		d.distance = 1; d.location = 3;
		Frame(challenges, d);
		Assert.True(reachLava.isCompleted);

		challenges.RestartData(71);
		MainTask soulsWithMonster = challenges.challenge.task1;
		d = Data();
		d.collectSouls = 60; d.isDead = true;
		Frame(challenges, d);
		Assert.Equal(0, soulsWithMonster.counter + soulsWithMonster.globTmpCounter);
		d = Data();
		d.collectSouls = 60; d.isDead = true; d.isMonsterBehinde = true;
		Frame(challenges, d);
		Assert.True(soulsWithMonster.isCompleted);
	}

	[Fact]
	public void AHeldJumpCountsOnceAndAHeldSlideAgainAfterItsTime()
	{
		ChallengeController challenges = StartChallenges();
		challenges.RestartData(12);
		for (int frame = 0; frame < 4; frame++)
		{
			var d = Data();
			d.isJump = true; d.isSlide = true;
			Frame(challenges, d, 0.25f);
		}
		Frame(challenges, Data());
		var again = Data();
		again.isJump = true;
		Frame(challenges, again);
		Assert.Equal(2, challenges.challengeData.jumps);
		Assert.Equal(2, challenges.challengeData.slides);
	}

	[Fact]
	public void ANewControllerRestoresTheSavedChallenge()
	{
		ChallengeController challenges = StartChallenges(1f);
		challenges.RestartData(71);
		var d = Data();
		d.score = 500; d.distance = 300; d.collectSouls = 40; d.spendSouls = 20; d.isDead = true; d.isRun = true;
		d.isMonsterBehinde = true; d.location = 2; d.runningSide = 1; d.characterType = 1; d.animalForm = 2;
		Frame(challenges, d);
		Challenge saved = challenges.challenge;
		saved.isSkiped[2] = 1;
		challenges.Serrialize();

		DestroyScene();
		Challenge restored = StartChallenges().challenge;
		Assert.Equal(69, restored.difficulty);
		Assert.Equal(saved.isSkiped, restored.isSkiped);
		Assert.Equal(Array.ConvertAll(saved.rewards, r => (r.type, r.value, r.power)), Array.ConvertAll(restored.rewards, r => (r.type, r.value, r.power)));
		for (int i = 0; i < 3; i++)
		{
			MainTask a = saved.tasks[i], b = restored.tasks[i];
			Assert.Equal((a.type, a.limmit, a.counter, a.globTmpCounter, a.isCompleted, a.isPerSession, i), (b.type, b.limmit, b.counter, b.globTmpCounter, b.isCompleted, b.isPerSession, b.cell));
			Assert.Equal((a.subTask?.index, a.subTask?.value), (b.subTask?.index, b.subTask?.value));
		}
	}

	[Fact]
	public void ARewardedVideoSkipsATask()
	{
		ChallengeController challenges = StartChallenges();
		CommercialController ads = StartAds();
		challenges.RestartData(12);
		challenges.currentChallengeSkipID = 1;
		ads.ShowRewardedVideoAdvertisement(challenges.DefaultRewardCallBack);

		MainTask skipped = challenges.challenge.task2;
		Assert.True(skipped.isCompleted);
		Assert.Equal(skipped.limmit, skipped.counter);
		Assert.Equal(new[] { 0, 1, 0 }, challenges.challenge.isSkiped);
		Assert.Equal(1, pauseMenu.rewardedCallbacks);
		Assert.Equal(1, PlayerPrefs.GetInt("isSkip1"));
		Assert.Equal(1, PlayerPrefs.GetInt("ri_completed1"));
	}
}
