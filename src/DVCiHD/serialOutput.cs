/*
 * Wraps one serial port used to send text. The constructor turns string settings into port
 * properties through the static string2 converters, and the 2string converters map them back so
 * settings can be shown and parsed again. Callers construct, call Open, then serialWrite, and
 * finally Close. Open, Close and the finalizer decide what to do from the private open flag, not
 * from the port's own IsOpen.
 */
using System;

namespace PelnoVo.DVCiHD
{
    class serialOutput
    {
        /// <summary>
        /// Set true only after Open succeeds and false only by Close; isOpen reports this flag.
        /// </summary>
        bool m_bSerialOpen;
        public bool isOpen
        {
            get
            {
                return ( m_bSerialOpen );
            }
        }
        System.IO.Ports.SerialPort m_serialPort = null;
        System.Threading.Mutex m_lock = new System.Threading.Mutex();

        /// <summary>
        /// baudrate string to int code
        /// </summary>
        /// <param name="sBaudrate"> baudrate string</param>
        /// <returns> baudrate int code</returns>
        static public int string2baudrate(string sBaudrate)
        {
            int nbaudrate;
            // Text Convert.ToInt32 cannot parse or that overflows, such as "abc" or "99999999999",
            // lands in the catch and yields 9600. "115200" is returned as 115200 with no range
            // check here.
            try
            {
                nbaudrate = Convert.ToInt32(sBaudrate);

            }
            catch
            {
                return 9600;

            }
            return nbaudrate;
        }

        /// <summary>
        /// data bits string to int code
        /// </summary>
        /// <param name="sDataBits"> data bits string</param>
        /// <returns> data bits int code</returns>
        static public int string2dataBits(string sDataBits)
        {
            int ndataBits;
            // Unparsable or overflowing text falls back to 8. A parsed value such as "7" is
            // returned unchecked, so the port's DataBits setter is what rejects out-of-range
            // numbers.
            try
            {
                ndataBits = Convert.ToInt32(sDataBits);

            }
            catch
            {
                return 8;

            }
            return ndataBits;
        }

        /// <summary>
        /// Conver string to enumerated parity format
        /// </summary>
        /// <param name="sParity"> Parity as string</param>
        /// <returns></returns>
        static public System.IO.Ports.Parity string2parity(string sParity)
        {
            // Accepts the full enum name or its first letter, case-sensitive. The letter form is
            // what parity2string returns, so the two round-trip. Anything else, including "none"
            // in lower case, becomes None.
            switch (sParity)
            {
                case "None":
                case "N":
                    return (System.IO.Ports.Parity.None);
                case "Even":
                case "E":
                    return (System.IO.Ports.Parity.Even);
                case "Odd":
                case "O":
                    return (System.IO.Ports.Parity.Odd);
                case "Mark":
                case "M":
                    return (System.IO.Ports.Parity.Mark);
                case "Space":
                case "S":
                    return (System.IO.Ports.Parity.Space);
                default:
                    return (System.IO.Ports.Parity.None);
            }

        }

        /// <summary>
        /// Convert string to enumerated stop bit type
        /// </summary>
        /// <param name="sStopBits"> string to convert</param>
        /// <returns></returns>
        static public System.IO.Ports.StopBits string2stopBits(string sStopBits)
        {
            // Only the exact texts "1", "1.5" and "2" are recognised; "1,5" or "0" falls through
            // to One.
            switch (sStopBits)
            {
                case "1":
                    return (System.IO.Ports.StopBits.One);
                case "1.5":
                    return (System.IO.Ports.StopBits.OnePointFive);
                case "2":
                    return (System.IO.Ports.StopBits.Two);
            }
            return (System.IO.Ports.StopBits.One);
        }

        /// <summary>
        /// Convert string to serial port handshake code
        /// </summary>
        /// <param name="sFlowControl"> flowcontrol string</param>
        /// <returns></returns>
        static public System.IO.Ports.Handshake string2flowControl(string sFlowControl)
        {
            // Uses the same names flowControl2string returns. "Xon/Xoff" selects
            // RequestToSendXOnXOff, which combines RTS and XON/XOFF, and unknown text becomes
            // None.
            switch (sFlowControl)
            {
                case "None":
                    return (System.IO.Ports.Handshake.None);
                case "Hardware":
                    return (System.IO.Ports.Handshake.RequestToSend);
                case "Xon/Xoff":
                    return (System.IO.Ports.Handshake.RequestToSendXOnXOff);
            }
            return (System.IO.Ports.Handshake.None);
        }

