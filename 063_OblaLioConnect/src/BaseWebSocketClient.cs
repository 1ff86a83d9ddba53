using System;
using System.Diagnostics;
using WebSocket4Net;

namespace OblaLio.Connect
{
    /// <summary>
    /// Turns the events of a WebSocket4Net socket into the calls a client overrides: an opened
    /// socket calls OnOpen, a text message OnReceiveMessage(string) and a binary message
    /// OnReceiveMessage(byte[]).
    /// </summary>
    public abstract class BaseWebSocketClient
    {
        protected abstract void OnOpen();

        protected abstract void OnReceiveMessage(string message);

        protected abstract void OnReceiveMessage(byte[] data);

        protected void webSocketClient_Opened(object sender, EventArgs e)
        {
            OnOpen();
        }

        protected void webSocketClient_MessageReceived(object sender, MessageReceivedEventArgs e)
        {
            OnReceiveMessage(e.Message);
        }

        protected void webSocketClient_DataReceived(object sender, WebSocket4Net.DataReceivedEventArgs e)
        {
            OnReceiveMessage(e.Data);
        }

        /// <summary>
        /// A socket error is only traced.
        /// </summary>
        protected void webSocketClient_Error(object sender, SuperSocket.ClientEngine.ErrorEventArgs e)
        {
            Trace.WriteLine(e.Exception.Message);
        }

        /// <summary>
        /// A close by the other side is only traced.
        /// </summary>
        protected void webSocketClient_Closed(object sender, EventArgs e)
        {
            Trace.WriteLine("Web socket closed");
        }
    }
}
