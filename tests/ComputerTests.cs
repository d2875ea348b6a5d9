/*
 * Checks Computer's eight machine facts against canned data. Each test writes a JSON file of WMI
 * class rows to a fresh temp path and sets WMI_DATA to it. The assertions show which row and
 * property each getter picks, and what it gives when they are missing.
 */
using System;
using System.IO;
using RackAssistant;
using Xunit;

namespace Tests
{
    public class ComputerTests
    {
        private static void Wmi(string json)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".json");
            File.WriteAllText(path, json);
            // The variable is process-wide, so each test points it at its own file before asking.
            Environment.SetEnvironmentVariable("WMI_DATA", path);
        }

        [Fact]
        public void GivesTheEightFactsAsItsRulesPickThem()
        {
            // The lower-case processor class name is still used for the CPU, so class names match
            // without regard to case.
            Wmi(@"{ ""win32_processor"": [ { ""ProcessorId"": ""CPU-1"" }, { ""ProcessorId"": ""CPU-2"" } ],
                ""Win32_NetworkAdapterConfiguration"": [ { ""IPEnabled"": false, ""MacAddress"": ""00:00:00:00:00:01"" },
                    { ""IPEnabled"": true, ""MacAddress"": ""00:00:00:00:00:02"", ""IpAddress"": [ ""127.0.0.2"", ""::1"" ] },
                    { ""IPEnabled"": true, ""MacAddress"": ""00:00:00:00:00:03"", ""IpAddress"": [ ""127.0.0.3"" ] } ],
                ""Win32_BaseBoard"": [ { ""SerialNumber"": ""BOARD-1"" } ], ""Win32_DiskDrive"": [ { ""Model"": ""DISK-1"" }, { ""Model"": ""DISK-2"" } ],
                ""Win32_ComputerSystem"": [ { ""SystemType"": ""x64-based PC"" } ] }");
            // Of two processors the last one wins. The MAC comes from the first adapter with
            // IPEnabled true, skipping the disabled one before it, and the IP is the first of that
            // adapter's addresses.
            Assert.Equal("CPU-2", Computer.GetCpuID());
            Assert.Equal("00:00:00:00:00:02", Computer.GetMacAddress());
            Assert.Equal("127.0.0.2", Computer.GetIPAddress());
            // GetDiskID gives the base board serial, while GetRealDiskID gives the last disk's
            // model.
            Assert.Equal("BOARD-1", Computer.GetDiskID());
            Assert.Equal("DISK-2", Computer.GetRealDiskID());
            Assert.Equal("x64-based PC", Computer.GetSystemType());
            Assert.Equal(Environment.UserName, Computer.GetUserName());
            Assert.Equal(Environment.MachineName, Computer.GetComputerName());
        }

        [Fact]
        public void MissingValuesGiveUnknowOrThrowWhereTheCodeSays()
        {
            Wmi(@"{ ""Win32_Processor"": [ { ""ProcessorId"": null } ], ""Win32_NetworkAdapterConfiguration"": [ { ""MacAddress"": ""00:00:00:00:00:04"" } ],
                ""Win32_BaseBoard"": [ { ""Product"": ""no serial"" } ] }");
            // A null ProcessorId and an adapter without IPEnabled both give "unknow". No
            // Win32_ComputerSystem row gives an empty string, and a base board row without
            // SerialNumber makes GetDiskID throw.
            Assert.Equal("unknow", Computer.GetCpuID());
            Assert.Equal("unknow", Computer.GetMacAddress());
            Assert.Equal("", Computer.GetSystemType());
            Assert.Throws<NullReferenceException>(() => Computer.GetDiskID());
        }
    }
}
