using SocketIO;

namespace Com.Quavovel.Bowling.Gameplay
{
    // The online monitor's connection (friends online, friend challenges), on the "Network/SocketIO" prefab
    // beside PublicServerSocket.
    public class OnlineMonitorSocket : SocketIOComponent
    {
    }
}
