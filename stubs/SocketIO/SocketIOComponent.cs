// Stand-in for socket.io-unity (SocketIOComponent, SocketIOEvent: the game's socket client): not the vendor's code.
// No network: a connection is in-process. Emits are handed to SocketIOComponent.Server (the game server stand-in's
// socket side) when one is set; what the server pushes comes in through Deliver.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using UnityEngine;

namespace SocketIO
{
    public class SocketIOEvent
    {
        public string name;
        public JSONObject data;

        public SocketIOEvent(string name, JSONObject data = null)
        {
            this.name = name;
            this.data = data;
        }

    }

    // The seam to the game server stand-in (stand-in only): it sees each client connect, emit and close,
    // and answers by calling client.Deliver(event, data).
    public interface ISocketServer
    {
        void Connected(SocketIOComponent client);
        void Received(SocketIOComponent client, string eventName, JSONObject data);
        void Closed(SocketIOComponent client);
    }

    // The connection under the component (the game reads socket.IsConnected).
    public class SocketConnection
    {
        public bool IsConnected { get; internal set; }
    }

    public class SocketIOComponent : MonoBehaviour
    {
        // Stand-in only: the server side that receives every emit; null until the game server stand-in sets it.
        public static ISocketServer Server;

        public string url;
        public float pingTimeout = 60f;
        public SocketConnection socket = new SocketConnection();
        public readonly Dictionary<string, string> headers = new Dictionary<string, string>();
        public Dictionary<string, List<Action<SocketIOEvent>>> handlers = new Dictionary<string, List<Action<SocketIOEvent>>>();

        readonly ConcurrentQueue<SocketIOEvent> incoming = new ConcurrentQueue<SocketIOEvent>();

        public bool IsConnected => socket.IsConnected;

        public void On(string eventName, Action<SocketIOEvent> callback)
        {
            if (!handlers.TryGetValue(eventName, out List<Action<SocketIOEvent>> list))
                handlers[eventName] = list = new List<Action<SocketIOEvent>>();
            list.Add(callback);
        }

        public void SetHeader(string key, string value) { headers[key] = value; }

        public void ConnectWithUrl(string url, string headerKey, string headerValue)
        {
            if (socket.IsConnected) Server?.Closed(this);   // moving to another url: no "close" event
            this.url = url;
            SetHeader(headerKey, headerValue);
            socket.IsConnected = true;
            Deliver("open");
            Server?.Connected(this);
        }

        public void Emit(string eventName, string data) { Emit(eventName, JSONObject.CreateStringObject(data)); }

        public void Emit(string eventName, JSONObject data)
        {
            if (socket.IsConnected) Server?.Received(this, eventName, data);
        }

        public void CloseCurrentConnection() { Close(); }

        public void CloseConnection() { Close(); }

        void Close()
        {
            if (!socket.IsConnected) return;
            socket.IsConnected = false;
            Deliver("close");
            Server?.Closed(this);
        }

        // Stand-in only: an event from the server (any thread); its handlers run in this component's next Update.
        public void Deliver(string eventName, JSONObject data = null)
        {
            incoming.Enqueue(new SocketIOEvent(eventName, data));
        }

        public void Update()
        {
            while (incoming.TryDequeue(out SocketIOEvent e))
            {
                if (!handlers.TryGetValue(e.name, out List<Action<SocketIOEvent>> list)) continue;
                foreach (Action<SocketIOEvent> handler in list.ToArray()) handler(e);
            }
        }
    }
}
