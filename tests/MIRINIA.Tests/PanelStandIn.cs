// Starts and stops the stand-in for the fire-panel device (stubs/panel/panel.py) for the tests.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace MIRINIA.Tests
{
    /// <summary>
    /// Runs the stand-in panel on COM&lt;Port&gt; in the current folder, where the program's
    /// SerialPort looks for it. The test host must run with LD_PRELOAD=stubs/panel/ptyfix.so.
    /// </summary>
    public sealed class PanelStandIn : IDisposable
    {
        private static int s_lastPort = 40;
        private readonly Process m_process;
        private readonly List<string> m_log = new List<string>();
        private readonly ManualResetEvent m_ready = new ManualResetEvent(false);

        /// <summary>port 0 takes the next number from 41 upwards, distinct within the run.</summary>
        public PanelStandIn(string model, int id, int port = 0, int? addons = null)
        {
            string preload = Environment.GetEnvironmentVariable("LD_PRELOAD") ?? "";
            if (!preload.Contains("ptyfix.so"))
                throw new InvalidOperationException("Run the tests with LD_PRELOAD=" +
                    Path.Combine(RepoRoot, "stubs", "panel", "ptyfix.so") +
                    " (build it first: python3 stubs/panel/panel.py --build-only)");
            Model = model;
            Id = id;
            Port = port != 0 ? port : Interlocked.Increment(ref s_lastPort);
            string dir = Directory.GetCurrentDirectory();
            string script = Path.Combine(RepoRoot, "stubs", "panel", "panel.py");
            string args = string.Format("\"{0}\" --model {1} --id {2} --port {3} --dir \"{4}\"", script, model, id, Port, dir);
            if (addons.HasValue)
                args += " --addons " + addons.Value;

            m_process = new Process();
            m_process.StartInfo = new ProcessStartInfo("python3", args)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            m_process.OutputDataReceived += OnLine;
            m_process.ErrorDataReceived += OnLine;
            m_process.Start();
            m_process.BeginOutputReadLine();
            m_process.BeginErrorReadLine();
            if (!m_ready.WaitOne(30000))
            {
                Dispose();
                throw new InvalidOperationException("The stand-in panel did not start:\n" + string.Join("\n", Log));
            }
        }

        public string Model { get; private set; }
        public int Id { get; private set; }
        public int Port { get; private set; }

        /// <summary>Stops (SIGSTOP) or resumes (SIGCONT) the stand-in: a stopped one answers nothing.</summary>
        public void Pause(bool paused)
        {
            using (Process kill = Process.Start("kill", (paused ? "-STOP " : "-CONT ") + m_process.Id))
                kill.WaitForExit();
        }

        /// <summary>What the stand-in printed so far: the ready line and one line per request.</summary>
        public string[] Log
        {
            get { lock (m_log) return m_log.ToArray(); }
        }

        /// <summary>
        /// The folder holding MIRINIA.csproj, found upwards from the test assembly's folder (the
        /// AppDomain base: xunit may run a shadow copy of the assembly from elsewhere).
        /// </summary>
        public static string RepoRoot
        {
            get
            {
                string dir = Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory);
                while (dir != null && !File.Exists(Path.Combine(dir, "MIRINIA.csproj")))
                    dir = Path.GetDirectoryName(dir);
                if (dir == null)
                    throw new DirectoryNotFoundException("MIRINIA.csproj not found above " + AppDomain.CurrentDomain.BaseDirectory);
                return dir;
            }
        }

        private void OnLine(object sender, DataReceivedEventArgs e)
        {
            if (e.Data == null)
                return;
            lock (m_log) m_log.Add(e.Data);
            if (e.Data.StartsWith("panel "))
                m_ready.Set();
        }

        public void Dispose()
        {
            try
            {
                if (!m_process.HasExited)
                {
                    // SIGTERM lets the stand-in remove its COM link; Kill is the fallback (a link
                    // left behind is replaced when a stand-in starts on that port again).
                    using (Process kill = Process.Start("kill", "-TERM " + m_process.Id))
                        kill.WaitForExit();
                    if (!m_process.WaitForExit(5000))
                        m_process.Kill();
                }
            }
            catch (InvalidOperationException)
            {
            }
            m_process.Dispose();
        }
    }
}
