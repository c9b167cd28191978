/*
 * Opens or closes ports and programs in the Windows Firewall current profile through the HNetCfg
 * COM objects. Each public method creates its own firewall manager and reaches the current profile
 * through its local policy. It then adds or removes an open-port or authorized-application entry
 * in that profile. Every method catches any exception and reports success as a bool: true when no
 * exception was thrown, false otherwise.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NetFwTypeLib;

namespace FirewallManager
{
    /// <summary>
    /// Holds no state of its own, so the methods are independent and can be called in any order.
    /// </summary>
    public class FireWallCtl
    {
        /// <summary>
        /// 向防火墙添加一个新的端口；并允许它穿过防火墙
        /// </summary>
        /// <param name="name">防火墙规则名称</param>
        /// <param name="port">要打开的端口</param>
        /// <param name="protocol">要打开的端口的协议</param>
        /// <returns>端口是否成功通过防火墙</returns>
        public bool AddPassPorts(string name, int port, string protocol)
        {
            try
            {                
                // The manager is the entry point to the current profile; its GloballyOpenPorts
                // collection is read and changed below.
                INetFwMgr firewallPolicy = (INetFwMgr)Activator.CreateInstance(Type.GetTypeFromProgID("HNetCfg.FwMgr"));

                
                INetFwOpenPort firewallPort = (INetFwOpenPort)Activator.CreateInstance(Type.GetTypeFromProgID("HNetCfg.FwOpenPort"));

                firewallPort.Name = name;
                firewallPort.Port = port;
                // Only "TCP", in any letter case, selects TCP; any other text, such as "udp" or
                // "Tcp6", falls through to UDP. A null protocol throws here, and the catch returns
                // false.
                if (protocol.ToUpper() =="TCP")
                {
                    firewallPort.Protocol = NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_TCP;
                }
                else
                {
                    firewallPort.Protocol = NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_UDP;
                }
                
                // The rule applies to all remote addresses and is switched on as soon as it is
                // added.
                firewallPort.Scope = NET_FW_SCOPE_.NET_FW_SCOPE_ALL;
                firewallPort.Enabled = true;

                bool exist = false;

                // Scans the existing open ports for this entry; a match sets exist and stops the
                // scan, so the Add below is skipped.
                foreach (INetFwOpenPort fPort in firewallPolicy.LocalPolicy.CurrentProfile.GloballyOpenPorts)
                {
                    Console.WriteLine(fPort.Name);
                    if (firewallPort == fPort)
                    {
                        exist = true;
                        break;
                    }
                }

                if (!exist)
                {
                    firewallPolicy.LocalPolicy.CurrentProfile.GloballyOpenPorts.Add(firewallPort);
                }

                // True means only that no call threw, not that a new entry was added.
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 删除以前通过防火墙的端口 
        /// </summary>
        /// <param name="port">要禁止的端口号</param>
        /// <param name="protocol">要禁止的协议</param>
        /// <returns>端口是否成功禁止</returns>
        public bool DelPassPorts(int port, string protocol)
        {
            try
            {
                INetFwMgr firewallPolicy = (INetFwMgr)Activator.CreateInstance(Type.GetTypeFromProgID("HNetCfg.FwMgr"));

                // Unlike AddPassPorts, a null protocol does not throw here: string.Equals returns
                // false, so the UDP entry for the port is removed.
                if (string.Equals(protocol, "TCP", StringComparison.OrdinalIgnoreCase))
                {
                    // Entries are removed by port and protocol alone; the rule name is not needed.
                    firewallPolicy.LocalPolicy.CurrentProfile.GloballyOpenPorts.Remove(port,
                         NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_TCP);
                }
                else
                {
                    firewallPolicy.LocalPolicy.CurrentProfile.GloballyOpenPorts.Remove(port,
                         NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_UDP);
                }
                return true;
            }
            catch (Exception)
            {   
                return false;
            }
        }

        /// <summary>
        /// 向防火墙添加一个应用程序并通过防火墙
        /// </summary>
        /// <param name="name">防火墙规则名称</param>
        /// <param name="executablePath">应用程序的路径</param>
        /// <returns>程序是否成功通过防火墙</returns>
        public bool AddPassProgram(string name, string executablePath)
        {
            try
            {
                INetFwMgr firewallPolicy = (INetFwMgr)Activator.CreateInstance(Type.GetTypeFromProgID("HNetCfg.FwMgr"));
             
                INetFwAuthorizedApplication firewallApplication =
                    (INetFwAuthorizedApplication)Activator.CreateInstance(Type.GetTypeFromProgID("HNetCfg.FwAuthorizedApplication"));

                firewallApplication.Name = name;
                // The executable path is what identifies the entry; DeletePassProgram removes by
                // this same path.
                firewallApplication.ProcessImageFileName = executablePath;
                firewallApplication.Enabled = true;
                
                firewallPolicy.LocalPolicy.CurrentProfile.AuthorizedApplications.Add(firewallApplication);

                
                bool exist = false;

                
                // Scans the authorized applications for this entry; a match sets exist, and the
                // Add below is then skipped.
                foreach (INetFwAuthorizedApplication fwApp in firewallPolicy.LocalPolicy.CurrentProfile.AuthorizedApplications)
                {
                    if (firewallApplication == fwApp)
                    {
                        exist = true;
                        break;
                    }
                }

                if (!exist)
                {
                    firewallPolicy.LocalPolicy.CurrentProfile.AuthorizedApplications.Add(firewallApplication);
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 删除以前通过防火墙的应用程序
        /// </summary>
        /// <param name="executablePath">应用程序的路径</param>
        /// <returns>程序是否禁止通过防火墙</returns>
        public bool DeletePassProgram(string executablePath)
        {
            try
            {
                INetFwMgr firewallPolicy = (INetFwMgr)Activator.CreateInstance(Type.GetTypeFromProgID("HNetCfg.FwMgr"));

                
                // Removal is keyed only by executablePath, so the path should match the one given
                // to AddPassProgram.
                firewallPolicy.LocalPolicy.CurrentProfile.AuthorizedApplications.Remove(executablePath);

                return true;
            }
            catch (Exception)
            {
                
                // Any failure from creating the manager or from the removal is reported only as
                // false, with no detail kept.
                return false;
            }
        }
    }
}
