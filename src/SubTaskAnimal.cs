using System.Collections.Generic;

public class SubTaskAnimal : SubTask {

	const int ANIMAL_FORM_COUNT = 3;

	public SubTaskAnimal(List<SubTask> list, string name, string description, Type type, float factor, bool isOwnCell, int value)
		: base(list, name, description, type, factor, isOwnCell, value){
	}

	public override void MakeRandomValue(int diff){
		value = UnityEngine.Random.Range(0, ANIMAL_FORM_COUNT);
	}
}
