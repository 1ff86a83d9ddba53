/*
 * Two save/load managers that build on the base SaveLoadManager setup and differ only in which
 * archivers they register. The external-component manager adds just the inactive special-results
 * archiver. The insert manager also adds the blockings archiver, unless its static flag shows one
 * is already requested.
 */
using System.Security.Permissions;
using System.Security.Principal;
using System.Windows.Forms;
using Microsoft.Win32;
using DevComponents.DotNetBar;
using System.Windows.Interop;



using OblaLio.Drawing;
using Geom = OblaLio.Geometry;
using Melmedex.HistoryTracking;
using OblaLio.SpecialResultsFoundation;

namespace OblaLio
{
    public class SpecialResultsExternalComponentSaveLoadManager : SaveLoadManager
    {
        public SpecialResultsExternalComponentSaveLoadManager(GeometrySerializationOptions options, Document doc)
            : base(options, doc)
        {
            RegisterArchiver(new SpecialResultsInactiveArchiver(this));
        }
    }

    public class InsertSaveLoadManager : SaveLoadManager
    {
        public InsertSaveLoadManager(GeometrySerializationOptions options, Document doc, string fileName)
            : base(options, doc)
        {
            // A static flag is checked here, so state from another manager decides whether this
            // insert registers its own blockings archiver.
            if (!MelmedexBlockingsArchiver.BlockingArchiverRequested)
            {
                RegisterArchiver(new MelmedexBlockingsArchiver(this));
            }

            RegisterArchiver(new SpecialResultsInactiveArchiver(this));
        }
    }


}
