// A stand-in for the CyUSB library, which is Windows-only and talks to a USB driver. It holds only
// the members CyUSBFindDevice uses, and reads its devices from a folder laid out like Linux's
// /sys/bus/usb/devices: the one named by the environment variable CYUSB_DEVICES, else that one.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace CyUSB
{
    public static class CyConst
    {
        /// <summary>
        /// Linux has no device interface classes, so the class GUID filters nothing.
        /// </summary>
        public static void SetClassGuid(string guid)
        {
        }
    }

    public class USBDevice
    {
    }

    public class CyUSBDevice : USBDevice
    {
        public string FriendlyName { get; internal set; }
        public ushort VendorID { get; internal set; }
        public ushort ProductID { get; internal set; }
    }

    public class CyUSBEndPoint
    {
    }

    public class TTransaction
    {
    }

    public class USBDeviceList : IEnumerable<USBDevice>, IDisposable
    {
        private List<USBDevice> devices = new List<USBDevice>();

        // Nothing watches the folder, so these are never raised.
        public event EventHandler DeviceAttached { add { } remove { } }
        public event EventHandler DeviceRemoved { add { } remove { } }

        /// <summary>
        /// Lists each subfolder that holds an idVendor file, in name order, when bit 1 of the mask
        /// (CyUSB devices) is set.
        /// </summary>
        public USBDeviceList(byte DeviceMask)
        {
            string folder = Environment.GetEnvironmentVariable("CYUSB_DEVICES") ?? "/sys/bus/usb/devices";
            if ((DeviceMask & 1) == 0 || !Directory.Exists(folder))
            {
                return;
            }
            foreach (string dir in Directory.GetDirectories(folder).OrderBy(d => d, StringComparer.Ordinal))
            {
                if (File.Exists(Path.Combine(dir, "idVendor")))
                {
                    devices.Add(new CyUSBDevice
                    {
                        FriendlyName = Read(dir, "product"),
                        VendorID = Convert.ToUInt16(Read(dir, "idVendor"), 16),
                        ProductID = Convert.ToUInt16(Read(dir, "idProduct"), 16)
                    });
                }
            }
        }

        private static string Read(string dir, string name)
        {
            return File.ReadAllText(Path.Combine(dir, name)).TrimEnd('\n');
        }

        public IEnumerator<USBDevice> GetEnumerator()
        {
            return devices.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Dispose()
        {
            devices.Clear();
        }
    }
}
