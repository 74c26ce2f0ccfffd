/*
 * Tests the two serial helpers against socat-backed VirtualLine pairs, writing bytes at one end
 * and reading them at the other. SerialPortUtil addresses each port by name and can close and
 * reopen it. SerialPortUtilEx keeps one current port in sp and releases it when opened again. A
 * failed open must append one line to the Error log.
 */
namespace ElecApp.Tests
{
    using System.IO;
    using System.IO.Ports;
    using System.Linq;
    using System.Text;
    using System.Threading;
    using Xunit;

    public class SerialPortUtilTests
    {
        [Fact]
        public void KeptPortSendsReadsAndReopens()
        {
            SerialPortUtil util = SerialPortUtil.GetInstance();
            using (VirtualLine line = new VirtualLine("/dev/ttyUSB72"))
            {
                Assert.True(util.OpenSerialPort(line.ProgramPort, util.InitSerialPort(9600)));
                util.SendData(line.ProgramPort, new byte[] { 0xA0, 0x01, 0x01, 0xA2 });
                util.SendData(line.ProgramPort, "ZJQ");
                // Sending the bytes and then the string delivers seven bytes at the device end in
                // send order.
                Assert.Equal(new byte[] { 0xA0, 0x01, 0x01, 0xA2 }.Concat(Encoding.ASCII.GetBytes("ZJQ")), line.Receive(7));

                line.Device.Write("ASK");
                // ReadData reads only what is buffered, and SerialPortUtil keeps its ports to itself.
                Thread.Sleep(500);
                Assert.Equal("ASK", util.ReadData(line.ProgramPort));

                util.CloseSerialPort(line.ProgramPort);
                // A closed port can be opened again by name and still carries data.
                Assert.True(util.OpenSerialPort(line.ProgramPort, util.InitSerialPort(9600)));
                util.SendData(line.ProgramPort, "on");
                Assert.Equal("on", Encoding.ASCII.GetString(line.Receive(2)));
                util.CloseSerialPort(line.ProgramPort);
            }
        }

        [Fact]
        public void OpenWithoutDeviceLogsTheError()
        {
            string errorLog = LogTests.LogFile("Error");
            // Counts existing lines first, since the day's Error file may already hold entries
            // from earlier tests.
            int before = File.Exists(errorLog) ? File.ReadAllLines(errorLog).Length : 0;

            // No VirtualLine creates /dev/ttyUSB79, so the open fails and returns false.
            Assert.False(SerialPortUtil.GetInstance().OpenSerialPort("/dev/ttyUSB79", SerialPortUtil.GetInstance().InitSerialPort(9600)));

            string[] lines = File.ReadAllLines(errorLog);
            Assert.Equal(before + 1, lines.Length);
            // Error lines carry milliseconds after a colon, unlike the seconds-only stamp of
            // business lines, followed by a space and non-space text.
            Assert.Matches(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d:\d{3} \S", lines.Last());
        }
    }

    public class SerialPortUtilExTests
    {
        [Fact]
        public void OnePortSendsReadsReopensAndCloses()
        {
            SerialPortUtilEx util = SerialPortUtilEx.GetInstance();
            using (VirtualLine line = new VirtualLine("/dev/ttyUSB73"))
            {
                Assert.True(util.OpenSerialPort(line.ProgramPort, util.InitSerialPort(9600)));
                util.SendData(new byte[] { 0xA0, 0x01, 0x00, 0xA1 });
                util.SendData("ZJQ");
                Assert.Equal(new byte[] { 0xA0, 0x01, 0x00, 0xA1 }.Concat(Encoding.ASCII.GetBytes("ZJQ")), line.Receive(7));

                // Opening the same line again releases the earlier port first.
                SerialPort earlier = util.sp;
                Assert.True(util.OpenSerialPort(line.ProgramPort, util.InitSerialPort(9600)));
                Assert.False(earlier.IsOpen);
                line.Device.Write("ASK");
                // Here sp is reachable, so the test waits up to 5 seconds for the three bytes
                // instead of a fixed sleep.
                SpinWait.SpinUntil(() => util.sp.BytesToRead == 3, 5000);
                Assert.Equal("ASK", util.ReadData());

                util.CloseSerialPort();
                // After closing, ReadData returns null rather than throwing.
                Assert.Null(util.ReadData());
            }
        }
    }
}
