using System;
using System.IO;
using System.Configuration;
using MELMEDEX.CAD.Teamcenter.Utilities;

namespace MELMEDEX.CAD.Teamcenter.Configuration
{
    /// <summary>
    /// An object model encapsulating server information
    /// </summary>
    public class Server
    {
        #region Properties
        /// <summary>
        /// Get the name of this Server
        /// </summary>
        public string Name
        {
            get { return _Name; }
        }

        /// <summary>
        /// Get the directory path of this Server
        /// </summary>
        public string Path
        {
            get { return _Path; }
        }

        /// <summary>
        /// Get the URL of this Server
        /// </summary>
        public virtual string URL
        {
            get { return _URL; }
            set { _URL = value; }
        }
        #endregion

        protected string _Name;
        protected string _Path;
        protected string _URL;

        /// <summary>
        /// Validity cache: -1 means not yet checked, 0 means invalid, 1 means valid.
        /// </summary>
        protected int _Valid = -1;

        /// <summary>
        /// Constructor
        /// </summary>
        public Server()
        {
            _Valid = -1;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="Name">Server name</param>
        /// <param name="Path">Directory path to Server</param>
        /// <param name="URL">Server URL</param>
        public Server(string Name, string Path, string URL)
        {
            _Name = Name;
            _Path = Path;
            _URL = URL;
            _Valid = -1;
        }

        /// <summary>
        /// Computed once on first read. A later change to URL through the setter is not re-checked.
        /// Valid needs a path that is not blank and a well-formed absolute URL.
        /// </summary>
        public virtual bool IsValid
        {
            get
            {
                if (_Valid < 0)
                {
                    _Valid = 1;
                    if ((Utilities.TCUtilities.IsNullEmptyOrSpaces(_Path)) ||
                        (!Uri.IsWellFormedUriString(URL, UriKind.Absolute)))
                        _Valid = 0;
                }
                return (_Valid == 1);
            }
        }

        public virtual int ComparePath(String secondPath)
        {
            return Utilities.TCUtilities.CompareUriOrPaths(_Path, secondPath);
        }

        /// <summary>
        /// Compares path first and URL second. 0 means both match; otherwise returns the first
        /// non-zero result.
        /// </summary>
        public virtual int Compare(Server server)
        {
            int result = TCUtilities.CompareUriOrPaths(Path, server.Path);
            if (result != 0) return result;
            result = TCUtilities.CompareUris(URL, server.URL);
            if (result != 0) return result;

            return result;
        }


        /// <summary>
        /// Connection.Get calls this before connecting, so subclasses can start their server here.
        /// </summary>
        public virtual void Start()
        {
            //place holder -- do nothing for base type server.
        }

        public override string ToString()
        {
            return _Name;
        }


    }
}
