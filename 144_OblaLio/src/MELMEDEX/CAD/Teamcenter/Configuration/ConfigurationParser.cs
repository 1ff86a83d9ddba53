using System;
using System.Xml;

using System.Collections.Generic;

using MELMEDEX.CAD.Teamcenter.Utilities;

namespace MELMEDEX.CAD.Teamcenter.Configuration
{
    /// <summary>
    /// Configuration class. This is a single Teamcenter Connection Configuration.
    /// 
    /// A configuration has a collection of Servers
    /// and only one Server can be Selected (i.e. active) at a time. The number
    /// of servers in a configuration is typically one, but this is not always as 
    /// servers can be defined with multiple URL's.
    /// 
    /// </summary>
    public partial class Configuration
    {
        /// <summary>
        /// Stays null until the first Add or AddRange. While it is null, Count reports -1 and
        /// Selected returns null.
        /// </summary>
        private List<Server> _Servers;
        private string _Name = string.Empty;
        private string _ID = string.Empty;
        /// <summary>
        /// -1 means no server is selected. Selected returns null for any index outside the list
        /// rather than throwing.
        /// </summary>
        private int _SelectedServer = -1;

        /// <summary>
        /// Cached result of IsValid: -1 means not yet computed, 0 means invalid and 1 means valid.
        /// Add and AddRange set it back to -1 so that the next IsValid call recomputes it.
        /// </summary>
        internal int _Valid = -1;


        /// <summary>
        /// Default constructor.
        /// </summary>
        public Configuration()
        {
            _Valid = -1;
        }

        /// <summary>
        /// A configuration of the given name and id, with no servers yet.
        /// </summary>
        public Configuration(string name, string id)
            : this()
        {
            _Name = name;
            _ID = id;
        }

        /// <summary>
        /// Get a dictionary of configuration IDs and server names.
        /// </summary>
        /// <param name="serverNames"></param>
        public void GetServerNames(Dictionary<string, string> serverNames)
        {
            // Adds to the caller's dictionary instead of creating a new one, so entries from
            // earlier calls are kept.
            if (_Servers == null)
            {
                return;
            }
            for (int i = 0; i < _Servers.Count; i++)
            {
                if (!serverNames.ContainsKey(_ID))
                {
                    serverNames.Add(_ID, _Servers[i].Name);
                }
            }
        }
        
        /// <summary>
        /// Get a dictionary of configurations and servers. A configuration can have
        /// multiple servers so each configuration can be present in muliple entries
        /// in the dictionary.
        /// </summary>
        /// <param name="servers"></param>
        public void GetServers(Dictionary<string, Server> servers)
        {
            // The key is the configuration ID joined directly to the server name. For example, ID
            // "c1" and server "srv" give "c1srv". Dictionary.Add throws if that key is already in
            // the dictionary, including a key added by another configuration.
            if (_Servers == null)
            {
                return;
            }
            for (int i = 0; i < _Servers.Count; i++)
            {
                servers.Add(_ID + _Servers[i].Name, _Servers[i]);
            }
        }


        /// <summary>
        /// Get all the servers present in this configuration.
        /// </summary>
        public List<Server> Servers
        {
            get
            {
                // Returns the internal list itself, not a copy, and it may be null before the
                // first Add. Changes made through it do not reset the cached IsValid result.
                return _Servers;
            }
        }


        /// <summary>
        /// Gets the specified server.
        /// </summary>
        /// <param name="index"></param>
        public Server Get(int index)
        {
            // The List indexer throws ArgumentOutOfRangeException for an index outside the list.
            return _Servers[index];
        }


        /// <summary>
        /// Remove the specified server from the configuration.
        /// </summary>
        /// <param name="index"></param>
        public void Remove(int index)
        {
            // An out-of-range index is silently ignored here, whereas Get throws for one.
            if (index < 0 || index >= _Servers.Count)
            {
                return;
            }
            // _SelectedServer is left unchanged. After removing an entry at or before it, Selected
            // refers to a different server or to none.
            _Servers.RemoveAt(index);
        }


        /// <summary>
        /// Get the current server.
        /// </summary>
        public Server Selected
        {
            get
            {
                if (_Servers == null || _Servers.Count == 0)
                {
                    return null;
                }
                if (_SelectedServer < 0 || _SelectedServer >= _Servers.Count)
                {
                    return null;
                }

                return _Servers[_SelectedServer];
            }
        }

