using System;
using System.Collections;

using UnityEngine;
using UnityEngine.iOS;

/// <summary>
/// The device's local notifications, and the count of the game's starts ("SessionCount").
/// </summary>
public class Notification : Singleton<Notification> {

	string[] lockStrs = new string[0];
	long lockDelay;

	void Awake(){
		InitInstance();
	}

	public override void AfterInitInstance(){
		PlayerPrefs.SetInt("SessionCount", PlayerPrefs.GetInt("SessionCount", 0) + 1);
	}

	public void ClearNotification(){
		NotificationServices.CancelAllLocalNotifications();
	}

	public void RequestForLocalNotify(){
		NotificationServices.RegisterForNotifications(NotificationType.Alert | NotificationType.Badge | NotificationType.Sound);
	}

	public void SetLockRandomStr(string[] strs){
		lockStrs = strs;
	}

	public void SetLockNotifyDelay(long milliseconds){
		lockDelay = milliseconds;
	}

	// count notifications, each a lock-delay after the one before, with a text picked at random
	// from the lock texts (text where none were set) and ids from id up.
	public void SheduleOnLockNotification(string title, string ticker, string text, int id, int count){
		DateTime fireDate = DateTime.Now;
		for(int i=0; i<count; i++){
			fireDate = fireDate.AddMilliseconds(lockDelay);
			LocalNotification n = new LocalNotification();
			n.fireDate = fireDate;
			n.alertTitle = title;
			n.alertAction = ticker;
			n.alertBody = lockStrs.Length > 0 ? lockStrs[UnityEngine.Random.Range(0, lockStrs.Length)] : text;
			n.userInfo = new Hashtable{ {"id", id + i} };
			NotificationServices.ScheduleLocalNotification(n);
		}
	}
}
