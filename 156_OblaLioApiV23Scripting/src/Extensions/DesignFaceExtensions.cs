using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using OblaLio.Api.V23.Scripting;
using Scripting = OblaLio.Api.V23.Scripting;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23.Scripting.Extensions
{
    /// <summary>
    /// Restricts script IntelliSense to this class's methods.
    /// </summary>
    [ScriptFoundation.Source.ScriptIntellisenseUsage(ScriptFoundation.Source.UsageFilter.MethodsOnly)]
    /// <summary>
    /// Useful extensions for DesignFaces.
    /// </summary>
    public static class DesignFaceExtensions
    {
         /// <summary>
         /// Finds the first edge, across all given faces, that contains the point. Faces and edges
         /// are searched in order, so a point on a shared edge matches whichever face comes first.
         /// </summary>
         private static bool TryGetNomEdgePoint(IEnumerable<OblaLio.INominalFace> nomFaces, Point? point, out OblaLio.INominalEdge nomEdge, out OblaLio.Geometry.Point3D? pt)
        {
            // The out values are cleared first so every false return leaves both null.
            nomEdge = null;
            pt = null;
            // With no point given, false is returned before anything is unwrapped.
            if (!point.HasValue)
                return false;

            var point3D = point.Value.Unwrap("point");
            foreach (var nomFace in nomFaces)
            {
                foreach (var edge in nomFace.Edges)
                {
                    if (edge.ContainsPoint(point3D))
                    {
                        nomEdge = edge;
                        pt = point3D;
                        return true;
                    }
                }
            }

            // False here means a point was given but lies on none of the edges, so callers treat
            // it as a face point.
            return false;
        }


    /// <summary>
    /// Given a list of faces to split creates a split curve from edges or points.
    /// </summary>
    /// <param name="selection"></param>
    /// <param name="faceOrEdgePoint1"></param>
    /// <param name="edgePoint2"></param>
    /// <returns></returns>
    public static ICollection<ITrimmedCurve> FaceCurves(Selection.ISelection selection, Point? faceOrEdgePoint1 = null, Point? edgePoint2 = null)
        {
            // Only selected items that are nominal faces are kept; anything else in the selection
            // is dropped without error.
            var nomFaces = Selection.SelectionMethods.GetEvaluations(selection).Select(eval => eval as OblaLio.INominalFace).Where(nomFace => nomFace != null).ToList();
            if (nomFaces.Count == 0)
                throw new ArgumentException( "need a desFace to split");

            OblaLio.Geometry.Point3D? pt1;
            OblaLio.INominalEdge edge1;
            OblaLio.Geometry.Point3D? pt2;
            OblaLio.INominalEdge edge2;

            // The first point not lying on an edge means a single-point split: either the given
            // face point or the first face's midpoint.
            if (!TryGetNomEdgePoint(nomFaces, faceOrEdgePoint1, out edge1, out pt1))
            {
                // With no first point, the first selected face's midpoint is used, which assumes
                // that member is an IDesignFace; the cast throws otherwise.
                var point1 = faceOrEdgePoint1.HasValue
                                                          ? faceOrEdgePoint1.Value.Unwrap("faceOrEdgePoint1")
                                                          : global::OblaLio.Modeler.FaceHelper.MidPoint(((OblaLio.IDesignFace)OblaLio.Collections.CollectionHelper.GetFirstMember(nomFaces)).ModelerFace);

                return
                OblaLio.Commands.SplitFaceCommandHelper.GetPreviewCurvesForEdgeOrFacePointUV(new OblaLio.Commands.FaceSplitter(
                                                                                                             OblaLio.Collections.CollectionHelper.GetFirstMember(nomFaces),
                                                                                                             point1,
                                                                                                             OblaLio.Commands.FaceSplitter.RenderingStyle.Preview), nomFaces).Wrap();
            }

            // The first point is on an edge but the second is not, so the preview splits from that
            // one edge point only and edgePoint2 is ignored.
            if (!TryGetNomEdgePoint(nomFaces, edgePoint2, out edge2, out pt2))
            {
                return
                OblaLio.Commands.SplitFaceCommandHelper.GetPreviewCurvesForEdgeOrFacePointUV(new OblaLio.Commands.FaceSplitter(
                                                                                                             edge1,
                                                                                                             pt1.Value,
                                                                                                             OblaLio.Commands.FaceSplitter.RenderingStyle.Preview), nomFaces).Wrap();
            }

            // Both points were found on edges at this point, so their values are set.
            if (!pt1.HasValue || !pt2.HasValue)
                throw new ArgumentException("no ref points");

            // Both splitters use the Preview rendering style, so only preview curves are produced
            // and the faces are not changed.
            var splitter1 = new OblaLio.Commands.FaceSplitter(edge1, pt1.Value, OblaLio.Commands.FaceSplitter.RenderingStyle.Preview);
            var splitter2 = new OblaLio.Commands.FaceSplitter(edge2, pt2.Value, OblaLio.Commands.FaceSplitter.RenderingStyle.Preview);
            var splitterList = new List<OblaLio.Commands.FaceSplitter>();
            // Only the second splitter goes in the list; the first is passed to the helper on its
            // own as the starting splitter.
            splitterList.Add(splitter2);
            
            // The part is taken from the second edge's parent, so both edges are expected to
            // belong to the same part.
            var part = edge2.GetParent<OblaLio.IPart>();

            return
                OblaLio.Commands.SplitFaceCommandHelper.GetPreviewCurvesForTwoEdges(splitter1, splitterList, part, nomFaces, true).Wrap();
        }

        /// <summary>
        /// Gets the iso curves of a DesignFace at a parameter along the curve
        /// </summary>
        /// <param name="desFace"></param>
        /// <param name="uDirCurve">A boolean determining if the curve is in the U direction or V direction</param>
        /// <param name="proportion">proportion along the face to get the iso curve</param>
        /// <returns>The isocurves of the face at proportion and direction given</returns>
        /// <example>
        /// <code>
        /// //Extension methods are called on an instance of the DesignFace containing the methods
        /// var face = otherFaces.First();
        /// var curves = face.GetIsoCurves(true, 0.5);
        /// var faceNormal = face.GetFaceNormal(0.5, 0.5);
        /// </code>
        /// </example>
        public static ICollection<ITrimmedCurve> GetIsoCurves(this IDesignFace desFace, bool uDirCurve, double proportion)
        {
            // The face is unwrapped with no null check, so a face that cannot be unwrapped fails
            // on the next line.
            var nomFace = desFace.Unwrap("desFace");

            var boxUV = nomFace.ModelerFace.BoxUV;
            // A U-direction iso curve runs along V, so its length comes from IntervalV while the
            // constant parameter is taken along the other axis.
            OblaLio.Geometry.Interval paramInterval = uDirCurve ? boxUV.IntervalV : boxUV.IntervalU;

            IList<OblaLio.Geometry.ITrimmedCurve> trimmedCurves;
            // The interval indexer turns the proportion into a parameter. If extraction fails, the
            // shared empty collection is returned instead of null.
            if (!nomFace.ModelerFace.ExtractIsoParamCurve(uDirCurve ? OblaLio.Geometry.UorV.u : OblaLio.Geometry.UorV.v, paramInterval[proportion], out trimmedCurves))
                return OblaLio.Collections.EmptyCollection<ITrimmedCurve>.Default;

            return trimmedCurves.Wrap();
        }
        #region GetPoint

        /// <summary>
        /// Gets a point from a face.
        /// </summary>
        /// <param name="desFace"></param>
        /// <param name="proportionU">The proportion of the U parameter of the face given</param>
        /// <param name="proportionV">The proportion of the V parameter of the face given</param>
        /// <returns>The point on the surface of the face at the proportions given</returns>
        /// <remarks>Applicable if you know the parameters to use. Pass propertion 0 to 1 for what percentage 
        /// of the parameter you want to get the point for.</remarks>
        /// <example>
        /// <code>
        /// //Extension methods are called on an instance of the DesignFace containing the methods
        /// var face = otherFaces.First();
        /// var curves = face.GetIsoCurves(true, 0.5);
        /// var faceNormal = face.GetFaceNormal(0.5, 0.5);
        /// </code>
        /// </example>
        public static Point GetFacePoint(this IDesignFace desFace, double proportionU, double proportionV)
        {
            // The proportions go to the modeller face's own EvalProportion; 0 to 1 spans the
            // face's parameter box.
            var nomFace = desFace.Unwrap("desFace");
            return nomFace.ModelerFace.EvalProportion(proportionU, proportionV).Point.Wrap();
        }

        /// <summary>
        /// Gets a face normal from a face.
        /// </summary>
        /// <param name="desFace"></param>
        /// <param name="proportionU">The proportion of the U parameter of the face given</param>
        /// <param name="proportionV">The proportion of the V parameter of the face given</param>
        /// <returns>The normal on the surface of the face at the proportions given</returns>
        /// <remarks>Applicable if you know the parameters to use. Pass propertion 0 to 1 for what percentage 
        /// of the parameter you want to get the point for.</remarks>
        /// <example>
        /// <code>
        /// //Extension methods are called on an instance of the DesignFace containing the methods
        /// var face = otherFaces.First();
        /// var faceNormal = face.GetFaceNormal(0.5, 0.5);
        /// </code>
        /// </example>
        public static Direction GetFaceNormal(this IDesignFace desFace, double proportionU, double proportionV)
        {
            var nomFace = desFace.Unwrap("desFace");

            // The modeller surface normal ignores face orientation, so it is flipped below when
            // the nominal face is reversed.
            var dir = nomFace.ModelerFace.EvalProportion(proportionU, proportionV).Normal;
            if (nomFace.IsReversed)
                dir = (dir * -1).Direction;
            return dir.Wrap();
        }
        #endregion

        #region Evaluate

        /// <summary>
        /// Evaluates the valid surface parameters.
        /// </summary>
        /// <param name="desFace"></param>
        /// <param name="parameterU">The surface U parameter to evaluate.</param>
        /// <param name="parameterV">The surface V parameter to evaluate.</param>
        /// <returns>The <see cref="SurfaceEvaluation"/>.</returns>
        /// <example>
        /// <code>
        /// //Extension methods are called on an instance of the DesignFace containing the methods
        /// var face = otherFaces.First();
        /// var evalFace = face.Evaluate(3,9);
        /// </code>
        /// </example>
        public static SurfaceEvaluation Evaluate(this IDesignFace desFace, double parameterU, double parameterV)
        {
            // U and V are raw surface parameters, not proportions; use EvalProportion for 0 to 1
            // values.
            return desFace.Shape.Geometry.Evaluate(Geometry.PointUV.Create(parameterU, parameterV));
        }

        /// <summary>
        /// Evaluates a surface at a proportion of the surface's length.
        /// </summary>
        /// <param name="desFace"></param>
        /// <param name="percentageU">The proportion of the surface's U length.</param>
        /// <param name="percentageV">The proportion of the surface's V length.</param>
        /// <returns>The <see cref="SurfaceEvaluation"/>.</returns>
        /// <remarks>Use this when the surface's real parameters are unknown.
        /// This is useful when you want to get the middle of the surface.</remarks>

        public static SurfaceEvaluation EvalProportion(this IDesignFace desFace, double percentageU, double percentageV)
        {
            // Proportions map linearly: for a U range of 1 to 3, 0.5 gives 1 + 2 * 0.5 = 2. Values
            // are not clamped.
            Interval rangeUV = desFace.Shape.BoxUV.RangeU;
            Interval rangeVV = desFace.Shape.BoxUV.RangeV;
            return desFace.Evaluate(rangeUV.Start + rangeUV.Span * percentageU, rangeVV.Start + rangeVV.Span * percentageV);
        }

        #endregion

        /// <summary>
        /// Gets all the faces that are tangent and connected to the given face.
        /// </summary>
        /// <param name="seedFace">The face being connected.</param>
        /// <returns>An <see cref="IList{T}"/> of <see cref="IDesignFace"/> with tangent faces in it.</returns>
        public static IList<IDesignFace> GetTangentChain(this IDesignFace seedFace)
        {
            // An unwrap result of null comes back to the caller as null.
            var nomFace = seedFace.Unwrap("face");
            if (nomFace == null) return null;

            // Passing through IEvaluation lets the generic Wrap build script faces, which are then
            // cast to IDesignFace.
            return
                OblaLio.Commands.Scripting.ConnectionHelper.GetTangentChain(nomFace).Cast<IEvaluation>().ToList().Wrap().Cast<IDesignFace>().ToList();
        }
        
        /// <summary>
        /// Evaluates a surface at the starting parameter of the surface.
        /// </summary>
        /// <param name="desFace"></param>
        /// <returns>The <see cref="SurfaceEvaluation"/>.</returns>
        /// <remarks>Use this method to get the starting point of the surface.</remarks>
        public static SurfaceEvaluation EvalStart(this IDesignFace desFace)
        {
            // Corner at the start of both U and V ranges.
            return desFace.EvalProportion(0, 0);
        }

        /// <summary>
        /// Evaluates a surface at the middle.
        /// </summary>
        /// <param name="desFace"></param>
        /// <returns>The <see cref="SurfaceEvaluation"/>.</returns>
        /// <remarks>Use this method to get the midpoint of the surface.</remarks>
        public static SurfaceEvaluation EvalMid(this IDesignFace desFace)
        {
            // Parameter centre of the face, which is not necessarily the geometric centre.
            return desFace.EvalProportion(0.5, 0.5);
        }

        /// <summary>
        /// Evaluates a surface at the ending.
        /// </summary>
        /// <param name="desFace"></param>
        /// <returns>The <see cref="SurfaceEvaluation"/>.</returns>
        /// <remarks>Use this method to get the ending point of the surface.</remarks>
        public static SurfaceEvaluation EvalEnd(this IDesignFace desFace)
        {
            // Corner at the end of both U and V ranges.
            return desFace.EvalProportion(1, 1);
        }

        #region Connections

        /// <summary>
        /// Gets a group of connections of the face from the display.
        /// </summary>
        /// <param name="designFace"></param>
        /// <returns>The connected faces</returns>
        /// <example>
        /// <code>
        /// //Extension methods are called on an instance of the DesignFace containing the methods
        /// var face = faces.First();
        /// var connections = face.GetConnections();
        /// </code>
        /// </example>
        /// <remarks>Every node in this graph is an <see cref="IDesignFace"/>.
        /// Every edge is an <see cref="IList{T}"/>of <see cref="IDesignFace"/>.
        /// The start/end points of the faces along the spline are the nodes.
        /// All the faces connecting one point and another concatenated together
        /// form an edge.</remarks>
        public static IList<IList<IDesignFace>> GetConnections(this IDesignFace designFace)
        {
            // A face that cannot be unwrapped gives null, not an empty list.
            var nomFace = designFace.Unwrap("face");
            if (nomFace == null) return null;

            // Index -2 asks GetConnectedFaces for every group; each group is wrapped as a list of
            // design faces.
            return
                OblaLio.Commands.Scripting.ConnectionHelper.GetConnectedFaces(nomFace, -2).Select(
                    con => DesignFaceGeneral.Wrap(con.Cast<INominalFace>().ToList())).ToList();
        }

        /// <summary>
        /// Gets a single lists of connections of the face from the display.
        /// </summary>
        /// <param name="designFace"></param>
        /// <param name="index">The index of the face.</param>
        /// <returns>An <see cref="IList{T}"/> of <see cref="IDesignFace"/> with the connected faces in it.</returns>
        public static IList<IDesignFace> GetConnection(this IDesignFace designFace, int index)
        {
            // Null is returned when the face cannot be unwrapped.
            var nomFace = designFace.Unwrap("face");
            if (nomFace == null) return null;

            // Only the last group for the index is kept; Last throws when no group comes back.
            return
                DesignFaceGeneral.Wrap(OblaLio.Commands.Scripting.ConnectionHelper.GetConnectedFaces(nomFace, index).Last().Cast<INominalFace>().ToList());
        }

        #endregion
    }
}
