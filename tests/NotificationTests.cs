/*
 * Starts the scene twice to check local notification scheduling and registration, and checks that
 * the text lookup reads its file and gives back a missing key as it is. Scene and prefs are
 * cleared around each test by the HostedTest base.
 */
using System;
using UnityEngine;
using UnityEngine.iOS;
using Xunit;

public class NotificationTests : HostedTest
{
	[Fact]
	public void AFirstStartSchedulesTheLocalizedNotificationsAndTheSecondRegisters()
	{
		// Enabled types are reset to None so the final check can only pass if the second start
		// registered.
		NotificationServices.RegisterForNotifications(NotificationType.None);
		StartChallenges();
		LocalizationController texts = Singleton<LocalizationController>.Instance;
		string[] notifyTexts = { texts.GetStr("NOTIFY_1"), texts.GetStr("NOTIFY_2"), texts.GetStr("NOTIFY_3") };
		LocalNotification[] scheduled = NotificationServices.scheduledLocalNotifications;
		Assert.Equal(10, scheduled.Length);
		for (int i = 0; i < scheduled.Length; i++)
		{
			Assert.Contains(scheduled[i].alertBody, notifyTexts);
			Assert.DoesNotContain("NOTIFY_", scheduled[i].alertBody);
			// Ids count up from 7000 in schedule order, e.g. the tenth notification has id 7009.
			Assert.Equal(7000 + i, scheduled[i].userInfo["id"]);
			if (i > 0)
			{
				Assert.Equal(TimeSpan.FromHours(48), scheduled[i].fireDate - scheduled[i - 1].fireDate);
			}
		}
		Assert.Equal(NotificationType.None, NotificationServices.enabledNotificationTypes);

		// Only the scene is destroyed and the prefs stay, so the next start counts as session 2,
		// like a relaunch after a quit.
		DestroyScene();
		StartChallenges();
		Assert.Equal(2, PlayerPrefs.GetInt("SessionCount"));
		Assert.Equal(10, NotificationServices.scheduledLocalNotifications.Length);
		Assert.Equal(NotificationType.Alert | NotificationType.Badge | NotificationType.Sound, NotificationServices.enabledNotificationTypes);
	}

	[Fact]
	public void GetStrReadsTheFileAndGivesBackAMissingKey()
	{
		LocalizationController texts = Singleton<LocalizationController>.Instance;
		Assert.Equal("Lava", texts.GetStr("LAVA_SHORT"));
		// This key has no entry, so the key itself comes back.
		Assert.Equal("Score {0} Points", texts.GetStr("Score {0} Points"));
	}
}
