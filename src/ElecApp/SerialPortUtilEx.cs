/*
 * Manages one SerialPort held in the public sp property of a lazily created shared instance.
 * OpenSerialPort closes and disposes the held port before opening the named one, so at most one
 * port is held. SendData and ReadData act on that port and do nothing when it is null or closed,
 * and CloseSerialPort releases it. Errors go to Log.SaveLogByError instead of being thrown.
 */
namespace ElecApp
{
    using System;
    using System.IO.Ports;
    using System.Text;

    public class SerialPortUtilEx
    {
        private static SerialPortUtilEx instance;

        public SerialPort sp { get; set; }

        private SerialPortUtilEx() { }

        public static SerialPortUtilEx GetInstance()
        {
            if (instance == null)
            {
                instance = new SerialPortUtilEx();
            }
            return instance;
        }

        /// <summary>
        /// 串口连接
        /// </summary>
        /// <returns>是否连接成功</returns>

        public bool OpenSerialPort(string name, S_SP spSetting)
        {
            if (!string.IsNullOrEmpty(name))
            {

                // The previous port is released first, so reopening the same name is not refused
                // as still in use by this process.
                if (sp != null)
                {
                    if (sp.IsOpen)
                        sp.Close();
                    sp.Dispose();
                    sp = null;
                }
                
                    //实例化
                sp = new SerialPort(
                        name,
                        spSetting.baudrate,
                        spSetting.parity,
                        spSetting.dataBits,
                        spSetting.stopBits
                        );

                try
                {
                    //进行连接
                    sp.Open();
                    // If Open fails, sp keeps the unopened port, and later sends and reads are
                    // skipped as closed until the next open.
                    return sp.IsOpen;
                }
                catch (Exception ex)
                {
                    Log.SaveLogByError(ex.Message);
                    return false;
                }
            }
            // An empty or null name leaves any held port untouched and returns false.
            return false;
        }

        /// <summary>
        /// 串口关闭
        /// </summary>
        public void CloseSerialPort()
        {
            if (sp != null)
            {
                try
                {
                    if (sp.IsOpen)
                        sp.Close();
                    sp.Dispose();
                    // Clearing sp turns later sends and reads into no-ops until OpenSerialPort
                    // creates a new port.
                    sp = null;
                }
                catch (Exception ex)
                {
                    Log.SaveLogByError(ex.Message);
                }
            }
        }

        /// <summary>
        /// 发送数据
        /// </summary>
        /// <param name="data">数据</param>
        public void SendData(string data)
        {
            try
            {
                if (sp != null)
                {
                    // A missing or closed port drops the data without logging; only errors thrown
                    // by Write reach the log.
                    if (sp.IsOpen)
                    {
                        sp.Write(data);
                    }
                }

            }
            catch (Exception ex)
            {
                Log.SaveLogByError(ex.Message);
            }
        }

        /// <summary>
        /// 发送数据
        /// </summary>
        /// <param name="data">数据</param>
        public void SendData(byte[] data)
        {
            try
            {
                if (sp != null)
                {
                    if (sp.IsOpen)
                    {
                        sp.Write(data, 0, data.Length);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.SaveLogByError(ex.Message);
            }
        }

        /// <summary>
        /// 读取当前串口数据
        /// </summary>
        /// <returns>返回读取的数据</returns>
        public string ReadData()
        {
            string result = null;
            try
            {
                if (sp != null)
                {
                    if (sp.IsOpen)
                    {
                        // Only bytes already buffered are read. The result is null when no port is
                        // open or on error, and an empty string when nothing is waiting.
                        byte[] bt = new byte[sp.BytesToRead];
                        sp.Read(bt, 0, bt.Length);
                        result = Encoding.Default.GetString(bt);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.SaveLogByError(ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Builds the same 8N1 settings as SerialPortUtil, but this S_SP is a separate nested type,
        /// so values of the two types cannot be swapped.
        /// </summary>
        public S_SP InitSerialPort(int nBaudRate)
        {
            S_SP sp;

            sp.baudrate = nBaudRate;
            sp.parity = Parity.None;
            sp.dataBits = 8;
            sp.stopBits = StopBits.One;
            return sp;
        }

        public struct S_SP
        {
            public int baudrate;
            public Parity parity;
            public int dataBits;
            public StopBits stopBits;
        }
    }
}
