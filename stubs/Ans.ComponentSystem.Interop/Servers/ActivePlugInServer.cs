// Stand-in for the simulation suite's active plug-in server (the class ActivePlugInServer that
// Melmedex.Common.Interop.ActivePIMgrClient.ActivePlugInServer wraps), through which a CAD program's plug-in and the
// workbench find each other; a native server of the suite, which is not here. It records the active document
// attribute of each process and removes it again; it keeps the plug-in started on it until it is shut down. The
// workbench that would take the plug-in's errors, warnings and progress is not here: they go nowhere. Members that
// no caller uses throw NotSupportedException (the interface makes the class declare them).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.ActivePIMgrClient;

namespace Ans.ComponentSystem.Servers
{
    [Guid("aa86c168-6fd6-4175-8526-c9fd3904b421")]
    internal class ActivePlugInServer : IActivePlugInServer
    {
        private readonly Dictionary<uint, string> _activeDocuments = new Dictionary<uint, string>();
        private object _plugIn;
        private string _plugInName;

        void IActivePlugInServer.AddActiveDocAttribute(string activeDoc, uint ulPId) => _activeDocuments[ulPId] = activeDoc;

        void IActivePlugInServer.RemoveActiveDocAttribute(uint ulPID) => _activeDocuments.Remove(ulPID);

        void IActivePlugInServer.Start(object pVal, string bsName)
        {
            _plugIn = pVal;
            _plugInName = bsName;
        }

        void IActivePlugInServer.Shutdown()
        {
            _plugIn = null;
            _plugInName = null;
        }

        void IActivePlugInServer.ProcessError(string bsErrorMessage)
        {
        }

        void IActivePlugInServer.ProcessWarning(string bsWarningMessage)
        {
        }

        void IActivePlugInServer.ProcessProgress(uint ulTotalProgress, uint ulPhaseProgress, string bsPhaseMessage)
        {
        }

        void IActivePlugInServer.GetActiveDocFromFile(ref string activeDoc, ref string plugInName, uint ulPId) => throw new NotSupportedException();
        void IActivePlugInServer.StartReader(object pVal, string bsName) => throw new NotSupportedException();
        void IActivePlugInServer.ShutdownReader() => throw new NotSupportedException();
    }
}
