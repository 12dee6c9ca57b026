/*
 * Declares callback signatures taking an XML message, nothing, a command, or a TcpClient.
 */
namespace DalvoDex.overlay.NicoLiveAPI.XMLSocket
{
    public delegate void XMLSocketMessageDelegate(XMLMessage message);

    public delegate void VoidDelegate();

    public delegate void CommandDelegate(Command command);

    public delegate void TcpClientDelegate(System.Net.Sockets.TcpClient client);
}
