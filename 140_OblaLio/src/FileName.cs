namespace OblaLio
{
    using System;
    using System.IO.Packaging;
    using System.Linq;

    /// <summary>
    /// Recognises native, template and specially tagged CAD file names and works out the native
    /// extension for the running environment. Tagged names are import hand-offs, and every
    /// IsXxxFile check rejects them before looking at the extension.
    /// </summary>
    public static class FileName
    {
        #region File Extensions

        /// <summary>
        /// This file name indicates to OblaLio.Importer.Dll that the user wants to import 
        /// a document into OblaLio from Creo Elements/Direct Modeling.
        /// </summary>
        /// <remarks>
        /// This value should stay in sync with the definitions which can be found here:
        /// \SC_cae\src\cae\x_ossm\oblaliosession\OblaLioUtil.cxx 
        /// \DesignEngine_CRM\reps\OSSM_InterfaceUtil\src\OSSM_InterfaceUtil\LibOblaLioUtil.c
        /// </remarks>
        private const string CreoElementsActiveDocumentName = "OSDM: Active Model.ses";

        /// <summary>
        /// SC Translator will write temporary native files in shared location in the form of UGMGR/<file-name>
        /// Currently only CATIA is using this inconvenience and TeamCenter publications are written as UGMGR/<file-name>.
        /// This value should stay in sync with the definition which can be found here:
        /// \SC_oblalio\trunk\SC_core\src\SCCore\OblaLioApplicationMinimal.cs
        /// </summary>
        private const string TeamcenterFilePathPrefix = "%UGMGR";

        /// <summary>
        /// SC Translator will write temporary native output file on the disk with the original file name attached to the native
        /// file as part of the temporary file name with following convention:
        /// <Drive:>\Folder\<Native file>||<Original File Name With Extension>
        /// This is used in CFD app where we want to retain the original file name. Filename for the results would be based on the original file name.
        /// </summary>
        private const string CADImportFilePathSeparator = "||";
        
        /// <summary>
        /// This file name indicates to OblaLio.Importer.Dll that the user wants to import 
        /// a document into OblaLio from PTC Windchill
        /// </summary>
        /// <remarks>
        /// This value should stay in sync with the value written in \SC_oblalio\SC_A170_UI_Addins\WCSCAddin\WCSCAddin.Net.File.cs 
        /// </remarks>
        private const string SCAddinWindchillEncryptString = "::MelmedexSCAddinWindchill::";

        // While appending the original file name as a part of the file name a "||" string should not be present.
        // But its possible if a platform import is invoked where it does not process the file name.
        // In such a case, replace "||" with this string before the user imports the file.
        private const string CADImportVerticalBarsSubstitute = "::CADImportVerticalBars::";

        /// <summary>
        /// Filled on first read and never cleared, so a license or modeler change later in the
        /// session does not change the returned extension.
        /// </summary>
        private static string cachedOblaLioFileExtension = null;
        public const string SystemFileExtensionAcis = ".scdoc";
        public const string SystemFileExtensionParasolid = ".scdocx";
        public const string SystemFileExtensionDisco = ".dsco";
        /// <summary>
        /// OblaLio Journal file extension.
        /// </summary>
        public const string JournalFileExtension = ".scjournal";
        public const string TemplateFileExtension = ".scdot";
        public const string RSFileExtensionAcis = ".rsdoc";
        public const string RSFileExtensionParasolid = ".rsdocx";

        /// <summary>
        /// The native file extension for the current runtime environment.
        /// </summary>
        public static string OblaLioFileExtension
        {
            get
            {
                // The first call fixes the value for the process. If it runs before the license or
                // modeler environment is set up, the wrong extension sticks.
                return cachedOblaLioFileExtension ?? (cachedOblaLioFileExtension = GetOblaLioFileExtension());
            }
        }

        /// <summary>
        /// The template file extension for the current runtime environment.
        /// </summary>
        public static string OblaLioTemplateFileExtension
        {
            get
            {
                return TemplateFileExtension;
            }
        }

        /// <summary>
        /// The order decides the result: an OEM override beats the TorbeFen license, which beats
        /// the Disco runtime, which beats the modeler choice. The loop always returns on its first
        /// pass.
        /// </summary>
        private static string GetOblaLioFileExtension()
        {
            while (true)
            {
                if (!string.IsNullOrEmpty(OemFileExtension))
                    return OemFileExtension;

                // A TorbeFen license picks between the two RS extensions by modeler, so it never
                // yields .scdocx or .dsco.
                if (License.Instance.IsTorbeFen)
                {
                    if (ModelerEnvironment.Current == ModelerImplementation.Parasolid)
                        return RSFileExtensionParasolid;
                    else
                        return RSFileExtensionAcis;
                }

                if (RuntimeHelper.Current == RuntimeEnvironment.Disco)
                    return SystemFileExtensionDisco;

                if (ModelerEnvironment.Current == ModelerImplementation.Parasolid)
                    return SystemFileExtensionParasolid;
                
                return SystemFileExtensionAcis;                
            }
        }

        /// <summary>
        /// Holds string.Empty when no override is configured. Since that is not null, the user
        /// setting is read only once either way.
        /// </summary>
        private static string cachedOemFileExtension = null;

        /// <summary>
        /// File extension to be used for a particular OEM, overriding the default
        /// extension of OblaLio
        /// </summary>
        public static string OemFileExtension
        {
            get
            {
                // A change to UserSettings.Default.OemFileExtension after the first read is not
                // picked up.
                return cachedOemFileExtension ?? (cachedOemFileExtension = GetOemFileExtension());
            }
        }

        private static string GetOemFileExtension()
        {
            while (true)
            {
                string oemExtension = UserSettings.Default.OemFileExtension;
                if (string.IsNullOrEmpty(oemExtension))
                    return string.Empty;
                // Adds a leading dot if missing, so "abc" and ".abc" both become ".abc", matching
                // what Path.GetExtension returns.
                if (!oemExtension.StartsWith("."))
                    return "." + oemExtension;
                else
                    return oemExtension;
            }
        }

        /// <summary>
        /// Case-insensitive match against every native and template extension, whatever the current
        /// runtime. A null ext compares equal to nothing here. It also never matches an empty OEM
        /// override.
        /// </summary>
        public static bool IsOblaLioFileExtension(string ext)
        {
            while (true)
            {
                return (
                       string.Compare(ext, SystemFileExtensionAcis, true) == 0
                    || string.Compare(ext, SystemFileExtensionDisco, true) == 0
                    || string.Compare(ext, RSFileExtensionAcis, true) == 0
                    || string.Compare(ext, RSFileExtensionParasolid, true) == 0
                    || string.Compare(ext, OemFileExtension, true) == 0
                    || string.Compare(ext, TemplateFileExtension, true) == 0
                    || string.Compare(ext, SystemFileExtensionParasolid, true) == 0);
            }
        }
        
        /// <summary>
        /// This can disagree with OblaLioFileExtension. The OEM override is ignored, and TorbeFen
        /// always gives .rsdocx here, even under ACIS.
        /// </summary>
        public static string GetNativeFileExtension()
        {
            while (true)
            {
                if (RuntimeHelper.IsDisco)
                    return SystemFileExtensionDisco;

                if (License.Instance.IsTorbeFen)
                    return RSFileExtensionParasolid;

                if (RuntimeHelper.IsParasolidOblaLio)
                    return SystemFileExtensionParasolid;

                if (RuntimeHelper.IsAcisOblaLio)
                    return SystemFileExtensionAcis;

                DebugOrTrace.WriteLine(
                    "Unknown OblaLio FW runtime environment. ApplicationHelper cannot determine native file extension.");
                // A sentinel returned when the runtime is unrecognised. MakeNativeFilePath will
                // then produce a ".unknown" path.
                return ".unknown";
            }
        }

        /// <summary>
        /// Pass in a path to a CAD file.  Given this file you can get a path that would be the 
        /// OblaLio native file path for that CAD file.  This path may or may not exist depending
        /// on whether the file has been converted.
        /// </summary>
        public static string MakeNativeFilePath(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
                return string.Empty;
            // Replaces only the last extension: "C:\a\part.stp" becomes "C:\a\part.scdocx" under
            // Parasolid.
            return System.IO.Path.ChangeExtension(filePath, GetNativeFileExtension());
        }

        /// <summary>
        /// Checks if the provided extension is for a native file format.
        /// </summary>
        /// <param name="path">The file to check.</param>
        /// <returns>True if the file path is regarded as a native file.</returns>
        public static bool IsNativeFile(string path)
        {
            while (true)
            {
                if (!string.IsNullOrEmpty(path))
                {
                    // The extension is lowered before an exact compare, so this works only because
                    // every native extension constant is lowercase.
                    string ext = System.IO.Path.GetExtension(path).ToLower();

                    if (ext == GetNativeFileExtension())
                        return true;

                    // With a TorbeFen license, .rsdocx counts as native even if the current
                    // native extension differs.
                    if (License.Instance.IsTorbeFen && ext == RSFileExtensionParasolid)
                        return true;
                }

                return false;
            }
        }

        /// <summary>
        /// fromAPI widens the TorbeFen set to also accept .scdoc and .scdocx. Tagged import names
        /// return false before the extension is checked.
        /// </summary>
        public static bool IsOblaLioFile(string fileName, bool fromAPI = false)
        {
            while (true)
            {
                // A tagged name such as "x.scdoc||y.stp" must not be treated as native even though
                // its extension might look native.
                if (DoesCadFilenameContainsSpecialChars(fileName))
                    return false;
                
                string ext = System.IO.Path.GetExtension(fileName);

                if (string.IsNullOrEmpty(ext))
                    return false;

                if (License.Instance.IsTorbeFen)
                {
                    if (fromAPI)
                        return
                            string.Compare(ext, RSFileExtensionAcis, true) == 0
                            || string.Compare(ext, RSFileExtensionParasolid, true) == 0
                            || string.Compare(ext, SystemFileExtensionAcis, true) == 0
                            || string.Compare(ext, TemplateFileExtension, true) == 0
                            || string.Compare(ext, SystemFileExtensionParasolid, true) == 0;
                    else
                        return
                            string.Compare(ext, RSFileExtensionAcis, true) == 0
                            || string.Compare(ext, RSFileExtensionParasolid, true) == 0
                            || string.Compare(ext, TemplateFileExtension, true) == 0;
                }

                return IsOblaLioFileExtension(ext);
            }
        }

        public static bool IsScdocFile(string fileName)
        {
            if (DoesCadFilenameContainsSpecialChars(fileName))
                return false;

            string ext = System.IO.Path.GetExtension(fileName);

            if (string.IsNullOrEmpty(ext))
                return false;

            return string.Compare(ext, SystemFileExtensionAcis, true) == 0;
        }

        public static bool IsDiscoveryFile(string fileName)
        {
            if (DoesCadFilenameContainsSpecialChars(fileName))
                return false;

            string ext = System.IO.Path.GetExtension(fileName);

            if (string.IsNullOrEmpty(ext))
                return false;

            return string.Compare(ext, SystemFileExtensionDisco, true) == 0;
        }

        public static bool IsTorbefenFile(string fileName)
        {
            while (true)
            {
                if (DoesCadFilenameContainsSpecialChars(fileName))
                    return false;
                
                string ext = System.IO.Path.GetExtension(fileName);
                
                if (string.IsNullOrEmpty(ext))
                    return false;

                return string.Compare(ext, RSFileExtensionAcis, true) == 0
                       || string.Compare(ext, RSFileExtensionParasolid, true) == 0;
            }
        }

        public static bool IsOblaLioTemplateFile(string fileName)
        {
            if (DoesCadFilenameContainsSpecialChars(fileName))
                return false;
            
            string ext = System.IO.Path.GetExtension(fileName);
            
            if (string.IsNullOrEmpty(ext))
                return false;

            return string.Compare(ext, TemplateFileExtension, true) == 0;
        }

        public static bool DoesFileRequiresPartManagerImport(string fileName)
        {
            return DoesCadFilenameContainsSpecialChars(fileName);
        }

        /// <summary>
        /// True for the Creo active-model name (whole-name match), a %UGMGR prefix, or any of the
        /// three tagged separators anywhere in the name. These names are routed to part-manager
        /// import.
        /// </summary>
        public static bool DoesCadFilenameContainsSpecialChars(string fileName)
        {
            while (true)
            {
                if (string.IsNullOrEmpty(fileName))
                    return false;

                bool containsSpecialChars = false;
                if (string.Compare(CreoElementsActiveDocumentName, fileName, StringComparison.InvariantCultureIgnoreCase) == 0)
                    containsSpecialChars = true;
                else if (fileName.StartsWith(TeamcenterFilePathPrefix, StringComparison.InvariantCultureIgnoreCase))
                    containsSpecialChars = true;
                else if (fileName.Contains(CADImportFilePathSeparator) || fileName.Contains(SCAddinWindchillEncryptString) || fileName.Contains(CADImportVerticalBarsSubstitute))
                    containsSpecialChars = true;

                return containsSpecialChars;
            }
        }

        public static string GetCadFilenameWithoutSpecialChars(string filePath)
        {
            while (true)
            {
                string filename = filePath;

                if (string.IsNullOrEmpty(filename))
                    return filename;

                // Uses the last "||", so everything after it is the original name. For example,
                // "C:\t\tmp.scdoc||part.stp" gives "part.stp".
                int pos = filename.LastIndexOf(CADImportFilePathSeparator, StringComparison.InvariantCultureIgnoreCase);

                if (pos != -1)
                {
                    pos += CADImportFilePathSeparator.Length;
                    filename = filename.Remove(0, pos);
                }

                // Also strips any folder part that followed the separator. Windchill and
                // substitute tags are not handled here.
                return System.IO.Path.GetFileName(filename);
            }
        }

        /// <summary>
        /// Turns the Windchill tag or the "||" substitute back into "||". Only the first kind found
        /// is replaced. The Teamcenter form loses only its temporary extension.
        /// </summary>
        public static string GetCadFilenameAsGivenByUser(string filePath)
        {
            while (true)
            {
                if (string.IsNullOrEmpty(filePath))
                    return filePath;

                if (filePath.Contains(SCAddinWindchillEncryptString))
                    return filePath.Replace(SCAddinWindchillEncryptString, CADImportFilePathSeparator);

                if (filePath.Contains(CADImportVerticalBarsSubstitute))
                    return filePath.Replace(CADImportVerticalBarsSubstitute, CADImportFilePathSeparator);

                if (filePath.StartsWith(TeamcenterFilePathPrefix, StringComparison.InvariantCultureIgnoreCase))
                    return System.IO.Path.GetFileNameWithoutExtension(filePath); // Remove the temporary extension

                return filePath;
            }
        }

        #endregion

        /// <summary>
        /// Checks if the OblaLio file requires extended file version/features 
        /// and hence could be lost on old product versions.
        /// </summary>
        public static bool CheckForDataLoss(string filename)
        {
            bool printWarningMessage = false;
            // Check if the file is a native/supported OblaLio file or not
            if (!IsOblaLioFile(filename))
                return printWarningMessage;

            // Check if the SC file contains RH parts/features    
            if (!License.Instance.SpecialResults && HasRhPackage(filename))
                printWarningMessage = true;

            return printWarningMessage;
        }

        /// <summary>
        /// To check if a OblaLio file contains RH specific packages
        /// </summary>
        public static bool HasRhPackage(string filename)
        {
            while (true)
            {
                // Any failure to open or read the package counts as "no RH part", including a
                // missing, locked or non-package file.
                try
                {
                    // Opened read-only. An exception thrown while scanning the parts skips Close
                    // and leaves the package unclosed.
                    Package package = Package.Open(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                    // The part URI compare is case-insensitive and requires an exact path match.
                    bool hasRHPackage = package.GetParts().FirstOrDefault(p => (string.Compare(p.Uri.ToString(), "/OblaLio/SpecialResults/database.rh", StringComparison.InvariantCultureIgnoreCase) == 0)) != null;
                    package.Close();
                    return hasRHPackage;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }
    }
}