        /// <summary>
        /// Select the given Path for the Server.
        /// </summary>
        /// <param name="Path"></param>
        public bool Select(string Path)
        {
            if (_Servers == null || _Servers.Count == 0)
            {
                return false;
            }
            // The first server whose ComparePath result is 0 wins. When nothing matches, the
            // previous selection is kept and false is returned.
            for (int i = 0; i < _Servers.Count; i++)
            {
                if (_Servers[i].ComparePath(Path) == 0)
                {
                    this.SelectedIndex = i;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Find the given Server based on the given Path.
        /// </summary>
        /// <param name="Path"></param>
        public Server Find(string Path)
        {
            Server Found = null;
            if (_Servers == null || _Servers.Count == 0)
            {
                return Found;
            }
            // Only the first match is returned, and the selection is not changed.
            for (int i = 0; i < _Servers.Count; i++)
            {
                if (_Servers[i].ComparePath(Path) == 0)
                {
                    Found = _Servers[i];
                    break;
                }
            }
            return Found;
        }


        /// <summary>
        /// Get/Set the index of the current selected server.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                return _SelectedServer;
            }
            set
            {
                // There is no range check here. An out-of-range value makes Selected return null
                // instead of throwing.
                _SelectedServer = value;
            }
        }


        /// <summary>
        /// Get the available number of servers.
        /// </summary>
        public int Count
        {
            get
            {
                if (_Servers == null)
                {
                    // -1 tells a configuration that never had a server added apart from one whose
                    // list is empty (0).
                    return -1;
                }
                return _Servers.Count;
            }
        }

        /// <summary>
        /// Get the name of the configuration.
        /// </summary>
        public string Name
        {
            get
            {
                return _Name;
            }
        }


        /// <summary>
        /// Get the unique ID of the configuration.
        /// </summary>
        public string ID
        {
            get
            {
                return _ID;
            }
        }

        
        /// <summary>
        /// Select the server at the given index.
        /// </summary>
        /// <param name="index"></param>
        public void Select(int index)
        {
            // Same effect as setting SelectedIndex, also without a range check.
            _SelectedServer = index;
        }

        public void Add(Server TCServer)
        {
            if (_Servers == null)
            {
                _Servers = new List<Server>();
            }
            _Servers.Add(TCServer);
            _Valid = -1;
        }

        public void AddRange(List<Server> TCServer)
        {
            if (_Servers == null)
            {
                _Servers = new List<Server>();
            }
            // List.AddRange throws ArgumentNullException for a null list.
            _Servers.AddRange(TCServer);
            _Valid = -1;
        }


        /// <summary>
        /// Is the current configuration valid?
        /// </summary>
        public bool IsValid
        {
            get
            {
                // Computed once and then cached until Add or AddRange resets it. Later changes to
                // a server, or to the list returned by Servers, are not seen.
                if (_Valid < 0)
                {
                    _Valid = 1;
                    // A configuration with no servers counts as invalid.
                    if (_Servers == null || _Servers.Count <= 0)
                    {
                        _Valid = 0;
                    }
                    if (_Valid == 1)
                    {
                        foreach (Server Svr in _Servers)
                        {
                            // One invalid server makes the whole configuration invalid, and the
                            // loop stops at the first one.
                            if (!Svr.IsValid)
                            {
                                _Valid = 0;
                                break;
                            }
                        }
                    }
                }
                return _Valid == 1;
            }
        }


        public override string ToString()
        {
            return this.Name;
        }
    }


    /// <summary>
    /// This class reads the Teamcenter client configuration file
    /// and returns a Configurations object containing the connections configured in this
    /// configuration file.
    /// </summary>
    public class ConfigurationReader
    {
        private XmlDocument configXMLDoc = null;

        /// <param name="PathToConfigurationXML"></param>
        public ConfigurationReader(string PathToConfigurationXML)
        {
            // A path made only of whitespace is rejected as well as a null or empty one.
            if (TCUtilities.IsNullEmptyOrSpaces(PathToConfigurationXML))
            {
                throw new ArgumentNullException("The configuration file name must be specified.");
            }
            configXMLDoc = new XmlDocument();
            // With XmlResolver set to null, Load does not fetch external resources such as DTDs or
            // external entities named in the file.
            configXMLDoc.XmlResolver = null;
            // Load throws for a missing file or malformed XML, and the exception reaches the
            // caller.
            configXMLDoc.Load(PathToConfigurationXML);
        }

