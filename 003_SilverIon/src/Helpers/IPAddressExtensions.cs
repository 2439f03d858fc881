/*
 * Subnet helpers for IPAddress. A network address is the bytewise AND of an address and its mask,
 * and two addresses share a subnet when their network addresses are equal.
 */
using System;
using System.Net;


namespace SilverIon.Helpers
{
    public static class IPAddressExtensions
    {
        public static IPAddress GetNetworkAddress(this IPAddress address, IPAddress subnetMask)
        {
            byte[] ipAdressBytes = address.GetAddressBytes();
            byte[] subnetMaskBytes = subnetMask.GetAddressBytes();

            // Mixing IPv4 and IPv6 values gives arrays of different lengths, so it throws.
            if (ipAdressBytes.Length != subnetMaskBytes.Length)
                throw new ArgumentException("Lengths of IP address and subnet mask do not match.");

            byte[] networkAddressBytes = new byte[ipAdressBytes.Length];
            for (int i = 0; i < networkAddressBytes.Length; i++)
            {
                networkAddressBytes[i] = (byte)(ipAdressBytes[i] & (subnetMaskBytes[i]));
            }

            return new IPAddress(networkAddressBytes);
        }

        /// <summary>
        /// The extended instance is address2 and is compared with the address argument under the
        /// same mask.
        /// </summary>
        public static bool IsInSameSubnet(this IPAddress address2, IPAddress address, IPAddress subnetMask)
        {
            IPAddress network1 = address.GetNetworkAddress(subnetMask);
            IPAddress network2 = address2.GetNetworkAddress(subnetMask);

            // IPAddress.Equals compares the resulting network addresses.
            return network1.Equals(network2);
        }
    }
}
