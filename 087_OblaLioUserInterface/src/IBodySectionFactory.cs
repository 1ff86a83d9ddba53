/*
 * Declares a factory that makes a body section from a plane, a nominal body, hatch settings and a
 * tessellation quality. It also declares an optional provider of rendering curves for threads,
 * regular trim curves and single faces, with line weights and a view scale.
 */
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
    public interface IBodySectionFactory
    {
        IBodySection CreateBodySection(IPlane sectionPlane, INominalBody nomBody,
            IHatchSettings settings, int tessellationQuality);

        /// <summary>
        /// Because they are passed by ref, the factory can read the transform and master plane, and
        /// any value it stores in them stays in the caller's variables after the call.
        /// </summary>
        IBodySection CreateBodySection(IPlane sectionPlane, INominalBody nomBody,
            ref Matrix knownTransFromMaster, ref IPlane knownMasterSectionPlane,
            IHatchSettings settings, int tessellationQuality);
    }
    /// <summary>
    /// Optional provider interface.
    /// </summary>
    public interface IBodySectionRenderingCurveExplicitProvider
    {
        IEnumerable<RenderingCurveExplicit> WalkThreadRendering(INominalThread nomThread, IEnumerable<KeyValuePair<INominalFace, ITrimmedCurve>> trimCurvesAndFaces, Color color);
        IEnumerable<RenderingCurveExplicit> WalkRegularRendering(INominalBody nomBody, IEnumerable<ITrimmedCurve> trimCurves, Color color);
        RenderingCurveExplicit GetRendering(INominalFace nomFace, ITrimmedCurve trimCurve, Color color);
        double DefaultThinLineWeight { get; }
        double DefaultThickLineWeight { get; }
        double ViewScale { get; }
    }
}
