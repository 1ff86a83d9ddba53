using System;
using System.Collections.Generic;
using OblaLio.Api.Scripting;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Records what the user does as script: the scripters of the commands run, the selection they were given and
    /// the selection mode the script names it by.
    /// </summary>
    public interface IScriptRecordManager
    {
        /// <summary>
        /// Raised with each script generated.
        /// </summary>
        event EventHandler<string> ScriptGenerated;

        /// <summary>
        /// Script text waiting to be generated with the next recorded command.
        /// </summary>
        string Buffer { get; set; }

        /// <summary>
        /// The selection the Duplicate command copies.
        /// </summary>
        IScriptSelectionObject ClipboardSel { get; set; }

        /// <summary>
        /// A scripter set by a command that updates the document without interaction; cleared once processed.
        /// </summary>
        IScripter BufferScripter { get; set; }

        /// <summary>
        /// Whether commands nested in another command are recorded.
        /// </summary>
        bool RecordNestedCommand { get; set; }

        ScriptSelectionMode SelectionMode { get; set; }

        bool VerboseRecord { get; set; }

        bool IsRecordEnabled { get; }

        /// <summary>
        /// True while the parameter environment records.
        /// </summary>
        bool IsParameterRecord { get; }

        IScriptGeneratorManager GeneratorManger { get; }

        void AddGeneratedScript(IScripter initializer);

        void Add(IScripter initializer);

        void GeneratePreScript(IScripter initializer, int count = 0);

        void GenerateScript(IScripter scripter, int count = 0, bool autoOnly = false);

        IEnumerable<ISelectionPoint> GetActivePowerSelections();

        void OnPowerSelection(IEnumerable<ISelectionPoint> selectedGroups);

        ICollection<IEvaluation> GetSelectionAll(ICollection<IEvaluation> seed);

        string GetSelectionId();

        string GetSelectionIndex();

        string GetSelectionObject();

        string GetSelectionRay();
    }
}
