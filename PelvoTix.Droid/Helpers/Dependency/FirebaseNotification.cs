/*
 * Android implementation of IPushNotification that returns the current Firebase instance ID token.
 */
using PelvoTix.Interfaces;
using Firebase.Iid;

namespace PelvoTix.Droid.Helpers.Dependency
{
    public class FirebaseNotification : IPushNotification
    {      
        public string GetToken()
        {
            return FirebaseInstanceId.Instance.Token;
        }
    }
}
