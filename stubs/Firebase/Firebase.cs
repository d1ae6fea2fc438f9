// Stand-in for Firebase (Firebase, Firebase.Messaging: push notifications): not the vendor's code.
// No token or message arrives by itself: only when a test or the host calls FirebaseMessaging.DeliverToken/DeliverMessage.
using System;
using System.Collections.Generic;

namespace Firebase
{
    public class FirebaseApp
    {
        public static FirebaseApp DefaultInstance { get; } = new FirebaseApp();
    }
}

namespace Firebase.Messaging
{
    public class FirebaseMessage
    {
        public string MessageId;
        public IDictionary<string, string> Data = new Dictionary<string, string>();
    }

    public class TokenReceivedEventArgs : EventArgs
    {
        public TokenReceivedEventArgs(string token) { Token = token; }
        public string Token { get; }
    }

    public class MessageReceivedEventArgs : EventArgs
    {
        public MessageReceivedEventArgs(FirebaseMessage message) { Message = message; }
        public FirebaseMessage Message { get; }
    }

    public static class FirebaseMessaging
    {
        public static event EventHandler<TokenReceivedEventArgs> TokenReceived;
        public static event EventHandler<MessageReceivedEventArgs> MessageReceived;

        // Stand-in only: what the push service would send.
        public static void DeliverToken(string token) =>
            TokenReceived?.Invoke(null, new TokenReceivedEventArgs(token));

        public static void DeliverMessage(FirebaseMessage message) =>
            MessageReceived?.Invoke(null, new MessageReceivedEventArgs(message));
    }
}
