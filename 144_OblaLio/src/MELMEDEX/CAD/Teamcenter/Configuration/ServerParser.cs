/*
 * Turns server definition strings from the connection settings into Server objects and starts
 * local server processes. ParseMultiple splits a semicolon list and passes each non-blank entry to
 * ParseSingle. ParseSingle splits the entry on commas, picks the name and path by the given type
 * and hands them to Get. Get resolves the UNKNOWN and HTTP_OR_TCTP hints through GetServerType,
 * which looks at the path prefix, and then builds the matching Server subclass. IIOPServer and
 * TCTPServer override Start to run a batch file and block the calling thread while it comes up.
 */
using System;

using System.Collections.Generic;
using System.Xml.Serialization;

using System.IO;

using MELMEDEX.CAD.Teamcenter.Utilities;

namespace MELMEDEX.CAD.Teamcenter.Configuration
{
    /// <summary>
    /// A server reached by an iiop URL; WorkingDir names the folder holding the script that Start
    /// runs.
    /// </summary>
    public class IIOPServer : Server
    {
        public string IIOPURL;
        public string WorkingDir;

        public IIOPServer(string Name, string Path, string URL)
            : base(Name, Path, URL)
        {
        }

        public override bool IsValid
        {
            get
            {
                if (_Valid < 0)
                {
                    _Valid = 1;
                    // The result is cached in _Valid. Validity needs a non-blank path and a URL
                    // whose text after its first five characters, the length of the iiop: prefix,
                    // is a well-formed absolute URI. A URL shorter than five characters is
                    // rejected before Substring can throw.
                    if (TCUtilities.IsNullEmptyOrSpaces(base._Path) || 
                        this.URL == null || this.URL.Length < 5 ||
                        ! Uri.IsWellFormedUriString(this.URL.Substring(5), UriKind.Absolute))
                    {
                        _Valid = 0;
                    }
                }
                return _Valid == 1;
            }
        }

        public override void Start()
        {
            // Without a working directory there is no script to run, so nothing is started.
            if (string.IsNullOrEmpty(this.WorkingDir))
            {
                return;
            }

            System.Diagnostics.Process cProcess = new System.Diagnostics.Process();
            cProcess.StartInfo.FileName = System.IO.Path.Combine(this.WorkingDir, "start_imr.bat");
            cProcess.StartInfo.Arguments = "";
            cProcess.StartInfo.WorkingDirectory = this.WorkingDir;
            cProcess.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
            cProcess.StartInfo.CreateNoWindow = false;
            cProcess.StartInfo.UseShellExecute = true;
            cProcess.Start();

            // Blocks the caller. After two seconds, a script that is still running gets fifteen
            // more seconds (17 in all), and one that has already exited gets three more (5 in
            // all).
            System.Threading.Thread.Sleep(2000);
            if (!cProcess.HasExited)
            {
                //NCS is not started, wait for it to start up.
                System.Threading.Thread.Sleep(15000);
            }
            else
            {
                System.Threading.Thread.Sleep(3000);
            }
            // Dispose releases only the Process handle; the started process keeps running.
            cProcess.Dispose();
        }
    }

    internal class ServerParser
    {
        private const char semicolon = ';';
        private const char comma = ',';

        /// <summary>
        /// HTTP_OR_TCTP and UNKNOWN are hints that Get resolves through GetServerType. The other
        /// values name a concrete kind, and INVALID marks a blank or unusable path.
        /// </summary>
        public enum ServerType
        {
            IIOP            = 0, 
            TCTP            = 1,
            HTTP_OR_TCTP    = 2,
            HTTP            = 3,
            HTTPS           = 4,
            TCCS            = 5,

            LOCAL           = 6,
            INVALID         = 7,
            UNKNOWN         = 8
        };

