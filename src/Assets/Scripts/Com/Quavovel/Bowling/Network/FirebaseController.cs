using Firebase.Messaging;
using UnityEngine;

namespace Com.Quavovel.Bowling.Network
{
    // Keeps what the push service (Firebase) sends: the device's token, which the game saves on its server.
    public class FirebaseController
    {
        public static string Token { get; private set; }

        public static void OnTokenReceived(object sender, TokenReceivedEventArgs token)
        {
            Token = token.Token;
            Debug.Log("Firebase token received " + Token);
        }

        public static void OnMessageReceived(object sender, MessageReceivedEventArgs e)
        {
            Debug.Log("Firebase message received " + e.Message.MessageId);
        }
    }
}
