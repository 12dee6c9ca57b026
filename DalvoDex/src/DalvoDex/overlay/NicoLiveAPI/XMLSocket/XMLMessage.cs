/*
 * Pairs one received message string with the connection it came from, either a TcpClient or a
 * Socket; whichever the constructor did not set stays null.
 */
using System;
using System.Net.Sockets;


namespace DalvoDex.overlay.NicoLiveAPI.XMLSocket
{
    public class XMLMessage
    {
        public String data;
        public TcpClient client;
        public Socket socket;

        public XMLMessage(String data, TcpClient client)
        {
            this.data = data;
            this.client = client;
        }

        public XMLMessage(String data, Socket socket)
        {
            this.data = data;
            this.socket = socket;
        }
    }
}
