using System.Collections.Generic;

public static class ChallengeCheckers {

	public enum CompareType{
		COMPARE_GREATER		// reached when the progress is at least the limit
	}

	/// <summary>
	/// One frame's data, or the sum of a run's frames: counters, and the states that the subtasks
	/// check.
	/// </summary>
	public struct CheckerData{
		public float score;
		public float distance;
		public float collectSouls;
		public float pickUps;
		public float spendSouls;
		public float shards;
		public float gemsUsed;
		public float jumps;
		public float slides;
		public float spendTime;
		public float soulWhileDead;
		public float tutorTask1;
		public float tutorTask2;
		public float tutorTask3;

		public bool isRun;
		public bool isJump;
		public bool isSlide;
		public bool isTurn;
		public bool isDead;
		public bool isRunNoLimit;
		public bool isShild;
		public bool isMagnet;
		public bool isMonsterBehinde;

		public int location;		// -1: none
		public int characterType;	// -1: none
		public int animalForm;		// -1: none
		public int runningSide;		// 0: none, -1 left, 1 right

		// The tutor counters are left out: FillCheckerData adds them itself.
		public void Add(ref CheckerData d){
			score += d.score;
			distance += d.distance;
			collectSouls += d.collectSouls;
			pickUps += d.pickUps;
			spendSouls += d.spendSouls;
			shards += d.shards;
			gemsUsed += d.gemsUsed;
			jumps += d.jumps;
			slides += d.slides;
			spendTime += d.spendTime;
			soulWhileDead += d.soulWhileDead;
		}
	}

	public static CheckerData EmptyCheckerData{
		get{
			CheckerData d = new CheckerData();
			d.location = -1;
			d.characterType = -1;
			d.animalForm = -1;
			return d;
		}
	}

	/// <summary>
	/// Three trackers for each subtask type: slot 0 is shared, and slots 0-2 are the three tasks'
	/// own for the subtasks counted in their task's cell.
	/// </summary>
	public class SubHelper{
		public Dictionary<SubTask.Type, CheckerData[]> subData = new Dictionary<SubTask.Type, CheckerData[]>();

		public SubHelper(){
			for(SubTask.Type t = 0; t < SubTask.Type.TYPE_END; t++){
				subData.Add(t, new CheckerData[]{EmptyCheckerData, EmptyCheckerData, EmptyCheckerData});
			}
		}
	}
}
