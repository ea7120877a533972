using System.Collections.Generic;

/// <summary>
/// A condition that a main task is counted under, such as "while jumping". A value subtask counts
/// only with its value (a land, a side, a character or a beast form).
/// </summary>
public class SubTask {

	public enum Type{
		TYPE_SUB_RUN,
		TYPE_SUB_JUMP,
		TYPE_SUB_SLIDE,
		TYPE_SUB_TURN,
		TYPE_SUB_WHILE_GEM_MAGNET,
		TYPE_SUB_WHILE_GEM_SHILD,
		TYPE_SUB_WHILE_GEM_RUN_NO_LIMIT,
		TYPE_SUB_WHILE_MONSTER,
		TYPE_SUB_WHILE_RUN_BY_SIDE,
		TYPE_SUB_WHYLE_LOCATION,
		TYPE_SUB_WHILE_CHARACTER,
		TYPE_SUB_ANIM_FORM,
		TYPE_SUB_ANY_ANIM_FORM,
		TYPE_END				// none
	}

	public int index;
	public string name;
	public string description;
	public Type type;
	public float factor;		// scales the limit of a task that gets this subtask
	public bool isOwnCell;		// counted in its task's own slot of subData, else in the shared slot 0
	public int value;
	public int minDifficulty = -1;
	public int maxDifficulty = -1;

	public SubTask(List<SubTask> list, string name, string description, Type type, float factor, bool isOwnCell, int value){
		this.name = name;
		this.description = description;
		this.type = type;
		this.factor = factor;
		this.isOwnCell = isOwnCell;
		this.value = value;
		index = list.Count;
		list.Add(this);
	}

	public virtual void MakeRandomValue(int diff){
	}
}
