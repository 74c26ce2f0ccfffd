// The forms share one Windows Forms thread state under Mono, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace ElecApp.Tests
{
    using System.Collections;
    using System.IO.Ports;
    using System.Linq;
    using System.Windows.Forms;
    using Xunit;

    public class FrmElecSettingTests
    {
        /// <summary>
        /// Creates and shows the form as Program.Main does; showing it runs LoadData.
        /// </summary>
        internal static FrmElecSetting ShowForm()
        {
            FrmElecSetting form = new FrmElecSetting();
            form.StartPosition = FormStartPosition.CenterScreen;
            form.Show();
            Application.DoEvents();
            return form;
        }

        internal static ComboBox Combo(Form form, string name)
        {
            return (ComboBox)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Each item as "key=shown text", the text being what the list shows through DisplayMember.
        /// </summary>
        private static string[] Entries(ComboBox box)
        {
            return box.Items.Cast<DictionaryEntry>().Select(e => e.Key + "=" + box.GetItemText(e)).ToArray();
        }

        [Fact]
        public void StartFillsTheFourLists()
        {
            using (FrmElecSetting form = ShowForm())
            {
                Assert.Equal("中继器测试程序", form.Text);

                ComboBox brand = Combo(form, "cmdBrand");
                Assert.Equal(new[] { "ZJQ=中继器" }, Entries(brand));
                Assert.Equal("ZJQ", brand.SelectedValue);

                ComboBox port = Combo(form, "comElecScalePort");
                string[] ports = new[] { "=无" }.Concat(SerialPort.GetPortNames().Select(n => n + "=" + n)).ToArray();
                Assert.Equal(ports, Entries(port));
                Assert.Equal("", port.SelectedValue);

                ComboBox transType = Combo(form, "cmbScaleTransType");
                Assert.Equal(new[] { "ASK=应答" }, Entries(transType));
                Assert.Equal("ASK", transType.SelectedValue);

                ComboBox baudRate = Combo(form, "comElecScaleBaudRate");
                string[] rates = { "1200", "2400", "4800", "9600", "19200", "38400", "43000", "56000", "57600", "115200" };
                Assert.Equal(new[] { "=无" }.Concat(rates.Select(r => r + "=" + r)), Entries(baudRate));
                Assert.Equal("9600", baudRate.SelectedValue);
                Assert.Equal("9600", baudRate.Text);

                Assert.Equal("测试", form.Controls.Find("btnTest", true)[0].Text);
            }
        }
    }
}
