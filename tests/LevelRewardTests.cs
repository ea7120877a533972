/*
 * Checks that each level reward class reports its own ObjectType and that a pick-up reward keeps
 * the pick-up type it was built with. It also checks that a pick-up built with None keeps None and
 * writes a warning to standard error.
 */
using System;
using System.IO;
using Xunit;

public class LevelRewardTests
{
	[Fact]
	public void EachRewardReportsItsKindAndAPickUpItsPickUp()
	{
		Assert.Equal(LevelRewardObject.ObjectType.None, new LevelRewardObject().Type);
		Assert.Equal(LevelRewardObject.ObjectType.BoostLevel, new LevelRewardBoost().Type);
		Assert.Equal(LevelRewardObject.ObjectType.CollectedSoulValue, new LevelRewardCollectedSoulValue().Type);
		Assert.Equal(LevelRewardObject.ObjectType.Multiplier, new LevelRewardMultiplier().Type);
		LevelRewardPickUp magnet = new LevelRewardPickUp(PickUpType.Magnet);
		Assert.Equal(LevelRewardObject.ObjectType.PickUp, magnet.Type);
		Assert.Equal(PickUpType.Magnet, magnet.PickupType);

		// Standard error is redirected to a StringWriter so the warning can be read afterwards;
		// the finally block puts the old writer back even if the assertion throws.
		TextWriter stderr = Console.Error;
		StringWriter log = new StringWriter();
		Console.SetError(log);
		try
		{
			Assert.Equal(PickUpType.None, new LevelRewardPickUp(PickUpType.None).PickupType);
		}
		finally
		{
			Console.SetError(stderr);
		}
		Assert.Contains("Not Initialized LevelRewardPickUp", log.ToString());
	}
}
