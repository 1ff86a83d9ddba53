/*
 * Describes a loadable add-in: its name, description, publisher and file locations, whether it is
 * enabled globally or for the session, and its API version. It has two operations: returning
 * custom UI as a list of XML documents, and loading for the session. AddInHost lists where an
 * add-in may run.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using ApiVersion = OblaLio.Scripting.ApiVersion;

namespace OblaLio.AddIns
{
    internal enum AddInHost
    {
        SameAppDomain,
        NewAppDomain,
        NewProcess
    }

    public interface IAddIn
    {
        bool IsEnabled { get; set; }
        bool IsSessionEnabled { get; }
        bool IsInternal { get; }
        bool AllowOnDemandLoad { get; }
        string Name { get; }
        string Description { get; }
        string AssemblyPath { get; }
        string AssemblyFileName { get; }
        string ManifestFileName { get; }
        string TypeName { get; }
        string Publisher { get; }
        bool IsConnected { get;	}

        List<XmlDocument> InitializeCustomUI();

        void LoadForSession();

        ApiVersion Version { get; }
    }
}
