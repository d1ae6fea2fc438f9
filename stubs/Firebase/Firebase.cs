// Stand-in for Firebase (Firebase, Firebase.Messaging: push notifications): not the vendor's code.
// The game subscribes to the token and message events; no push service runs here, so none is ever raised.
using System;

namespace Firebase.Messaging
{
    public class FirebaseMessage
    {
        public string MessageId;
    }

    public class TokenReceivedEventArgs : EventArgs
    {
        public string Token { get; }
    }

    public class MessageReceivedEventArgs : EventArgs
    {
        public FirebaseMessage Message { get; }
    }

    public static class FirebaseMessaging
    {
        public static event EventHandler<TokenReceivedEventArgs> TokenReceived;
        public static event EventHandler<MessageReceivedEventArgs> MessageReceived;
    }
}
