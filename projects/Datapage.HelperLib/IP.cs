/*
 * Looks up a host's hardware address by ARP, checks whether it answers a hand-built ICMP echo sent
 * over a raw socket, and resolves its host name. The constructor stores the target, runs
 * GetMacAddress, and parses the target into hostPoint, which PingPass sends to. PingPass and the
 * ReceiveICMPData thread it starts share socket, startTime, sentPacket, timeConsume and
 * PingSucess. The sender records the start tick and the packet; the receiver sets the elapsed time
 * and the success flag that PingPass then reads.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    public class IP
    {

        /// <summary>
        /// Windows IP Helper ARP lookup; it fills mac with up to length bytes of the hardware
        /// address.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("Iphlpapi.dll", EntryPoint = "SendARP")]
        private static extern int SendARP(int dest, int host, ref long mac, ref int length);

        /// <summary>
        /// Converts a dotted IPv4 string into the 32-bit network-order value that SendARP takes.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("Ws2_32.dll", EntryPoint = "inet_addr")]
        private static extern int inet_addr(string ip);

        private string ipAddress;
        private string myIpAddress;
        private string macAddress;
        private string hostName;
        private bool canPing;
        private Socket socket;
        private int timeConsume;
        private bool PingSucess;
        private IPAddress hostIPAddress;
        private IPAddress clientIPAddress;
        private EndPoint hostPoint;
        private EndPoint clientPoint;
        private int startTime;
        private Thread ReceivePing;
        private int nBytes=-1;
        /// <summary>
        /// 256 bytes holds an IP header of up to 60 bytes plus the 40-byte echo message.
        /// </summary>
        private byte[] ReceiveData = new byte[256];
        private byte[] sentPacket;
        /// <summary>
        /// The same three-second limit serves as the socket receive timeout and as the Join wait in
        /// PingPass.
        /// </summary>
        private static System.TimeSpan waitTime = new System.TimeSpan(0, 0, 0, 3);


        public IP() : this("192.168.1.254")
        {
        }
        /// <summary>
        /// The ARP lookup runs before the address is parsed, so an unparsable string reaches
        /// IPAddress.Parse and throws FormatException only after SendARP was attempted.
        /// </summary>
        public IP(string IPAddress)
        {
            ipAddress = IPAddress;
            myIpAddress = "192.168.1.104";

            GetMacAddress();

            hostIPAddress = System.Net.IPAddress.Parse(ipAddress);
            clientIPAddress = System.Net.IPAddress.Parse(myIpAddress);

            hostPoint = new IPEndPoint(hostIPAddress, 0);
            clientPoint = new IPEndPoint(clientIPAddress, 0);
        }

        public IP(System.Net.IPAddress IPAddress) : this(IPAddress.ToString())
        {
        }

        public IP(System.Net.IPHostEntry IPAddress) : this(IPAddress.AddressList[0].ToString())
        {
        }

        /// <summary>
        /// SendARP writes the MAC bytes into the low bytes of MacAddr. On a little-endian machine
        /// the first octet is the lowest byte and shows up as the last two hex digits, so the pairs
        /// are taken from the end of the string backwards.
        /// </summary>
        public void GetMacAddress()
        {

            int IpAddr = 0;
            long MacAddr = 0;
            int MacAddrLength = 6;

            IpAddr = inet_addr(ipAddress);

            try
            {
                SendARP(IpAddr, 0, ref MacAddr, ref MacAddrLength);
            }
            catch
            {
                // Exceptions from loading or calling the native function are replaced by a generic
                // Exception.
                throw new Exception("Mac Address Error!");
            }

            string MacStrigmm =MacAddr.ToString("X4");


            // "X4" only guarantees four digits, so a result counts only when its hex form has
            // exactly 12 digits; anything else stores the all-zero placeholder and clears canPing.
            if (MacStrigmm != "0000" && MacStrigmm.Length == 12)
            {
                string a1 = MacStrigmm.Substring(MacStrigmm.Length - 2, 2);
                string a2 = MacStrigmm.Substring(MacStrigmm.Length - 4, 2);
                string a3 = MacStrigmm.Substring(MacStrigmm.Length - 6, 2);
                string a4 = MacStrigmm.Substring(MacStrigmm.Length - 8, 2);
                string a5 = MacStrigmm.Substring(MacStrigmm.Length - 10, 2);
                string a6 = MacStrigmm.Substring(MacStrigmm.Length - 12, 2);
                macAddress = a1 + @"-" + a2 + @"-" + a3 + @"-" + a4 + @"-" + a5 + @"-" + a6;

                canPing = true;
            }
            else
            {
                macAddress = "00-00-00-00-00-00";
                canPing = false;
            }

        }

        /// <summary>
        /// Sends up to PingTime echo requests, stops at the first valid reply, and returns whether
        /// one arrived; SendReceiveTime gets the milliseconds measured by ReceiveICMPData. The
        /// packet and its checksum are built once and reused for every attempt.
        /// </summary>
        public bool PingPass(int PingTime,int PingDelay,out int SendReceiveTime)
        {
            socket = new Socket(AddressFamily.InterNetwork, SocketType.Raw, ProtocolType.Icmp);
            socket.ReceiveTimeout = (int)waitTime.TotalMilliseconds;
            PingSucess = false;
            int DataSize = 32;


            //ICMP包大小为发送数据报大小+协议头长度
            int nBytes = DataSize + 8;

            IcmpPacket objPacket = new IcmpPacket(8, 0, 0, 45, 0, DataSize);

            //分配Buff
            byte[] sbuff = new byte[nBytes];

            //将类转换为Byte[]
            int offset = objPacket.ConvertToByte(sbuff);

            // The checksum is summed over 16-bit words, so the byte count is rounded up to whole
            // words: 40 bytes give 20 words.
            int BuffSize = Convert.ToInt32(Math.Ceiling((double)offset / 2));

            //转换为ushort[]
            ushort[] uiSendBuff = new ushort[BuffSize];

            offset = 0;
            for (int i = 0; i < BuffSize; i++)
            {
                uiSendBuff[i] = BitConverter.ToUInt16(sbuff, offset);
                offset += 2;
            }

            //校验方法
            objPacket.CheckSum = IcmpPacket.SumOfCheck(uiSendBuff);

            //再次对前面的TypeCode校验码进行转换
            byte[] sSendBuff = new byte[nBytes];
            // Serialized again so the buffer carries the computed checksum; sentPacket keeps this
            // copy so ReceiveICMPData can compare the identifier bytes.
            offset = objPacket.ConvertToByte(sSendBuff);
            sentPacket = sSendBuff;


            for (int j = 0; j < PingTime; j++)
            {
                startTime = System.Environment.TickCount;

                socket.SendTo(sSendBuff, nBytes, SocketFlags.None, hostPoint);

                // A fresh receive thread for each attempt; it blocks in ReceiveFrom until a packet
                // arrives or the three-second socket timeout fires.
                ReceivePing = new Thread(new ThreadStart(ReceiveICMPData));

                while (timeConsume < PingDelay || (!PingSucess || (ReceivePing.ThreadState == ThreadState.Aborted)))
                {
                    if (ReceivePing.ThreadState == ThreadState.Unstarted)
                    {
                        ReceivePing.Start();
                    }
                    // Join returns true once the receiver has finished, whether or not it
                    // succeeded, which ends the wait for this attempt; a timed-out Join keeps the
                    // loop going.
                    if (ReceivePing.Join(waitTime))
                    {
                        break;
                    }


                }


                if (PingSucess == true)
                {
                    break;
                }

            }

            socket.Close();

            SendReceiveTime = timeConsume;

            // The ping result overwrites canPing, which GetMacAddress had set from the ARP lookup.
            canPing = PingSucess;

            return PingSucess;

        }

        /// <summary>
        /// Reads one datagram, records the elapsed ticks, and sets PingSucess only if the datagram
        /// answers this packet. A SocketException, including the receive timeout, returns without
        /// touching timeConsume or PingSucess.
        /// </summary>
        public void ReceiveICMPData()
        {
            //读取数据
            try
            {
                nBytes = socket.ReceiveFrom(ReceiveData, 256, SocketFlags.None, ref clientPoint);
            }
            catch (SocketException)
            {
                return;
            }
            timeConsume = System.Environment.TickCount - startTime;

            // The low nibble of the first byte is the IP header length in 32-bit words: the usual
            // 0x45 gives 5 × 4 = 20, so the ICMP message starts at offset 20.
            int headerLength = (ReceiveData[0] & 0x0F) * 4;
            // Accepts the datagram only if it holds a full ICMP header, came from the target, has
            // type 0 (echo reply), and carries the request's identifier in bytes 4 and 5.
            if (nBytes >= headerLength + 8
                && ((IPEndPoint)clientPoint).Address.Equals(hostIPAddress)
                && ReceiveData[headerLength] == 0
                && ReceiveData[headerLength + 4] == sentPacket[4]
                && ReceiveData[headerLength + 5] == sentPacket[5])
            {
                PingSucess = true;
            }
        }

        /// <summary>
        /// Reverse DNS lookup of ipAddress; on any failure it stores and returns the fixed message
        /// instead of throwing, and HostName returns that value afterwards.
        /// </summary>
        public string GetHostName()
        {
            try
            {
                System.Net.IPHostEntry ipHostEntry = System.Net.Dns.GetHostByAddress(ipAddress);
                hostName = ipHostEntry.HostName;
            }
            catch
            {
                hostName = "Cannot get host name!";
            }

            return hostName;
        }
        public string IpAddress
        {
            get
            {
                return ipAddress;
            }
            // Affects only later GetMacAddress and GetHostName calls; hostPoint, the ping target,
            // stays the address parsed in the constructor.
            set
            {
                ipAddress = value;
            }
        }
        public string MyIpAddress
        {
            get
            {
                return myIpAddress;
            }
        }
        public string MacAddress
        {
            get
            {
                return macAddress;
            }
        }

        /// <summary>
        /// Null until GetHostName has run.
        /// </summary>
        public string HostName
        {
            get
            {
                return hostName;
            }
        }

        public bool CanPing
        {
            get
            {
                return canPing;
            }
        }

    }
}
