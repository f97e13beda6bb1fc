// Starts the stand-in drive (stubs/drive) on a pseudo-terminal for one test, and ends it again.
using System;
using System.Diagnostics;
using System.IO;

namespace AlriNo.Tests
{
    public sealed class StandInDrive : IDisposable
    {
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
            PortName = m_Process.StandardOutput.ReadLine();
        }

        public void Dispose()
        {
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
}
