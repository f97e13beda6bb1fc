// Starts the stand-in drive (stubs/drive) on a pseudo-terminal for one test, and ends it again;
// SilentPort is a pseudo-terminal with nobody on the far end.
using System;
using System.Diagnostics;
using System.IO;

namespace AlriNo.Tests
{
    public sealed class StandInDrive : IDisposable
    {
        /// <summary>
        /// Found once per test process by climbing from the test binaries' folder to the one
        /// holding AlriNo.sln, where the drive script's relative path resolves.
        /// </summary>
        public static readonly string RepoRoot = FindRoot();
        readonly Process m_Process;
        public string PortName { get; }

        public StandInDrive(string network = "modbus", string options = "")
        {
            m_Process = Process.Start(new ProcessStartInfo("python3", $"stubs/drive/drive.py --network {network} {options}")
            {
                WorkingDirectory = RepoRoot,
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            });
            // The script's first output line is taken as the pseudo-terminal name, so construction
            // blocks until the script writes it.
            PortName = m_Process.StandardOutput.ReadLine();
        }

        public void Dispose()
        {
            // Closing standard input lets the script end by itself; after five seconds it is
            // killed.
            m_Process.StandardInput.Close();
            if (!m_Process.WaitForExit(5000))
                m_Process.Kill();
        }

        static string FindRoot()
        {
            var dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "AlriNo.sln")))
                dir = Path.GetDirectoryName(dir);
            return dir;
        }
    }

    public sealed class SilentPort : IDisposable
    {
        readonly string m_Dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        readonly Process m_Socat;
        public string PortName { get; }

        public SilentPort()
        {
            Directory.CreateDirectory(m_Dir);
            PortName = Path.Combine(m_Dir, "port");
            // socat joins two raw pseudo-terminals, linked as port and far inside the temporary
            // folder; tests open port and nothing uses far.
            m_Socat = Process.Start(new ProcessStartInfo("socat", $"pty,raw,echo=0,link={PortName} pty,raw,echo=0,link={m_Dir}/far") { UseShellExecute = false });
            // Waits up to 50 × 100 ms = 5 s for the link to appear, then continues either way.
            for (int i = 0; i < 50 && !File.Exists(PortName); i++) System.Threading.Thread.Sleep(100);
        }

        public void Dispose()
        {
            m_Socat.Kill();
            m_Socat.WaitForExit();
            // Removes the folder and any links still in it.
            Directory.Delete(m_Dir, true);
        }
    }
}
