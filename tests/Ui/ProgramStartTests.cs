using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using OblaLio.Core;
using OblaLio.IoC;
using Unity;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// The program (144 OblaLio.exe) started through its entry point, Program.Main, in an application domain of its own
    /// as a user's start gives it one (the program is its entry assembly, its .config is the domain's), on an STA
    /// thread. The licence check stays in force: no licence is here, so it refuses (the licence server's stand-in
    /// answers no connection) and shows its refusal. After it, Main goes on as its code says (this refusal leaves the
    /// loop with break) to the main window, which does not build under Mono (its view models hold WPF types), and
    /// its catch-all ends it.
    /// </summary>
    public class ProgramStartTests
    {
        static readonly string Exe = typeof(Bootstrapper).Assembly.Location;

        /// <summary>The program's command line as a user starts it, with no arguments (the test runner's own arguments
        /// are not the program's: it would take the first for a file to open).</summary>
        internal class NoArguments : ICommandLineArgumentProvider
        {
            public string[] Arguments => new[] { Exe };
        }

        static System.Windows.Forms.Timer reader;
        static readonly List<string> shown = new List<string>();

        /// <summary>In the program's domain, before Main: the command line of a start with no arguments, and a timer
        /// of the thread Main runs on that reads each window that opens in its loops and ends it with its OK button
        /// (else closes it), as a user reading it would (the task dialog's text is its main instruction). It notes
        /// the window's result and each control that lies outside its client area or, a label, is smaller than its
        /// text wrapped to its width.</summary>
        static void BeforeMain()
        {
            ContainerRepository.RootContainer.RegisterInstance<ICommandLineArgumentProvider>(new NoArguments());
            reader = new System.Windows.Forms.Timer { Interval = 200 };
            reader.Tick += (sender, e) =>
            {
                foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList())
                {
                    PropertyInfo instruction = form.GetType().GetProperty("MainInstruction");
                    List<Control> cut;
                    using (System.Drawing.Graphics graphics = form.CreateGraphics())
                        cut = Descendants(form).Where(c => c.Visible && (!form.ClientRectangle.Contains(form.RectangleToClient(c.RectangleToScreen(c.ClientRectangle)))
                            || c is Label && !new Rectangle(Point.Empty, c.Size - c.Padding.Size).Contains(new Rectangle(Point.Empty,
                                Size.Ceiling(graphics.MeasureString(c.Text, c.Font, Math.Max(1, c.Width - c.Padding.Horizontal))))))).ToList();
                    Button ok = Descendants(form).OfType<Button>().FirstOrDefault(b => b.DialogResult == DialogResult.OK);
                    if (ok != null)
                        ok.PerformClick();
                    else
                        form.Close();
                    shown.Add(form.GetType().Name + ": " + (instruction != null ? instruction.GetValue(form) : form.Text) + " -> " + form.DialogResult
                        + string.Concat(cut.Select(c => ", cut: " + c.GetType().Name + " " + c.Bounds)));
                    AppDomain.CurrentDomain.SetData("shown", shown.ToArray());
                }
            };
            reader.Start();
        }

        internal static IEnumerable<Control> Descendants(Control control) =>
            control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));

        /// <summary>In the program's domain, after Main: the licence's refusal.</summary>
        static void AfterMain()
        {
            reader.Stop();
            AppDomain.CurrentDomain.SetData("refusal", License.Instance.ErrorMessage);
        }

        [Fact]
        public void StartedAsAUserStartsItTheProgramShowsTheLicenceChecksRefusalAndMainReturns()
        {
            AppDomain program = AppDomain.CreateDomain("OblaLio", null,
                new AppDomainSetup { ApplicationBase = Path.GetDirectoryName(Exe), ConfigurationFile = Exe + ".config" });
            Exception error = null;
            var thread = new Thread(() =>
            {
                try
                {
                    program.DoCallBack(BeforeMain);
                    program.ExecuteAssembly(Exe);
                    program.DoCallBack(AfterMain);
                }
                catch (Exception e)
                {
                    error = e;
                }
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();

            bool ended = thread.Join(TimeSpan.FromSeconds(60));
            var windows = (string[])program.GetData("shown") ?? new string[0];
            Assert.True(ended, "the program did not end: " + string.Join(" | ", windows));
            // No exception past Main; the one window of the start is the licence check's refusal, its whole
            // message inside it, ended by its OK button. The program's domain is not unloaded: under Mono 6.8 a
            // Unity container made in the test runner's domain after that unload (and IronPython's run) crashes the
            // runtime (SIGSEGV in Unity's MemberProcessor constructor).
            Assert.Null(error);
            var refusal = (string)program.GetData("refusal");
            Assert.False(string.IsNullOrEmpty(refusal));
            Assert.Equal(new[] { "TaskDialogForm: " + refusal + " -> OK" }, windows);
        }
    }
}
