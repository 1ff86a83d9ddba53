using WelsaFen.Engine.COM;
using OblaLio.CyroTra.Utilities;
using System;
using System.Diagnostics;
using System.IO;

namespace OblaLio.CyroTra
{
    static class MelmedexPersistenceHelper
    {
        private const string ModelManagerArchiveFileExtension = ".mmdoc";
        private const string ModelManagerInternalFileExtension = ".mmdb";
        private const string ModelManagerTempFolderName = "ModelManagerTemp";
        private const string InternalBinFileName = "InternalFileName.dat";

        /// <summary>
        /// The .mmdoc is a zip of a temp folder. That folder holds InternalFileName.dat, which
        /// stores a GUID name, and the matching &lt;GUID&gt;.mmdb that the native manager writes.
        /// Loading reads the .dat first to find the .mmdb.
        /// </summary>
        internal static void SaveConfigurationToFile(IWelsaFenCOM rawModelManager, WelsaFen.Adapter.Configuration.COM.IAnsConfigurationCOM configuration, string directoryPath, string fileName)
        {
            ValidateDirectoryAndFileName(ref directoryPath, ref fileName, false);
            // Create new temporary directory under users Temporary Directory like C:\Users\%USERNAME%\AppData\Local\Temp       
            string tempDirectoryPath = CreateTemporaryFolder();
            try
            {

            // Write MMDB file to temporary folder
            string fileNameWithoutExtension = Guid.NewGuid().ToString();

            using (FileStream fs = new FileStream(Path.Combine(tempDirectoryPath, InternalBinFileName), FileMode.Create))
            {
                using (BinaryWriter w = new BinaryWriter(fs))
                {
                    // BinaryWriter stores the string with a length prefix; the loader's ReadString
                    // depends on this exact format.
                    w.Write(fileNameWithoutExtension);
                }
            }

            string actualFileName = Path.Combine(tempDirectoryPath, fileNameWithoutExtension + ModelManagerInternalFileExtension);
            Trace.WriteLine("MMDB Filename: " + Path.GetFileName(actualFileName));

            Trace.WriteLine("Writing Configuration to " + tempDirectoryPath);

            rawModelManager.SaveConfigurationToFile(actualFileName, configuration);

            // Archive the contents in the temporary directory to create MMDOC file at  directory of user choice          
            string finalFileName = Path.Combine(directoryPath, fileName + ModelManagerArchiveFileExtension);

            // Check if file already present. Zip does not support overwriting
            if (File.Exists(finalFileName))
            {
                File.Delete(finalFileName);
            }
            Trace.WriteLine("Archiving: " + finalFileName);
            ZipUtilities.CreateFromDirectory(tempDirectoryPath, finalFileName, OverwriteOptions.IfNewer);

            }
            finally
            {
                // Clean the temporary directory
                DeleteDirectory(new DirectoryInfo(tempDirectoryPath));
            }
        }

        /// <summary>
        /// A name without the .mmdoc extension is forced to .mmdoc, so "model.zip" is loaded as
        /// "model.mmdoc".
        /// </summary>
        internal static WelsaFen.Adapter.Configuration.COM.IAnsConfigurationCOM LoadConfigurationFromFile(IWelsaFenCOM rawModelManager, string directoryPath, string fileName)
        {
            ValidateDirectoryAndFileName(ref directoryPath, ref fileName, true);

            // Create new temporary directory under users Temporary Directory like C:\Users\%USERNAME%\AppData\Local\Temp       
            string tempDirectoryPath = CreateTemporaryFolder();
            try
            {

            // Read the contents of MMDOC archive file and unarchive it to the newly created temporary directory
            string archivefileName = Path.Combine(directoryPath, fileName);

            Trace.WriteLine("Unarchiving: " + archivefileName);
            ZipUtilities.ExtractToDirectory(archivefileName, tempDirectoryPath, OverwriteOptions.Always);

            // Read the file name of MMDB file from the temporary file
            string fileNameWithoutExtension = null;

            using (FileStream fs = new FileStream(Path.Combine(tempDirectoryPath, InternalBinFileName), FileMode.Open))
            {
                using (BinaryReader r = new BinaryReader(fs))
                {
                    fileNameWithoutExtension = r.ReadString();
                }
            }
            Trace.WriteLine("File Name read from InternalFileName.dat: " + fileNameWithoutExtension);

            // Read the MMDB file from temporary directory
            string actualFileName = Path.Combine(tempDirectoryPath, Path.ChangeExtension(fileNameWithoutExtension, ModelManagerInternalFileExtension));

            Trace.WriteLine("Loading Configuration from " + actualFileName);
            WelsaFen.Adapter.Configuration.COM.IAnsConfigurationCOM configuration = rawModelManager.LoadConfigurationFromFile(actualFileName);

            return configuration;
            }
            finally
            {
                //Clean the temporary directory
                DeleteDirectory(new DirectoryInfo(tempDirectoryPath));
            }
        }

