using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;

namespace libR5
{
    /// <summary>
    /// The serial bus to the boards, numbered 0..7. The bus is found among the serial ports:
    /// the port on which a board answers. One board is asked at a time, and the caller waits
    /// for its answer; a board that is not there gives none, which ends the wait in a few
    /// milliseconds, since the scan asks one board every 20 ms on the UI thread.
    ///
    /// A frame, both ways: start byte (0xA5 to a board, 0x5A back), board number, command,
    /// payload length (2 bytes, low first), payload, checksum (the bytes from the board number
    /// to the checksum sum to 0). The board answers with the command it was given, or with 'E'
    /// when it refuses (a read of a protected program).
    ///   'D' declaration and descriptor: () → status, program length (4), workload, clock (7),
    ///       then the hardware descriptor, the text of a hardware profile file (Encoding.Default)
    ///   'F' flash block: (block number, 1024 bytes) → ()
    ///   'K' control: (command byte) → (status byte)
    ///   'R' flash read: (offset (4), count (2)) → (count bytes)
    ///   'T' clock: (7 clock bytes, RTCC's order) → ()
    ///   'M' RAM values: (count (2)) → (count values of 4 bytes)
    /// Numbers are little-endian.
    /// </summary>
    public class CONNECTION
    {
        public static int Baudrate { get; set; } = 115200;
        public bool activated { get; set; }
        SerialPort port;                    // the bus, once found
        public bool Opened { get { return port != null && port.IsOpen; } }
        // The port of the bus: the one last found, or the one chosen ("USB" or "" = look for it).
        public string device { get; set; } = "";

        // Connect tries one board number of one port per call, so a call stays short.
        SerialPort probe;
        string probeName = "";
        int probeNumber;

        // the boards that answered their last scan
        readonly bool[] answered = new bool[8];

        // waits for the first byte of an answer, in ms, beyond the time the request takes on the
        // wire: short for the calls of the 20 ms scan to a board that did not answer last time,
        // longer for a board that did and for what the user asks for
        const int answerWait = 5;
        const int commandWait = 100;
        const int flashWait = 100;
        const int statusWait = 300;
        const int readChunk = 1024;

        const byte toBoard = 0xA5;
        const byte fromBoard = 0x5A;
        const byte cmdDeclaration = (byte)'D';
        const byte cmdFlash = (byte)'F';
        const byte cmdControl = (byte)'K';
        const byte cmdRead = (byte)'R';
        const byte cmdClock = (byte)'T';
        const byte cmdRAM = (byte)'M';
        const byte cmdRefused = (byte)'E';

        /// <summary>
        /// Opens the bus. A port chosen or found before is opened at once; otherwise the ports
        /// are searched, one board number a call, and the port where a board answers is kept.
        /// Without serial ports it returns at once.
        /// </summary>
        public void Connect()
        {
            if (Opened) return;
            string[] names = SerialPort.GetPortNames();
            if (names.Length == 0) return;
            if (names.Contains(device))
            {
                port = OpenPort(device);
                if (port != null) return;
            }

            if (probe == null)
            {
                int i = Array.IndexOf(names, probeName);
                probeName = names[(i + 1) % names.Length];
                probeNumber = 0;
                probe = OpenPort(probeName);
                if (probe == null) return;
            }
            if (Exchange(probe, probeNumber, cmdDeclaration, new byte[0], answerWait, out _) != null)
            {
                port = probe;
                probe = null;
                device = probeName;
                return;
            }
            probeNumber++;
            if (probeNumber == Common.devicesQty) ClosePort(ref probe);
        }

        public void Disconnect()
        {
            ClosePort(ref port);
            ClosePort(ref probe);
        }

        /// <summary>
        /// Closes the bus when its port is gone (an adapter pulled out).
        /// </summary>
        public void DisconnectIfDeviceIsUnplugged()
        {
            if (port != null && !SerialPort.GetPortNames().Contains(port.PortName)) Disconnect();
        }

        static SerialPort OpenPort(string name)
        {
            var p = new SerialPort(name, Baudrate);
            try
            {
                p.Open();
                return p;
            }
            catch (Exception)
            {
                p.Dispose();
                return null;
            }
        }

        static void ClosePort(ref SerialPort p)
        {
            if (p == null) return;
            try { p.Close(); } catch (Exception) { }
            p = null;
        }

