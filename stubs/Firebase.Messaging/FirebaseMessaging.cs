// Stand-in of Firebase messaging, which is not served here and whose push service can't be
// reached: a subscription to a topic is shown on the text screen.
using System;

namespace Firebase.Messaging
{
    public class FirebaseMessaging
    {
        public static FirebaseMessaging Instance { get; } = new FirebaseMessaging();

        public void SubscribeToTopic(string topic) => Console.WriteLine($"[Firebase] iscritto al topic {topic}");
    }
}