        /// <summary>
        /// Files and subfolders are emptied first, because DirectoryInfo.Delete without recursion
        /// fails on a non-empty folder.
        /// </summary>
        private static void DeleteDirectory(DirectoryInfo dirInfo)
        {
            CleanDirectory(dirInfo);
            Trace.WriteLine("Deleting directory: " + dirInfo.Name);
            dirInfo.Delete();
        }

        private static void CleanDirectory(DirectoryInfo dirInfo)
        {
            //Delete the files
            foreach (FileInfo fileInfo in dirInfo.GetFiles())
            {
                if (fileInfo.IsReadOnly)
                {
                    fileInfo.IsReadOnly = false; // When unzipping previously read-only files will keep that property.  Need to delete hence set it to false first.    
                }
                Trace.WriteLine("Deleting file: " + fileInfo.Name);
                fileInfo.Delete();
            }
            // Recursive call for clearing subdirectories
            foreach (DirectoryInfo subDirInfo in dirInfo.GetDirectories())
            {
                DeleteDirectory(subDirInfo);
            }
        }

        /// <summary>
        /// directoryPath must already exist, and fileName must be non-empty. For reads the name
        /// ends up with .mmdoc; for writes any extension is stripped, since the save appends .mmdoc
        /// itself. Any directory part in fileName is dropped when the name is changed.
        /// </summary>
        private static void ValidateDirectoryAndFileName(ref string directoryPath, ref string fileName, bool isFileRead)
        {
            // Fail on empty directory
            if (!Directory.Exists(directoryPath))
            {
                throw new Exception("Directory Path does not exist");
            }

            // Fail on empty filename provided
            if (string.IsNullOrEmpty(fileName))
            {
                throw new Exception("Filename provided is empty. Please provide a valid name");
            }

            // By default, output file would be of type MMDOC, should the file type be anything else, rename it to MMDOC
            string extension = Path.GetExtension(fileName);
            if (isFileRead)
            {
                if (!string.Equals(extension, MelmedexPersistenceHelper.ModelManagerArchiveFileExtension))
                {
                    fileName = Path.GetFileNameWithoutExtension(fileName) + MelmedexPersistenceHelper.ModelManagerArchiveFileExtension;
                }
            }
            else
            {
                //Rename file to a file without extension
                if (!string.IsNullOrEmpty(extension))
                {
                    fileName = Path.GetFileNameWithoutExtension(fileName);
                }
            }
            Trace.WriteLine("Directory path: " + directoryPath);
            Trace.WriteLine("Filename: " + fileName);
        }

        private static string CreateTemporaryFolder()
        {
            // Create a temporary directory to write contents of MMDB file
            string tempDirectoryPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            if (!Directory.Exists(tempDirectoryPath))
            {
                Trace.WriteLine("Creating directory in Temp folder");
                Directory.CreateDirectory(tempDirectoryPath);
            }
            else
            {
                Trace.WriteLine("Temporary Directory already present. Cleanup functioning incorrectly");
                CleanDirectory(new DirectoryInfo(tempDirectoryPath));
            }
            return tempDirectoryPath;
        }
    }
}