        #region board calls
        /// <summary>
        /// The board's declaration (program, clock, load) and its hardware profile. A board
        /// that does not answer leaves an empty declaration and profile, and false.
        /// </summary>
        public bool ReadDeviceProfile(int dev, out Declaration declaration, out PROFILE profile)
        {
            declaration = new Declaration();
            profile = new PROFILE("");
            byte[] a = Exchange(port, dev, cmdDeclaration, new byte[0], ScanWait(dev), out byte answer);
            answered[dev & 7] = a != null && answer == cmdDeclaration && a.Length >= 13;
            if (!answered[dev & 7]) return false;

            declaration.Defrosted = Declaration.DeviceIsProgramed(a[0]);
            declaration.ReadProtection = (a[0] & Declaration.statusProtected) != 0;
            declaration.FlashProgramLength = BitConverter.ToUInt32(a, 1);
            declaration.Workload = a[5];
            declaration.Time = RTCC.TextOf7bytes(a, 6);
            profile.SuccessfullyCreatedFromCode = profile.ReadHardwareDescriptor(Encoding.Default.GetString(a, 13, a.Length - 13));
            return true;
        }

        int ScanWait(int dev)
        {
            return answered[dev & 7] ? commandWait : answerWait;
        }

        /// <summary>
        /// The first len bytes of the board's flash, or none when the board does not answer or
        /// refuses (read protection).
        /// </summary>
        public byte[] ReadCode(int dev, uint len)
        {
            return ReadFlash(dev, len, out _) ?? new byte[0];
        }

        /// <summary>
        /// The project the board holds: its text (the 'C' pile) and name. A protected board
        /// gives the text "R" and no name; an empty or silent one gives "" and "".
        /// </summary>
        public ProjectFull ReadText(int dev, uint len)
        {
            if (len == 0) return new ProjectFull("", "");
            byte[] flash = ReadFlash(dev, len, out bool refused);
            if (refused) return new ProjectFull("", "R");
            if (flash == null) return new ProjectFull("", "");
            bool extracted = false;
            byte[] c = OP.GetBytePileByLetter('C', flash, ref extracted);
            string name = "";
            DateTime time = DateTime.MinValue;
            if (!extracted || !OP.ExtractProjectNameAndDate(flash, ref name, ref time)) return new ProjectFull("", "");
            return new ProjectFull(name, Encoding.Default.GetString(c));
        }

        byte[] ReadFlash(int dev, uint len, out bool refused)
        {
            refused = false;
            var flash = new List<byte>();
            for (uint at = 0; at < len; at += readChunk)
            {
                int count = (int)Math.Min(readChunk, len - at);
                byte[] request = new byte[6];
                BitConverter.GetBytes(at).CopyTo(request, 0);
                BitConverter.GetBytes((ushort)count).CopyTo(request, 4);
                byte[] a = Exchange(port, dev, cmdRead, request, commandWait, out byte answer);
                refused = answer == cmdRefused;
                if (a == null || answer != cmdRead || a.Length != count) return null;
                flash.AddRange(a);
            }
            return flash.ToArray();
        }

        /// <summary>
        /// Reads count live RAM values (ints, in tenths) into data.data; data.dataOK tells
        /// whether the board answered.
        /// </summary>
        public void ReadRegular(int dev, ref ScanedData data, int count)
        {
            data.dataOK = false;
            byte[] a = Exchange(port, dev, cmdRAM, BitConverter.GetBytes((ushort)count), ScanWait(dev), out byte answer);
            if (a == null || answer != cmdRAM || a.Length != 4 * count) return;
            var values = new List<int>(count);
            for (int i = 0; i < count; i++) values.Add(BitConverter.ToInt32(a, 4 * i));
            data.data = values;
            data.dataOK = true;
        }

        /// <summary>
        /// Sets the board's clock from the 7 bytes of RTCC.getCurrentTime_7bytes.
        /// </summary>
        public CONNECTION.Confirmation WriteClock(byte[] clock, int dev)
        {
            byte[] a = Exchange(port, dev, cmdClock, clock, commandWait, out byte answer);
            return a != null && answer == cmdClock ? Confirmation.ANSWER : Confirmation.noAnswer;
        }

        /// <summary>
        /// Sends a control command; status is the board's status byte (0 without an answer).
        /// </summary>
        public CONNECTION.Confirmation WriteControl(CONNECTION.BusControlCommand cmd, int dev, out byte status)
        {
            return Control((byte)cmd, dev, commandWait, out status);
        }

        /// <summary>
        /// Sends a raw control byte (SET_DEVnumber with the new number in its low bits) and waits
        /// longer for the status: the board stores its number first.
        /// </summary>
        public CONNECTION.Confirmation WriteControl_waitStatus(byte cmd, int dev, out byte status)
        {
            return Control(cmd, dev, statusWait, out status);
        }

