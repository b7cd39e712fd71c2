using System;
using System.Collections;
using CyUSB;

namespace CyUSBFindDevice
{
    internal class Program
    {

        static void Main(string[] args)
        {
            ArrayList details = new ArrayList();

            // The class GUID must be set before the device list is created, so enumeration finds
            // devices under that class.
            CyConst.SetClassGuid("{CDBF8987-75F1-468e-8217-97197F88F773}");

            //Calling Class GetDetailsOfCyUSB 

            GetDetailsOfCyUSB Info = new GetDetailsOfCyUSB();
            Info.Initialize();
            Info.CyUSBDeviceBox_CheckedChanged();
            // A null result means no device was found.
            details = Info.getDetails();
            if(details == null)
            {
                //If no device is found then the script will prompt "No Device Found"
                Console.WriteLine("No device Found");
                Console.ReadKey();
            }
            else
            {
                //If device is found then all details will be displayed.
                foreach (var element in details)
                {
                    Console.WriteLine(element);
                }
                Console.ReadKey();
            }
        }
    }

}
