using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// A challenge task: a counter of the run's data, or of a subtask's tracker, against a limit. A
/// per-session task counts within one run; any other keeps each run's value in globTmpCounter
/// until it is added to the total.
/// </summary>
public class MainTask {

	public enum Type{
		TASK_SCORE,
		TASK_DISTANCE,
		TASK_SOUL,
		TASK_PICK_UP,
		TASK_SPEND_SOUL,
		TASK_SHARDS,
		TASK_JUMP,
		TASK_SLIDE,
		TASK_TUTOR1,
		TASK_TUTOR2,
		TASK_TUTOR3,
		TASK_WHILE_TIME,
		TASK_GEMS_USE,
		TASK_SOUL_WHILE_FALL
	}

	public int index;
	public string name;
	public string description;
	public string shortMessage;
	public float baseLimit;
	public AnimationCurve growFactor;
	public float chance;
	public ChallengeCheckers.CompareType compareType;
	public Type type;
	public List<SubTask.Type> ignoredSubTask;
	public SubTask subTask;
	public float subTaskFactor = 1f;
	public bool isAlwaysTotal;
	public bool isGrowByMultiplier;
	public bool isPerSession;

	public float limmit;
	public bool isLimmitBuilded;
	public float counter;
	public float globTmpCounter;
	public bool isCompleted;
	public int cell;

	public MainTask(List<MainTask> list, string name, string description, float baseLimit, AnimationCurve growFactor, float chance, ChallengeCheckers.CompareType compareType, Type type, SubTask.Type[] ignoredSubTasks){
		this.name = name;
		this.description = description;
		this.baseLimit = baseLimit;
		this.growFactor = growFactor;
		this.chance = chance;
		this.compareType = compareType;
		this.type = type;
		ignoredSubTask = new List<SubTask.Type>(ignoredSubTasks);
		if(list != null){
			index = list.Count;
			list.Add(this);
		}
	}

	// A copy of what the template defines, with no limit built and no progress.
	public MainTask(MainTask template){
		index = template.index;
		name = template.name;
		description = template.description;
		shortMessage = template.shortMessage;
		baseLimit = template.baseLimit;
		growFactor = template.growFactor;
		chance = template.chance;
		compareType = template.compareType;
		type = template.type;
		ignoredSubTask = template.ignoredSubTask;
		subTask = template.subTask;
		subTaskFactor = template.subTaskFactor;
		isAlwaysTotal = template.isAlwaysTotal;
		isGrowByMultiplier = template.isGrowByMultiplier;
		isPerSession = template.isPerSession;
	}

	public void BuildLimmit(int diff){
		float l = baseLimit * growFactor.Evaluate(diff / Challenge.LVL_TO_GROWFACTOR);
		// A run's score grows with the multiplier that the tiers' rewards raise.
		if(isGrowByMultiplier){
			l *= diff + 1;
		}
		if(subTask != null){
			l *= subTask.factor * subTaskFactor;
		}
		limmit = Mathf.Max(1f, Mathf.Round(l));
		isLimmitBuilded = true;
	}

	public void CheckTask(){
		if(isCompleted){
			return;
		}
		ChallengeController cc = Singleton<ChallengeController>.Instance;
		ChallengeCheckers.CheckerData data = subTask == null ? cc.challengeData : cc.subHelper.subData[subTask.type][subTask.isOwnCell ? cell : 0];
		if(isPerSession){
			counter = GetValue(ref data);
		}else{
			globTmpCounter = GetValue(ref data);
		}
		if(compareType == ChallengeCheckers.CompareType.COMPARE_GREATER && counter + globTmpCounter >= limmit){
			isCompleted = true;
		}
	}

	float GetValue(ref ChallengeCheckers.CheckerData d){
		switch(type){
			case Type.TASK_SCORE: return d.score;
			case Type.TASK_DISTANCE: return d.distance;
			case Type.TASK_SOUL: return d.collectSouls;
			case Type.TASK_PICK_UP: return d.pickUps;
			case Type.TASK_SPEND_SOUL: return d.spendSouls;
			case Type.TASK_SHARDS: return d.shards;
			case Type.TASK_JUMP: return d.jumps;
			case Type.TASK_SLIDE: return d.slides;
			case Type.TASK_TUTOR1: return d.tutorTask1;
			case Type.TASK_TUTOR2: return d.tutorTask2;
			case Type.TASK_TUTOR3: return d.tutorTask3;
			case Type.TASK_WHILE_TIME: return d.spendTime;
			case Type.TASK_GEMS_USE: return d.gemsUsed;
			default: return d.soulWhileDead;
		}
	}

	// The run's value joins the total.
	public void UpdateTmpData(){
		counter += globTmpCounter;
		globTmpCounter = 0;
	}

	// The same, and a per-session task that is not completed starts again from 0.
	public void ClearTmpData(){
		UpdateTmpData();
		if(isPerSession && !isCompleted){
			counter = 0;
		}
	}
}
