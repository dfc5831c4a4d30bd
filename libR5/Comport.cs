using System.IO.Ports;

namespace libR5
{
    /// <summary>
    /// A serial port at the bus's baud rate, e.g. to test whether a port opens.
    /// </summary>
    public class Comport : SerialPort
    {
        public Comport()
        {
            BaudRate = CONNECTION.Baudrate;
        }
    }
}
