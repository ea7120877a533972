using System.Collections.Generic;

public class SubTaskCharacter : SubTask {

	const int CHARACTER_COUNT = 3;

	public SubTaskCharacter(List<SubTask> list, string name, string description, Type type, float factor, bool isOwnCell, int value)
		: base(list, name, description, type, factor, isOwnCell, value){
	}

	public override void MakeRandomValue(int diff){
		value = UnityEngine.Random.Range(0, CHARACTER_COUNT);
	}
}
