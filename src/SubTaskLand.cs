using System.Collections.Generic;

public class SubTaskLand : SubTask {

	const int LAND_COUNT = 5;		// the lands of ChallengeController.landShorts; 0 is never asked for

	public SubTaskLand(List<SubTask> list, string name, string description, Type type, float factor, bool isOwnCell, int value)
		: base(list, name, description, type, factor, isOwnCell, value){
	}

	public override void MakeRandomValue(int diff){
		value = UnityEngine.Random.Range(1, LAND_COUNT);
	}
}