        public Version GetVersion()
        {
            if (configXMLDoc == null)
            {
                return null;
            }
            // Requires /root/settings/version with a value attribute; a missing node or attribute
            // throws NullReferenceException. The Version constructor needs at least major.minor,
            // so "11.2" parses but "11" throws.
            String versionString = configXMLDoc.SelectSingleNode("/root/settings/version").Attributes.GetNamedItem("value").InnerText;
            return new Version(versionString);
        }

        public Configurations Read()
        {
            if (configXMLDoc == null)
            {
                return null;
            }

            // The result is discarded. The call still makes Read fail early when the version entry
            // is missing or cannot be parsed.
            GetVersion();

            XmlNodeList configs = configXMLDoc.SelectNodes("/root/config");

            // A file with no config elements throws instead of returning an empty set.
            if(configs.Count <= 0)
            {
                throw new Exception(string.Format("The configuration file {0} does not contain any valid Teamcenter configuration.", configXMLDoc.BaseURI));
            }

            List<Configuration> tcConfigs = new List<Configuration>();
            for (int i = 0; i < configs.Count; i++)
            {
                XmlNode config = configs[i];

                // Every config element needs both a name and an id attribute. A missing one throws
                // and aborts the whole Read.
                Configuration tcConfig = new Configuration(config.Attributes.GetNamedItem("name").InnerText, config.Attributes.GetNamedItem("id").InnerText);
                // Each configuration is added before its servers are read. A configuration for
                // which every reader fails stays in the list with no servers, and IsValid reports
                // it as invalid.
                tcConfigs.Add(tcConfig);

                // Readers are tried in a fixed order: IIOPServers, then HTTPServers, then the
                // T2/T4 environs, then tcdata. The first one that succeeds wins, so a
                // configuration with both IIOPServers and HTTPServers gets only the IIOP server.
                if (! this.Read2TierConfiguration(tcConfig))
                {
                    if (! this.Read4TConfiguration(tcConfig))
                    {
                        if (! this.Read2T4TConfiguration(tcConfig))
                        {
                            this.ReadTCDATAConfiguration(tcConfig);
                        }
                    }
                }

            }

            return new Configurations(tcConfigs);
        }


        private bool Read2TierConfiguration(Configuration tcConfig)
        {
            IIOPServer TCSvr = null;
            try
            {
                // With ServerType.IIOP, ServerParser.Get builds an IIOPServer, so this cast holds.
                // The ID is placed inside single quotes in the XPath, so an ID that contains a
                // quote makes the expression fail and this reader returns false.
                TCSvr = (IIOPServer) ServerParser.ParseSingle(configXMLDoc.SelectSingleNode("/root/config[@id='" + tcConfig.ID + "']/data/IIOPServers/servers").Attributes.GetNamedItem("value").InnerText, ServerParser.ServerType.IIOP);
                string port = configXMLDoc.SelectSingleNode("/root/config[@id='" + tcConfig.ID + "']/data/IIOPServers/connectPort").Attributes.GetNamedItem("value").InnerText;
                string configFolder = configXMLDoc.SelectSingleNode("/root/config[@id='" + tcConfig.ID + "']/data/IIOPServers/configFolder").Attributes.GetNamedItem("value").InnerText;
                // If tcserver.xml cannot be read, the server is still kept but its URL stays empty
                // and WorkingDir stays null. In that case IIOPServer.IsValid is false and Start
                // does nothing.
                try
                {
                    XmlDocument imrDoc = new XmlDocument();
                    imrDoc.XmlResolver = null;
                    imrDoc.Load(System.IO.Path.Combine(configFolder, "tcserver.xml"));

                    XmlNode serversNode = imrDoc.SelectSingleNode("/ImplementationRepository/Servers");
                    string poaName = string.Empty;
                    try
                    {
                        // The name attribute is preferred and poa_name is the fallback. If both
                        // are missing, poaName stays empty.
                        poaName = serversNode.Attributes.GetNamedItem("name").InnerText;
                    }
                    catch (Exception ex)
                    {
                    }
                    try
                    {
                        if (string.IsNullOrEmpty(poaName))
                        {
                            poaName = serversNode.Attributes.GetNamedItem("poa_name").InnerText;
                        }
                    }
                    catch (Exception ex)
                    {
                    }

                    string hostName = serversNode.Attributes.GetNamedItem("activator").InnerText;
                    string wdir = serversNode.Attributes.GetNamedItem("working_dir").InnerText;

                    // For example, activator "host1", port "1572" and POA "TcServer" give
                    // "iiop:host1:1572/TcServer". An empty port leaves out the ":port" part.
                    string ncsURL = "iiop:" + hostName;
                    if (port != string.Empty)
                    {
                        ncsURL += ":" + port;
                    }
                    ncsURL += "/" + poaName;

                    TCSvr.URL = ncsURL;
                    TCSvr.WorkingDir = wdir;
                }
                catch
                {
                    //Do nothing.
                }
            }
            catch
            {
                // Any failure before the inner try (a missing node, a parse error or the cast)
                // means this reader does not take the configuration.
                TCSvr = null;
            }

            if (TCSvr == null)
            {
                return false;
            }

            tcConfig.Add(TCSvr);
            return true;
        }
        
        
        private bool Read4TConfiguration(Configuration tcConfig)
        {
            Server TCSvr = null;
            try
            {
                // UNKNOWN lets GetServerType choose the server class from the path prefix.
                TCSvr = ServerParser.ParseSingle(configXMLDoc.SelectSingleNode("/root/config[@id='" + tcConfig.ID + "']/data/HTTPServers/servers").Attributes.GetNamedItem("value").InnerText, ServerParser.ServerType.UNKNOWN);
            }
            catch (Exception ex)
            {
                TCSvr = null;
            }

            if (TCSvr == null)
            {
                return false;
            }

            tcConfig.Add(TCSvr);
            return true;
        }


