using System.Collections.Generic;

public class SubTaskWhileSide : SubTask {

	public SubTaskWhileSide(List<SubTask> list, string name, string description, Type type, float factor, bool isOwnCell, int value)
		: base(list, name, description, type, factor, isOwnCell, value){
	}

	public override void MakeRandomValue(int diff){
		value = UnityEngine.Random.Range(0, 2) == 0 ? -1 : 1;
	}
}
