// 替身（stand-in）：Windows 防火墙类型库 NetFwTypeLib 的替身，只含 FireWallCtl.cs 用到的接口和枚举，
// 使项目在 Windows 之外也能编译。没有实现它们的类：对象只能由 Windows 的 COM 按 ProgID 创建。
using System.Collections;

namespace NetFwTypeLib
{
    /// <summary>
    /// IP 协议（值为 IP 协议号）
    /// </summary>
    public enum NET_FW_IP_PROTOCOL_
    {
        NET_FW_IP_PROTOCOL_TCP = 6,
        NET_FW_IP_PROTOCOL_UDP = 17
    }

    /// <summary>
    /// 端口或程序对哪些地址开放
    /// </summary>
    public enum NET_FW_SCOPE_
    {
        /// <summary>
        /// The real Windows enum also has local-subnet (1) and custom (2) scopes; this stub
        /// declares only the all-addresses value.
        /// </summary>
        NET_FW_SCOPE_ALL = 0
    }

    public interface INetFwMgr
    {
        INetFwPolicy LocalPolicy { get; }
    }

    public interface INetFwPolicy
    {
        INetFwProfile CurrentProfile { get; }
    }

    public interface INetFwProfile
    {
        INetFwOpenPorts GloballyOpenPorts { get; }

        INetFwAuthorizedApplications AuthorizedApplications { get; }
    }

    public interface INetFwOpenPorts : IEnumerable
    {
        void Add(INetFwOpenPort port);

        void Remove(int portNumber, NET_FW_IP_PROTOCOL_ ipProtocol);
    }

    public interface INetFwOpenPort
    {
        string Name { get; set; }

        int Port { get; set; }

        NET_FW_IP_PROTOCOL_ Protocol { get; set; }

        NET_FW_SCOPE_ Scope { get; set; }

        bool Enabled { get; set; }
    }

    public interface INetFwAuthorizedApplications : IEnumerable
    {
        void Add(INetFwAuthorizedApplication app);

        void Remove(string imageFileName);
    }

    public interface INetFwAuthorizedApplication
    {
        string Name { get; set; }

        string ProcessImageFileName { get; set; }

        bool Enabled { get; set; }
    }
}
