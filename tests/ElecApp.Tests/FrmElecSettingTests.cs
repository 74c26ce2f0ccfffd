// The forms share one Windows Forms thread state under Mono, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace ElecApp.Tests
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO.Ports;
    using System.Linq;
    using System.Reflection;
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

        /// <summary>
        /// Find with true searches nested containers too; a missing name makes [0] throw, and a
        /// control that is not a ComboBox makes the cast throw.
        /// </summary>
        internal static ComboBox Combo(Form form, string name)
        {
            return (ComboBox)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Each item as "key=shown text", the text being what the list shows through DisplayMember.
        /// </summary>
        private static string[] Entries(ComboBox box)
        {
            // Cast throws if any item is not a DictionaryEntry, so this also checks the item type.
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
                // The expected port list has an empty key shown as 无 first, then each name from
                // the system as both key and text. It follows whatever ports exist while the test
                // runs.
                string[] ports = new[] { "=无" }.Concat(SerialPort.GetPortNames().Select(n => n + "=" + n)).ToArray();
                Assert.Equal(ports, Entries(port));
                // An empty SelectedValue means the 无 entry is selected by default.
                Assert.Equal("", port.SelectedValue);

                ComboBox transType = Combo(form, "cmbScaleTransType");
                Assert.Equal(new[] { "ASK=应答" }, Entries(transType));
                Assert.Equal("ASK", transType.SelectedValue);

                ComboBox baudRate = Combo(form, "comElecScaleBaudRate");
                string[] rates = { "1200", "2400", "4800", "9600", "19200", "38400", "43000", "56000", "57600", "115200" };
                // Eleven entries: the empty 无 entry followed by the ten rates in this order.
                Assert.Equal(new[] { "=无" }.Concat(rates.Select(r => r + "=" + r)), Entries(baudRate));
                Assert.Equal("9600", baudRate.SelectedValue);
                Assert.Equal("9600", baudRate.Text);

                Assert.Equal("测试", form.Controls.Find("btnTest", true)[0].Text);
            }
        }

        /// <summary>
        /// Clicks 测试 while a timer closes each message box that it opens, as a user pressing OK
        /// would, and returns their texts.
        /// </summary>
        private static List<string> ClickTest(FrmElecSetting form)
        {
            List<string> shown = new List<string>();
            using (Timer closer = new Timer())
            {
                // This is a Windows Forms timer, so it ticks on the UI thread, which the modal
                // message box keeps pumping while the click handler waits.
                closer.Interval = 300;
                closer.Tick += (sender, e) =>
                {
                    // ToList copies the open forms before any is closed, since closing changes
                    // OpenForms; the form under test is left open.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList())
                    {
                        // Mono's MessageBox is a form that keeps its text in this field.
                        shown.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                        box.Close();
                    }
                };
                // The timer starts before the click because PerformClick does not return until
                // every message box it opens has been closed.
                closer.Start();
                ((Button)form.Controls.Find("btnTest", true)[0]).PerformClick();
            }

            // Texts come in the order the boxes were found; the list is empty if the click opened
            // none.
            return shown;
        }

        [Fact]
        public void TestSendsTheOnCommandThenTheOffCommand()
        {
            // The line is created before the form is shown, so the port list filled at load
            // already contains its link.
            using (VirtualLine line = new VirtualLine("/dev/ttyUSB71"))
            using (FrmElecSetting form = ShowForm())
            {
                // Selects the item whose key is the link path.
                Combo(form, "comElecScalePort").SelectedValue = line.ProgramPort;

                Assert.Equal(new[] { "已发送指令！确定后2秒自动发送关闭指令！" }, ClickTest(form));
                // Two 4-byte frames, the on frame first; in each, the last byte is the sum of the
                // first three (0xA0 + 0x01 + 0x01 = 0xA2, 0xA0 + 0x01 + 0x00 = 0xA1). The default
                // 5-second wait covers the 2-second delay before the second frame.
                Assert.Equal("A0-01-01-A2-A0-01-00-A1", BitConverter.ToString(line.Receive(8)));
            }
        }

        [Fact]
        public void TestWithoutPortSendsNothing()
        {
            using (VirtualLine line = new VirtualLine("/dev/ttyUSB71"))
            using (FrmElecSetting form = ShowForm())
            {
                // No port is chosen, so the default 无 entry with its empty key stays selected.
                Assert.Equal(new[] { "请选择端口！" }, ClickTest(form));
                // Waits half a second for any byte at the device end.
                Assert.Empty(line.Receive(1, 500));
            }
        }

        [Fact]
        public void TestWithoutRateShowsTheErrorAndSendsNothing()
        {
            using (VirtualLine line = new VirtualLine("/dev/ttyUSB71"))
            using (FrmElecSetting form = ShowForm())
            {
                Combo(form, "comElecScalePort").SelectedValue = line.ProgramPort;
                // Index 0 is the 无 entry, whose key is the empty string.
                Combo(form, "comElecScaleBaudRate").SelectedIndex = 0;

                // Takes the runtime's own message for parsing an empty string, so the expected
                // text follows the runtime rather than being written out.
                string message = Assert.Throws<FormatException>(() => int.Parse("")).Message;
                Assert.Equal(new[] { message }, ClickTest(form));
                Assert.Empty(line.Receive(1, 500));
            }
        }
    }
}