        CONNECTION.Confirmation Control(byte cmd, int dev, int wait, out byte status)
        {
            status = 0;
            byte[] a = Exchange(port, dev, cmdControl, new byte[] { cmd }, wait, out byte answer);
            if (a == null || answer != cmdControl || a.Length != 1) return Confirmation.noAnswer;
            status = a[0];
            return Confirmation.ANSWER;
        }

        /// <summary>
        /// Writes 1024 bytes of the flash image at blockIndex * 1024.
        /// </summary>
        public CONNECTION.Confirmation WriteFlash1024(byte[] block, byte blockIndex, int dev)
        {
            byte[] request = new byte[1 + 1024];
            request[0] = blockIndex;
            Array.Copy(block, 0, request, 1, 1024);
            byte[] a = Exchange(port, dev, cmdFlash, request, flashWait, out byte answer);
            return a != null && answer == cmdFlash ? Confirmation.ANSWER : Confirmation.noAnswer;
        }
        #endregion

        #region framing
        /// <summary>
        /// A frame with its checksum.
        /// </summary>
        static byte[] Frame(byte start, int dev, byte cmd, byte[] payload)
        {
            byte[] f = new byte[6 + payload.Length];
            f[0] = start;
            f[1] = (byte)dev;
            f[2] = cmd;
            f[3] = (byte)payload.Length;
            f[4] = (byte)(payload.Length >> 8);
            payload.CopyTo(f, 5);
            byte sum = 0;
            for (int i = 1; i < f.Length - 1; i++) sum += f[i];
            f[f.Length - 1] = (byte)-sum;
            return f;
        }

        // milliseconds that n bytes take on the wire
        static int WireTime(int n)
        {
            return (n * 10 * 1000 + Baudrate - 1) / Baudrate;
        }

        /// <summary>
        /// Sends a request and waits for the answer of that board to that command (or 'E'):
        /// its payload, or null when none comes in time. Late answers and noise are skipped.
        /// </summary>
        static byte[] Exchange(SerialPort sp, int dev, byte cmd, byte[] payload, int wait, out byte answer)
        {
            answer = 0;
            if (sp == null || !sp.IsOpen) return null;
            byte[] request = Frame(toBoard, dev, cmd, payload);
            try
            {
                sp.DiscardInBuffer();
                sp.Write(request, 0, request.Length);
                int deadline = Environment.TickCount + WireTime(request.Length) + wait;
                byte[] head = new byte[4];
                while (true)
                {
                    if (!Read(sp, head, 1, deadline)) return null;
                    if (head[0] != fromBoard) continue;
                    if (!Read(sp, head, 4, deadline)) return null;
                    int n = head[2] | head[3] << 8;
                    byte[] rest = new byte[n + 1];
                    if (!Read(sp, rest, n + 1, Math.Max(deadline, Environment.TickCount + WireTime(n + 1) + answerWait))) return null;
                    byte sum = 0;
                    foreach (byte b in head) sum += b;
                    foreach (byte b in rest) sum += b;
                    if (sum != 0 || head[0] != dev || (head[1] != cmd && head[1] != cmdRefused)) continue;
                    answer = head[1];
                    Array.Resize(ref rest, n);
                    return rest;
                }
            }
            catch (Exception e) when (e is IOException || e is InvalidOperationException || e is UnauthorizedAccessException)
            {
                return null;
            }
        }

        static bool Read(SerialPort sp, byte[] buffer, int count, int deadline)
        {
            int done = 0;
            while (done < count)
            {
                int left = deadline - Environment.TickCount;
                if (left <= 0)
                {
                    // past the time, what has arrived is still taken (the caller may have been paused)
                    if (sp.BytesToRead == 0) return false;
                    left = 1;
                }
                sp.ReadTimeout = left;
                try
                {
                    done += sp.Read(buffer, done, count - done);
                }
                catch (TimeoutException)
                {
                    return false;
                }
            }
            return true;
        }
        #endregion

        public enum BusControlCommand
        {
            // the new number (0..7) goes in the low 3 bits
            SET_DEVnumber = 0x80,
            run = 0x01,
            STOP_MASTER = 0x02,
            START_MASTER = 0x03,
            SET_readProtection = 0x04,
            FREEZE_THE_DEVICE = 0x05,
        }

        public enum Confirmation
        {
            noAnswer,
            ANSWER,
        }
    }
}
