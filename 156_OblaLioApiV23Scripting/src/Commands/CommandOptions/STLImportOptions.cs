/*
 * Holds STL import settings for scripts and copies them between instances and the application's
 * user settings. GetCurrent reads a nullable unit setting and two STL file settings into a new
 * instance, and WriteToUserSettings writes them back. Enums are translated with GetExternalType
 * and GetInternalType.
 */
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    public class STLImportOptions
    {
        internal const bool DefaultMergeFaces = false;
        internal const StlInputOptions DefaultImportOptions = StlInputOptions.ConnectedMesh;

        /// <summary>
        /// Null means no explicit import unit. It maps to a null
        /// UserSettings.Default.ImportStlUnits in both directions; that value is kept apart from
        /// the FileSettings.Stl values.
        /// </summary>
        [LocalizedParameter("ImportStlUnits", "ScriptImportStlUnits")]
        public LengthUnits? ImportStlUnits { get; set; }

        [LocalizedParameter("ImportType", "ScriptImportType")]
        public StlInputOptions ImportType { get; set; }

        [LocalizedParameter("MergeFaces", "ScriptMergeFaces")]
        public bool MergeFaces { get; set; }

        /// <summary>
        /// A fresh instance has no unit, imports as a connected mesh and does not merge faces.
        /// </summary>
        public STLImportOptions()
        {
            ImportStlUnits = null;
            ImportType = DefaultImportOptions;
            MergeFaces = DefaultMergeFaces;
        }
        public static STLImportOptions GetCurrent()
        {
            var stlOptions = new STLImportOptions();
            // Conversion runs only on a present value, because .Value on an empty nullable throws
            // InvalidOperationException.
            if (!UserSettings.Default.ImportStlUnits.HasValue)
                stlOptions.ImportStlUnits = null;
            else
                stlOptions.ImportStlUnits = UserSettings.Default.ImportStlUnits.Value.GetExternalType();
            stlOptions.ImportType = UserSettings.Default.FileSettings.Stl.ImportType.GetExternalType();
            stlOptions.MergeFaces = UserSettings.Default.FileSettings.Stl.MergeFaces;
            return stlOptions;
        }

        public void WriteToUserSettings()
        {
            // The same null check guards the write, so a null unit clears the stored setting
            // instead of converting.
            if (!ImportStlUnits.HasValue)
                UserSettings.Default.ImportStlUnits = null;
            else
                UserSettings.Default.ImportStlUnits = ImportStlUnits.Value.GetInternalType();
            UserSettings.Default.FileSettings.Stl.ImportType = ImportType.GetInternalType();
            UserSettings.Default.FileSettings.Stl.MergeFaces = MergeFaces;
        }
    }
}
