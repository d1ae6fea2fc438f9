using Firebase.Messaging;

namespace Com.Quavovel.Bowling.Network
{
    // Starts listening to the push service (Firebase) for the token and the messages.
    public class FirebaseManager : SingletonFB<FirebaseManager>
    {
        public void CallFirebase()
        {
            FirebaseMessaging.TokenReceived -= FirebaseController.OnTokenReceived;
            FirebaseMessaging.TokenReceived += FirebaseController.OnTokenReceived;
            FirebaseMessaging.MessageReceived -= FirebaseController.OnMessageReceived;
            FirebaseMessaging.MessageReceived += FirebaseController.OnMessageReceived;
        }
    }
}
