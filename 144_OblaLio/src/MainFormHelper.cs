/*
 * Collects static helpers for the main form: startup wiring of scripting services, launching the
 * default web browser, building an Outlook mail item through reflection, a few debug or test
 * commands, and the set-up of a newly opened design window. For a new window, CompleteDesignWindow
 * scans the part and its masters for content, switches to the section view if the scene is empty,
 * subscribes to section events and then installs a default tool. The section event handlers keep
 * the active tool consistent with the current section mode, replacing it when it cannot work in
 * that mode. Failures in the browser and mail helpers are traced and reported as status messages
 * rather than thrown.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using System.Windows.Forms;
using OblaLio.Commands;
using OblaLio.Core;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.Sketch;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using Microsoft.Win32;

namespace OblaLio
{
    class MainFormHelper
    {
        /// <summary>
        /// Assigns process-wide static hooks, and each call replaces the earlier ones. The
        /// ThreadMarshall created here captures the dispatcher of the calling thread, so this must
        /// run on the UI thread for marshalled actions to reach it.
        /// </summary>
        public static void SetupScripting()
        {
            ThreadHelper.RegisterMarshall(new ThreadMarshall());
            PresentationStandard.SettingsHelper.RegisterMarshall(new PresentationSettingsMarshall());
            Session.Current.ScriptingContext = new OblaLioScriptContext();
            Session.ScriptCommandDataManager = ScriptCommandBinaryDataManager.Instance;
            Session.CommandDataManager = CommandBinaryDataManager.Instance;
            Session.ApplicationContext = ApplicationContext.Instance;
            ScriptToolProxy.PresetToolType = typeof(CreateAdvancedParameterTool);
        }

        /// <summary>
        /// Does nothing when no browser path can be found or the target is empty. A failed
        /// Process.Start is written to the trace with its message and reported as an error status,
        /// but it is not rethrown.
        /// </summary>
        public static void StartBrowser(string target)
        {
            string browserPath = GetBrowserPath();
            if (!string.IsNullOrEmpty(browserPath) && !string.IsNullOrEmpty(target))
            {
                ProcessStartInfo startInfo = new ProcessStartInfo(browserPath, target);
                try
                {
                    Process.Start(startInfo);
                }
                catch (Exception e)
                {
                    Trace.WriteLine(string.Format(Resources.WebBrowserError, e.Message));
                    ApplicationManager.Application.ReportStatus(Resources.WebBrowserError, StatusMessageType.Error, null);
                }
            }
        }

        /// <summary>
        /// Works entirely through late binding, so no compile-time reference to the interop
        /// assembly is needed. It loads the assembly that outlookAssemblyType belongs to,
        /// instantiates the type, and calls its CreateItem with the olMailItem value parsed by
        /// name.
        /// </summary>
        public static void CreateNewOutlookEmailMessage(Type outlookAssemblyType, string msgSubject = "", string msgBody = "", string msgAttachment = "", string msgRecipients = "", bool msgSend = false)
        {
            try
            {
                var asm = Assembly.Load(outlookAssemblyType.Assembly.FullName);
                var activator = Activator.CreateInstance(outlookAssemblyType);
                var ty = activator.GetType();
                var createMethodInfo = ty.GetMethod("CreateItem");
                var ty1 = asm.GetType("Microsoft.Office.Interop.Outlook.OlItemType");
                var mailItem = createMethodInfo.Invoke(activator, new object[] { Enum.Parse(ty1, "olMailItem") });
                var mailItemType = mailItem.GetType();

                // Subject, Body and To are always set, even when they are empty strings.
                mailItemType.InvokeMember("Subject", BindingFlags.SetProperty, null, mailItem, new object[] { msgSubject });
                mailItemType.InvokeMember("Body", BindingFlags.SetProperty, null, mailItem, new object[] { msgBody });
                mailItemType.InvokeMember("To", BindingFlags.SetProperty, null, mailItem, new object[] { msgRecipients });

                if (!string.IsNullOrEmpty(msgAttachment))
                {
                    var attachments = mailItemType.InvokeMember("Attachments", BindingFlags.GetProperty, null, mailItem, null);
                    attachments.GetType().InvokeMember("Add", BindingFlags.InvokeMethod, null, attachments, new object[] { msgAttachment });
                }

                // When msgSend is false, the mail item is shown to the user for editing and
                // nothing is sent.
                if (!msgSend)
                {
                    mailItemType.InvokeMember("Display", BindingFlags.InvokeMethod, null, mailItem, null);
                    return;
                }

                // Sending needs recipients. When msgSend is true and msgRecipients is empty, the
                // method ends without sending or displaying the item.
                if (!string.IsNullOrEmpty(msgRecipients))
                {
                    mailItemType.InvokeMember("Send", BindingFlags.InvokeMethod, null, mailItem, null);
                    ApplicationManager.Application.ReportStatus(Resources.SendOutlookSucceeded, StatusMessageType.Information,
                        null);
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(string.Format(Resources.OpenOutlookError, e.Message));
                ApplicationManager.Application.ReportStatus(Resources.OpenOutlookError, StatusMessageType.Error, null);
            }
        }

        /// <summary>
        /// Reads the ProgId that the user has chosen for http links, then looks up
        /// ProgId\shell\open\command in HKEY_CLASSES_ROOT. It falls back to HTTP\shell\open\command
        /// when there is no user choice or that key is missing. The result is the executable path,
        /// or an empty string.
        /// </summary>
        public static string GetBrowserPath()
        {
            // Default value
            var browserPath = "";
            try
            {
                var key = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\Shell\\Associations\\UrlAssociations\\http\\UserChoice", false);
                var pathPattern = "$BROWSER$\\shell\\open\\command";
                var defPattern = "HTTP\\shell\\open\\command";

                if (key == null)
                {
                    var current = Registry.ClassesRoot.OpenSubKey(defPattern, false);
                    if (current != null)
                    {
                        // Quotes are removed and the text is lowercased, so later checks for
                        // ".exe" are case-insensitive.
                        browserPath = current.GetValue(null).ToString().Replace("\"", "").ToLower();
                        current.Close();
                    }
                }
                else
                {
                    // If the ProgId value is absent, ToString throws a NullReferenceException. The
                    // catch block below turns that into an empty result.
                    var browser = key.GetValue("ProgId").ToString();
                    var browserPathKey = pathPattern.Replace("$BROWSER$", browser);

                    var current = Registry.ClassesRoot.OpenSubKey(browserPathKey, false);
                    if (current == null)
                    {
                        current = Registry.ClassesRoot.OpenSubKey(defPattern, false);
                    }

                    browserPath = current.GetValue(null).ToString().Replace("\"", "").ToLower();
                    current.Close();
                    key.Close();
                }

                // Trims the arguments that follow the executable. For example, '"C:\B\b.exe" -url
                // "%1"' becomes 'c:\b\b.exe -url %1' and then 'c:\b\b.exe', cut just after the
                // last ".exe".
                if (!string.IsNullOrEmpty(browserPath) && !browserPath.EndsWith("exe") && browserPath.Contains(".exe"))
                {
                    //get rid of everything after the ".exe"
                    browserPath = browserPath.Substring(0, browserPath.LastIndexOf(".exe") + 4);
                }
            }
            catch
            {
                browserPath = "";
            }

            return browserPath;
        }

        /// <summary>
        /// Runs only when a design context is active. It builds a box command with ForceCut
        /// extrusion in the active window's context and executes it through the current session.
        /// </summary>
        internal static void DrawBox(string text, double width, double height)
        {
            if (DesignManager.Instance.GetActiveContext<IDesignContext>() != null)
            {
                DrawBoxCommand drawBox = new DrawBoxCommand(InteractionWindow.ActiveWindow, InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>(), width, height, ExtrudeType.ForceCut);
                Session.Current.ExecuteCommand(drawBox);
            }
        }

        internal static bool IsKeyShotInstalled()
        {
            return KeyShot.KeyShotInstalled;
        }

        /// <summary>
        /// Posts actions asynchronously at Input priority to the dispatcher captured when the
        /// object was built. The caller does not wait for the action to run.
        /// </summary>
        private class ThreadMarshall : IThreadMarshall
        {
            private readonly System.Windows.Threading.Dispatcher mainDispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;

            public void MarshallToMainThread(Action action)
            {
                mainDispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, action);
            }
        }

        internal static void CreateTransformedComponent()
        {
            // Composes a translation of 0.1 along X with a rotation about the Z axis through the
            // origin. Swapping the factors would give a different transform.
            Matrix transform = Matrix.CreateTranslation(0.1, 0, 0) * Matrix.CreateRotationAboutAxis(new Line(Point3D.Origin, Direction.DirZ), 0.7853981633974483);           
            InteractionWindow.ActiveWindow.Session.ExecuteCommand(new DebugCreateTransformedPartCommand(InteractionWindow.ActiveWindow, transform));
        }

        public static void CompleteDesignWindow(IInteractionWindow window)
        {
            // window.Object is cast straight to IPart, so windows that do not hold a part would
            // throw here.
            IPart partMaster = (IPart)window.Object;
            if (!SceneHasBodiesOrMeshes(partMaster) && !SceneHasSuperSketches(partMaster))
            {
                //Set to the default viewing mode according to the settings
                ShowSectionCommand.Execute(window, true);
            }

            // Events are subscribed after the initial section switch.
            AddSectionChangeEvents(window);

            // The IsDisco flag chooses how the selection tool is installed. Both branches end with
            // selection as the starting tool.
            if (ApplicationHelper.Instance.IsDisco)
            {
                ViewEmbedding.SetSelectTool(window);
            }
            else
            {
                //Make Selection Tool to be default Tool when opening a session
                SetToolCommand.Execute(window, new SelectionTool(window, SelectionToolMode.Normal), UICommandHelper.SelectCommand.Text, SetToolOperation.Replace);
            }
        }

        public static void AddSectionChangeEvents(IInteractionWindow window)
        {
            window.HandleShowSectionChanged(window, HandleShowSectionChanged);
            window.HandleSectionModeChanged(window, HandleSectionModeChanged);
        }

        static void HandleShowSectionChanged(object sender, EventArgs e)
        {
            HandleShowSectionChanged();
        }

        /// <summary>
        /// Sets the container's CheckEnableViewOntoSection flag first on every call, even when the
        /// method returns early. The tool is replaced only when a window exists, new section modes
        /// are off, the section has just been hidden, and the active tool needs a section or one of
        /// the principal planes.
        /// </summary>
        static void HandleShowSectionChanged()
        {
            CoreCommandContainer.Instance.CheckEnableViewOntoSection = true;

            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null) return;
            if (LegacyHelper.NewSectionModes) return;
            if (window.ShowSection) return;

            if (window.ActiveTool.SectionRequirement == ToolSectionRequirement.Show
            || window.ActiveTool.SectionRequirement == ToolSectionRequirement.XYPlane
            || window.ActiveTool.SectionRequirement == ToolSectionRequirement.XZPlane
            || window.ActiveTool.SectionRequirement == ToolSectionRequirement.YZPlane)
            {
                //Object requires force use of section planes, swith to normal selection tool
                SetToolCommand.Execute(window, new SelectionTool(window, SelectionToolMode.Normal), UICommandHelper.SelectCommand.Text, SetToolOperation.Replace);
            }
        }

        static void HandleSectionModeChanged(object sender, ValueChangedEventArgs<SectionMode> e)
        {
            // Assumes the sender is an interaction window, because a different sender would make
            // window null and fail on ActiveTool.
            IInteractionWindow window = sender as IInteractionWindow;
            SectionMode mode = e.NewValue;
            IInteractionTool tool = window.ActiveTool;
            if (tool == null) return;

            // This is a bitmask test: the condition holds when any bit of the new mode is missing
            // from the tool's SupportedModes. For example, mode Sketch against a tool that
            // supports only ThreeD gives (Sketch & ThreeD) != Sketch, so the tool is replaced.
            if ((mode & tool.SupportedModes) != mode)
            {
                switch (mode)
                {
                    case SectionMode.Section:
                    case SectionMode.Sketch:

                        //Object does not support 2D selection mode, switch to the selection tool
                        SetToolCommand.Execute(window, new SelectionTool(window, SelectionToolMode.Normal), UICommandHelper.SelectCommand.Text, SetToolOperation.Replace);
                        break;

                    case SectionMode.ThreeD:
                        // The user setting can suppress the switch to the pull tool, in which case
                        // selection is used instead. Modes other than these three leave the tool
                        // unchanged.
                        if (!UserSettings.Default.NotSetPullToolOn3DMode)
                        {
                            //Object does not support 3D selection mode, switch to the pull mode
                            SetToolCommand.Execute(window, new PullTool(window, false), UICommandHelper.SelectCommand.Text, SetToolOperation.Replace);
                        }
                        else
                        {
                            SetToolCommand.Execute(window, new SelectionTool(window, SelectionToolMode.Normal), UICommandHelper.SelectCommand.Text, SetToolOperation.Replace);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Checks the part itself, then each part master it walks over, and stops at the first hit.
        /// </summary>
        public static bool SceneHasBodiesOrMeshes(IPart part)
        {
            if (PartHasBodies(part) || PartHasMeshes(part)) return true;
            foreach (IPart master in part.WalkPartMasters)
            {
                if (PartHasBodies(master) || PartHasMeshes(master)) return true;
            }
            return false;
        }

        /// <summary>
        /// Follows the same walk as SceneHasBodiesOrMeshes, but looks for super sketches instead.
        /// </summary>
        static bool SceneHasSuperSketches(IPart part)
        {
            if (PartHasSuperSketches(part)) return true;
            foreach (IPart master in part.WalkPartMasters)
            {
                if (PartHasSuperSketches(master)) return true;
            }
            return false;
        }

        static bool PartHasBodies(IPart part)
        {
            if (part.GetChildren<IDesignBody>().Count > 0) return true;
            // An incomplete document counts as having bodies, so CompleteDesignWindow does not
            // force the section view while content may still be loading.
            if (!part.Context.Document.IsComplete) return true;
            return false;
        }

        static bool PartHasMeshes(IPart part)
        {
            if (part.GetChildren<IMesh>().Count > 0) return true;
            return false;
        }

        /// <summary>
        /// A datum counts as a super sketch when it has at least one IDCMSketchCurveContainer
        /// child.
        /// </summary>
        static bool PartHasSuperSketches(IPart part)
        {
            foreach (IDatum superSketch in part.GetChildren<IDatum>())
            {
                if (superSketch.GetChildren<IDCMSketchCurveContainer>().Count > 0) return true;
            }
            return false;
        }
    }
}
