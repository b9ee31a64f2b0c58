/*
 * Shared test scaffolding. Ui runs UI-bound test bodies one by one on a single long-lived STA
 * thread fed by a queue. Odpowiedzi polls with a timer on that thread to answer modal windows
 * while a test's ShowDialog blocks. Srodowisko finds folders and free ports and starts server
 * processes. BazaDemo uses it to run a SQL Server on its own port and data folder and to point the
 * program's connection string at it; SerwerFtp does the same for FTP. Parallel test runs are
 * turned off for the assembly because the connection string and the UI thread are process-wide
 * state.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace KomunikacjaZEDI.Tests
{
    /// <summary>
    /// Runs test bodies on one UI thread, as the program runs on its main thread.
    /// </summary>
    public static class Ui
    {
        /// <summary>
        /// Actions queued by Uruchom; the UI thread takes them one at a time in queue order, so
        /// test bodies never overlap on it.
        /// </summary>
        private static readonly BlockingCollection<Action> vrcKolejka = new BlockingCollection<Action>();

        static Ui()
        {
            // The static constructor runs once per process, so every test shares this one thread
            // and everything created on it.
            Thread vrtWatek = new Thread(() =>
            {
                // Installed first, so code on this thread that posts through
                // SynchronizationContext.Current is brought back to this thread.
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                // A modal window that no test answers within a minute is closed, so one hung test
                // does not leave the UI thread stuck for all that follow.
                Dictionary<Form, DateTime> vrtOtwarte = new Dictionary<Form, DateTime>();
                // A WinForms timer ticks only while this thread processes window messages, for
                // example inside ShowDialog or DoEvents.
                System.Windows.Forms.Timer vrtStraznik = new System.Windows.Forms.Timer { Interval = 1000 };
                vrtStraznik.Tick += (s, e) =>
                {
                    // ToList takes a snapshot because Close changes Application.OpenForms while
                    // the loop runs.
                    foreach (Form vrdOkno in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList())
                    {
                        // The first sighting records the time. A window first seen at time t is
                        // closed on the first tick more than 60 seconds later.
                        if (!vrtOtwarte.ContainsKey(vrdOkno))
                        {
                            vrtOtwarte[vrdOkno] = DateTime.Now;
                        }
                        else if (DateTime.Now - vrtOtwarte[vrdOkno] > TimeSpan.FromMinutes(1))
                        {
                            vrdOkno.Close();
                        }
                    }
                };
                vrtStraznik.Start();
                // Blocks until an action is queued. The loop never ends because the collection is
                // never completed; IsBackground lets the process exit anyway.
                foreach (Action vrdAkcja in vrcKolejka.GetConsumingEnumerable())
                {
                    vrdAkcja();
                }
            });
            vrtWatek.IsBackground = true;
            // WinForms controls expect a single-threaded apartment.
            vrtWatek.SetApartmentState(ApartmentState.STA);
            vrtWatek.Start();
        }

        /// <summary>
        /// Queues the action and blocks the calling test thread until it has run. The exception is
        /// caught on the UI thread so the loop survives it, then rethrown here so the test fails.
        /// Called from inside a queued action, it would wait on its own thread until the timeout.
        /// </summary>
        public static void Uruchom(Action vrpAkcja)
        {
            Exception vrtBlad = null;
            ManualResetEvent vrtKoniec = new ManualResetEvent(false);
            vrcKolejka.Add(() =>
            {
                try { vrpAkcja(); }
                catch (Exception ex) { vrtBlad = ex; }
                vrtKoniec.Set();
            });
            // Two minutes is longer than the watchdog's one minute, so a hung dialog is closed
            // first and the action can still finish and report.
            Assert.True(vrtKoniec.WaitOne(TimeSpan.FromMinutes(2)), "The UI action did not finish.");
            if (vrtBlad != null)
            {
                // Wrapping keeps the original exception, with its UI-thread stack trace, as
                // InnerException.
                throw new Exception(vrtBlad.Message, vrtBlad);
            }
        }

        /// <summary>Lets the UI thread handle what is waiting (timers, posted completions).</summary>
        public static void Czekaj(Func<bool> vrpWarunek, int vrpSekundy = 30)
        {
            // Checks the condition every 20 ms and pumps messages in between, failing after
            // vrpSekundy seconds (30 by default). It must run on the UI thread for its timers and
            // posted calls to be processed.
            DateTime vrtKoniec = DateTime.Now.AddSeconds(vrpSekundy);
            while (!vrpWarunek())
            {
                Assert.True(DateTime.Now < vrtKoniec, "Timed out.");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }
    }

    /// <summary>
    /// Answers the modal windows that open while it lives, in order, the way a user would: each step gets
    /// the next new modal window and returns true when it handled it. A window no step is left for is
    /// closed and counted in Nieoczekiwane, so a test fails instead of waiting for ever.
    /// </summary>
    public sealed class Odpowiedzi : IDisposable
    {
        /// <summary>
        /// Steps still to run, in order. The head step is offered each new window until it returns
        /// true.
        /// </summary>
        private readonly Queue<Func<Form, bool>> vrcKroki;
        /// <summary>
        /// Windows already handed to a step, so each is offered only once. A step that returns
        /// false gets the window taken back out, and the next tick offers it again.
        /// </summary>
        private readonly HashSet<Form> vrcObsluzone = new HashSet<Form>();
        /// <summary>
        /// Ticks every 100 ms on the thread that builds this object, which must be the UI thread
        /// that shows the dialogs.
        /// </summary>
        private readonly System.Windows.Forms.Timer vrcZegar = new System.Windows.Forms.Timer();
        /// <summary>
        /// Text of every window seen, in the order seen, including windows the steps drive
        /// themselves.
        /// </summary>
        public readonly List<string> Teksty = new List<string>();
        /// <summary>
        /// Windows that appeared after all steps were used up.
        /// </summary>
        public readonly List<string> Nieoczekiwane = new List<string>();

        public Odpowiedzi(params Func<Form, bool>[] vrpKroki)
        {
            vrcKroki = new Queue<Func<Form, bool>>(vrpKroki);
            vrcZegar.Interval = 100;
            vrcZegar.Tick += Zegar_Tick;
            vrcZegar.Start();
        }

        /// <summary>
        /// 0 means every step has run.
        /// </summary>
        public int Pozostale { get { return vrcKroki.Count; } }

        private void Zegar_Tick(object sender, EventArgs e)
        {
            // The last matching entry in Application.OpenForms is taken, which is the newest
            // window when one dialog opens over another.
            Form vrtOkno = Application.OpenForms.Cast<Form>()
                .LastOrDefault(f => f.Visible && f.Modal && !vrcObsluzone.Contains(f));
            if (vrtOkno == null)
            {
                return;
            }
            vrcObsluzone.Add(vrtOkno);
            string vrtTekst = Tekst(vrtOkno);
            Teksty.Add(vrtTekst);
            // With no step left, the window is cancelled and closed, so the blocked ShowDialog
            // returns instead of hanging the test.
            if (vrcKroki.Count == 0)
            {
                Nieoczekiwane.Add(vrtTekst);
                // DialogResult is set before Close so the caller's ShowDialog reports Cancel.
                vrtOkno.DialogResult = DialogResult.Cancel;
                vrtOkno.Close();
                return;
            }
            // Steps run inside the tick; the tests post their button presses with BeginInvoke, so
            // this handler returns before a press opens the next dialog.
            if (vrcKroki.Peek()(vrtOkno))
            {
                vrcKroki.Dequeue();
            }
            else
            {
                vrcObsluzone.Remove(vrtOkno);
            }
        }

        /// <summary>
        /// Stops polling. Windows still open after this are left to the Ui watchdog.
        /// </summary>
        public void Dispose()
        {
            vrcZegar.Stop();
            vrcZegar.Dispose();
        }

        /// <summary>Presses the button with that text (false when the window has none).</summary>
        public static bool Nacisnij(Form vrpOkno, string vrpPrzycisk)
        {
            // Searches the whole control tree depth first. '&' mnemonic markers are removed before
            // comparing, so "&Zapisz" matches "Zapisz", and disabled buttons are skipped.
            Control vrtPrzycisk = Kontrolki(vrpOkno).FirstOrDefault(k => k is IButtonControl && k.Text.Replace("&", "") == vrpPrzycisk && k.Enabled);
            if (vrtPrzycisk == null)
            {
                return false;
            }
            ((IButtonControl)vrtPrzycisk).PerformClick();
            return true;
        }

        /// <summary>
        /// The resulting step returns false on a window without that button, so it keeps waiting
        /// for a window that has it.
        /// </summary>
        public static Func<Form, bool> Przycisk(string vrpPrzycisk)
        {
            return f => Nacisnij(f, vrpPrzycisk);
        }

        /// <summary>
        /// Yields each child and then all of its descendants, depth first, in Controls order.
        /// </summary>
        public static IEnumerable<Control> Kontrolki(Control vrpRodzic)
        {
            foreach (Control vrdKontrolka in vrpRodzic.Controls)
            {
                yield return vrdKontrolka;
                foreach (Control vrdDziecko in Kontrolki(vrdKontrolka))
                {
                    yield return vrdDziecko;
                }
            }
        }

        /// <summary>
        /// The window caption followed by every control's text, one per line, for tests to search
        /// with Assert.Contains.
        /// </summary>
        public static string Tekst(Control vrpOkno)
        {
            return vrpOkno.Text + "\n" + string.Join("\n", Kontrolki(vrpOkno).Select(k => k.Text));
        }
    }

    /// <summary>
    /// Helpers for folders, free ports and child processes used by the server classes.
    /// </summary>
    public static class Srodowisko
    {
        /// <summary>The checkout's top folder (the one holding stubs/).</summary>
        public static string Repozytorium()
        {
            // Walks up from the test binaries' folder; the first ancestor that holds a stubs
            // folder is taken.
            DirectoryInfo vrtKatalog = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!Directory.Exists(Path.Combine(vrtKatalog.FullName, "stubs")))
            {
                vrtKatalog = vrtKatalog.Parent;
            }
            return vrtKatalog.FullName;
        }

        public static int WolnyPort()
        {
            // Port 0 lets the system pick a free loopback port. The listener is stopped at once so
            // the server can bind that port.
            TcpListener vrtGniazdo = new TcpListener(IPAddress.Loopback, 0);
            vrtGniazdo.Start();
            int vrtPort = ((IPEndPoint)vrtGniazdo.LocalEndpoint).Port;
            vrtGniazdo.Stop();
            return vrtPort;
        }

        public static void CzekajNaPort(int vrpPort, Process vrpProces)
        {
            // Retries a loopback connection every 100 ms for up to 60 seconds.
            DateTime vrtKoniec = DateTime.Now.AddSeconds(60);
            while (true)
            {
                try
                {
                    // A successful connection means the server is listening; the client is closed
                    // at once.
                    using (TcpClient vrtKlient = new TcpClient("127.0.0.1", vrpPort))
                    {
                        return;
                    }
                }
                catch (SocketException)
                {
                    // Gives up early if the process has exited, since it will never listen then.
                    if (vrpProces.HasExited || DateTime.Now > vrtKoniec)
                    {
                        throw new Exception("The server on port " + vrpPort + " did not start.");
                    }
                    Thread.Sleep(100);
                }
            }
        }

        public static string NowyKatalog()
        {
            // A GUID in "N" format (32 hex digits, no dashes) makes every folder name unique.
            string vrtKatalog = Path.Combine(Path.GetTempPath(), "zedi-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(vrtKatalog);
            return vrtKatalog;
        }

        public static Process Uruchom(string vrpProgram, string vrpArgumenty)
        {
            ProcessStartInfo vrtStart = new ProcessStartInfo(vrpProgram, vrpArgumenty);
            // Shell execution must be off to redirect output. Both streams are read asynchronously
            // into empty handlers so the child never stalls on a full pipe.
            vrtStart.UseShellExecute = false;
            vrtStart.RedirectStandardOutput = true;
            vrtStart.RedirectStandardError = true;
            Process vrtProces = Process.Start(vrtStart);
            vrtProces.OutputDataReceived += (s, e) => { };
            vrtProces.ErrorDataReceived += (s, e) => { };
            vrtProces.BeginOutputReadLine();
            vrtProces.BeginErrorReadLine();
            return vrtProces;
        }
    }

    /// <summary>
    /// The SQL Server stand-in on a free port with a fresh copy of the demo database. The program's
    /// connection string (config entry and Cl_Wspolna.vrsCiagPolaczenia) points at it while it lives.
    /// </summary>
    public class BazaDemo : IDisposable
    {
        /// <summary>
        /// Used both in the server's startup arguments and in the connection string, so the two
        /// always agree.
        /// </summary>
        public const string Haslo = "Demo123!";
        public readonly string CiagPolaczenia;
        public readonly string Katalog;
        private readonly Process vrcSerwer;

        public BazaDemo()
        {
            string vrtRepo = Srodowisko.Repozytorium();
            int vrtPort = Srodowisko.WolnyPort();
            Katalog = Srodowisko.NowyKatalog();
            // Starts the server under the dotnet host with the port, login, data folder, an init
            // script and the database name Demo, which the connection string names as its Initial
            // Catalog.
            vrcSerwer = Srodowisko.Uruchom("dotnet", "\"" + Path.Combine(vrtRepo, "stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll") + "\" --port " + vrtPort
                + " --user sa --password " + Haslo + " --data \"" + Katalog + "\" --init \"" + Path.Combine(vrtRepo, "stubs/SqlServer/subiekt.sql") + "\" --database Demo");
            // Blocks until the port accepts connections, or throws if the process exits or 60
            // seconds pass.
            Srodowisko.CzekajNaPort(vrtPort, vrcSerwer);
            CiagPolaczenia = "Data Source=127.0.0.1," + vrtPort + ";Initial Catalog=Demo;User ID=sa;Password=" + Haslo;
            // Must happen before program code opens connections, since the program reads the
            // string from these two places.
            UstawCiagPolaczenia(CiagPolaczenia);
        }

        /// <summary>Runs the add-on's own scripts (beside the program) in the database, as company selection does.</summary>
        public void ZalozDodatek()
        {
            // Each file named in Cl_Wspolna.vrsPliki is read from the test binaries' folder and
            // run whole through Cl_Polecenie. A script that throws stops the loop, so later
            // scripts do not run.
            elmeTia.Cl_Polecenie vrtPolecenie = new elmeTia.Cl_Polecenie(CiagPolaczenia);
            foreach (string vrdPlik in elmeTia.Cl_Wspolna.vrsPliki)
            {
                vrtPolecenie.Wykonaj(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, vrdPlik)), System.Data.CommandType.Text, false);
            }
        }

        /// <summary>Sets the connection string as the program reads it (config entry and Cl_Wspolna).</summary>
        public static void UstawCiagPolaczenia(string vrpCiag)
        {
            ConnectionStringSettings vrtWpis = ConfigurationManager.ConnectionStrings["KomunikacjaZEDI.Properties.Settings.ConnectionString"];
            // Connection string entries loaded from the config file are read-only. Clearing the
            // private readOnly flag through reflection lets this entry be changed in memory; the
            // file itself is not written.
            typeof(ConfigurationElement).GetField("readOnly", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(vrtWpis, false);
            vrtWpis.ConnectionString = vrpCiag;
            // Also set on Cl_Wspolna, which the program reads directly.
            elmeTia.Cl_Wspolna.vrsCiagPolaczenia = vrpCiag;
        }

        public virtual void Dispose()
        {
            // Kill throws InvalidOperationException when the process has already exited; that is
            // ignored, and WaitForExit then gives the process up to 5 seconds.
            try { vrcSerwer.Kill(); } catch (InvalidOperationException) { }
            vrcSerwer.WaitForExit(5000);
        }
    }

    /// <summary>Debian's pyftpdlib on 127.0.0.1 and a free port, serving a fresh folder.</summary>
    public sealed class SerwerFtp : IDisposable
    {
        /// <summary>
        /// Login and Haslo are given to the server at startup and used by tests to log in.
        /// </summary>
        public const string Login = "edi";
        public const string Haslo = "edi123";
        public readonly int Port;
        public readonly string Katalog;
        private readonly Process vrcSerwer;

        public SerwerFtp()
        {
            Port = Srodowisko.WolnyPort();
            Katalog = Srodowisko.NowyKatalog();
            // -i binds to loopback, -p sets the port, -u and -P create the account, -d sets the
            // served folder, and -w grants write access so uploads work.
            vrcSerwer = Srodowisko.Uruchom("/usr/bin/python3", "-m pyftpdlib -i 127.0.0.1 -p " + Port + " -u " + Login + " -P " + Haslo + " -d \"" + Katalog + "\" -w");
            Srodowisko.CzekajNaPort(Port, vrcSerwer);
        }

        /// <summary>
        /// Host and port joined with a colon.
        /// </summary>
        public string Adres { get { return "127.0.0.1:" + Port; } }

        public void Dispose()
        {
            // Same shutdown as BazaDemo: an already-exited process is ignored, with up to 5
            // seconds to exit.
            try { vrcSerwer.Kill(); } catch (InvalidOperationException) { }
            vrcSerwer.WaitForExit(5000);
        }
    }
}
