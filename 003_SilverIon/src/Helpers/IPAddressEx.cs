/*
 * Extends IPAddress with IPv4 range tests and ordering by treating each address as a 32-bit
 * unsigned number in network byte order. Static reference addresses are built once through Parse.
 * The range properties compare the instance with them using the overloaded operators, and the
 * single-address checks use the overridden Equals. SwapBytes reverses the network-order bytes so
 * that BitConverter on a little-endian platform reads the big-endian value. ConvertToUInt and
 * ConvertToBytes do the same conversion with shifts for the increment operator.
 */
using System;
using System.Net;


namespace SilverIon.Helpers
{
    public class IPAddressEx : IPAddress
    {
        //
        // Private member definitions
        //
        private static IPAddressEx s_UnicastStart = IPAddressEx.Parse("1.0.0.0");
        private static IPAddressEx s_UnicastEnd = IPAddressEx.Parse("223.255.255.255");

        private static IPAddressEx s_MulticastStart = IPAddressEx.Parse("224.0.0.0");
        private static IPAddressEx s_MulticastEnd = IPAddressEx.Parse("239.255.255.255");

        /// <summary>
        /// Same value as s_MulticastStart, but used for the exact-match check rather than the range
        /// test.
        /// </summary>
        private static IPAddressEx s_MulticastBaseAddress = IPAddressEx.Parse("224.0.0.0");
        private static IPAddressEx s_MulticastAllSystems = IPAddressEx.Parse("224.0.0.1");
        private static IPAddressEx s_MulticastAllRouters = IPAddressEx.Parse("224.0.0.2");
        private static IPAddressEx s_MulticastIGMP = IPAddressEx.Parse("224.0.0.22");

        private static IPAddressEx s_LinkLocalStart = IPAddressEx.Parse("169.254.0.0");
        private static IPAddressEx s_LinkLocalEnd = IPAddressEx.Parse("169.254.255.255");

        private static IPAddressEx s_LoopbackStart = IPAddressEx.Parse("127.0.0.1");
        private static IPAddressEx s_LoopbackEnd = IPAddressEx.Parse("127.255.255.255");

        private static IPAddressEx s_Wildcard = IPAddressEx.Parse("0.0.0.0");
        private static IPAddressEx s_Broadcast = IPAddressEx.Parse("255.255.255.255");


        /// <summary>
        /// The byte array is handed to the IPAddress base constructor, which decides from its
        /// length what kind of address it is.
        /// </summary>
        public IPAddressEx(byte[] address) : base(address) { }

        //
        // Properties
        //
        public bool IsIPv4Wildcard
        {
            get
            {
                // Uses the overridden Equals, which compares the 32-bit numeric values.
                return this.Equals(s_Wildcard);
            }
        }

        public bool IsIPv4Loopback
        {
            get
            {
                // Both bounds are inclusive, as in every range property below.
                return (this >= s_LoopbackStart && this <= s_LoopbackEnd);
            }
        }
        
        public bool IsIPv4GlobalBroadcast
        {
            get
            {
                return this.Equals(s_Broadcast);
            }
        }

        public bool IsIPv4Unicast
        {
            get
            {
                return (this >= s_UnicastStart && this <= s_UnicastEnd);
            }
        }

        public bool IsIPv4Multicast
        {
            get
            {
                return (this >= s_MulticastStart && this <= s_MulticastEnd);
            }
        }

        public bool IsIPv4Linklocal
        {
            get
            {
                return (this >= s_LinkLocalStart && this <= s_LinkLocalEnd);
            }
        }

        public bool IsMulticastIPv4BaseAddress
        {
            get
            {
                return this.Equals(s_MulticastBaseAddress);
            }
        }

        public bool IsMulticastIPv4AllSystems
        {
            get
            {
                return this.Equals(s_MulticastAllSystems);
            }
        }

        public bool IsMulticastIPv4AllRouters
        {
            get
            {
                return this.Equals(s_MulticastAllRouters);
            }
        }

        public bool IsMulticastIPv4IGMP
        {
            get
            {
                return this.Equals(s_MulticastIGMP);
            }
        }

        //
        // Methods
        //
        public override bool Equals(object comparand)
        {
            // The cast comes before the null check; a null comparand casts to null and returns
            // false, but a non-IPAddress argument throws InvalidCastException.
            IPAddress address2 = (IPAddress)comparand;

            if (comparand == null)
            {
                return false;
            }

            byte[] b1 = SwapBytes(this.GetAddressBytes());	// need to swap before conversion
            byte[] b2 = SwapBytes(address2.GetAddressBytes());

            uint i1 = BitConverter.ToUInt32(b1, 0);
            uint i2 = BitConverter.ToUInt32(b2, 0);

            return (i1 == i2);
        }

