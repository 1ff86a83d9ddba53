/*
 * Groups the recording and run controls: RecordEnabled and ApiVersion switches, methods that turn
 * document objects, the active selection or a parameter into strings, record-buffer setters, and
 * RunCommand, which reports success as a bool.
 */
using OblaLio.Api.V19;
using OblaLio.Api.V19.Geometry;
using OblaLio.Api.V19.Internal;
using OblaLio.Api.V19.Modeler;
using OblaLio.Api.V19.Unsupported;
using OblaLio.Api.V19.Unsupported.Internal;
using OblaLio.Api.V19.Unsupported.Live;
using System.Collections.Generic;

namespace OblaLio.Api.V19.Unsupported
{
    public interface IScriptEnvironment
    {
        bool RecordEnabled { get; set; }
        int ApiVersion { get; set; }

        string GenerateSelection(ICollection<IDocObject> docObjects, ScriptSelectionType type);
        string GenerateSelectionFromActiveSelection(ScriptSelectionType type);
        /// <summary>
        /// The type argument is nullable, so callers may pass null when no ScriptValueType applies.
        /// </summary>
        string GenerateCodeForParameter(object parameter, ScriptValueType? type);
        void SetRecordBuffer(string script);
        void SetRecordBuffer(string script, string featureTrackText, string featureTrackImage);
        bool RunCommand(string script);
    }
}
