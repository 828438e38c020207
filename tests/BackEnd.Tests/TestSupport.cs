using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace BackEnd.Tests
{
    /// <summary>
    /// The stand-in for the PowerOffice Go API started in the test process on a free port, and BrileNo.exe run under mono against it
    /// </summary>
    public sealed class StandIn : IDisposable
    {
        public const string ClientKey = "0f8fad5b-d9cb-469f-a165-70867728950e";

        private readonly GoApiServer.GoApiServer server;

        public StandIn(string json)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            server = new GoApiServer.GoApiServer(json, port);
        }

        public string BaseAddress => server.BaseAddress;

        public void Dispose()
        {
            server.Dispose();
        }

        /// <summary>
        /// Runs BrileNo.exe in the folder home, which is also its HOME (where its token store lives), and gives the lines of its result file
        /// </summary>
        public static string[] RunBrileNo(string home, string baseAddress, string arguments)
        {
            var start = new ProcessStartInfo("mono", $"\"{Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BrileNo.exe")}\" /RF:RESULT.TXT {arguments}")
            {
                WorkingDirectory = home,
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            start.EnvironmentVariables["HOME"] = home;
            start.EnvironmentVariables.Remove("XDG_DATA_HOME");
            start.EnvironmentVariables["GOAPI_LIVE_ENDPOINT"] = baseAddress;
            using (var process = Process.Start(start))
            {
                process.StandardOutput.ReadToEnd();
                process.WaitForExit();
            }
            return File.ReadAllLines(Path.Combine(home, "RESULT.TXT"));
        }

        public static string NewFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), "backend-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
