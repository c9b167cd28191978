/*
 * Builds one FireWallCtl and calls its port methods, then its program methods, as add-then-delete
 * pairs for TCP port 8080 and one executable path, printing each returned boolean.
 */
using System;
using FirewallManager;

namespace Example
{
    class Program
    {
        static void Main()
        {
            FireWallCtl fireWallCtl = new FireWallCtl();
            string executablePath = @"C:\Program Files\Example\Example.exe";

            Console.WriteLine("AddPassPorts: " + fireWallCtl.AddPassPorts("Example", 8080, "TCP"));
            // The delete call takes only the port and protocol, so the name given when the port
            // was added is not passed again.
            Console.WriteLine("DelPassPorts: " + fireWallCtl.DelPassPorts(8080, "TCP"));
            Console.WriteLine("AddPassProgram: " + fireWallCtl.AddPassProgram("Example", executablePath));
            Console.WriteLine("DeletePassProgram: " + fireWallCtl.DeletePassProgram(executablePath));
        }
    }
}
