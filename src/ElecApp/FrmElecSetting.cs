/*
 * Relay test window. On load it fills the baud, port, answer-mode and device-type lists. The test
 * button opens the chosen port, writes the on command and, once the user dismisses a message box,
 * writes the off command. The form holds one SerialPort in _serialPort, which each test replaces
 * and FormClosing disposes. Three text parsers turn raw scale readings into weight strings. Two
 * further click handlers write 4-byte commands to the port left open, but only when the
 * device-type key is "YZH".
 */
namespace ElecApp
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO.Ports;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Windows.Forms;

    public partial class FrmElecSetting : Form
    {
        #region 窗体独立变量

        /// <summary>
        /// Read and written by TestData, SendCloseAfterDelay, the two extra click handlers and
        /// FormClosing; it stays null until the first test.
        /// </summary>
        private SerialPort _serialPort = null;

        #endregion

        #region 电子称

        /// <summary>
        /// 开指令
        /// </summary>
        private byte[] OpenSends = new byte[] { 0xA0, 0x01, 0x01, 0xA2 };
        /// <summary>
        /// 关指令
        /// </summary>
        private byte[] CloseSends = new byte[] { 0xA0, 0x01, 0x00, 0xA1 };
        /// <summary>
        /// 是否选择的是电子秤
        /// </summary>
        private bool isText = false;
       

        #endregion

        #region 构造方法

        public FrmElecSetting()
        {
            this.InitializeComponent();
        }

        private void FrmElecSetting_Load(object sender, EventArgs e)
        {
            this.LoadData();
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        private void LoadData()
        {
            #region 电子称

            List<DictionaryEntry> source = new List<DictionaryEntry>();
            source.Add(new DictionaryEntry("", "无"));
            source.Add(new DictionaryEntry("1200", "1200"));
            source.Add(new DictionaryEntry("2400", "2400"));
            source.Add(new DictionaryEntry("4800", "4800"));
            source.Add(new DictionaryEntry("9600", "9600"));
            source.Add(new DictionaryEntry("19200", "19200"));
            source.Add(new DictionaryEntry("38400", "38400"));
            source.Add(new DictionaryEntry("43000", "43000"));
            source.Add(new DictionaryEntry("56000", "56000"));
            source.Add(new DictionaryEntry("57600", "57600"));
            source.Add(new DictionaryEntry("115200", "115200"));
            // DisplayMember and ValueMember point at the DictionaryEntry Value and Key, so the
            // list shows the second constructor argument and SelectedValue returns the first.
            this.comElecScaleBaudRate.DataSource = source;
            this.comElecScaleBaudRate.DisplayMember = "value";
            this.comElecScaleBaudRate.ValueMember = "key";
            // Index 4 selects 9600: index 0 is 无, then 1200, 2400, 4800 and 9600.
            this.comElecScaleBaudRate.SelectedIndex = 4;

            List<DictionaryEntry> cmbScalePort = new List<DictionaryEntry>();
            // The empty key of 无 is what TestData checks for when no port is chosen; real names
            // follow in the order GetPortNames returns them.
            cmbScalePort.Add(new DictionaryEntry("", "无"));
            foreach (string portName in SerialPort.GetPortNames())
            {
                cmbScalePort.Add(new DictionaryEntry(portName, portName));
            }
            this.comElecScalePort.DataSource = cmbScalePort;
            this.comElecScalePort.DisplayMember = "value";
            this.comElecScalePort.ValueMember = "key";

            List<DictionaryEntry> cmbScaleTransType = new List<DictionaryEntry>();
            cmbScaleTransType.Add(new DictionaryEntry("ASK", "应答"));
            this.cmbScaleTransType.DataSource = cmbScaleTransType;
            this.cmbScaleTransType.DisplayMember = "value";
            this.cmbScaleTransType.ValueMember = "key";
            this.cmbScaleTransType.SelectedIndex = 0;

            List<DictionaryEntry> cmdBrand = new List<DictionaryEntry>();
            cmdBrand.Add(new DictionaryEntry("ZJQ", "中继器"));
            this.cmdBrand.DataSource = cmdBrand;
            this.cmdBrand.DisplayMember = "value";
            this.cmdBrand.ValueMember = "key";
            this.cmdBrand.SelectedIndex = 0;
            #endregion
        }        

        private void btnTest_Click(object sender, EventArgs e)
        {                
            TestData();
        }

        /// <summary>
        /// Opens the chosen port as 8N1, sends the on command, waits for the user to close the
        /// dialog, then sends the off command 2 s later. The port stays open afterwards until the
        /// next click or until the form closes.
        /// </summary>
        private bool TestData()
        {
            try
            {
                // The port left by the previous test is closed and disposed first, so the new
                // SerialPort can open the same name again.
                if (_serialPort != null)
                {
                    if (_serialPort.IsOpen) _serialPort.Close();
                    _serialPort.Dispose();
                    _serialPort = null;
                }

                // string.Concat turns a null SelectedValue into an empty string, so both having no
                // selection and choosing 无 end here.
                if (string.Concat(this.comElecScalePort.SelectedValue).Equals(""))
                {
                    MessageBox.Show("请选择端口！");
                    return false;
                }

                // The baud key goes through int.Parse, so choosing 无 (empty key) throws and the
                // catch shows the exception text.
                _serialPort = new SerialPort(this.comElecScalePort.SelectedValue.ToString(), int.Parse(comElecScaleBaudRate.SelectedValue.ToString()), Parity.None, 8, StopBits.One);
                if (!_serialPort.IsOpen)
                {
                    _serialPort.Open();
                    // The on-command bytes are written synchronously before the message box
                    // appears.
                    _serialPort.Write(OpenSends, 0, OpenSends.Length);
                    MessageBox.Show("已发送指令！确定后2秒自动发送关闭指令！");
                    // This runs on the UI thread and blocks the form for the 2 s sleep.
                    SendCloseAfterDelay();
                    return false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                // On failure the port is closed but stays in _serialPort, where the next test or
                // FormClosing disposes it.
                if (_serialPort != null) _serialPort.Close();
                return false;
            }
            return true;
        }

        private void SendCloseAfterDelay()
        {
            // If the port is already closed, both the wait and the off command are skipped.
            if (_serialPort.IsOpen)
            {
                Thread.Sleep(2000);
                _serialPort.Write(CloseSends, 0, CloseSends.Length);
            }
        }

        private string DHDataHandler(string data)
        {
            // Splits on single spaces and the "\n\r" pair, keeps tokens of 4 or 5 characters that
            // are not blank or zero, and takes the largest by decimal value. Example: tokens
            // "1234" and "12345" sort to 12345, which divided by 1000 gives "12.345". With no
            // token left the result is null.
            string[] values = data.Split(new[] { " ", "\n\r" }, System.StringSplitOptions.None);
            var querys = from p in values where (p.Length >= 4 && p.Length <= 5 && !p.Equals("    ") && !p.Equals("     ") && !p.Equals("0000") && !p.Equals(" 0000")) select p;
            var sortArray = querys.OrderByDescending(pp => decimal.Parse(pp)).ToArray();
            if (sortArray != null && sortArray.Count() > 0)
            {
                string decimalStr = sortArray[0];
                int decimalInt = 0;
                int.TryParse(decimalStr, out decimalInt);
                float decimalFloat = decimalInt;
                return (decimalFloat / 1000).ToString();
            }
            else
                return null;
        }
        
         
        private string DJDataHandler(string data)
        {
            int len = data.Length;
            string ret = null;
            if (len >= 16)
            {
                // The last frame start is tried first, so the newest complete reading wins.
                int lastst = data.LastIndexOf('\u0001');
                int lastet = lastst + 16;//确定最后面是否完整
                if (len - lastst >= 16)
                {
                    if (data[lastst + 1] == 2)
                    {
                        if (data[lastet - 2] == 4 && data[lastet - 3] == 3)
                        {
                            if (data[lastst + 2] == 'S' || data[lastst + 2] == 'U')
                                ret = data.Substring(lastst + 3, 7);
                        }

                    }
                }
                else
                {
                    string before = data.Substring(0, lastst);
                    var tt = DJDataHandler(before);
                    if (!string.IsNullOrEmpty(tt))
                        ret = tt;
                }
            }

            return ret;
        }

        private string YZHDataHandler(string data)
        {
            // Spaces are removed first. The pattern then needs "ST," followed by "NT," or "GS,"
            // before the number and "kg" after it. For example, "ST,NT,+0001.250kg\r\n" yields
            // "+0001.250". Input shorter than 18 characters after removal returns null, and with
            // several readings the last match is returned.
            data = data.Replace(" ", "");
            int len = data.Length;
            string ret = null;
            if (len >= 18)
            {
                try
                {
                    string strReg = @"((?<=(ST),(NT|GS),)(-|\+)?\d+\.?\d+(?=(kg)))";
                    MatchCollection rst = Regex.Matches(data, strReg);
                    if (rst != null && rst.Count > 0)
                        ret = rst[rst.Count - 1].Value.Trim();
                }
                catch
                {
                    ret = null;
                }
            }

            return ret;
        }

        #endregion
        private void FrmElecSetting_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Release the port that the last 测试 left open, so that other programs can open it.
            if (_serialPort != null) _serialPort.Dispose();
        }

        private void comElecScalePort_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.isText = true;
            this.isText = false;
        }

        private void cmbScaleTransType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.isText = true;
            this.isText = false;
        }

        private void buttonEx2_Click(object sender, EventArgs e)
        {            
            // Writes only when the device-type key is "YZH" and a port from the last test is still
            // open; otherwise the click does nothing.
            if (this.cmdBrand.SelectedValue.ToString().Equals("YZH"))
            {
                byte[] send = new byte[] { 0X01, 0X25, 0xEF, 0X0D };
                if (_serialPort != null && _serialPort.IsOpen) _serialPort.Write(send, 0, send.Length);
            }
        }

        private void buttonEx3_Click(object sender, EventArgs e)
        {
            if (this.cmdBrand.SelectedValue.ToString().Equals("YZH"))
            {
                byte[] send = new byte[] { 0X01, 0X25, 0xFF, 0X0D };
                if (_serialPort != null && _serialPort.IsOpen) _serialPort.Write(send, 0, send.Length);
            }
        }
    }
}
