/*
 * Builds a snapshot of attached USB devices through the CyUSB library and reports each device's
 * friendly name, vendor ID and product ID. CyUSBDeviceBox_CheckedChanged creates a fresh
 * USBDeviceList, hooks its attach and removal events, and fills Devicelist through
 * RefreshDeviceTree. Those events rebuild the snapshot whenever hardware changes. getDetails reads
 * only the snapshot, so a refresh must have run first.
 */
using System;
using System.Collections;
using CyUSB;
namespace CyUSBFindDevice
{
    internal class GetDetailsOfCyUSB
    {
        private CyUSBDevice FxDev;
        private USBDeviceList usbDevices;
        private CyUSBEndPoint curEndpt = null;
        private ArrayList Devicelist ;
        private CyUSBDevice curCyUsbDev = null;
        private TTransaction Xaction;
        private byte DeviceMask;


        /// <summary>
        /// This function will initialize all parameters
        /// </summary>
        public void Initialize()
        {
            Xaction = new TTransaction();
            curEndpt = null;
            curCyUsbDev = null;
        }

        public void CyUSBDeviceBox_CheckedChanged()
        {
           var bChecked = true;

            if ( bChecked)
            {
                // ORing in 1 sets bit 0 and leaves any bits already set, so repeated calls keep
                // the same mask; the mask then selects which devices the new list enumerates.
                DeviceMask |= (byte)(bChecked ? 1 : 0);
                // Unhooking both handlers before disposing stops the old list from calling back
                // into this object once the new list replaces it.
                if (usbDevices != null) { usbDevices.DeviceRemoved -= new EventHandler(usbDevices_DeviceRemoved); usbDevices.DeviceAttached -= new EventHandler(usbDevices_DeviceAttached); usbDevices.Dispose(); }
                usbDevices = new USBDeviceList(DeviceMask);
                usbDevices.DeviceRemoved += new EventHandler(usbDevices_DeviceRemoved);
                usbDevices.DeviceAttached += new EventHandler(usbDevices_DeviceAttached);
                curEndpt = null;
                curCyUsbDev = null;
                RefreshDeviceTree();
            }

        }

        private void usbDevices_DeviceAttached(object sender, EventArgs e)
        {
            RefreshDeviceTree();
        }

        private void usbDevices_DeviceRemoved(object sender, EventArgs e)
        {
            curEndpt = null;
            RefreshDeviceTree();
        }

        /// <summary>
        /// This function will add all connected Cypress USB devices to Device list Arraylist
        /// </summary>
        public void RefreshDeviceTree()
        {
            // A new list on every refresh keeps removed devices out of the snapshot.
            Devicelist = new ArrayList();
            foreach (USBDevice d in usbDevices)
            {
                Devicelist.Add(d);
            }
        }

        /// <summary>
        /// This function will get details of all available Cypress USB devices
        /// </summary>

        public ArrayList getDetails()
        { 
            ArrayList DetailsList = new ArrayList();
            // An empty snapshot yields null rather than an empty list, and the caller checks for
            // null.
            if(Devicelist.Count == 0)
            {
                return null;
            }
            foreach(var element in Devicelist)
            {
                //Typecasting and fetching required details from the object of CyUSBDevice.
                 
                FxDev = element as CyUSBDevice;
                    string FriendlyName = FxDev.FriendlyName.ToString();
                    int VendorID = Convert.ToInt32(FxDev.VendorID);
                    string VID = VendorID.ToString("X");
                    int ProductID = Convert.ToInt32(FxDev.ProductID);
                    string PID = ProductID.ToString("X");

                // Each device adds three flat entries in this order; the "X" format drops leading
                // zeros, so vendor ID 1204 becomes "4B4".
                DetailsList.Add(FriendlyName);
                DetailsList.Add(VID);
                DetailsList.Add(PID);
            }
              return DetailsList;
        }
    }
}
