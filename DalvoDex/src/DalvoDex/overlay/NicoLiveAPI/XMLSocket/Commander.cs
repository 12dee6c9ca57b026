/*
 * Wraps an XMLSocketServer so callers deal in Command objects instead of raw XML strings. Text
 * frames from the server are parsed into XmlDocuments, turned into Commands and handed to
 * onRecvCommand. Accepted clients are forwarded to onAcceptClient. The disconnect handler, client
 * limit and state are read and written straight on the wrapped server.
 */
using System;
using System.Net.Sockets;
using System.Net;
using System.Xml;


namespace DalvoDex.overlay.NicoLiveAPI.XMLSocket
{
    public class Commander
    {
        public String name;
        public XMLSocketServer xmlSocketServer;
        public CommandDelegate onRecvCommand = null;
        public TcpClientDelegate onAcceptClient = null;

        public TcpClientDelegate onDisconnectClient
        {
            get { return xmlSocketServer.onDisconnectClient; }
            set { xmlSocketServer.onDisconnectClient = value; }
        }

        public Int32 MaxClients
        {
            get { return xmlSocketServer.MaxClients; }
            set { xmlSocketServer.MaxClients = value; }
        }

        public ServerState State { get { return xmlSocketServer.State; } }


        public Commander()
        {
            name = "commander";
            xmlSocketServer = new XMLSocketServer();
            // The handlers are attached to this one instance, so assigning a different server to
            // the public field later leaves them on the old one.
            xmlSocketServer.onReceiveData += new XMLSocketMessageDelegate(onRecvXMLSocketData);
            xmlSocketServer.onAcceptClient += new TcpClientDelegate(onAcceptXMLSocketClient);
        }

        public void Send(Command command, Int32 clientNumber)
        {
            xmlSocketServer.Send(command.toXMLString(), clientNumber);
        }

        public void Send(Command command, TcpClient client)
        {
            xmlSocketServer.Send(command.toXMLString(), client);
        }

        public void Broadcast(Command command)
        {
            xmlSocketServer.Broadcast(command.toXMLString());
        }

        public void Listen(IPAddress addr, Int32 port)
        {
            xmlSocketServer.Listen(addr, port);
        }

        public void Close()
        {
            xmlSocketServer.Close();
        }

        private void onRecvXMLSocketData(XMLMessage message)
        {
            XmlDocument xml = new XmlDocument();
            // LoadXml throws on malformed text. This runs on the server's receive thread, so the
            // exception lands in that thread's per-client catch, where it is logged and the
            // remaining frames of that read are not delivered.
            xml.LoadXml(message.data);
            if (onRecvCommand != null)
                onRecvCommand(new Command(xml));
        }

        private void onAcceptXMLSocketClient(TcpClient client)
        {
            if (onAcceptClient != null)
                onAcceptClient(client);
        }
    }
}
