/*
 * Describes one available update and checks it against the files in the application directory.
 * ApplicationPath is resolved once, from the registry or else from the executing assembly's
 * directory, and every instance shares it. IsInstalled compares the key file's presence, size and
 * optional checksum with the expected values. IsUpdateVisibleToUser combines that result with
 * KeyFileExits to decide whether the update is offered.
 */
using System;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using OblaLio.Updater;
using Microsoft.Win32;

namespace OblaLio.Updates
{
    public class UpdateInformation
    {
        private static string applicationPath;
        /// <summary>
        /// Resolved lazily. It reads the Path value under HKEY_CLASSES_ROOT\OblaLio.Location,
        /// logging and ignoring any exception; if that yields nothing, it uses the executing
        /// assembly's directory. Setting the property to null or empty makes the next read resolve
        /// it again.
        /// </summary>
        public static string ApplicationPath
        {
            get
            {
                if(string.IsNullOrEmpty(UpdateInformation.applicationPath))
                {
                    if (string.IsNullOrEmpty(UpdateInformation.applicationPath))
                    {
                        try
                        {
                            RegistryKey registryKey = Registry.ClassesRoot;
                            registryKey = registryKey.OpenSubKey("OblaLio.Location", false);
                            if (registryKey != null)
                            {
                                UpdateInformation.applicationPath = (string)registryKey.GetValue("Path");
                                registryKey.Close();
                            }
                        }
                        catch (Exception ex)
                        {
                            Trace.WriteLine(ex);
                        }
                    }
                    if (string.IsNullOrEmpty(UpdateInformation.applicationPath))
                        UpdateInformation.applicationPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                }
                return UpdateInformation.applicationPath;
            }
            set { UpdateInformation.applicationPath = value; }
        }

        private string id;
        private string name;
        private string description;
        private string downloadUrl;
        private string downloadUrlMD5;
        private string infoUrl;
        private UpdateTypes type;
        private DateTime publishedDate;
        private string installedFileKey;
        private string installedFileMD5;
        /// <summary>
        /// Expected byte length of the key file; IsInstalled requires an exact match.
        /// </summary>
        private int installedFileSize;
        private string updateurl;
        private string updatemessage;
        private string localFileName;
        /// <summary>
        /// New instances start enabled.
        /// </summary>
        private bool enabled = true;
        private string errorText;

        public string Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        public string Description
        {
            get { return this.description; }
            set { this.description = value; }
        }

        public string DownloadUrl
        {
            get { return this.downloadUrl; }
            set { this.downloadUrl = value; }
        }

        public string DownloadUrlMD5
        {
            get { return this.downloadUrlMD5; }
            set { this.downloadUrlMD5 = value; }
        }

        public string InfoUrl
        {
            get { return this.infoUrl; }
            set { this.infoUrl = value; }
        }

        public UpdateTypes Type
        {
            get { return this.type; }
            set { this.type = value; }
        }

        public DateTime PublishedDate
        {
            get { return this.publishedDate; }
            set { this.publishedDate = value; }
        }

        public string InstalledFileKey
        {
            get { return this.installedFileKey; }
            set { this.installedFileKey = value; }
        }

        public string InstalledFileMD5
        {
            get { return this.installedFileMD5; }
            set { this.installedFileMD5 = value; }
        }

        public int InstalledFileSize
        {
            get { return this.installedFileSize; }
            set { this.installedFileSize = value; }
        }

        public string UpdateUrl
        {
            get { return this.updateurl; }
            set { this.updateurl = value; }
        }

        public string UpdateMessage
        {
            get { return this.updatemessage; }
            set { this.updatemessage = value; }
        }

        public string LocalFileName
        {
            get { return this.localFileName; }
            set { this.localFileName = value; }
        }

        public bool Enabled
        {
            get { return this.enabled; }
            set { this.enabled = value; }
        }

        public string ErrorText
        {
            get { return this.errorText; }
            set { this.errorText = value; }
        }

        public bool KeyFileExits
        {
            get
            {
                string installDir = UpdateInformation.ApplicationPath;
                // The key is treated as a path relative to ApplicationPath.
                string filePath = installDir + Path.DirectorySeparatorChar + this.InstalledFileKey;
                if (!System.IO.File.Exists(filePath))
                    return false;
                return true;
            }
        }

        public bool IsInstalled
        {
            get
            {
                // An update with no key file counts as installed, so IsUpdateVisibleToUser never
                // offers it.
                if (string.IsNullOrEmpty(this.InstalledFileKey) == true)
                    return true;

                string installDir = UpdateInformation.ApplicationPath;
                string filePath = installDir + Path.DirectorySeparatorChar + this.InstalledFileKey;
                if (!System.IO.File.Exists(filePath))
                    return false;

                FileInfo fi = new FileInfo(filePath);
                // A size mismatch alone marks the update as not installed. For example, if 1024
                // bytes are expected and the file has 1030, the result is false.
                if (fi.Length != this.InstalledFileSize)
                    return false;

                // The checksum is checked only when an expected MD5 is given. The comparison
                // ignores case, so upper- and lower-case hex digits both match.
                if (!string.IsNullOrEmpty(this.InstalledFileMD5)
                    && string.Compare(Update.GetChecksum(filePath), this.InstalledFileMD5, true) != 0)
                    return false;

                return true;
            }
        }

        public bool IsUpdateVisibleToUser
        {
            get
            {
                // Updates of any type other than New are offered only when their key file already
                // exists. After that, any update is hidden once IsInstalled holds. For example, a
                // New update with a key file that is missing is shown, while a non-New update with
                // the same missing file is not.
                if (this.Type != UpdateTypes.New && !this.KeyFileExits)
                {
                    return false;
                }
                if (this.IsInstalled)
                    return false;
                return true;
            }
        }
    }
}
