// Stand-in for the device's local notifications (UnityEngine.iOS): nothing is delivered; the
// scheduled notifications are kept in a list and the registration is recorded.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.iOS
{
	[Flags]
	public enum NotificationType
	{
		None = 0,
		Badge = 1,
		Sound = 2,
		Alert = 4
	}

	public class LocalNotification
	{
		public DateTime fireDate;
		public string alertTitle;
		public string alertAction;
		public string alertBody;
		public IDictionary userInfo;
	}

	public static class NotificationServices
	{
		static List<LocalNotification> scheduled = new List<LocalNotification>();

		public static NotificationType enabledNotificationTypes{
			get;
			private set;
		}

		public static LocalNotification[] scheduledLocalNotifications{
			get { return scheduled.ToArray(); }
		}

		public static void RegisterForNotifications(NotificationType types){
			enabledNotificationTypes = types;
		}

		public static void ScheduleLocalNotification(LocalNotification notification){
			scheduled.Add(notification);
		}

		public static void CancelAllLocalNotifications(){
			scheduled.Clear();
		}
	}
}
