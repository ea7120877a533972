/// <summary>
/// A tier's challenge: three tasks and the rewards for completing them.
/// </summary>
public class Challenge {

	// A float, so that diff / LVL_TO_GROWFACTOR reads the curves between whole steps too.
	public const float LVL_TO_GROWFACTOR = 10f;

	public int difficulty;
	public MainTask task1;
	public MainTask task2;
	public MainTask task3;
	public MainTask[] tasks = new MainTask[0];
	public RewardInfo[] rewards;
	public int[] isSkiped = new int[3];

	public Challenge(int difficulty, RewardInfo[] rewards){
		this.difficulty = difficulty;
		this.rewards = rewards;
	}

	public Challenge(int difficulty, MainTask task1, MainTask task2, MainTask task3, RewardInfo[] rewards) : this(difficulty, rewards){
		this.task1 = task1;
		this.task2 = task2;
		this.task3 = task3;
		tasks = new MainTask[]{task1, task2, task3};
		foreach(var t in tasks){
			if(t != null && !t.isLimmitBuilded){
				t.BuildLimmit(difficulty);
			}
		}
	}

	public void UpdateTmpData(){
		foreach(var t in tasks){
			t.UpdateTmpData();
		}
	}

	public void ClearTmpData(){
		foreach(var t in tasks){
			t.ClearTmpData();
		}
	}
}