        /// <param name="path"></param>
        /// <param name="hintedType"></param>
        public static ServerType GetServerType(string path, ServerType hintedType)
        {
            // Prefix checks are case-sensitive. A path with none of the prefixes counts as local
            // when Path.GetFullPath accepts it: under the HTTP_OR_TCTP or TCTP hint it becomes
            // TCCS, otherwise LOCAL. If GetFullPath throws, the result is INVALID. Example: C:\tc
            // gives TCCS with hint HTTP_OR_TCTP and LOCAL with UNKNOWN.
            ServerType type = ServerType.INVALID;
            if (TCUtilities.IsNullEmptyOrSpaces(path))
            {
                return type;
            }

            if (path.StartsWith("http://"))
            {
                type = ServerType.HTTP;
            }
            else if (path.StartsWith("https://"))
            {
                type = ServerType.HTTPS;
            }
            else if (path.StartsWith("iiop:"))
            {
                type = ServerType.IIOP;
            }
            else if (path.StartsWith("tccs://"))
            {
                type = ServerType.TCCS;
            }
            else if (path.StartsWith("tctp://"))
            {
                type = ServerType.TCTP;
            }
            else
            {
                bool bLocalDir = true;
                try
                {
                    Path.GetFullPath(path);
                }
                catch (Exception ex)
                {
                    bLocalDir = false;
                }

                if (bLocalDir && (hintedType == ServerType.HTTP_OR_TCTP || hintedType == ServerType.TCTP))
                {
                    type = ServerType.TCCS;
                }
                else if (bLocalDir && hintedType != ServerType.HTTP_OR_TCTP && hintedType != ServerType.TCTP)
                {
                    type = ServerType.LOCAL;
                }
                else
                {
                    type = ServerType.INVALID;
                }
            }

            return type;
        }


        /// <param name="SemicolonSeparatedServers"></param>
        /// <param name="serverType"></param>
        public static List<Server> ParseMultiple(string SemicolonSeparatedServers, ServerType serverType)
        {
            List<Server> servers = new List<Server>();

            // Trailing semicolons are trimmed and empty entries skipped, so a,p1;;b,p2; yields two
            // servers. An exception from ParseSingle for any entry propagates, and no list is
            // returned.
            string[] svrs = SemicolonSeparatedServers.TrimEnd(semicolon).Split(semicolon);
            if (svrs.Length < 1)
            {
                throw new Exception("Incorrect server definition");
            }

            for (int i = 0; i < svrs.Length; i++)
            {
                if (! TCUtilities.IsNullEmptyOrSpaces(svrs[i]))
                {
                    Server Svr = ParseSingle(svrs[i], serverType);
                    servers.Add(Svr);
                }
            }

            return servers;
        }

