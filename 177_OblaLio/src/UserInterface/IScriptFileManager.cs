using System.Collections.Generic;
using System.IO;
using System.IO.Packaging;
using OblaLio.Scripting;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Opens, saves and inserts script files, feature track replays and design files for the scripting context.
    /// </summary>
    public interface IScriptFileManager
    {
        bool SaveFile(string name, IScriptEnvironment environment = null, bool force = false);

        bool SaveFile(string name, string code, Dictionary<string, object> attributes = null, IScriptEnvironment environment = null, bool force = false);

        bool SaveReplay(Stream stream, IFeatureTrackBlockManager manager, bool saveInit = true, bool includeStart = false);

        bool SaveReplay(string name, IFeatureTrackEnvironment environment, bool onlySelected = false);

        bool OpenFile(string fileName, out Dictionary<string, object> attributes, IScriptEnvironment environment = null);

        /// <summary>
        /// The code of a script file, with the attributes and the API version it was saved with, read without
        /// opening it in an editor.
        /// </summary>
        string ReadFile(string fileName, out Dictionary<string, object> attributes, out ScriptingContext.Api.IApiContext api, IScriptEnvironment environment = null);

        bool InsertReplayFile(string fileName, IFeatureTrackEnvironment environment);

        void LoadReplay(byte[] blocks, Dictionary<string, IEvaluation> evalMap);

        bool LoadRunReplay(byte[] blocks, Dictionary<string, IEvaluation> evalMap);

        bool OpenReplay(ZipPackage zip, IFeatureTrackBlockManager manager, out ScriptingContext.Api.IApiContext api);

        bool InsertSCDocDocument(ICollection<string> fileNames, OblaLio.Commands.ICommandBinaryData maps = null);

        IPart AssociativeImport(IPart part, string fileName, ref byte[] table, IList<IEvaluation> forceId, out IList<IEvaluation> heuristicResolve, bool ignoreUnmodified = false);

        bool OpenSCDocDocument(string file, OblaLio.Commands.ICommandBinaryData maps = null);
    }
}
