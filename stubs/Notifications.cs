// Stand-in for Area730.Notifications, the Android notification plug-in (a device service): it keeps
// one pending notification per id, a later one with the same id replacing it, and writes a line for
// each one scheduled.
using System;
using System.Collections.Generic;

namespace Area730.Notifications
{
    public class Notification
    {
        internal int id;
        internal string title;
        internal TimeSpan delay;
    }

    public class NotificationBuilder
    {
        Notification notification = new Notification();

        public NotificationBuilder(int id, string title, string body)
        {
            notification.id = id;
            notification.title = title;
        }

        public NotificationBuilder setDelay(TimeSpan delay)
        {
            notification.delay = delay;
            return this;
        }

        // The phone's icon, sound and auto-cancel are not kept: there is no phone.
        public NotificationBuilder setAutoCancel(bool autoCancel)
        {
            return this;
        }

        public NotificationBuilder setLargeIcon(string icon)
        {
            return this;
        }

        public NotificationBuilder setSound(string sound)
        {
            return this;
        }

        public Notification build()
        {
            return notification;
        }
    }

    public static class AndroidNotifications
    {
        static Dictionary<int, Notification> pending = new Dictionary<int, Notification>();

        public static void scheduleNotification(Notification notification)
        {
            pending[notification.id] = notification;
            Console.WriteLine("notification " + notification.id + " \"" + notification.title + "\" in " + notification.delay.TotalHours + " h");
        }
    }
}