        private bool Read2T4TConfiguration(Configuration tcConfig)
        {
            List<Server> TCSvrs = null;
            try
            {
                // With HTTP_OR_TCTP, each semicolon-separated entry gives the name first and the
                // path second. An environs value made only of blank entries produces an empty
                // list, which still counts as a match and leaves the configuration without
                // servers.
                TCSvrs = ServerParser.ParseMultiple(configXMLDoc.SelectSingleNode("/root/config[@id='" + tcConfig.ID + "']/data/TcCSEnvironsT2andT4Component/environs").Attributes.GetNamedItem("value").InnerText,
                                                    ServerParser.ServerType.HTTP_OR_TCTP);
            }
            catch (Exception ex)
            {
                //Do nothing.
            }

            if (TCSvrs == null)
            {
                return false;
            }

            tcConfig.AddRange(TCSvrs);
            return true;
        }


        private bool ReadTCDATAConfiguration(Configuration tcConfig)
        {
            Server TCSvr = null;
            try
            {
                string wdir = configXMLDoc.SelectSingleNode("/root/config[@id='" + tcConfig.ID + "']/data/tcdata/path").Attributes.GetNamedItem("value").InnerText;
                // The configuration ID becomes the server name and the tcdata path becomes its
                // Path. The URL is left empty.
                TCSvr = new Server(tcConfig.ID, wdir, "");
            }
            catch (Exception ex)
            {
                TCSvr = null;
            }

            if (TCSvr == null)
            {
                return false;
            }

            tcConfig.Add(TCSvr);
            return true;
        }
    }





    /// <summary>
    /// List of configurations.
    /// </summary>
    public class Configurations
    {
        private List<Configuration> configs = null;
        /// <summary>
        /// Defaults to 0, so the first configuration is selected unless Select or SelectedIndex
        /// changes it.
        /// </summary>
        private int selectedConfig = 0;
        /// <summary>
        /// Same cache as Configuration._Valid: -1 means not yet computed, 0 means invalid and 1
        /// means valid.
        /// </summary>
        internal int _Valid = -1;


        /// <summary>
        /// Default contructor.
        /// </summary>
        public Configurations()
        {
            configs = new List<Configuration>();
            _Valid = -1;
        }

        /// <summary>
        /// Constructor, accepts a list of configurations.
        /// </summary>
        /// <param name="TCConfigs"></param>
        public Configurations(List<Configuration> TCConfigs)
        {
            // Keeps the caller's list itself, so later changes made to that list show up here.
            configs = TCConfigs;
            _Valid = -1;
        }


        /// <summary>
        /// Add a given configuration.
        /// </summary>
        /// <param name="TCConfig"></param>
        public void Add(Configuration TCConfig)
        {
            configs.Add(TCConfig);
            _Valid = -1;
        }


