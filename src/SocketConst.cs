/// <summary>
/// Holds compile-time string constants for socket endpoints, configuration key names, event names
/// and rematch answers; because they are const, the values are copied into any code that uses them,
/// so changing one needs every user rebuilt.
/// </summary>
public class SocketConst
{
    /// <summary>
    /// These three values are key names, not addresses; the actual endpoints are the URLs below.
    /// </summary>
    public const string MULTIPLAYER_HUB_DNS = "MultiplayerHubDns";


    public const string Monitor_DNS = "MonitorDns";

    public const string PUBLIC_DNS = "PublicDns";

    /// <summary>
    /// The query string asks a Socket.IO server for Engine.IO protocol version 4 over the websocket
    /// transport directly, with no polling first.
    /// </summary>
    public const string PROD_MULTIPLAYER_HUB_URL = "ws://hub-prod.example/socket.io/?EIO=4&transport=websocket";
    public const string DEV_MULTIPLAYER_HUB_URL = "ws://hub-dev.example/socket.io/?EIO=4&transport=websocket";

    /// <summary>
    /// This uses the same socket.io query string as the hub URLs, so it expects the same protocol
    /// version.
    /// </summary>
    public const string DEV_MULTIPLAYER_MONITOR_URL = "ws://game-prod.example/socket.io/?EIO=4&transport=websocket";

    /// <summary>
    /// Unlike the other action names, these three are lowercase, and C# string equality is
    /// case-sensitive by default, so the exact casing matters.
    /// </summary>
    public const string ACTION_OPEN = "open";
    public const string ACTION_ERROR = "error";
    public const string ACTION_CLOSE = "close";
    public const string ACTION_LEAVE = "Leave";
    public const string ACTION_JOIN = "Join";
    public const string ACTION_FIND = "Find";
    public const string ACTION_TELL = "Tell";
    public const string ACTION_SHOOT = "Shoot";
    public const string ACTION_BLOCK = "Block";
    public const string ACTION_MOVE = "Move";
    public const string ACTION_Friend_Challenge = "Friend_Challenge";
    public const string ACTION_Friend_Challenge_Accepted = "Friend_Challenge_Accepted";
    public const string ACTION_Friend_Challenge_Rejected = "Friend_Challenge_Rejected";
    public const string ACTION_Friend_Get_Pending_Challenge = "Friend_Get_Pending_Challenge";
    public const string ACTION_Friend_Get_Accepted_Challenge = "Friend_Get_Accepted_Challenge";
    //PWF Action Start
    public const string ACTION_PWF_Challenge = "PWF_Challenge";
    /// <summary>
    /// The value ends in "Accept", not "Accepted" as the name suggests; the value is the string
    /// that is compared or sent.
    /// </summary>
    public const string ACTION_PWF_Challenge_Accepted = "PWF_Challenge_Accept";
    public const string ACTION_PWF_Challenge_Rejected = "PWF_Challenge_Reject";
    public const string ACTION_PWF_Response_Pending_Challenge = "PWF_Response_Pending_Challenge";
    public const string ACTION_PWF_Response_Accepted_Challenge = "PWF_Response_Accepted_Challenge";
    //PWF Action End
    public const string ACTION_Friend_Get_Online_Friends = "Friend_Get_Online_Friends";
    public const string ACTION_Current_Online_Friend = "Current_Online_Friend";
    public const string ACTION_I_AM_ONLINE = "I_AM_ONLINE";
    public const string ACTION_LISTEN = "Listen";
    public const string ACTION_LISTEN_SHOOT = "ListenShoot";
    public const string ACTION_LISTEN_BLOCK = "ListenBlock";
    public const string ACTION_LISTEN_MOVE = "ListenMove";
    public const string ACTION_LISTEN_REMATCH = "ListenRematch";
    /// <summary>
    /// The value has no "Listen" prefix even though the constant name has one.
    /// </summary>
    public const string ACTION_LISTEN_REMATCH_RESPONSE = "RematchResponse";
    /// <summary>
    /// The hub and server variants differ only by the "HUB" prefix, so they stay distinct strings.
    /// </summary>
    public const string ACTION_HUB_CIRCLE_CLOSED = "HUBCircleClosed";
    public const string ACTION_HUB_CIRCLE_FOUND = "HUBCircleFound";
    public const string ACTION_SERVER_CIRCLE_FOUND = "CircleFound";
    public const string ACTION_SERVER_CIRCLE_CLOSED = "CircleClosed";
    public const string ACTION_YOU_LEFT = "YouLeft";
    public const string ACTION_PLAYER_LEFT = "PlayerLeft";
    public const string ACTION_REMATCH = "Rematch";
    public const string ACTION_NEW_PLAYER_JOINED = "NewPlayerJoined";
    public const string ACTION_ALINK_MESSAGE = "AlinkMessage";
    public const string ACTION_ALINK_DISCONNECTED = "AlinkDisconnected";

    public const string REMATCH_TASK_ACCEPT = "accept";
    public const string REMATCH_TASK_DECLINE = "decline";
    /// <summary>
    /// This is a plain http address, unlike the ws socket URLs above.
    /// </summary>
    public const string throwAttributeUrl = "http://testenv.example/b/data";
}
