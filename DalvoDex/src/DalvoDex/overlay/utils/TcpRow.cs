/*
 * Holds one TCP connection entry as five ints in MIB_TCPROW field order.
 */
namespace DalvoDex.overlay.utils
{
    public struct TcpRow
    {
        //MIB_TCPROW構造
        public int State;
        public int LocalAddr;
        public int LocalPort;
        public int RemoteAddr;
        public int RemotePort;
    }
}
