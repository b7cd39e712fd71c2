using System;
using System.Collections;
using System.IO;
using System.Runtime.CompilerServices;
using CyUSB;
using Xunit;

namespace CyUSBFindDevice.Tests
{
    public class GetDetailsOfCyUSBTests
    {
        // The calls Main makes, in its order, on the devices of one folder.
        private static ArrayList Details(string folder)
        {
            // USBDeviceList reads this variable only when constructed, so it is set first.
            Environment.SetEnvironmentVariable("CYUSB_DEVICES", folder);
            CyConst.SetClassGuid("{CDBF8987-75F1-468e-8217-97197F88F773}");
            GetDetailsOfCyUSB Info = new GetDetailsOfCyUSB();
            Info.Initialize();
            Info.CyUSBDeviceBox_CheckedChanged();
            return Info.getDetails();
        }

        private static string Root([CallerFilePath] string file = "")
        {
            return Path.GetDirectoryName(Path.GetDirectoryName(file));
        }

        [Fact]
        public void DevicesAttachedGiveNameVendorIdAndProductIdOfEach()
        {
            ArrayList details = Details(Path.Combine(Root(), "stubs", "devices"));
            Assert.Equal(new object[] { "Sample Bootloader", "4B4", "F3", "Sample Development Board", "4B4", "8613" }, details.ToArray());
        }

        [Fact]
        public void NoDeviceAttachedGivesNull()
        {
            // A new temporary folder holds no subfolder with an idVendor file.
            Assert.Null(Details(Directory.CreateTempSubdirectory().FullName));
        }
    }
}
