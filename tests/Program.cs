/*
 * Finds every static method marked [Test] in this assembly, keeps those whose name contains the
 * optional filter, and runs them in ordinal name order on the STA main thread. After each test it
 * checks for exceptions that reached the message loop. Whatever the outcome, it then calls
 * Kit.CleanUp and restores the thread cultures. A background watchdog ends the whole run with exit
 * code 1 once a single test has lasted longer than HangSeconds.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace RFIDCalibration.Tests
{
    /// <summary>Marks a static method without parameters as a test.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    sealed class TestAttribute : Attribute { }

    static class Program
    {
        /// <summary>
        /// Counted from the start of each test, so a test counts as hung once the watchdog sees
        /// more than 300 s since it began.
        /// </summary>
        const int HangSeconds = 300;

        /// <summary>Runs every [Test] (or those whose name contains args[0]) on the UI thread, prints
        /// PASS/FAIL lines and "N passed, M failed"; exit code 1 if any failed.</summary>
        [STAThread]
        static int Main(string[] args)
        {
            // Routes UI-thread exceptions to Application.ThreadException, where Kit.Start records
            // them; this must be set before any window is created.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            // An empty filter matches every test, since every name contains the empty string.
            string filter = args.Length > 0 ? args[0] : "";
            var tests = typeof(Program).Assembly.GetTypes()
                .SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                .Where(m => m.IsDefined(typeof(TestAttribute), false) && m.Name.Contains(filter))
                .OrderBy(m => m.Name, StringComparer.Ordinal).ToList();
            // Saved so that a test which changes the culture, as the language test does, cannot
            // affect the tests after it.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture, uiCulture = Thread.CurrentThread.CurrentUICulture;
            Kit.Start();
            int passed = 0, failed = 0;
            string current = null;
            DateTime started = DateTime.Now;
            // a test that hangs (the program waits for a printer answer on the UI thread) ends the run
            new Thread(() =>
            {
                while (true)
                {
                    Thread.Sleep(1000);
                    if (current != null && (DateTime.Now - started).TotalSeconds > HangSeconds)
                    {
                        Console.WriteLine("FAIL {0}: hung for {1} s", current, HangSeconds);
                        // The hung test is counted as failed in the final line.
                        Console.WriteLine("{0} passed, {1} failed", passed, failed + 1);
                        Standin.StopAll();
                        Environment.Exit(1);
                    }
                }
            }) { IsBackground = true }.Start();
            foreach (MethodInfo test in tests)
            {
                started = DateTime.Now;
                current = test.Name;
                try
                {
                    // Invoke wraps a test's exception in TargetInvocationException, which the
                    // catch below unwraps.
                    test.Invoke(null, null);
                    // Fails a test whose body returned normally but whose UI work threw into the
                    // message loop.
                    Kit.CheckNoErrors();
                    Console.WriteLine("PASS {0} ({1:F1} s)", test.Name, (DateTime.Now - started).TotalSeconds);
                    passed++;
                }
                catch (Exception ex)
                {
                    Exception cause = ex is TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex;
                    // An assertion failure prints only its message, anything else prints in full,
                    // and continuation lines are indented four spaces.
                    string message = cause is AssertionException ? cause.Message : cause.ToString();
                    Console.WriteLine("FAIL {0}: {1}", test.Name, message.Replace("\n", "\n    "));
                    failed++;
                }
                finally
                {
                    Kit.CleanUp();
                    Thread.CurrentThread.CurrentCulture = culture;
                    Thread.CurrentThread.CurrentUICulture = uiCulture;
                }
            }
            Console.WriteLine("{0} passed, {1} failed", passed, failed);
            return failed > 0 ? 1 : 0;
        }
    }
}
