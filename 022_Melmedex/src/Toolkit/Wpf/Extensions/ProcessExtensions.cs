/*
 * Attaches the Visual Studio debugger to a given process. It scans the COM running object table
 * for DTE objects whose display name has the Visual Studio prefix. The first instance whose open
 * solution's file name matches is chosen. Its debugger's local process list is then searched for
 * the process's main module path. Attach is the only public entry point.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using EnvDTE;

namespace Melmedex.ToolKit.Wpf.Extensions
{
    public static class ProcessExtensions
    {
        /// <summary>
        /// slnFileName is compared against the bare file name, ignoring case. For example,
        /// "App.sln" matches, but a full path never does.
        /// </summary>
        public static bool Attach(this System.Diagnostics.Process process, string slnFileName)
        {
            var env = DevEnvInterop.GetDteInstanceForSolution(slnFileName);
            // Short-circuits so AttachDte never receives a null instance.
            return env != null && DevEnvInterop.AttachDte(process, env);
        }

        private static class DevEnvInterop
        {
            /// <summary>
            /// Objects that cast to DTE are still skipped unless their display name starts with
            /// this.
            /// </summary>
            private const string DtePrefix = "!VisualStudio.DTE";

            private static IEnumerable<DTE> GetDteInstances()
            {
                IRunningObjectTable rot;

                // A failing HRESULT throws instead of leaving rot null.
                Marshal.ThrowExceptionForHR(NativeMethods.GetRunningObjectTable(0, out rot));

                rot.EnumRunning(out var enumMoniker);

                var fetched = new IMoniker[1];

                enumMoniker.Reset();

                // One bind context is reused for every display-name lookup.
                Marshal.ThrowExceptionForHR(NativeMethods.CreateBindCtx(0, out var bindCtx));

                var instances = new List<DTE>();

                // Next returns 0 only while it fetched a moniker, so any other value ends the
                // loop.
                while (enumMoniker.Next(1, fetched, IntPtr.Zero) == 0)
                {
                    var moniker = fetched[0];

                    moniker.GetDisplayName(bindCtx, null, out var name);
                    // The object is fetched before the prefix check, so every registered entry is
                    // retrieved.
                    rot.GetObject(moniker, out var obj);

                    if (obj is DTE dte && name.StartsWith(DtePrefix))
                    {
                        instances.Add(dte);
                    }
                }

                return instances;
            }

            public static DTE GetDteInstanceForSolution(string slnFileName)
            {
                foreach (var instance in GetDteInstances())
                {
                    // Instances whose solution file name is null or empty are skipped.
                    var solutionFileName = instance.Solution.FileName;
                    if (string.IsNullOrEmpty(solutionFileName))
                    {
                        continue;
                    }

                    // FileInfo only strips the directory, so C:\src\App.sln becomes App.sln.
                    var fileInfo = new FileInfo(solutionFileName);

                    // Solution is already known -> attach!
                    if (slnFileName.Equals(fileInfo.Name, StringComparison.InvariantCultureIgnoreCase))
                    {
                        return instance;
                    }
                }

                return null;
            }


            public static bool AttachDte(System.Diagnostics.Process process, DTE env)
            {
                // Cast relies on Processes implementing IEnumerable.
                var processes = env.Debugger.LocalProcesses.Cast<EnvDTE.Process>();

                // The first module's full path is compared with debugger process names, ignoring
                // case.
                var fullPath = process.Modules[0].FileName;

                // ReSharper disable once SimplifyLinqExpression
                var toAttach = processes.FirstOrDefault(p => p.Name.Equals(fullPath, StringComparison.CurrentCultureIgnoreCase));

                // Only the first matching entry is attached.
                if (toAttach != null)
                {
                    toAttach.Attach();
                    return true;
                }

                return false;
            }

            /// <summary>
            /// Both imports return HRESULTs, which callers check with Marshal.ThrowExceptionForHR.
            /// </summary>
            private static class NativeMethods
            {
                [DllImport("ole32.dll")]
                public static extern int GetRunningObjectTable(uint dwReserved, out IRunningObjectTable pprot);

                [DllImport("ole32.dll")]
                public static extern int CreateBindCtx(uint dwReserved, out IBindCtx ppbc);
            }
        }
    }
}
