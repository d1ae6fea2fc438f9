namespace Com.Quavovel.Bowling.Gameplay
{
    // What a socket manager does for the online match: connect to a server by its type, tell it something, leave it.
    public interface ISocketManager
    {
        void createSocketConnection(string socketType);
        void disconnectSocketConnection(string socketType);
        void sendMessage(string socketType, string action, string data);
        bool isConnectedToSocket(string socketType);
    }
}
