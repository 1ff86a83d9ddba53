using System;
using System.Collections.Generic;
using System.Reflection;

namespace OblaLio.Api.Scripting
{
    /// <summary>
    /// Writes the script text of selections and parameter values for one API version (each version's
    /// scripting ScriptingHelper); the script generator manager finds one per version and asks it.
    /// </summary>
    public interface IScriptSelectionGenerator
    {
        /// <summary>A recorded selection of the picked points; force records it even where it cannot be replayed exactly.</summary>
        IScriptSelectionObject GenerateScriptSelection(IList<ISelectionPoint> points, ScriptSelectionMode? scriptSelectionMode, bool force = true);

        /// <summary>A recorded selection read back from its script text.</summary>
        IScriptSelectionObject GenerateScriptSelection(string script);

        /// <summary>A recorded selection of points given as evaluations with their parameters.</summary>
        IScriptSelectionObject GenerateScriptSelectionPoint(IList<Tuple<IEvaluation, double?[]>> evalParams, ScriptSelectionMode? mode, bool force = true);

        /// <summary>The script text of a parameter value of the kind given; with a name, an assignment to it.</summary>
        string GenerateCodeForScriptParameter(object parameter, ScriptValueType? type, string paramName = null);

        /// <summary>The script text that reads an output of a feature-track block into a new block.</summary>
        string GenerateCodeForFeatureTrackOutputParameter(MemberInfo info, string blockName, string newBlockName);
    }
}
