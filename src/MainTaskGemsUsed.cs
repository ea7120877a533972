using System.Collections.Generic;

using UnityEngine;

public class MainTaskGemsUsed : MainTask {

	public MainTaskGemsUsed(List<MainTask> list, string name, string description, float baseLimit, AnimationCurve growFactor, float chance, ChallengeCheckers.CompareType compareType, Type type, SubTask.Type[] ignoredSubTasks)
		: base(list, name, description, baseLimit, growFactor, chance, compareType, type, ignoredSubTasks){
	}
}
