using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;
using USBconsole;

namespace libR5
{
    public class CONNECTION
    {
        public static int Baudrate { get; set; } = 115200;
        public bool activated { get; set; }
        SerialPort port;
        public bool Opened { get { return port != null && port.IsOpen; } }
        public string device { get; set; }
        public void Connect() { throw new NotImplementedException(); }
        public void Disconnect()
        {
            if (port == null) return;
            try { port.Close(); } catch (Exception) { }
            port = null;
        }
        public void DisconectIfDeviceIsUnplugged() { throw new NotImplementedException(); }
        public byte[] ReadCode(int dev, uint len) { throw new NotImplementedException(); }
        public ProjectFull ReadText(int dev, uint len) { throw new NotImplementedException(); }
        public bool ReadDeviceProfile(int dev, out Declaration declaration, out PROFILE profile) { throw new NotImplementedException(); }
        public void ReadRegular(int dev, ref ScanedData data, int bytes) { throw new NotImplementedException(); }
        public CONNECTION.Confirmation WriteClock(byte[] clock, int dev) { throw new NotImplementedException(); }
        public CONNECTION.Confirmation WriteControl(CONNECTION.BusControlCommand cmd, int dev, out byte status) { throw new NotImplementedException(); }
        public CONNECTION.Confirmation WriteControl_waitStatus(byte cmd, int dev, out byte status) { throw new NotImplementedException(); }
        public CONNECTION.Confirmation WriteFlash1024(byte[] block, byte blockIndex, int dev) { throw new NotImplementedException(); }

        public enum BusControlCommand
        {
            run,
            SET_DEVnumber,
            STOP_MASTER,
            START_MASTER,
            SET_readProtection,
            FREEZE_THE_DEVICE,
        }

        public enum Confirmation
        {
            ok,
            ANSWER,
        }
    }
}
