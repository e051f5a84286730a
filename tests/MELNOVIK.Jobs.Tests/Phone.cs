using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using MELNOVIK.StandIn;
using Xunit;

namespace MELNOVIK.Jobs.Tests
{
    /// <summary>A brand on the console device, pointed at a stand-in server the way ./start does it (the app's
    /// own environment setting; the server's CA trusted through SSL_CERT_FILE), driven one command at a time.</summary>
    public sealed class Phone : IDisposable
    {
        readonly Process process;
        readonly StringBuilder output = new StringBuilder();
        int shown;

        public Phone(StandInServer server, string brand, string data, params string[] extra)
        {
            var config = AppContext.BaseDirectory.Contains("/Release/") ? "Release" : "Debug";
            var root = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../.."));
            var psi = new ProcessStartInfo("dotnet") {
                RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true,
            };
            psi.ArgumentList.Add(Path.Combine(root, "stubs/Device/bin", config, "net10.0/Device.dll"));
            foreach (var a in new[] { brand, "--data", data, "--position", "40.22,-74.75",
                "--property", "EnvironmentDetailStorage={\"LocatorUrl\":\"" + server.Url + "/msl/local/1.2.0.json\"}" }.Concat(extra))
                psi.ArgumentList.Add(a);
            psi.Environment["SSL_CERT_FILE"] = server.CaPath;
            process = Process.Start(psi);
            process.OutputDataReceived += (_, e) => { lock (output) output.AppendLine(e.Data); };
            process.ErrorDataReceived += (_, e) => { lock (output) output.AppendLine(e.Data); };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            Screen = Settle();
        }

        /// <summary>What the device printed last.</summary>
        public string Screen { get; private set; }

        /// <summary>Types a command and returns the screen the device shows after it.</summary>
        public string Do(string command)
        {
            process.StandardInput.WriteLine(command);
            return Screen = Settle();
        }

        /// <summary>The number of the element whose line holds the text (or, for a tap area without text, the
        /// first numbered line after the text); a screen without it is shown again after a wait, for an answer
        /// the app is still waiting for, up to ten times.</summary>
        public int Number(string text)
        {
            var lines = Await(text).Split('\n');
            for (int i = 0; i < lines.Length; i++)
                if (lines[i].Contains(text))
                    for (int j = i; j < lines.Length; j++) {
                        var m = Regex.Match(lines[j], @"^\s*\[(\d+)\]");
                        if (m.Success)
                            return int.Parse(m.Groups[1].Value);
                    }
            throw new Xunit.Sdk.XunitException($"no \"{text}\" on screen:\n{Screen}");
        }

        /// <summary>The screen once it holds the text, shown again after a wait up to ten times, for an answer
        /// the app is still waiting for.</summary>
        public string Await(string text)
        {
            for (int tries = 0; tries < 10 && !Screen.Contains(text); tries++)
                Do("wait 1000");
            return Screen;
        }

        public string Tap(string text) => Do("tap " + Number(text));

        public string Type(string entry, string text) => Do($"type {Number(entry)} {text}");

        /// <summary>Waits until the device has printed a screen and then printed nothing for a while.</summary>
        string Settle()
        {
            var deadline = DateTime.UtcNow.AddSeconds(60);
            int last = -1;
            while (DateTime.UtcNow < deadline) {
                Thread.Sleep(400);
                lock (output) {
                    var text = output.ToString();
                    if (text.Length == last && text.IndexOf("===", shown, StringComparison.Ordinal) >= 0) {
                        var screen = text.Substring(shown);
                        shown = text.Length;
                        return screen;
                    }
                    last = text.Length;
                    if (process.HasExited)
                        break;
                }
            }
            if (process.HasExited)
                process.WaitForExit(); // waits for the last lines, which are read after the exit
            lock (output) {
                var screen = output.ToString().Substring(shown);
                shown = output.Length;
                return screen;
            }
        }

        public void Dispose()
        {
            try {
                if (!process.HasExited) {
                    process.StandardInput.WriteLine("quit");
                    if (!process.WaitForExit(20000))
                        process.Kill(true);
                }
            } catch (InvalidOperationException) {
            }
            process.Dispose();
        }
    }

    /// <summary>A stand-in server per test, and a fresh data folder for the device.</summary>
    public abstract class JobTest : IAsyncLifetime
    {
        protected StandInServer Server;
        protected readonly string Data = Directory.CreateTempSubdirectory("melnovik-device-").FullName;
        readonly string CertDir = Directory.CreateTempSubdirectory("melnovik-standin-").FullName;

        protected virtual string[] ServerSettings => Array.Empty<string>();

        public async Task InitializeAsync()
            => Server = await StandInServer.StartAsync(new[] { "--urls", "https://127.0.0.1:0", "--CertDir", CertDir,
                "--Logging:LogLevel:Default=Warning" }.Concat(ServerSettings).ToArray());

        public async Task DisposeAsync()
        {
            await Server.DisposeAsync();
            Directory.Delete(Data, true);
            Directory.Delete(CertDir, true);
        }

        protected Phone Start(string brand = "Belvinia") => new Phone(Server, brand, Data);

        /// <summary>Signs out from the menu and closes the signed-out message: the landing page.</summary>
        protected static string SignOut(Phone phone)
        {
            phone.Tap("menu");
            phone.Tap("Sign Out");
            return phone.Tap("button \"OK\"");
        }

        /// <summary>Signs in from the login dialog that start-up opens, and closes the welcome alert if one shows.</summary>
        protected static string SignIn(Phone phone, string user, string password)
        {
            phone.Type("entry \"Account number\"", user);
            var screen = phone.Type("entry \"Password\"", password);
            return screen.Contains("Welcome") ? phone.Tap("button \"OK\"") : screen;
        }
    }
}
