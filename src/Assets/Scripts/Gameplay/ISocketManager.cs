namespace Com.Quavovel.Bowling.Gameplay
{
    // Marks the socket manager of the online match (SocketManager).
    public interface ISocketManager
    {
    }
}
