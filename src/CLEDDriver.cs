namespace LEDDriver
{
    using System.Windows;
    using System.Runtime.InteropServices;
    using System.Text;


    /// <summary>
    /// Custom C# interface to the LEDDriver dll.
    /// </summary>

    public partial class CLEDDriver
    {
        public LEDChannelData LedChannelData;
        /// <summary>
        /// Calls made before OpenDevice pass this initial value as the handle. OpenDevice
        /// overwrites it with whatever the native call returns.
        /// </summary>
        private uint _devHandle = 99u;
        private string _ledError = "LED Driver Error";
        
        /// <summary>
        /// Normal currents start at 20 and 10, so a Normal send before any edit still carries
        /// values. All strobe and trigger fields start at zero.
        /// </summary>
        public CLEDDriver( Form1 callavanCamera )
        {
            LedChannelData = new LEDChannelData();
            LedChannelData.Normal_CurrentMax = 20;
            LedChannelData.Normal_CurrentSet = 10;

        }

        #region DllImports

        /// <summary>
        /// All #dllimport statements supply, where the functions are
        /// defined, e.g., which dll. In addition the convention of the
        /// arguments to export over this interface is supplied here.
        /// Stdcall provides generics types to pass.
        /// </summary>
        /// // //++++++++++++++++++++  LEDDriver_SDK.h ++++++++++++++++++++++++
        [System.Runtime.InteropServices.DllImport("Callavan_LEDDriver_SDK_Stdcall.dll")]
        private static extern int MTUSB_LEDDriverInitDevices();

        /// <summary>
        /// No CallingConvention is given, so these imports use the Windows default, stdcall, which
        /// the library's exports must follow.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("Callavan_LEDDriver_SDK_Stdcall.dll")]
        private static extern uint MTUSB_LEDDriverOpenDevice(int deviceID);

        [System.Runtime.InteropServices.DllImport("Callavan_LEDDriver_SDK_Stdcall.dll")]
        private static extern uint MTUSB_LEDDriverCloseDevice(uint devHandle);

        /// <summary>
        /// CharSet is left at its default, Ansi, so the StringBuilder is marshaled as a narrow
        /// character buffer. The size argument must not exceed its capacity.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("Callavan_LEDDriver_SDK_Stdcall.dll")]
        private static extern int MTUSB_LEDDriverSerialNumber(uint devHandle, System.Text.StringBuilder moduleNo, uint size);

        [DllImport("Callavan_LEDDriver_SDK_Stdcall.dll")]
        private static extern int MTUSB_LEDDriverDeviceChannels(uint devHandle);

        [DllImport("Callavan_LEDDriver_SDK_Stdcall.dll")]
        private static extern int MTUSB_LEDDriverDeviceModuleType(uint devHandle);

        [DllImport("Callavan_LEDDriver_SDK_Stdcall.dll")]
        private static extern int MTUSB_LEDDriverSetMode(uint devHandle, uint channel, uint mode);

        [DllImport("Callavan_LEDDriver_SDK_Stdcall.dll")]
        private static extern int MTUSB_LEDDriverSetNormalPara(uint devHandle, uint channel, System.IntPtr channelData);
        
        [DllImport("Callavan_LEDDriver_SDK_Stdcall.dll")]
        private static extern int MTUSB_LEDDriverSetNormalCurrent(uint devHandle, uint channel, uint current);

        [DllImport("Callavan_LEDDriver_SDK_Stdcall.dll")]
        private static extern int MTUSB_LEDDriverSetStrobePara(uint DevHandle, uint channel, System.IntPtr channelData);

        [DllImport("Callavan_LEDDriver_SDK_Stdcall.dll")]
        private static extern int MTUSB_LEDDriverSetTriggerPara(uint DevHandle, uint channel, System.IntPtr channelData);

        [DllImport("Callavan_LEDDriver_SDK_Stdcall.dll")]
        private static extern int MTUSB_LEDDriverResetDevice(uint DevHandle);

        [DllImport("Callavan_LEDDriver_SDK_Stdcall.dll")]
        private static extern int MTUSB_LEDDriverStorePara(uint devHandle);

        [DllImport("Callavan_LEDDriver_SDK_Stdcall.dll")]
        private static extern int MTUSB_LEDDriverRestoreDefault(uint devHandle);

        [DllImport("Callavan_LEDDriver_SDK_Stdcall.dll")]
        private static extern int MTUSB_LEDDriverGetLoadVoltage(uint devHandle, uint channel);

        [DllImport("Callavan_LEDDriver_SDK_Stdcall.dll")]
        private static extern int MTUSB_LEDDriverGetCurrentPara(uint DevHandle, uint channel, uint channelData);

        /// <summary>
        /// Initialize all capable driver boards.
        /// </summary>
        /// <returns>The number of found drivers.</returns>
        public int InitDevice()
        {
            int numFound = MTUSB_LEDDriverInitDevices();
            // Only a negative result is treated as failure. Finding zero drivers shows no message
            // and returns 0.
            if( numFound < 0 )
            {
                System.Windows.Forms.MessageBox.Show("Error trying to initialize sources. No drivers found on USB 2.0 bus.", _ledError, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            return numFound;
        }

        /// <summary>
        /// Open the device
        /// </summary>
        /// <param name="deviceID">The driver number from which to open. 0 based.</param>
        public void OpenDevice(int deviceID)
        {
            // Opening again first closes the stored handle, so only one device is addressed at a
            // time and none is left open.
            CloseDevice();
            _devHandle = MTUSB_LEDDriverOpenDevice(deviceID);
        }

        /// <summary>
        /// Close the currently connected device
        /// </summary>
        public void CloseDevice()
        {
            // The close result is discarded, and the stored handle is kept, so later calls still
            // pass it.
            MTUSB_LEDDriverCloseDevice(_devHandle);
        }

        /// <summary>
        /// Get the serial number of the currently connected device.
        /// </summary>
        /// <returns></returns>

        public string GetSerialNo( )
        {
            string serialNo = "Unknown";
            // The capacity 32 and the size argument 32 below must change together, or the native
            // side could write past the buffer.
            StringBuilder moduleNo = new StringBuilder(32);

            // On failure the result stays "Unknown", so callers always get a non-null string.
            if( MTUSB_LEDDriverSerialNumber(_devHandle, moduleNo, 32) < 0 )
            {
              System.Windows.Forms.MessageBox.Show("Error trying to retrieve module number.", _ledError, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            else
            {
              serialNo = moduleNo.ToString();
            }
            return serialNo;
        }

        /// <summary>
        /// Get the number of LED Drivers channels for the currently connected device.
        /// </summary>
        /// <returns></returns>
        public int GetChannelNumber()
        {
            // The native result is returned unchanged, negative values included.
            return MTUSB_LEDDriverDeviceChannels(_devHandle);
        }
        /// <summary>
        /// Set the LED Driver channel work Mode.
        /// </summary>
        /// <param name="channel">1, to the number of channels on the driver.</param>
        /// <param name="workMode">The work mode of choice, Disable, NormalPara, StrobePara, TriggerPara.</param>
        /// <returns></returns>
        public int SetChannelMode(int channel, CLEDDriver.WORK_MODE workMode)
        {
            // The enum's numeric value is sent, so DISABLE goes out as 0 and TRIGGER as 3.
            return MTUSB_LEDDriverSetMode(_devHandle, (uint) channel, (uint) workMode);
        }

        /// <summary>
        /// Set the LED Driver Normal Max current and Forward current
        /// </summary>
        /// <param name="channel">1, to the number of channels on the driver</param>
        public void SetNormalPara(int channel)
        {
            
            unsafe
            {
                // LedChannelData lives inside a heap object, so it must be pinned while the native
                // side reads it. The pointer is valid only inside this block, and the project must
                // allow unsafe code.
                fixed (LEDChannelData* pm = &LedChannelData)
                {
                    // Only a negative return counts as an error. Hand shows the same icon as
                    // Error.
                    if (MTUSB_LEDDriverSetNormalPara(_devHandle, (uint)channel, (System.IntPtr)pm) < 0)
                    {
                        System.Windows.Forms.MessageBox.Show("Error trying to set LED Driver Normal Settings", _ledError, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    }
                }
            }
        }

        /// <summary>
        /// Set the LED Driver Strobe Max current and profile.
        /// </summary>
        /// <param name="channel">1, to the number of channels on the driver</param>
        public void SetStrobePara(int channel)
        {
            
            unsafe
            {
                // This pins the struct as in SetNormalPara. The whole struct, both profiles
                // included, is handed over.
                fixed(LEDChannelData* pm = &LedChannelData)
                {
                    if( MTUSB_LEDDriverSetStrobePara(_devHandle, (uint) channel, (System.IntPtr) pm) < 0 )
                    {
                        System.Windows.Forms.MessageBox.Show("Error trying to set LED Driver Strobe Settings", _ledError,
                                                             System.Windows.Forms.MessageBoxButtons.OK,
                                                             System.Windows.Forms.MessageBoxIcon.Hand);
                    }
                }
            }
        }

        /// <summary>
        /// Set one entry of the Strobe profile, sent by the next SetStrobePara.
        /// </summary>
        /// <param name="index">0 to 255, the entry in Strobe_Profile</param>
        /// <param name="value">The value to store there</param>
        public void SetStrobeProfileData(int index, int value)
        {
            unsafe
            {
                LedChannelData.Strobe_Profile[index] = value;
            }
        }

        /// <summary>
        /// Set the LED Driver Trigger Max current and profile.
        /// </summary>
        /// <param name="channel">1, to the number of channels on the driver</param>
        public void SetTriggerPara(int channel)
        {
            unsafe
            {
                // This pins the struct as in SetNormalPara. The trigger fields travel together
                // with all the others.
                fixed (LEDChannelData* pm = &LedChannelData)
                {
                    if( MTUSB_LEDDriverSetTriggerPara(_devHandle, (uint) channel, (System.IntPtr) pm) < 0 )
                    {
                        System.Windows.Forms.MessageBox.Show("Error trying to set LED Driver Trigger Settings", _ledError,
                                                             System.Windows.Forms.MessageBoxButtons.OK,
                                                             System.Windows.Forms.MessageBoxIcon.Hand);
                    }
                }
            }



        }

        /// <summary>
        /// Set one entry of the Trigger profile, sent by the next SetTriggerPara.
        /// </summary>
        /// <param name="index">0 to 255, the entry in Trigger_Profile</param>
        /// <param name="value">The value to store there</param>
        public void SetTriggerProfileData(int index, int value)
        {
            unsafe
            {
                LedChannelData.Trigger_Profile[index] = value;
            }
        }

        #endregion

    }
}