        /// <summary>
        /// Count.
        /// </summary>
        public int Count
        {
            get
            {
                if (configs == null)
                {
                    // -1 is returned only when the constructor was given a null list.
                    return -1;
                }
                return configs.Count;
            }
        }


        /// <summary>
        /// Get the server names contained in all the configurations.
        /// </summary>
        public Dictionary<string,string> GetServerNames()
        {
            Dictionary<string, string> ServerNameCollecton = new Dictionary<string, string>();
            for (int i = 0; i < configs.Count; i++)
            {
                configs[i].GetServerNames(ServerNameCollecton);
            }
            return ServerNameCollecton;
        }


        /// <summary>
        /// Get the servers contained in all the configurations.
        /// </summary>
        public Dictionary<string,Server> GetServers()
        {
            // Keys are the configuration ID followed by the server name. The same pair appearing
            // twice makes Dictionary.Add throw.
            Dictionary<string, Server> ServerCollecton = new Dictionary<string, Server>();
            for (int i = 0; i < configs.Count; i++)
            {
                configs[i].GetServers(ServerCollecton);
            }
            return ServerCollecton;
        }


        /// <summary>
        /// Get all the servers in all the configurations.
        /// </summary>
        public List<Server> Servers
        {
            get
            {
                List<Server> ServerCollecton = new List<Server>();
                for (int i = 0; i < configs.Count; i++)
                {
                    if (configs[i].Servers != null)
                    {
                        ServerCollecton.AddRange(configs[i].Servers);
                    }
                }
                return ServerCollecton;
            }
        }


        /// <summary>
        /// Get the specified configuration.
        /// </summary>
        /// <param name="index"></param>
        public Configuration Get(int index)
        {
            return configs[index];
        }


        /// <summary>
        /// Remove a configuration.
        /// </summary>
        /// <param name="index"></param>
        public void Remove(int index)
        {
            if (index < 0 || index >= configs.Count)
            {
                return;
            }
            configs.RemoveAt(index);
            _Valid = -1;
        }


        /// <summary>
        /// Get the selected configuration.
        /// </summary>
        public Configuration Selected
        {
            get
            {
                if (configs == null || configs.Count == 0)
                {
                    return null;
                }
                // An index set outside the list gives null rather than an exception.
                if (selectedConfig < 0 || selectedConfig >= configs.Count)
                {
                    return null;
                }

                return configs[selectedConfig];
            }
        }


        /// <summary>
        /// Get/Set the index of the current selected configuration.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                return selectedConfig;
            }
            set
            {
                selectedConfig = value;
            }
        }


        /// <summary>
        /// Is the list of configurations valid (i.e. are there any configurations in the list
        /// and are all of them valid)?
        /// </summary>
        public bool IsValid
        {
            get
            {
                if (_Valid < 0)
                {
                    _Valid = 1;
                    // An empty set counts as invalid, and a single invalid configuration makes the
                    // whole set invalid.
                    if (configs == null || configs.Count <= 0)
                    {
                        _Valid = 0;
                    }
                    if (_Valid == 1)
                    {
                        foreach (Configuration Config in configs)
                        {
                            if(! Config.IsValid)
                            {
                                _Valid = 0;
                                break;
                            }
                        }
                    }
                }
                return _Valid == 1;
            }
        }

        /// <summary>
        /// Select the given configuration.
        /// </summary>
        /// <param name="configName"></param>
        public bool Select(string configName)
        {
            if (configs == null || configs.Count == 0)
            {
                return false;
            }
            for (int i= 0; i < configs.Count; i++)
            {
                // Matches on Name, not ID, using the default culture-sensitive and case-sensitive
                // comparison. The first match wins, and the previous selection is kept when
                // nothing matches.
                if (string.Compare(configs[i].Name, configName) == 0)
                {
                    this.SelectedIndex = i;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Find the given server.
        /// </summary>
        /// <param name="serverPath"></param>
        public Server Find(string serverPath)
        {
            Server Found = null;
            if (configs == null || configs.Count == 0)
            {
                return Found;
            }

            // Configurations are searched in list order and the first server found is returned. No
            // selection is changed.
            for (int i = 0; i < configs.Count; i++)
            {
                Found = configs[i].Find(serverPath);
                if (Found != null)
                {
                    break;
                }
            }
            return Found;
        }
    }
}
