using Melmedex.Common.Interop.ActivePIMgrClient;
using OblaLio.CyroTra.Utilities;
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace CyroTra.Plugin
{
    /// <summary>
    /// Plugin interface to ensure the compatability with the new plugin architecture
    /// </summary>
    public class ModelingPluginManager : ElroNia.Plugin.IModelingPluginManager
    {
        #region Methods
        public ModelingPluginManager()
        {
            try
            {
                // COM must be initialised on this thread before the plug-in server instance is
                // created; a failing HRESULT becomes an exception.
                Marshal.ThrowExceptionForHR((int)MelmedexCOMUtilities.AnsCoInitialize(IntPtr.Zero));
                _plugInServer = MelmedexCOMUtilities.CreateInstance<ActiveDirectPlugInServer, IActiveDirectPlugInServer>(CLSCTX.ALL);
            }
            catch (Exception ex)
            {
                // Failures are traced and kept, leaving _plugInServer null, so a later RegisterPlugin
                // call reports the original exception.
                System.Diagnostics.Trace.WriteLine(ex.Message);
                System.Diagnostics.Trace.WriteLine(ex.StackTrace);
                _initException = ex;
            }
        }

        /// <summary>
        /// Register a new plugin
        /// </summary>
        /// <param name="plugin"></param>
        public void RegisterPlugin(ElroNia.Plugin.IModelingPlugin plugin)
        {
            // The plug-in is started under the name "OblaLioModeling", and the wrapper gets the
            // server so it can reach it later.
            if (_plugInServer == null)
            {
                throw new InvalidOperationException("The plug-in server could not be created.", _initException);
            }
            _plugInServer.StartDirectPlugIn(new OblaLioDirectPlugin(_plugInServer, plugin), "OblaLioModeling");
        }
        #endregion

        #region Fields
        /// <summary>
        /// Plugin server
        /// </summary>
        private IActiveDirectPlugInServer _plugInServer;

        /// <summary>
        /// Exception raised while creating the plugin server, if any
        /// </summary>
        private Exception _initException;
        #endregion
    }

    /// <summary>
    /// Generic plugin for various modeling apps based off oblalio to use
    /// </summary>
    [Guid("1BB24F55-E4F2-4091-AC85-09F7C99EFB8D")]
    [ProgId("OblaLio.ModelingPlugIn.194")]
    [ClassInterface(ClassInterfaceType.None)]
    public class OblaLioDirectPlugin : IOblaLioDirectPlugIn
    {
        #region Methods
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="pluginServer"></param>
        public OblaLioDirectPlugin(IActiveDirectPlugInServer pluginServer, ElroNia.Plugin.IModelingPlugin plugin)
        {
            _plugInServer = pluginServer;
            _plugin = plugin;
        }

        /// <summary>
        /// Checks if the document is for the plugin we want to support
        /// </summary>
        /// <param name="bsDocumentInQuestion"></param>
        /// <returns></returns>
        public int get_IsMeshModelingDocument(string bsDocumentInQuestion)
        {
            // The COM interface expects an int, so the bool result becomes 1 for true and 0 for
            // false.
            if (false == _plugin.IsMeshModelingDocument(bsDocumentInQuestion))
            {
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// Exports the mesh from current modeling plugin being used
        /// </summary>
        /// <param name="bsDocName"></param>
        /// <param name="bsOutputFileName"></param>
        /// <param name="format"></param>
        /// <param name="parameterValues"></param>
        public void Export(string bsDocName, string bsOutputFileName, eDirectExportFormat format, Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRVARIANTPairColl parameterValues)
        {
            // FMD is the default for any format other than esWB and cdb.
            ElroNia.Plugin.eExportFormat concreteFormat = ElroNia.Plugin.eExportFormat.FMD;
            if (format == eDirectExportFormat.esWB)
            {
                concreteFormat = ElroNia.Plugin.eExportFormat.WBDSTR;
            }
            else if (format == eDirectExportFormat.cdb)
            {
                concreteFormat = ElroNia.Plugin.eExportFormat.CDB;
            }

            var dictionary = new System.Collections.Generic.Dictionary<string, object>();
            // The COM collection is indexed from 1, so the loop runs from 1 to Count inclusive. A
            // repeated key makes Dictionary.Add throw.
            for (uint i = 1; i <= parameterValues.Count; i = i + 1)
            {
                Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRVARIANTPair pairs = parameterValues[i];
                dictionary.Add(pairs.Key, pairs.Value);
            }

            _plugin.Export(bsDocName, dictionary, bsOutputFileName, concreteFormat);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Current document passed by the plugin
        /// </summary>
        public string ActiveDocument
        {
            get
            {
                return _plugin.ActiveDocumentName;
            }
        }

        /// <summary>
        /// Process ID for the plugin
        /// </summary>
        public ulong ProcessId
        {
            get
            {
                return _plugin.ProcessId;
            }
        }
        public int IsActiveMeshModelingDocument
        {
            get
            {
                // As with get_IsMeshModelingDocument, the bool is returned as 1 or 0 for COM.
                if (false == _plugin.IsActiveMeshModelingDocument())
                {
                    return 0;
                }
                return 1;
            }
        }
        #endregion


        #region Fields
        /// <summary>
        /// Core plugin server reference
        /// </summary>
        private IActiveDirectPlugInServer _plugInServer;
        
        private ElroNia.Plugin.IModelingPlugin _plugin;
        #endregion
    }
}
