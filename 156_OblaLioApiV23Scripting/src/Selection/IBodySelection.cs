using System.Collections.Generic;
using ScriptFoundation.Source;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Unsupported;
using OblaLio.Commands;
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Selection
{
    /// <summary>
    /// ISelection of zero or more IBodyItems
    /// Created by selecting IDesignBody objects
    /// </summary>
    public interface IBodySelection: ITypedSelection<IBodyItem, IBodySelection>
    {
        /// <summary> Gets the IBodyItems contained in the selection. </summary>
        /// <returns> list of IDesignBody </returns>
        ICollection<IDesignBody> Bodies { get; }

        /// <summary>
        /// Select bodies within an inclusive interval based on the number of faces in an IDesignBody
        /// </summary>
        /// <param name="min">The minimum amount of faces.</param>
        /// <param name="max">The maximum amount of faces.</param>
        /// <returns>The return value is an <see cref="OblaLio.Api.V23.Scripting.Selection.IBodySelection" />.</returns>
        [ScriptIntellisenseCustomUsage("Filter")]
        IBodySelection FilterByNumberFaces(int min, int? max);
        /// <summary>
        /// Select bodies within an inclusive interval based on the number of edges in an IDesignBody
        /// </summary>
        /// <param name="min">The minimum amount of edges.</param>
        /// <param name="max">The maximum amount of edges.</param>
        /// <returns>Selection of all bodies matching criteria.</returns>
        [ScriptIntellisenseCustomUsage("Filter")]
        IBodySelection FilterByNumberEdges(int min, int? max);
        /// <summary>
        /// Select visible faces of a specified color.
        /// If the body is hidden, or all faces are underwritten,
        /// the face will be skipped.
        /// </summary>
        /// <param name="hasColor">The color to use as a filter.</param>
        /// <returns>Selection of all bodies matching criteria.</returns>
        [ScriptIntellisenseCustomUsage("Filter")]
        IBodySelection FilterByColor(IHasColor hasColor);

        /// <summary> Select by System.Drawing.Color </summary>
        /// <param name="color"> System.Drawing.Color </param>
        /// <returns>Selection of all bodies matching criteria.</returns>
        [ScriptIntellisenseCustomUsage("Filter")]
        IBodySelection FilterByColor(System.Drawing.Color color);

        /// <summary> Select by Selection </summary>
        /// <param name="selection"> Selection: Uses Selection[0].ninjaColorItem </param>
        /// <returns>Selection of all bodies matching criteria.</returns>
        [ScriptIntellisenseCustomUsage("Filter")]
        IBodySelection FilterByColor(ISelection selection);
        /// <summary> Select bodies by min/max surface area </summary>
        /// <param name="min"> Min surface area </param>
        /// <param name="max"> Max surface area </param>
        /// <returns>Selection of all bodies matching criteria.</returns>

        [ScriptIntellisenseCustomUsage("Filter")]
        [ValueParameter("min", ScriptValueType.Area, double.MinValue, double.MaxValue, true, "ScriptMin", null)]
        [ValueParameter("max", ScriptValueType.Area, double.MinValue, double.MaxValue, true, "ScriptMax", null)]
        IBodySelection FilterBySurfaceArea(double min, double? max);
        /// <summary> Select bodies with max surface area </summary>
        /// <returns>Selection of all bodies matching criteria.</returns>
        [ScriptIntellisenseCustomUsage("Filter")]
        IBodySelection FilterMaxSurfaceArea();
        /// <summary> Select bodies with min surface area </summary>
        /// <returns>Selection of all bodies matching criteria.</returns>
        [ScriptIntellisenseCustomUsage("Filter")]
        IBodySelection FilterMinSurfaceArea();

        /// <summary> Select bodies by min/max volume </summary>
        /// <param name="min"> Min volume </param>
        /// <param name="max"> Max volume </param>
        /// <returns>Selection of all bodies matching criteria.</returns>
        [ScriptIntellisenseCustomUsage("Filter")]
        [ValueParameter("min", ScriptValueType.Volume, double.MinValue, double.MaxValue, true, "ScriptMin", null)]
        [ValueParameter("max", ScriptValueType.Volume, double.MinValue, double.MaxValue, true, "ScriptMax", null)]
        IBodySelection FilterByVolume(double min, double? max);
        /// <summary> Select bodies with max volume </summary>
        /// <returns>Selection of all bodies matching criteria.</returns>
        [ScriptIntellisenseCustomUsage("Filter")]
        IBodySelection FilterMaxVolume();

        /// <summary> Select bodies with min volume </summary>
        /// <returns>Selection of all bodies matching criteria.</returns>
        [ScriptIntellisenseCustomUsage("Filter")]
        IBodySelection FilterMinVolume();
    }
}
