/*
 * Keeps SerialPort objects in a cache keyed by port name, inside one lazily created shared
 * instance, so callers open, write, read and close ports by name. OpenSerialPort creates and
 * caches a port on first use and reopens the cached one later. The other methods look the name up
 * in the cache and log or show failures instead of throwing. InitSerialPort builds the S_SP
 * settings passed to OpenSerialPort.
 */
namespace ElecApp
{
    using System;
    using System.Collections.Generic;
    using System.IO.Ports;
    using System.Text;

    public class SerialPortUtil
    {
        private static SerialPortUtil instance;

        /// <summary>
        /// Ports stay here after CloseSerialPort, so a later open of the same name reuses the same
        /// object.
        /// </summary>
        private Dictionary<string, SerialPort> dictSP = new Dictionary<string, SerialPort>();

        private SerialPortUtil() { }

        public static SerialPortUtil GetInstance()
        {
            // Created on the first GetInstance call and returned unchanged after that.
            if (instance == null)
            {
                instance = new SerialPortUtil();
            }
            return instance;
        }

        /// <summary>
        /// 获取所有存在的串口
        /// </summary>
        /// <returns></returns>
        public string[] GetExistSerialPort()
        {
            // 获取系统中存在的串口名
            return SerialPort.GetPortNames();
        }

        /// <summary>
        /// 串口连接
        /// </summary>
        /// <returns>是否连接成功</returns>

        public bool OpenSerialPort(string name, S_SP spSetting)
        {
            if (!string.IsNullOrEmpty(name))
            {

                if (!dictSP.ContainsKey(name))
                {
                    //实例化
                    SerialPort port = new SerialPort(
                        name,
                        spSetting.baudrate,
                        spSetting.parity,
                        spSetting.dataBits,
                        spSetting.stopBits
                        );

                    // The port is cached before Open, so even if opening fails, the next call for
                    // this name takes the reopen branch below.
                    dictSP.Add(name, port);
                    try
                    {
                        //进行连接
                        port.Open();
                    }
                    catch (Exception ex)
                    {
                        Log.SaveLogByError(ex.Message);
                        return false;
                    }
                }
                else
                {
                    try
                    {
                        //进行连接
                        if (!dictSP[name].IsOpen)
                            dictSP[name].Open();
                    }
                    catch (Exception ex)
                    {
                        Log.SaveLogByError(ex.Message);
                        return false;
                    }
                }
            }
            else
                return false;
            // Reached after either branch succeeds; it reports whether the cached port is now
            // open.
            return dictSP[name].IsOpen;
        }
        /// <summary>
        /// 串口关闭
        /// </summary>
        /// <param name="name"></param>
        public void CloseSerialPort(string name)
        {
            if (!string.IsNullOrEmpty(name))
            {
                if (dictSP != null && dictSP.Count > 0)
                {
                    try
                    {
                        // A name that was never opened throws KeyNotFoundException here, which the
                        // catch turns into a message box. With an empty cache nothing happens at
                        // all.
                        if (dictSP[name].IsOpen)
                        {
                            //关闭
                            dictSP[name].Close();
                        }
                    }
                    catch
                    {
                        System.Windows.Forms.MessageBox.Show("请正确配置电子秤串口");
                    }
                }
            }
        }

        /// <summary>
        /// 发送数据
        /// </summary>
        /// <param name="name">端口信息</param>
        /// <param name="data">数据</param>
        public void SendData(string name, string data)
        {
            try
            {
                // A name that was never opened, or a closed port, throws here. The error is logged
                // and the data is dropped.
                dictSP[name].Write(data);
            }
            catch (Exception ex)
            {
                Log.SaveLogByError(ex.Message);
            }
        }

        /// <summary>
        /// 发送数据
        /// </summary>
        /// <param name="name">端口信息</param>
        /// <param name="data">数据</param>
        public void SendData(string name, byte[] data)
        {
            try
            {
                dictSP[name].Write(data, 0, data.Length);
            }
            catch (Exception ex)
            {
                Log.SaveLogByError(ex.Message);
            }
        }

        /// <summary>
        /// 读取当前串口数据
        /// </summary>
        /// <param name="name">端口信息</param>
        /// <returns>返回读取的数据</returns>
        public string ReadData(string name)
        {
            string result = null;
            try
            {
                // Reads only the bytes already buffered, without waiting. If nothing is waiting
                // the result is an empty string, and on any failure it is null.
                byte[] bt = new byte[dictSP[name].BytesToRead];
                dictSP[name].Read(bt, 0, bt.Length);
                result = Encoding.Default.GetString(bt);
            }
            catch (Exception ex)
            {
                Log.SaveLogByError(ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Sets 8 data bits, no parity and one stop bit with the given baud rate, so 9600 gives
        /// 9600 8N1.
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

        /// <summary>
        /// Groups the four constructor arguments that OpenSerialPort passes to SerialPort.
        /// </summary>
        public struct S_SP
        {
            public int baudrate;
            public Parity parity;
            public int dataBits;
            public StopBits stopBits;
        }
    }
}
