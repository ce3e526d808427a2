using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace RFIDCalibration.Tests
{
    /// <summary>
    /// Thrown by every failed check; Program prints only the message of this type, while any other
    /// exception is printed in full with its stack trace.
    /// </summary>
    sealed class AssertionException : Exception
    {
        public AssertionException(string message) : base(message) { }
    }

    /// <summary>What the tests share: assertions, the message loop, the answers to the program's dialogs,
    /// reflection on the form, the printer stand-in and the files the program reads.</summary>
    static class Kit
    {
        public const string StandinLine = "RT-400 Standin@203@127.0.0.1@4@10@1@true";
        public const string NetPrinterList = "/usr/share\\netprinterlist.txt";
        public const string ConfigFile = "\\RFIDCalibration.config";
        /// <summary>
        /// Used to find stubs/printer_standin.py; without RFID_ROOT it is taken as four directories
        /// above the test binary's base directory.
        /// </summary>
        public static readonly string Root = Environment.GetEnvironmentVariable("RFID_ROOT")
            ?? Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));

        // ---------- assertions ----------
        public static void Check(bool condition, string what)
        {
            if (!condition) throw new AssertionException(what);
        }

        public static void Equal<T>(T expected, T actual, string what)
        {
            // Uses the type's default equality, so two strings must match exactly and ordinally,
            // and both values are shown with their line breaks escaped.
            if (!EqualityComparer<T>.Default.Equals(expected, actual))
                throw new AssertionException(what + ": expected <" + Show(expected) + "> but was <" + Show(actual) + ">");
        }

        public static void Near(double expected, double actual, double tolerance, string what)
        {
            // Fails only when the difference exceeds the tolerance, so expected 40 with actual
            // 40.5 and tolerance 0.5 still passes.
            if (Math.Abs(expected - actual) > tolerance)
                throw new AssertionException(what + ": expected " + expected + " ± " + tolerance + " but was " + actual);
        }

        public static string Show(object value)
        {
            // Escapes CR and LF so that a multi-line value stays on one line of the PASS/FAIL
            // output.
            return value == null ? "null" : value.ToString().Replace("\r", "\\r").Replace("\n", "\\n");
        }

        // ---------- message loop ----------
        /// <summary>Pumps the message loop until the condition holds; fails after the timeout.</summary>
        public static void Until(Func<bool> condition, int timeoutMs, string what)
        {
            // The condition is checked before any pumping, so one that already holds returns at
            // once.
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                // An exception recorded by the ThreadException handler fails the wait at once
                // instead of after the whole timeout.
                CheckNoErrors();
                if (watch.ElapsedMilliseconds > timeoutMs)
                    throw new AssertionException("timed out waiting for " + what + "; messages: " + Show(string.Join(" / ", Messages)));
                // DoEvents lets the dialog timer and the form's own events run on this thread, and
                // the short sleep keeps the loop from spinning.
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>Exceptions that escaped the program's handlers into the message loop.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        /// <summary>
        /// Reports only the first recorded exception; CleanUp empties the list after each test.
        /// </summary>
        public static void CheckNoErrors()
        {
            if (Errors.Count > 0) throw new AssertionException("exception in the program: " + Errors[0]);
        }

        /// <summary>
        /// Pumps for a fixed time whatever happens, so that work queued with BeginInvoke and ticks
        /// of the 50 ms dialog timer get a chance to run.
        /// </summary>
        public static void Pump(int ms)
        {
            var watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        // ---------- dialogs: a timer (it runs inside modal loops too) answers them ----------
        /// <summary>Every message box shown, as "caption: text".</summary>
        public static readonly List<string> Messages = new List<string>();
        /// <summary>
        /// Consumed in order, and only by message boxes that have more than an OK button.
        /// </summary>
        static readonly Queue<DialogResult> answers = new Queue<DialogResult>();
        /// <summary>
        /// One path is dequeued for each file dialog that appears.
        /// </summary>
        static readonly Queue<string> files = new Queue<string>();
        /// <summary>
        /// Keeps a dialog that is still visible on the next tick from being recorded or answered
        /// twice.
        /// </summary>
        static readonly HashSet<Form> answered = new HashSet<Form>();
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread, and it also ticks inside the modal loop of
        /// a dialog that is being shown.
        /// </summary>
        static System.Windows.Forms.Timer timer;

        /// <summary>Queues the answer to the next question (Yes otherwise).</summary>
        public static void Answer(DialogResult answer) { answers.Enqueue(answer); }

        /// <summary>Queues the path to put into the next file dialog (which is cancelled otherwise).</summary>
        public static void ChooseFile(string path) { files.Enqueue(path); }

        /// <summary>
        /// A case-sensitive substring match over every message recorded in the current test.
        /// </summary>
        public static bool Said(string part) { return Messages.Any(m => m.Contains(part)); }

        public static void ExpectSaid(string part)
        {
            Check(Said(part), "no message containing \"" + Show(part) + "\"; messages: " + Show(string.Join(" / ", Messages)));
        }

        static void AnswerDialogs(object sender, EventArgs e)
        {
            // The open forms are copied first because answering a dialog closes it and changes the
            // collection.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
            {
                if (!form.Visible || answered.Contains(form)) continue;
                string type = form.GetType().Name;
                // The message box is recognised by the name of its runtime type, and its text and
                // buttons are read from private fields.
                if (type == "MessageBoxForm")
                {
                    answered.Add(form);
                    Messages.Add(form.Text + ": " + Get<string>(form, "msgbox_text"));
                    var buttons = Get<MessageBoxButtons>(form, "msgbox_buttons");
                    // An OK-only box gets OK without using a queued answer. Other boxes take the
                    // next queued answer, or else OK for OK/Cancel and Yes for everything else, so
                    // a Yes/No question with nothing queued gets Yes.
                    form.DialogResult = buttons == MessageBoxButtons.OK ? DialogResult.OK
                        : answers.Count > 0 ? answers.Dequeue()
                        : buttons == MessageBoxButtons.OKCancel ? DialogResult.OK : DialogResult.Yes;
                }
                else if (type == "DialogForm" && Get<object>(form, "owner") is FileDialog dialog)
                {
                    // Marked as answered before the click is posted, so the next tick skips this
                    // dialog while the click is still pending.
                    answered.Add(form);
                    if (files.Count == 0)
                    {
                        // With no queued path the dialog is cancelled, and a note is recorded so
                        // that a later timeout lists the reason among the messages.
                        Messages.Add("file dialog: no path queued");
                        form.BeginInvoke((Action)Get<Button>(dialog, "cancelButton").PerformClick);
                        continue;
                    }
                    // Setting the text of the file name box stands in for typing the path.
                    Get<ComboBox>(dialog, "fileNameComboBox").Text = files.Dequeue();
                    // clicked after this tick, so that a message box the click brings up is answered too
                    form.BeginInvoke((Action)Get<Button>(dialog, "openSaveButton").PerformClick);
                }
            }
        }

        // ---------- reflection ----------
        static MemberInfo Member(Type type, string name)
        {
            // Walks from the runtime type up through its base types, because private members
            // declared on a base class are not found on the derived type. A field wins over a
            // property of the same name declared on the same type.
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
            for (Type t = type; t != null; t = t.BaseType)
            {
                MemberInfo member = (MemberInfo)t.GetField(name, flags) ?? t.GetProperty(name, flags);
                if (member != null) return member;
            }
            throw new AssertionException("no field or property " + name + " in " + type.Name);
        }

        public static T Get<T>(object target, string name)
        {
            MemberInfo member = Member(target.GetType(), name);
            // The cast is an unboxing, so T must be the member's exact type; asking for a float
            // field as double throws InvalidCastException.
            object value = member is FieldInfo field ? field.GetValue(target) : ((PropertyInfo)member).GetValue(target, null);
            return (T)value;
        }

        public static void Set(object target, string name, object value)
        {
            MemberInfo member = Member(target.GetType(), name);
            if (member is FieldInfo field) field.SetValue(target, value);
            else ((PropertyInfo)member).SetValue(target, value, null);
        }

        /// <summary>Calls a (private) method; ref arguments come back in args.</summary>
        public static object Call(object target, string name, params object[] args)
        {
            // Looks the method up by name only, so an overloaded name throws
            // AmbiguousMatchException, and private methods of base classes are not found.
            MethodInfo method = target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) throw new AssertionException("no method " + name);
            try
            {
                // Invoke writes ref and out results back into args, which is how the rule tests
                // read the outputs of the form's methods.
                return method.Invoke(target, args);
            }
            catch (TargetInvocationException ex)
            {
                // Rethrows the method's own exception, so a caller sees the program's error rather
                // than the reflection wrapper.
                throw ex.InnerException;
            }
        }

        /// <summary>Runs an event handler of the form as its control would (it must be wired to one).</summary>
        public static void Click(Form form, string handler)
        {
            CheckWired(form, handler);
            // The form itself is passed as sender, and the 50 ms pump lets posted work and dialogs
            // answered by the timer run before the test continues.
            Call(form, handler, form, EventArgs.Empty);
            Pump(50);
        }

        /// <summary>The control and all the controls inside it.</summary>
        public static IEnumerable<Control> Descendants(Control control)
        {
            // Depth-first, with each parent before its children; only members of Controls
            // collections are included, so components such as timers are not.
            return new[] { control }.Concat(control.Controls.Cast<Control>().SelectMany(Descendants));
        }

        /// <summary>Fails unless some event of the form or one of its controls runs this handler.</summary>
        public static void CheckWired(Form form, string handler)
        {
            const BindingFlags statics = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            bool wired = Descendants(form).Any(control =>
            {
                // A control keeps its handlers in a private EventHandlerList keyed by static
                // object fields. The keys are gathered from every such field declared on each type
                // from the control's own type up to object. A handler counts only if a delegate
                // under some key has that method name and targets this very form.
                var events = Get<System.ComponentModel.EventHandlerList>(control, "Events");
                var keys = new List<object>();
                for (Type t = control.GetType(); t != typeof(object); t = t.BaseType)
                    keys.AddRange(t.GetFields(statics).Where(f => f.FieldType == typeof(object)).Select(f => f.GetValue(null)));
                return keys.Any(key => events[key] != null && events[key].GetInvocationList().Any(d => d.Method.Name == handler && d.Target == form));
            });
            Check(wired, handler + " is wired to no control");
        }

        // ---------- the program ----------
        /// <summary>Starts the form as Main does and waits for its start-up notice.</summary>
        public static RFIDCalibrationForm OpenProgram()
        {
            // ThisPrinterInfo is set before Show so that the form has it while loading.
            var form = new RFIDCalibrationForm();
            form.ThisPrinterInfo = new PrinterInfo();
            form.Show();
            // The start-up notice is recorded only when the timer answers its message box, so this
            // wait also shows that Start has run. It fails early if loading throws.
            Until(() => Said(".Net Framework V2.0"), 20000, "the start-up notice");
            return form;
        }

        /// <summary>Starts a printer stand-in, names it in the network printers file, and opens the program.</summary>
        public static RFIDCalibrationForm OpenWithPrinter(out Standin printer, params string[] options)
        {
            printer = Standin.Start(options);
            NetPrinters(StandinLine);
            return OpenProgram();
        }

        /// <summary>The network printers file the program reads; no lines: no file.</summary>
        public static void NetPrinters(params string[] lines)
        {
            // Lines are joined with LF, and the last line also ends with LF.
            if (lines.Length == 0) File.Delete(NetPrinterList);
            else File.WriteAllText(NetPrinterList, string.Join("\n", lines) + "\n");
        }

        /// <summary>The printers the spooler stand-in lists ("name\tport"); no lines: none.</summary>
        public static void Spooler(params string[] lines)
        {
            // The absolute path goes into RFID_SPOOLER_PRINTERS, so the path stays valid whatever
            // directory the reader uses; with no lines the variable and the file are both removed.
            string path = Path.GetFullPath("spooler.txt");
            if (lines.Length == 0)
            {
                Environment.SetEnvironmentVariable("RFID_SPOOLER_PRINTERS", null);
                File.Delete(path);
                return;
            }
            File.WriteAllText(path, string.Join("\n", lines) + "\n");
            Environment.SetEnvironmentVariable("RFID_SPOOLER_PRINTERS", path);
        }

        /// <summary>The program's config file in the current directory; null: none.</summary>
        public static void Config(string line)
        {
            // Written with a CRLF line end, which ReadConfig trims off again so that tests compare
            // the bare line.
            if (line == null) File.Delete(ConfigFile);
            else File.WriteAllText(ConfigFile, line + "\r\n");
        }

        public static string ReadConfig() { return File.Exists(ConfigFile) ? File.ReadAllText(ConfigFile).Trim() : null; }

        /// <summary>
        /// The ThreadException handler only receives exceptions because Main sets CatchException
        /// first, and the timer ticks on the thread that creates it, so this must run on the UI
        /// thread.
        /// </summary>
        public static void Start()
        {
            Application.ThreadException += (sender, e) => Errors.Add(e.Exception);
            timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += AnswerDialogs;
            timer.Start();
            // Cleans up first so that files left by an earlier run cannot affect the first test.
            CleanUp();
        }

        /// <summary>After each test: closes the windows, stops the stand-ins, forgets the dialogs, resets the files.</summary>
        public static void CleanUp()
        {
            // Copied because closing a form removes it from OpenForms.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
            {
                form.Close();
                form.Dispose();
            }
            Pump(100);
            Standin.StopAll();
            CommonClass.LabelSoftLanguage = "en"; // as the program starts
            Messages.Clear();
            Errors.Clear();
            answers.Clear();
            files.Clear();
            answered.Clear();
            NetPrinters();
            Spooler();
            Config(null);
        }
    }

    /// <summary>The printer stand-in (stubs/printer_standin.py) on 127.0.0.1 and the file of what it printed.</summary>
    sealed class Standin
    {
        static readonly List<Standin> running = new List<Standin>();
        static int count;
        Process process;
        public string PrintFile;

        public static Standin Start(params string[] options)
        {
            var standin = new Standin { PrintFile = Path.GetFullPath("printed-" + ++count + ".out") };
            File.Delete(standin.PrintFile);
            var info = new ProcessStartInfo("python3")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            var arguments = new List<string> { Path.Combine(Kit.Root, "stubs/printer_standin.py"), "--print-file", standin.PrintFile };
            arguments.AddRange(options);
            // Each argument is quoted, with inner quotes escaped by a backslash, so that an option
            // containing spaces reaches the script as a single argument.
            info.Arguments = string.Join(" ", arguments.Select(a => "\"" + a.Replace("\"", "\\\"") + "\""));
            standin.process = Process.Start(info);
            running.Add(standin);
            var errors = new StringBuilder();
            // Standard error is collected in the background to explain a failed start; the lock is
            // there because the handler runs on another thread.
            standin.process.ErrorDataReceived += (s, e) => { lock (errors) errors.AppendLine(e.Data); };
            standin.process.BeginErrorReadLine();
            var ready = standin.process.StandardOutput.ReadLineAsync();
            // Waits at most 10 s for the first line of standard output, which must contain ready.
            // A script that exits first gives a null line and fails here together with whatever
            // its standard error held.
            if (!ready.Wait(10000) || ready.Result == null || !ready.Result.Contains("ready"))
                throw new AssertionException("printer stand-in not ready: " + (ready.IsCompleted ? ready.Result : "(no line)") + " " + errors);
            standin.process.StandardOutput.ReadToEndAsync();
            return standin;
        }

        public static void StopAll()
        {
            foreach (Standin standin in running)
            {
                if (!standin.process.HasExited) standin.process.Kill();
                standin.process.WaitForExit(5000);
            }
            running.Clear();
        }

        /// <summary>
        /// A missing file reads as no bytes.
        /// </summary>
        public byte[] Printed() { return File.Exists(PrintFile) ? File.ReadAllBytes(PrintFile) : new byte[0]; }

        public string PrintedText() { return Encoding.UTF8.GetString(Printed()); }

        /// <summary>Waits until the print file holds exactly these bytes.</summary>
        public void Expect(byte[] expected)
        {
            var watch = Stopwatch.StartNew();
            while (!Printed().SequenceEqual(expected) && watch.ElapsedMilliseconds < 5000) Kit.Pump(20);
            // Compares the values first as escaped text so that a failure shows readable output,
            // then as raw bytes, which catches differences that decoding hides.
            Kit.Equal(Kit.Show(Encoding.UTF8.GetString(expected)), Kit.Show(PrintedText()), "printed");
            Kit.Check(Printed().SequenceEqual(expected), "printed bytes differ");
        }

        /// <summary>
        /// ASCII encoding turns any non-ASCII character into '?', so the strings passed here must
        /// be plain ASCII.
        /// </summary>
        public void Expect(string expected) { Expect(Encoding.ASCII.GetBytes(expected)); }

        /// <summary>Waits until the print file contains this text.</summary>
        public void ExpectContains(string part)
        {
            // Uses the same 5 s polling as Expect, but needs only a substring of the UTF-8 text.
            var watch = Stopwatch.StartNew();
            while (!PrintedText().Contains(part) && watch.ElapsedMilliseconds < 5000) Kit.Pump(20);
            Kit.Check(PrintedText().Contains(part), "printed nothing containing \"" + Kit.Show(part) + "\": <" + Kit.Show(PrintedText()) + ">");
        }
    }
}
