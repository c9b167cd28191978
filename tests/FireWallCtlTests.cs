/*
 * A single xUnit fact builds FireWallCtl with no setup and asserts that each of its port and
 * program add and delete calls returns false.
 */
using FirewallManager;
using Xunit;

namespace FirewallManager.Tests
{
    public class FireWallCtlTests
    {
        /// <summary>
        /// 无法创建防火墙对象时（如不在 Windows 上），四个调用都返回 false 而不抛出异常
        /// </summary>
        [Fact]
        public void EveryCallReturnsFalseWhereTheFirewallCannotBeCreated()
        {
            FireWallCtl fireWallCtl = new FireWallCtl();

            Assert.False(fireWallCtl.AddPassPorts("Test", 8080, "TCP"));
            Assert.False(fireWallCtl.DelPassPorts(8080, "UDP"));
            // The path is Unix-style, which fits a run outside Windows where the firewall object
            // cannot be created.
            Assert.False(fireWallCtl.AddPassProgram("Test", "/usr/bin/test"));
            Assert.False(fireWallCtl.DeletePassProgram("/usr/bin/test"));
        }
    }
}
