// Stand-in for UnityEngine.iOS.NotificationServices, LocalNotification, NotificationType, CalendarUnit (Unity engine): local notifications kept in a list, nothing is shown
using System;
using System.Collections.Generic;

namespace UnityEngine.iOS
{
    [Flags]
    public enum NotificationType
    {
        Badge = 1,
        Sound = 2,
        Alert = 4
    }

    public enum CalendarUnit
    {
        Day = 16
    }

    /// <summary>A local notification: when it fires, its text, the badge it sets and its repeat.</summary>
    public sealed class LocalNotification
    {
        public DateTime fireDate { get; set; }
        public string alertBody { get; set; }
        public int applicationIconBadgeNumber { get; set; }
        public CalendarUnit repeatInterval { get; set; }
    }

    /// <summary>
    /// Registration and the scheduled notifications; tests read scheduledLocalNotifications.
    /// </summary>
    public static class NotificationServices
    {
        static readonly List<LocalNotification> s_Scheduled = new List<LocalNotification>();

        public static NotificationType enabledNotificationTypes { get; private set; }

        public static LocalNotification[] scheduledLocalNotifications => s_Scheduled.ToArray();

        public static void RegisterForNotifications(NotificationType notificationTypes)
        {
            enabledNotificationTypes = notificationTypes;
        }

        public static void ScheduleLocalNotification(LocalNotification notification)
        {
            s_Scheduled.Add(notification);
        }

        public static void CancelAllLocalNotifications()
        {
            s_Scheduled.Clear();
        }
    }
}
