using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;
using OblaLio.Api.V23.Unsupported;
using System;
using System.Collections.Generic;
using Modeler = OblaLio.Api.V23.Modeler;
using ModelerLocal = OblaLio.Modeler;
using System.Numerics;

namespace OblaLio.Api.V23.Unsupported
{
    /// <summary>
    /// Public entry point for body and edge helpers; every member forwards to one lazily created
    /// UnsupportedDesignBodyMethodsStatic instance.
    /// </summary>
    public class DesignBodyMethods
    {
        static UnsupportedDesignBodyMethodsStatic factory;
        static UnsupportedDesignBodyMethodsStatic Static { get { return factory ?? (factory = SingleCall.Create<UnsupportedDesignBodyMethodsStatic>()); } }
        /// <summary>
        /// Methods that have been seen to flakily fail.
        /// </summary>
        /// <param name="desEdges"></param>
        /// <param name="distance"></param>
        /// <returns></returns>
        /// <exception cref="InvalidOperationException"></exception>
        public static bool OffsetEdges(ICollection<DesignEdge> desEdges, double distance, bool naturalExtension) => Static.OffsetEdges(desEdges, distance, naturalExtension);

        /// <summary>
        /// Methods that have been seen to flakily fail.
        /// </summary>
        /// <param name="desEdges"></param>
        /// <param name="distance"></param>
        /// <returns></returns>
        /// <exception cref="InvalidOperationException"></exception>
        public static bool OffsetEdges(ICollection<DesignEdge> desEdges, double distance) => Static.OffsetEdges(desEdges, distance);
        /// <summary>
        /// Methods that have been seen to flakily fail.
        /// </summary>
        /// <param name="edges"></param>
        /// <param name="distance"></param>
        /// <returns></returns>
        /// <exception cref="InvalidOperationException"></exception>
        public static bool OffsetEdges(ICollection<Modeler.Edge> edges, double distance) => Static.OffsetEdges(edges, distance);
        /// <summary>
        /// Methods that have been seen to flakily fail.
        /// </summary>
        /// <param name="edges"></param>
        /// <param name="distance"></param>
        /// <param name="naturalExtension"></param>
        /// <returns></returns>
        /// <exception cref="InvalidOperationException"></exception>
        public static bool OffsetEdges(ICollection<Modeler.Edge> edges, double distance, bool naturalExtension) => Static.OffsetEdges(edges, distance, naturalExtension);

        /// <summary>
        /// Sweeps the input profile to create a new design body. It is similar to (and internally calls), SweepAcrossPath method, but in this case, a second
        /// guide curve is input. This curve is used to control the cross sections of the sweep. If the guide curve is not tangent continuous with the path curve,
        /// it will control both the position and deviation of the cross sections, otherwise it will only control the deviation. 
        /// If the specified guide curve does not control the position of the cross sections, it can be any curve so long as the JOT between the 
        /// curve and the path is less than PI/2. Throws an ArgumentNullException if path or guide curve is null. In V20 not supported when profile &gt; 1.
        /// </summary>
        /// <param name="profile">The profile to sweep.</param>
        /// <param name="path">The path to sweep along.</param>
        /// <param name="guide">The guide curve to control the than tangent</param>
        /// <param name="tightTolerance">Only take effect on the 3rd party bodies like Parasolid-based.</param>
        /// <returns></returns>
        public static IDesignBody SweepWithGuide(IList<DesignCurve> profile, DesignCurve path, DesignCurve guide, bool tightTolerance) => Static.SweepWithGuide(profile, path, guide, tightTolerance);

        /// <summary>
        /// Sweeps the input profile to create a new design body. It is similar to (and internally calls), SweepAcrossPath method, but in this case, a second
        /// guide curve is input. This curve is used to control the cross sections of the sweep. If the guide curve is not tangent continuous with the path curve,
        /// it will control both the position and deviation of the cross sections, otherwise it will only control the deviation. 
        /// If the specified guide curve does not control the position of the cross sections, it can be any curve so long as the JOT between the 
        /// curve and the path is less than PI/2. Throws an ArgumentNullException if path or guide curve is null. In V20 not supported when profile &gt; 1.
        /// </summary>
        /// <param name="profile">The profile to sweep.</param>
        /// <param name="path">The path to sweep along.</param>
        /// <param name="guide">The guide curve to control the than tangent</param>
        public static IDesignBody SweepWithGuide(IList<DesignCurve> profile, DesignCurve path, DesignCurve guide)
        {
            // Same as the four-argument overload with tightTolerance set to false.
            return Static.SweepWithGuide(profile, path, guide, false);
        }

        /// <summary>
        /// Sweeps the input profile to create a new design body. 
        /// </summary>
        /// <param name="profile">The profile to sweep.</param>
        /// <param name="path">The path to sweep along.</param>
        /// <param name="guide">The guide curve to control the than tangent</param>
        /// <param name="tightTolerance">Only take effect on the 3rd party bodies like Parasolid-based.</param>
        public static Modeler.Body SweepWithGuide(IList<ITrimmedCurve> profile, ITrimmedCurve path, ITrimmedCurve guide, bool tightTolerance = false)
        {
            return Static.SweepWithGuide(profile, path, guide, tightTolerance);
        }

