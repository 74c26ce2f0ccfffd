namespace ElecApp.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.IO.Ports;
    using System.Threading;

    /// <summary>
    /// A socat pair of pseudo-terminals: the program's end is linked as ProgramPort, under
    /// /dev/ttyUSB* so that SerialPort.GetPortNames() lists it; the device end is opened here.
    /// </summary>
    internal sealed class VirtualLine : IDisposable
    {
        private readonly Process socat;

        private readonly string devicePort;

        public VirtualLine(string programPort)
        {
            this.ProgramPort = programPort;
            this.devicePort = Path.Combine(Path.GetTempPath(), "elecapp-device-" + Path.GetFileName(programPort));
            this.RemoveLinks();
            string arguments = string.Format("pty,raw,echo=0,link={0},ignoreeof pty,raw,echo=0,link={1}", programPort, this.devicePort);
            this.socat = Process.Start(new ProcessStartInfo("socat", arguments) { UseShellExecute = false });
            Stopwatch watch = Stopwatch.StartNew();
            while (!(File.Exists(programPort) && File.Exists(this.devicePort)) && watch.ElapsedMilliseconds < 5000)
            {
                Thread.Sleep(20);
            }

            this.Device = new SerialPort(this.devicePort, 9600, Parity.None, 8, StopBits.One);
            try
            {
                this.Device.Open();
            }
            catch
            {
                // Dispose never runs for a constructor that throws, so socat would outlive the test.
                this.Dispose();
                throw;
            }
        }

        public string ProgramPort { get; private set; }

        public SerialPort Device { get; private set; }

        /// <summary>
        /// What reaches the device end within the given time, up to count bytes.
        /// </summary>
        public byte[] Receive(int count, int milliseconds = 5000)
        {
            List<byte> received = new List<byte>();
            Stopwatch watch = Stopwatch.StartNew();
            while (received.Count < count && watch.ElapsedMilliseconds < milliseconds)
            {
                if (this.Device.BytesToRead > 0)
                {
                    byte[] buffer = new byte[this.Device.BytesToRead];
                    received.AddRange(new ArraySegment<byte>(buffer, 0, this.Device.Read(buffer, 0, buffer.Length)));
                }
                else
                {
                    Thread.Sleep(20);
                }
            }

            return received.ToArray();
        }

        public void Dispose()
        {
            this.Device.Close();
            this.socat.Kill();
            this.socat.WaitForExit();
            this.RemoveLinks();
        }

        /// <summary>
        /// Kill leaves socat's links behind, and a stale link would stand for the next line.
        /// </summary>
        private void RemoveLinks()
        {
            File.Delete(this.ProgramPort);
            File.Delete(this.devicePort);
        }
    }
}
