/*
 * Reads machine identification strings from WMI classes and from Environment, returning each as
 * one string. Every method except GetDiskID returns "unknow" when anything inside it throws,
 * including a null property value.
 */
using System;
using System.Management;


namespace RackAssistant
{
    public class Computer
    {
        public static string GetCpuID()
        {
            try
            {
                string cpuInfo = "";
                var mc = new ManagementClass("Win32_Processor");
                var moc = mc.GetInstances();

                // Each processor instance overwrites cpuInfo, so with several processors the last
                // one's ProcessorId is returned. With none, the result is an empty string.
                foreach (ManagementObject mo in moc)
                {
                    cpuInfo = mo.Properties["ProcessorId"].Value.ToString();
                }

                moc.Dispose();
                mc.Dispose();
                return cpuInfo;
            }
            catch
            {
                return "unknow";
            }
        }


        public static string GetMacAddress()
        {
            try
            {
                string mac = "";
                var mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
                var moc = mc.GetInstances();

                foreach (ManagementObject mo in moc)
                {
                    // Returns the MacAddress of the first adapter with IP enabled. If no adapter
                    // has IP enabled, the result is an empty string.
                    if ((bool)mo["IPEnabled"])
                    {
                        mac = mo["MacAddress"].ToString();
                        break;
                    }
                }

                moc.Dispose();
                mc.Dispose();
                return mac;
            }
            catch
            {
                return "unknow";
            }
        }


        public static string GetDiskID()
        {
            // Returns the SerialNumber of the first Win32_BaseBoard instance, or an empty string
            // if there is none. This method catches nothing, so a WMI error reaches the caller;
            // the using blocks still dispose both objects.
            using (ManagementClass mc = new ManagementClass("WIN32_BaseBoard"))
            using (ManagementObjectCollection moc = mc.GetInstances())
            {
                string strID = "";

                foreach (ManagementObject mo in moc)
                {
                    strID = mo["SerialNumber"].ToString();
                    break;
                }

                return strID;
            }
        }


        public static string GetRealDiskID()
        {
            try
            {
                string driver = "";
                var mc = new ManagementClass("Win32_DiskDrive");
                var moc = mc.GetInstances();

                foreach (ManagementObject mo in moc)
                {
                    // Each drive overwrites driver, so the Model of the last listed drive is
                    // returned. The cast yields null for a null Model.
                    driver = (string)mo.Properties["Model"].Value;
                }

                moc.Dispose();
                mc.Dispose();
                return driver;
            }
            catch
            {
                return "unknow";
            }
        }


        /// <summary>
        /// 获取IP地址
        /// </summary>
        public static string GetIPAddress()
        {
            try
            {
                string ipAddress = "";
                var mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
                var moc = mc.GetInstances();

                foreach (ManagementObject mo in moc)
                {
                    if ((bool)mo["IPEnabled"])
                    {
                        // IpAddress is an array, and its first entry on the first adapter with IP
                        // enabled is returned. A null or empty array throws here and ends as
                        // "unknow".
                        var addresses = (Array)mo.Properties["IpAddress"].Value;
                        ipAddress = addresses.GetValue(0).ToString();
                        break;
                    }
                }

                moc.Dispose();
                mc.Dispose();
                return ipAddress;
            }
            catch
            {
                return "unknow";
            }
        }


        /// <summary>
        /// 操作系统的登录用户名
        /// </summary>
        public static string GetUserName()
        {
            try
            {
                // The name of the account running the process.
                return Environment.UserName;
            }
            catch
            {
                return "unknow";
            }
        }


        public static string GetComputerName()
        {
            try
            {
                // The NetBIOS name of this machine.
                return Environment.MachineName;
            }
            catch
            {
                return "unknow";
            }
        }


        public static string GetSystemType()
        {
            try
            {
                string st = "";
                var mc = new ManagementClass("Win32_ComputerSystem");
                var moc = mc.GetInstances();

                foreach (ManagementObject mo in moc)
                {
                    // Each Win32_ComputerSystem instance overwrites st, so the last one's
                    // SystemType is returned.
                    st = mo["SystemType"].ToString();
                }

                moc.Dispose();
                mc.Dispose();
                return st;
            }
            catch
            {
                return "unknow";
            }
        }
    }
}
