using DallaTix.Droid.Helpers;
using DallaTix.Helpers;
using Firebase.Messaging;
using Xamarin.Forms;

[assembly: Dependency(typeof(FirebaseTopics))]
namespace DallaTix.Droid.Helpers
{
    /// <summary>
    /// Subscribes the device to a push topic through Firebase messaging.
    /// </summary>
    public class FirebaseTopics : IFirebaseTopics
    {
        public void Subscribe(string topic)
        {
            FirebaseMessaging.Instance.SubscribeToTopic(topic);
        }
    }
}