        /// <summary>
        /// Delegates to IPAddress.Parse, which throws on invalid text, and then copies the bytes
        /// into a new IPAddressEx.
        /// </summary>
        public static IPAddressEx Parse(String sAddr)
        {
            IPAddress ipAddr = IPAddress.Parse(sAddr);
            IPAddressEx ipAddrEx = new IPAddressEx(ipAddr.GetAddressBytes());

            return ipAddrEx;
        }

        /// <summary>
        /// Returns null instead of a bool on invalid input, so callers check the result for null.
        /// </summary>
        public static IPAddressEx TryParse(String addr)
        {
            IPAddress ipAddr;
            if (!IPAddress.TryParse(addr, out ipAddr))
            {
                return null;
            }

            IPAddressEx ipAddrEx = new IPAddressEx(ipAddr.GetAddressBytes());

            return ipAddrEx;
        }

        public static IPAddressEx operator ++(IPAddressEx ipAddr)
        {
            uint uiAddr = ConvertToUInt(ipAddr.GetAddressBytes());	// beware: endianess
            uiAddr = uiAddr + 1;
            IPAddressEx ipAddrPlusOne = new IPAddressEx(ConvertToBytes(uiAddr));

            return ipAddrPlusOne;
        }

        public static bool operator >(IPAddressEx ipAddr1, IPAddressEx ipAddr2)
        {
            byte[] b1 = SwapBytes(ipAddr1.GetAddressBytes());	// need to swap before conversion
            byte[] b2 = SwapBytes(ipAddr2.GetAddressBytes());

            uint i1 = BitConverter.ToUInt32(b1, 0);
            uint i2 = BitConverter.ToUInt32(b2, 0);

            return (i1 > i2);
        }

        public static bool operator >=(IPAddressEx ipAddr1, IPAddressEx ipAddr2)
        {
            byte[] b1 = SwapBytes(ipAddr1.GetAddressBytes());	// need to swap before conversion
            byte[] b2 = SwapBytes(ipAddr2.GetAddressBytes());

            uint i1 = BitConverter.ToUInt32(b1, 0);
            uint i2 = BitConverter.ToUInt32(b2, 0);

            return (i1 >= i2);
        }

        public static bool operator <(IPAddressEx ipAddr1, IPAddressEx ipAddr2)
        {
            byte[] b1 = SwapBytes(ipAddr1.GetAddressBytes());	// need to swap before conversion
            byte[] b2 = SwapBytes(ipAddr2.GetAddressBytes());

            uint i1 = BitConverter.ToUInt32(b1, 0);
            uint i2 = BitConverter.ToUInt32(b2, 0);

            return (i1 < i2);
        }

        public static bool operator <=(IPAddressEx ipAddr1, IPAddressEx ipAddr2)
        {
            byte[] b1 = SwapBytes(ipAddr1.GetAddressBytes());	// need to swap before conversion
            byte[] b2 = SwapBytes(ipAddr2.GetAddressBytes());

            uint i1 = BitConverter.ToUInt32(b1, 0);
            uint i2 = BitConverter.ToUInt32(b2, 0);

            return (i1 <= i2);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        //
        // Helpers
        //
        private static byte[] SwapBytes(byte[] b)
        {
            // Returns a new reversed array and leaves the input untouched.
            byte[] tmp = new byte[b.Length];

            for (int i = 0; i < tmp.Length; i++)
            {
                tmp[i] = b[tmp.Length - 1 - i];
            }

            return tmp;
        }

        /// <summary>
        /// Writes the most significant byte first, which is network order. For example, 0x0A000100
        /// gives [10,0,1,0].
        /// </summary>
        private static byte[] ConvertToBytes(UInt32 uAddr)
        {
            byte[] bAddr = new byte[4];

            bAddr[0] = (byte)(uAddr >> 24);
            bAddr[1] = (byte)(uAddr >> 16);
            bAddr[2] = (byte)(uAddr >> 8);
            bAddr[3] = (byte)(uAddr);

            return bAddr;
        }

        private static UInt32 ConvertToUInt(byte[] bAddr)
        {
            UInt32 uiAddr;

            // The inverse of ConvertToBytes; it reads only the first four bytes.
            uiAddr = 0 | ((UInt32)bAddr[0] << 24) | ((UInt32)bAddr[1] << 16) | ((UInt32)bAddr[2] << 8) | bAddr[3];

            return uiAddr;
        }
    }
}
