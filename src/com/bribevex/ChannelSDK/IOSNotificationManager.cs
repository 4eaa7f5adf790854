using System;
using UnityEngine;
using com.bribevex.Common;
using UnityEngine.iOS;


namespace com.bribevex.ChannelSDK
{
    public class IOSNotificationManager
    {
        public static string IOSNotice1 = "手指点一点，轻松打桌球，快来放松一下！";
        public static string IOSNotice2 = "这个游戏非常给力啊，方方面面的！";
        public static string IOSNotice3 = "很久没打桌球了，似乎回到了从前！";
        public static string IOSNotice4 = "好友又升级了，快来和他/她PK>>";
        public static string IOSNotice5 = "这游戏太休闲了，根本没压力！";

        /// <summary>
        /// Asks for alert, badge and sound permission; nothing when IsNextVersion is true.
        /// </summary>
        public static void Init()
        {
            if (Common.ConfigManager.AppInfoConfig.IsNextVersion())
            {
                return;
            }
            NotificationServices.RegisterForNotifications(NotificationType.Alert | NotificationType.Badge | NotificationType.Sound);
        }
        /// <summary>
        /// Does nothing when IsNextVersion is true. Otherwise it clears pending reminders before
        /// scheduling any new ones.
        /// </summary>
        public static void ResetNotification()
        {
            if (Common.ConfigManager.AppInfoConfig.IsNextVersion())
            {
                return;
            }

            CleanNotification();
            // Reminders land 1, 2, 3, 4 and 6 days from now, with showcount 1 to 5. Notice3 goes
            // out on day 2, before Notice2.
            NotificationMessage(IOSNotice1, System.DateTime.Now.AddDays(1), false, 1);
            NotificationMessage(IOSNotice3, System.DateTime.Now.AddDays(2), false, 2);
            NotificationMessage(IOSNotice2, System.DateTime.Now.AddDays(3), false, 3);
            NotificationMessage(IOSNotice4, System.DateTime.Now.AddDays(4), false, 4);
            NotificationMessage(IOSNotice5, System.DateTime.Now.AddDays(6), false, 5);
        }

        /// <summary>
        /// A reminder at the given hour today, or tomorrow once that hour has passed.
        /// </summary>
        public static void NotificationMessage(string message, int hour, bool isRepeatDay)
        {
            System.DateTime newDate = System.DateTime.Today.AddHours(hour);
            if (newDate <= System.DateTime.Now)
            {
                newDate = newDate.AddDays(1);
            }
            NotificationMessage(message, newDate, isRepeatDay, 1);
        }


        /// <summary>
        /// Schedules one reminder that sets the icon badge to showcount and repeats daily when
        /// isRepeatDay is true. A time already past or IsNextVersion schedules nothing.
        /// </summary>
        public static void NotificationMessage(string message, System.DateTime newDate, bool isRepeatDay, int showcount)
        {
            if (newDate <= System.DateTime.Now || Common.ConfigManager.AppInfoConfig.IsNextVersion())
            {
                return;
            }
            LocalNotification localNotification = new LocalNotification();
            localNotification.fireDate = newDate;
            localNotification.alertBody = message;
            localNotification.applicationIconBadgeNumber = showcount;
            if (isRepeatDay)
            {
                localNotification.repeatInterval = CalendarUnit.Day;
            }
            NotificationServices.ScheduleLocalNotification(localNotification);
        }

        /// <summary>
        /// Cancels every pending reminder.
        /// </summary>
        static void CleanNotification()
        {
            NotificationServices.CancelAllLocalNotifications();
        }
    }
}
