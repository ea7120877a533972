public class RewardInfo {

	public enum Type{
		REWARD_Gems,
		REWARD_PickUp,
		REWARD_BoostLevel,
		REWARD_CollectedSoulValue,
		REWARD_Multiplier
	}

	public Type type;
	public int value;
	public int power;

	public RewardInfo(Type type, int value, int power){
		this.type = type;
		this.value = value;
		this.power = power;
	}
}
