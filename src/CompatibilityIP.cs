/*
 * Works out which address and address family a socket should use for a server host. GetIpType asks
 * GetIPv6 for a string of the form host&&type and splits it. It then either uses the returned host
 * as an IPv6 address or resolves the name through DNS and takes the first result. If any step
 * throws, it logs the error and returns false.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using UnityEngine;


public class CompatibilityIP 
{

    [DllImport ("__Internal")]
    private static extern string getIPv6(string host,string port) ;
    
    /// <summary>
    /// Answers with the ipv4 tag for every host, so GetIpType takes the DNS branch each time.
    /// </summary>
    private static string GetIPv6(string host,string port){
        return host + "&&ipv4";
    }
    
    public static bool GetIpType( String serverIp , String serverPort, out string newServerIp, out System.Net.Sockets.AddressFamily newServerAddressFamily ){
            newServerAddressFamily = AddressFamily.InterNetwork;
            newServerIp = serverIp;
            
            bool ret = true;
            try
            {
                string hostInfo = GetIPv6(serverIp, serverPort);
                if (string.IsNullOrEmpty(hostInfo) == false)
                {

                    // A host name followed by "&&ipv4" splits into the host and "ipv4". A string
                    // with no "&&" yields one element and leaves the defaults set above.
                    string[] array = System.Text.RegularExpressions.Regex.Split(hostInfo, "&&");
                    if (array.Length >= 2)
                    {
                        string type = array[1];
                        // 判断生成环境和测试环境是不是ipv6
                        if (type == "ipv6")
                        {
                            newServerIp = array[0];
                            newServerAddressFamily = AddressFamily.InterNetworkV6;
                        }
                        else if (type == "ipv4")
                        {
                            // Only the first AddressList entry is used, and its own family, not
                            // the tag, chooses between InterNetwork and InterNetworkV6.
                            IPHostEntry addrInfo = Dns.GetHostEntry(serverIp);
                            newServerIp = addrInfo.AddressList[0].ToString();
                            if (addrInfo.AddressList[0].AddressFamily == AddressFamily.InterNetworkV6)
                            {
                                newServerAddressFamily = AddressFamily.InterNetworkV6;
                            }
                            else
                            {
                                newServerAddressFamily = AddressFamily.InterNetwork;
                            }
                        }
                    }

                }

            }
            catch (System.Exception ex)
            {
                // A DNS failure or an empty AddressList ends here before newServerIp is
                // reassigned, so callers see the input host with the IPv4 family.
                ret = false;
                Debug.LogError(ex.Message);
            }
            return ret;
        
    }
}