        /// <summary>
        /// Handshake code to string
        /// </summary>
        /// <param name="eFlowControl"></param>
        /// <returns></returns>
        static public string flowControl2string(System.IO.Ports.Handshake eFlowControl)
        {
            // Handshake.XOnXOff on its own has no case and is reported as "None".
            switch (eFlowControl)
            {
                case System.IO.Ports.Handshake.None:
                    return ("None");
                case System.IO.Ports.Handshake.RequestToSend:
                    return ("Hardware");
                case System.IO.Ports.Handshake.RequestToSendXOnXOff:
                    return ("Xon/Xoff");
            }
            return ("None");
        }

        /// <summary>
        /// Convert stopbits type to string
        /// </summary>
        /// <param name="eStopBits"></param>
        /// <returns></returns>
        static public string stopbits2string(System.IO.Ports.StopBits eStopBits)
        {
            switch (eStopBits)
            {
                case System.IO.Ports.StopBits.One:
                    return ("1");
                case System.IO.Ports.StopBits.OnePointFive:
                    return ("1.5");
                case System.IO.Ports.StopBits.Two:
                    return ("2");
            }
            return ("1");
        }

        /// <summary>
        /// Returns the single-letter codes that string2parity also accepts, so a value written here
        /// parses back to the same Parity.
        /// </summary>
        static public string parity2string(System.IO.Ports.Parity eParity)
        {
            switch (eParity)
            {
                case System.IO.Ports.Parity.None:
                    return ("N");
                case System.IO.Ports.Parity.Odd:
                    return ("O");
                case System.IO.Ports.Parity.Even:
                    return ("E");
                case System.IO.Ports.Parity.Mark:
                    return ("M");
                case System.IO.Ports.Parity.Space:
                    return ("S");
                default:
                    return "N";
            }
        }


        /// <summary>
        /// Create a new instance of the class write to serial port
        /// ref: http://msdn.microsoft.com/en-us/library/system.io.ports.serialport.open.aspx
        /// </summary>
        public serialOutput(string aSerialPort, string aBaudRate, string aDataBits, string aStopBits, string aParity,
            string aFlow)
        {
            // The port is configured here but not opened. Each setting passes through its
            // converter, so bad text becomes a default instead of throwing; only the port name is
            // used as given.
            m_serialPort = new System.IO.Ports.SerialPort();
            m_serialPort.PortName = aSerialPort;
            m_serialPort.BaudRate = string2baudrate(aBaudRate);
            m_serialPort.DataBits = string2dataBits(aDataBits);
            m_serialPort.StopBits = string2stopBits(aStopBits);
            m_serialPort.Parity = string2parity(aParity);
            m_serialPort.Handshake = string2flowControl(aFlow);
            m_serialPort.RtsEnable = false;
            m_serialPort.DtrEnable = false;
            m_bSerialOpen = false;


        }


        /// <summary>
        /// Open the serial port
        /// </summary>
        /// <returns></returns>
        public serialResult Open()
        {
            // A second Open is answered from the flag instead of calling SerialPort.Open on a port
            // that is already open.
            if (m_bSerialOpen == true)
            {
                return (serialResult.AlreadyOpen);
            }

            try
            {
                m_serialPort.Open();
                // The timeouts are set after Open. A write blocked for more than 500 ms throws,
                // and serialWrite catches it.
                m_serialPort.ReadTimeout = 1000;
                m_serialPort.WriteTimeout = 500;
            }
            catch
            {
                // Any failure, such as a wrong name, a port in use or denied access, maps to
                // PortUnavailable. The flag stays false, so Open can be retried.
                return (serialResult.PortUnavailable);

            }

            m_bSerialOpen = true;

            return (serialResult.Success);
        }

        public serialResult Close()
        {
            if (m_bSerialOpen == true)
            {
                m_serialPort.Close();
                m_bSerialOpen = false;
                return (serialResult.Success);
            }

            return (serialResult.AlreadyClosed);
        }

        /// <summary>
        /// Send string over serial port
        /// </summary>
        /// <param name="aData"> string to send</param>
        /// <returns></returns>
        public bool serialWrite(string aData)
        {
            // Write is tried without checking the flag. On a port that is not open it throws and
            // the catch returns false, so the return value is the caller's only sign of failure.
            try
            {


                m_serialPort.Write(aData);
                return (true);
            }
            catch
            {
                // Pending output is dropped only while the port is open, because DiscardOutBuffer
                // throws on a closed port.
                if (m_serialPort.IsOpen)
                {
                    m_serialPort.DiscardOutBuffer();
                }
                System.Console.WriteLine("OUTPUT: Discarded " + aData);

                return (false);
            }

        }

        ~serialOutput()
        {
            if (m_bSerialOpen == true)
            {
                Close();
            }
        }

        /// <summary>
        /// Returned by Open and Close: only Success is positive, PortUnavailable is zero and the
        /// two state conflicts are negative.
        /// </summary>
        public enum serialResult
        {
            PortUnavailable = 0,
            Success = 1,
            AlreadyOpen = -1,
            AlreadyClosed = -2
        }
    }
}