        /// <param name="CommaSeparatedValues"></param>
        /// <param name="serverType"></param>
        public static Server ParseSingle(string CommaSeparatedValues, ServerType serverType)
        {
            string path, name;
            // Trailing commas are dropped, and at least two fields are needed. Under HTTP_OR_TCTP
            // and TCTP the name comes first and the path second; otherwise the order is reversed.
            // Doubled backslashes in the path collapse to one, so C:\\tc becomes C:\tc, and only
            // the path is trimmed, not the name.
            string[] tcvalues = CommaSeparatedValues.TrimEnd(comma).Split(comma);
            
            if (tcvalues.Length < 2)
            {
                throw new Exception("Incorrect server definition");
            }

            if (serverType == ServerType.HTTP_OR_TCTP || serverType == ServerType.TCTP)
            {
                path = tcvalues[1].Replace(@"\\", @"\");
                name = tcvalues[0];
            }
            else
            {
                path = tcvalues[0].Replace(@"\\", @"\");
                name = tcvalues[1];
            }
            path = path.Trim();
            string charenc = string.Empty;

            // A sixth field, when present, is the character encoding; Get uses it only for
            // TCTPServer.
            if (tcvalues.Length > 5)
            {
                charenc = tcvalues[5];
            }

            return Get(name, path, charenc, serverType);
        }


        /// <param name="name"></param>
        /// <param name="path"></param>
        /// <param name="charEnc"></param>
        /// <param name="serverType"></param>
        public static Server Get(string name, string path, string charEnc, ServerType serverType)
        {
            // Only the two hint values are resolved from the path; any other type is used as
            // given, so a TCTP type stays TCTP whatever the path looks like.
            if (serverType == ServerType.UNKNOWN || serverType == ServerType.HTTP_OR_TCTP)
            {
                serverType = ServerParser.GetServerType(path, serverType);
            }

            Server cServer = null;

            switch (serverType)
            {
                case ServerType.HTTP:
                    cServer = new HTTPServer(name, path, path);
                    break;
                case ServerType.HTTPS:
                    cServer = new HTTPServer(name, path, path);
                    break;
                case ServerType.IIOP:
                    cServer = new IIOPServer(name, path, string.Empty);
                    break;
                case ServerType.LOCAL:
                    cServer = new IIOPServer(name, path, string.Empty);
                    break;
                case ServerType.TCTP:
                    cServer = new TCTPServer(name, path, "tccs://" + name, charEnc);
                    break;
                case ServerType.TCCS:
                    cServer = new TCCSServer(name, path, "tccs://" + name);
                    break;
                case ServerType.INVALID:
                    cServer = new Server(name, path, String.Empty);
                    break;
            }

            return cServer;
        }

    }

    /// <summary>
    /// Adds nothing to Server; its type alone marks a server reached through TCCS.
    /// </summary>
    public class TCCSServer : Server
    {
        public TCCSServer(string Name, string Path, string URL)
            : base(Name, Path, URL)
        {
        }
    }

    public class HTTPServer : Server
    {
        
        public HTTPServer(string Name, string Path, string URL)
            : base(Name, Path, URL)
        {
            if (!_Path.StartsWith("http://") && !_Path.StartsWith("https://")) 
            {
                _Path = "http://" + _Path;
            }
        }
    }

    public class TCTPServer : Server
    {
        /// <summary>
        /// Passed as the last argument to the start script; it is empty when the server was parsed
        /// from a definition with fewer than six fields.
        /// </summary>
        public string CharEncoding;

        public TCTPServer(string Name, string Path, string URL, string CharEnc)
            : base(Name, Path, URL)
        {
            this.CharEncoding = CharEnc;
        }

        public override void Start()
        {
			// The script folder sits under Constants.INSTALL_ROOT, not under
			// Installation.InstallDirectory, and Start returns silently when that folder is
			// missing.
			string workingDir = System.IO.Path.Combine(Constants.INSTALL_ROOT, "tctpservers");
			if (! Directory.Exists(workingDir))
			{
				return;
			}

			System.Diagnostics.Process cProcess = new System.Diagnostics.Process();
			cProcess.StartInfo.FileName = System.IO.Path.Combine(workingDir, "starttcserver.bat");
			// The arguments are the install root, the server path and the encoding, joined by
			// single spaces.
			cProcess.StartInfo.Arguments = MELMEDEX.CAD.Teamcenter.Utilities.Constants.INSTALL_ROOT + " " + this._Path + " " + this.CharEncoding;
			cProcess.StartInfo.WorkingDirectory = workingDir;
			cProcess.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
			cProcess.StartInfo.CreateNoWindow = false;
			cProcess.StartInfo.UseShellExecute = true;
			cProcess.Start();

			// The same wait as IIOPServer.Start: 17 seconds if the script is still running after
			// two, otherwise 5.
			System.Threading.Thread.Sleep(2000);
			if (!cProcess.HasExited)
			{
				//The server is not started, wait for it to start up.
				System.Threading.Thread.Sleep(15000);
			}
			else
			{
				System.Threading.Thread.Sleep(3000);
			}
			cProcess.Dispose();
		}
    }
}
