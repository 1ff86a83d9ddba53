using OblaLio.Geometry;
using System;
using System.Collections.Generic;

namespace OblaLio.Modeler
{
    /// <summary>
    /// A stateful loft builder; its sections are set first, then adjusted, then the body is built.
    /// Dispose it when finished.
    /// </summary>
    public interface IInteractiveLoftModeler : IDisposable
    {
        /// <summary>
        /// Index arguments select a range of sections; the methods return false when the operation
        /// fails, and ErrorMessage then holds the reason.
        /// </summary>
        bool AlignWires(int startIndex, int endIndex);
        bool BreakUpWires(int startIndex, int endIndex);
        bool MinimizeTwist(int startIndex, int endIndex);
        /// <summary>
        /// On failure message explains why the sections were rejected.
        /// </summary>
        bool SetSections(IList<SectionData> finSections, IList<MappingCurve> mapping, ModelerLoftOptions options, out string message);
        bool AddMappingPoints(IList<IList<Point3D>> mapPoints);
        bool AddGuideCurves(OblaLio.Collections.IMultiValueDictionary<ITrimmedCurve, Point3D> xGuideCurvess);
        bool SheetMetalBreakup();
        /// <summary>
        /// apiSet says whether the options come from an API call.
        /// </summary>
        bool SetOptions(ModelerLoftOptions options, bool apiSet);
        string ErrorMessage { get; }

        /// <summary>
        /// Builds the body from the given definition.
        /// </summary>
        /// <returns>The new loft body, or null if the body could not be built.</returns>
        ISolidBody BuildLoftBody();
        /// <summary>
        /// Builds the body using the centerLine option from the given definition.
        /// </summary>
        /// <returns>The new center line loft body, or null if the body could not be built.</returns>
        ISolidBody BuildCenterLineLoftBody(Geometry.ITrimmedCurve centerLine);

        /// <summary>
        /// Returns the SectionData's wire (IFin) in emModeler. 
        /// Will create the wire if it hasn't been created before.
        /// Or return null if input is invalid or creation fails.        
        /// </summary>
        IFin GetLoftWire(int sectionIndex);

        /// <summary>
        /// Will try to add a reverse to topObj (using the top_reverse_attrib to flag as reversed).
        /// The techique uses different mechanism depending on whether the topObj is a loop or face,
        /// but the 3D appearance feels the same.
        /// If tagged as reversed: oldSense is set to true otherwise oldSense is false.
        /// </summary>         
        bool ReverseSense(ITopology top, out bool oldSense);
    }
}
