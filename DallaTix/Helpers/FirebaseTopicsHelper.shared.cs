/*
 * Declares one operation that subscribes to a topic named by a string.
 */
using DallaTix.Preferences;
using Xamarin.Forms;

namespace DallaTix.Helpers
{
    public interface IFirebaseTopics
    {
        void Subscribe(string topic);
    }
}
