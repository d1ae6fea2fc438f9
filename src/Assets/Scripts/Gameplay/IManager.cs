namespace com.quavovel.util
{
    // Marks the game's manager components (SocketManager is one).
    public interface IManager
    {
    }
}