        /// <summary>
        /// Sweeps the input profile to create a new design body. 
        /// </summary>
        /// <param name="profile">The profile to sweep.</param>
        /// <param name="path">The path to sweep along.</param>
        /// <param name="guide">The guide curve to control the than tangent</param>
        public static Modeler.Body SweepWithGuide(IList<ITrimmedCurve> profile, ITrimmedCurve path, ITrimmedCurve guide)
        {
            // Same call as passing tightTolerance false explicitly to the overload with the
            // optional parameter.
            return Static.SweepWithGuide(profile, path, guide, false);
        }

        /// <summary>
        /// Gets the tessellation of a design face.
        /// </summary>
        /// <param name="desFace"></param>
        public static OblaLio.Api.V23.Modeler.FaceTessellation GetTessellation(DesignFace desFace) => Static.GetTessellation(desFace);


        /// <summary>
        /// Set the tessellation quality of a body. The options parameters are the default values
        /// for future tessellation of the body, even if no more accurate results are requested
        /// than this level of tessellation.
        /// </summary>
        /// <param name="body"></param>
        /// <param name="options"></param>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="Exception"></exception>
        public static void SetTessellationQuality(DesignBody body, OblaLio.Api.V23.Modeler.TessellationOptions options) => Static.SetTessellationQuality(body, options);

        /// <summary>
        /// Sets the tessellation quality level of the body.
        /// </summary>
        /// <param name="body"></param>
        /// <param name="level"></param>
        public static void SetTessellationQuality(DesignBody body, int level)
        {
            Static.SetTessellationQuality(body, level);
        }
        /// <summary>
        /// Unstitches a nonmanifold edge.
        /// </summary>
        /// <param name="desEdge"></param>
        /// <returns></returns>
        public static bool UnstitchNonmanifoldEdge(DesignEdge desEdge) => Static.UnstitchNonmanifoldEdge(desEdge);

        public static OblaLio.Api.V23.Modeler.Edge UnstitchNonmanifoldEdge(OblaLio.Api.V23.Modeler.Edge edge, OblaLio.Api.V23.Modeler.Tracker tracker) 
            => Static.UnstitchNonmanifoldEdge(edge, tracker);

        /// <summary>
        /// Merge multiple Edge to just 1
        /// </summary>
        /// <param name="edge"></param>
        /// <returns></returns>
        public static bool TryMergeEdge(OblaLio.Api.V23.Modeler.Edge edge, OblaLio.Api.V23.Modeler.Tracker tracker) 
            => Static.TryMergeEdge(edge, tracker);
        /// <summary>
        /// Gets the UV curves, give the face -- u/v and the parameter value.
        /// </summary>
        /// <param name="desFace"></param>
        /// <param name="u"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public static ICollection<ITrimmedCurve> GetUVCurves(DesignFace desFace, bool u, double param) => Static.GetUVCurves(desFace, u, param);

        /// <summary>
        /// Moves one or more design bodies to a newly-created
        /// part.
        /// </summary>
        /// <param name="part">
        /// Part which was most recently created.
        /// </param>
        /// <param name="desBody">
        /// The design body to move.
        /// </param>
        public static void MoveToNewPart(IPart part, IDesignBody desBody) => Static.MoveToNewPart(part, desBody);
        /// <summary>
        /// Moves one or more design bodies to a newly-created
        /// part.
        /// </summary>
        /// <param name="part">
        /// Part which was most recently created.
        /// </param>
        /// <param name="desBodies">
        /// The list of design bodies to move.  The design bodies are
        /// assumed to not all belong to the same part upon input.
        /// </param>
        public static void MoveToNewPart(IPart part, ICollection<IDesignBody> desBodies)
            => Static.MoveToNewPart(part, desBodies);

        /// <summary>
        /// This method may be used to discover when a body has moved. It is not a true proxy for whether the body
        /// has been edited (though many edits result in moving the body). Use this method to optimize performance
        /// for the case where a body has not been moved.
        /// </summary>
        /// <param name="desBody"></param>
        /// <param name="sinceState"></param>
        /// <param name="trans"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentException"></exception>
        /// <exception cref="Exception"></exception>
        public static bool TryGetTransformChange(DesignBody desBody, Internal.ChangeStateToken sinceState, out Geometry.Matrix trans) 
            => Static.TryGetTransformChange(desBody, sinceState, out trans);

        /// <summary>
        /// This method should be obsolete because all geometry edits deal to this class, OblaLio. However, this is a workaround
        /// on the legacy operations that transforms the body.
        /// </summary>
        /// <param name="desBody"></param>
        /// <returns></returns>
        public static Internal.ChangeStateToken GetChangeState(DesignBody desBody) => Static.GetChangeState(desBody);
        public class Recognition
        {
            public static List<List<DesignFace>> FindLogos(DesignBody body, double minHeight, double maxHeight, double maxFilletRadioAsSharp, double fitError) 
                => Static.FindLogos(body, minHeight, maxHeight, maxFilletRadioAsSharp, fitError);
            /// <summary>
            /// Private overload that searches from given seed faces; nothing shown here calls it.
            /// </summary>
            static List<List<DesignFace>> FindLogos(ICollection<DesignFace> seedFaces, double minHeight, double maxHeight, double maxFilletRadioAsSharp, double fitError)
                => Static.FindLogos(seedFaces, minHeight, maxHeight, maxFilletRadioAsSharp, fitError);
            public static List<List<DesignFace>> FindBoltHoles(DesignBody body, double maxRadiusCutoff, double fitError) 
                => Static.FindBoltHoles(body, maxRadiusCutoff, fitError);

        }
    }
}
