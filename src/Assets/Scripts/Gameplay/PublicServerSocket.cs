using SocketIO;

namespace Com.Quavovel.Bowling.Gameplay
{
    // The match's connection (multiplayer hub, then the player server of the circle), on the "Network/SocketIO" prefab
    // beside OnlineMonitorSocket: a second SocketIOComponent so that both connections can be open at once.
    public class PublicServerSocket : SocketIOComponent
    {
    }
}
