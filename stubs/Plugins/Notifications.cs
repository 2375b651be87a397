// Stand-in for the UTNotifications plug-in (the device's notifications). Scheduled notifications
// are printed and kept in a file beside the PlayerPrefs file; those whose time has passed are
// delivered to OnNotificationsReceived at the next Initialize. The badge is printed and kept.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

namespace UTNotifications
{
    public class ReceivedNotification
    {
        public readonly DateTime time;
        public readonly string title, text;
        public readonly int id;

        public ReceivedNotification(DateTime time, string title, string text, int id)
        {
            this.time = time;
            this.title = title;
            this.text = text;
            this.id = id;
        }
    }

    public class Manager
    {
        public delegate void OnNotificationsReceivedHandler(IList<ReceivedNotification> receivedNotifications);

        public static Manager Instance { get; } = new Manager();
        public event OnNotificationsReceivedHandler OnNotificationsReceived;
        public int Badge { get; private set; }

        static string StorePath => Host.PrefsPath + ".notifications";

        public static List<ReceivedNotification> Scheduled()
        {
            if (!File.Exists(StorePath))
                return new List<ReceivedNotification>();
            return File.ReadAllLines(StorePath).Select(line => line.Split('\t'))
                .Select(p => new ReceivedNotification(DateTime.FromBinary(long.Parse(p[0])), p[2], p[3], int.Parse(p[1]))).ToList();
        }

        static void Store(IEnumerable<ReceivedNotification> notifications)
        {
            File.WriteAllLines(StorePath, notifications.Select(n => n.time.ToBinary() + "\t" + n.id + "\t" + n.title + "\t" + n.text));
        }

        public bool Initialize(bool userPrivacyConsent, int badge, bool askPermission)
        {
            List<ReceivedNotification> scheduled = Scheduled();
            List<ReceivedNotification> due = scheduled.Where(n => n.time <= DateTime.Now).ToList();
            if (due.Count > 0)
            {
                Store(scheduled.Except(due));
                foreach (ReceivedNotification n in due)
                    Console.WriteLine("[notification] received #" + n.id + ": " + n.title + " - " + n.text);
                OnNotificationsReceived?.Invoke(due);
            }
            return true;
        }

        /// <summary>A notification with the same id replaces the one kept before.</summary>
        public void ScheduleNotification(DateTime triggerDateTime, string title, string text, int id, IDictionary<string, string> userData, string notificationProfile, int badgeNumber)
        {
            Store(Scheduled().Where(n => n.id != id).Append(new ReceivedNotification(triggerDateTime, title, text, id)));
            Console.WriteLine("[notification] #" + id + " at " + triggerDateTime.ToString("yyyy-MM-dd HH:mm:ss") + ": " + title + " - " + text);
        }

        public void SetBadge(int bandgeNumber)
        {
            Badge = bandgeNumber;
            Console.WriteLine("[notification] badge " + bandgeNumber);
        }
    }
}
