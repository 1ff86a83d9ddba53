/*
 * Exposes the split-face command to scripts as static Execute overloads, which differ in how the
 * split is described: edge split points, one point, a cutter (face, datum plane or curve), two
 * points, or ready-made curves. The point and cutter overloads check the selection and unwrap API
 * objects into internal ones. They then build FaceSplitter objects and ask
 * SplitFaceCommandHelper.GetPreviewCurves for the trimmed curves the split would make. Those
 * curves and the target faces go to a SplitFacesByEdgePointsCommandInitializer, whose Execute
 * result becomes the SplitFaceResult. The edge-point overload instead turns its preview curves
 * back into API curves and hands them to a curve overload.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using OblaLio.Api.V17.Geometry;
using OblaLio.Api.V17.Scripting;
using OblaLio.Api.V17.Scripting.Commands;
using OblaLio.Api.V17.Scripting.Commands.CommandOptions;
using OblaLio.Api.V17.Scripting.Commands.CommandResults;
using OblaLio.Api.V17.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using ScriptFoundation.Source;
using SplitterType = OblaLio.Commands.SplitterType;

namespace OblaLio.Api.V17.Scripting.Commands
{
    /// <summary>	
    /// Provides methods to split face(s).	
    /// </summary>
    public class SplitFace
    {
        /// <summary>
        /// The private constructor stops anyone creating an instance, so the class is only reached
        /// through its static Execute methods.
        /// </summary>
        private SplitFace()
        { }

        /// <summary>
        /// Split faces based on edge points.
        /// </summary>
        /// <param name="faces">Faces selected for the split</param>
        /// <param name="faceEdgeSplitter">Represents the edge where the points are to be selected on.</param>
        /// <param name="info">Command Info </param>
        /// <returns>Result of commmand execution</returns>
        [ScriptIntellisenseUsage(UsageFilter.Hidden)]
        public static SplitFaceResult Execute(ISelection faces, FaceEdgeSplitter faceEdgeSplitter, ICommandInfo info = null)
        {
            // Passes null options, which the next overload replaces with a default
            // SplitFaceOptions.
            return Execute(faces, faceEdgeSplitter, null, info);
        }

        /// <summary>
        /// Split faces based on edge points.
        /// </summary>
        /// <param name="faces">Faces selected for the split.</param>
        /// <param name="faceEdgeSplitter">Represents the edge where the points are to be selected on.</param>
        /// <param name="opts">Options for split face</param>
        /// <param name="info">Command Info</param>
        [ScriptIntellisenseUsage(UsageFilter.Hidden)]
        public static SplitFaceResult Execute(ISelection faces, FaceEdgeSplitter faceEdgeSplitter, SplitFaceOptions opts, ICommandInfo info = null)
        {
            // Keeps only the evaluations that are nominal faces. Other selected items are dropped
            // without any error message, unlike the validating overloads below.
            List<OblaLio.INominalFace> princFaces = (from eval in SelectionMethods.GetEvaluations(faces) where (eval as OblaLio.INominalFace != null) select eval as OblaLio.INominalFace).ToList();

            // Each split point becomes one FaceSplitter. Its key is unwrapped as the document
            // object to split along. When the entry's nullable Value holds a point, that point is
            // unwrapped too and the two-argument constructor is used; otherwise the splitter is
            // built from the key alone.
            IEnumerable<FaceSplitter> facespliters = faceEdgeSplitter.SplitPoints.Select(kP => kP.Value.HasValue ? new FaceSplitter(DocObjectGeneral.Unwrap("key", kP.Key), Point.Unwrap("value", kP.Value.Value)) : new FaceSplitter(DocObjectGeneral.Unwrap("key", kP.Key)));

            if (opts == null)
                opts = new SplitFaceOptions();

            // Makes the lazy Select into a list, so that First and Skip below do not each run the
            // projection and unwrap every key and point again.
            IList<FaceSplitter> faceSplitterlist = facespliters as IList<FaceSplitter> ?? facespliters.ToList();
            // The first splitter is the primary one and the rest are passed as extra splitters. If
            // SplitPoints is empty, First throws an InvalidOperationException. With no TargetPart
            // in the options the helper receives a null part; otherwise the part is unwrapped. The
            // API splitter type is mapped to the internal one by SplitterHelper.
            ICollection<OblaLio.Geometry.ITrimmedCurve> curves = SplitFaceCommandHelper.GetPreviewCurves(CommandOptions.SplitterHelper.GetInternalInfillType(faceEdgeSplitter.Type),
                faceSplitterlist.First(),
                faceSplitterlist.Skip(1).ToList(),
                opts.TargetPart == null ? null : PartGeneral.Unwrap("part", opts.TargetPart),
                princFaces,
                opts.SheetMetalRipMode);

            // Wraps the internal preview curves back into API curves and runs them through a curve
            // overload, with the same options and info, which performs the actual split.
            return Execute(faces, OblaLio.Api.V17.Geometry.TrimmedCurve.Wrap(curves), opts, info);
        }

        /// <summary>
        /// Split faces based on edge points.
        /// </summary>
        /// <param name="target">Faces selected for the split</param>
        /// <param name="point">Represents position of the points.</param>
        /// <param name="faceSplitType">Indicates whether portion split should be determine through perpedicularity with edge or presense on the selected face.</param>
        /// <param name="opts">Options for Split</param>
        /// <param name="info">Command Info</param>
        public static SplitFaceResult Execute(ISelection target, Point point, FaceSplitType faceSplitType, SplitFaceOptions opts = null, ICommandInfo info = null)
        {
            if (opts == null)
                opts = new SplitFaceOptions();

            // Every selected item must be a design face. An empty selection passes here, but later
            // finds no edge or face holding the point and returns an unsuccessful result.
            foreach (IDocObject docObject in target.GetItems<IDocObject>())
            {
                if (!(docObject is IDesignFace))
                {
                    OblaLio.UserInterface.Session.Current.ScriptingContext.ActiveEnvironment.ErrorMessage("Selection does not contain all faces");
                    return new SplitFaceResult(false, info);
                }
            }

            IDesignBody parentBody = null;
            // All faces must share one parent body. The first face's parent is the reference, and
            // the first mismatch stops the command with an error.
            foreach (IDocObject docObject in target.GetItems<IDocObject>())
            {
                if (parentBody == null)
                {
                    parentBody = docObject.Parent as IDesignBody;
                }
                else if (parentBody != docObject.Parent as IDesignBody)
                {
                    OblaLio.UserInterface.Session.Current.ScriptingContext.ActiveEnvironment.ErrorMessage("Faces do not all have the same parent");
                    return new SplitFaceResult(false, info);
                }
            }

            // Gathers the edges of every selected face into one flat list for the point search,
            // and the unwrapped nominal faces in selection order. The first face in that order
            // later supplies the part.
            var princFaces = new Collection<OblaLio.INominalFace>();
            var allEdges = new Collection<IDesignEdge>();

            foreach (IDocObject docObject in target.GetItems<IDocObject>())
            {
                foreach (IDesignEdge edge in (docObject as IDesignFace).Edges)
                {
                    allEdges.Add(edge);
                }
                princFaces.Add((docObject.RemoveWrapper() as INominalFace));
            }

            IDesignFace otherFace = null;
            FaceSplitter faceSplitter = null;
            var facesplitters = new List<FaceSplitter>();
            // In the perpendicular mode the point has to lie on an edge of a selected face. The
            // interior of a face is not searched.
            if (faceSplitType == FaceSplitType.Perpendicular)
            {
                foreach (IDesignEdge edge in allEdges)
                {
                    // The first edge in the flat list whose geometry contains the point wins, so
                    // when the point sits on an edge shared by two selected faces, the edge met
                    // first in selection order is used.
                    if (edge.Shape.Geometry.ContainsPoint(point))
                    {
                        OblaLio.IEvaluation edgeToUse = edge.RemoveWrapper();
                        OblaLio.Geometry.Point3D pointToUse = Point.Unwrap("", point);
                        faceSplitter = new FaceSplitter(edgeToUse, pointToUse);
                        var faceCollection = edge.Faces;
                        // Of the two faces that meet at the edge, the first is chosen if it is
                        // part of the target selection; otherwise the second is taken. Both
                        // branches leave the loop at once.
                        if (target.GetItems<IDocObject>().Contains(faceCollection.ElementAt(0)))
                        {
                            otherFace = faceCollection.ElementAt(0);
                            break;
                        }
                        else
                        {
                            otherFace = faceCollection.ElementAt(1);
                            break;
                        }
                    }
                }
                if (faceSplitter == null)
                {
                    OblaLio.UserInterface.Session.Current.ScriptingContext.ActiveEnvironment.ErrorMessage("Point does not lie on a face edge");
                    return new SplitFaceResult(false, info);
                }
            }
            else //Executing Split Curve from the point
            {
                // In the split-curve mode an edge that holds the point is tried first and wins
                // over any face interior.
                foreach (IDesignEdge edge in allEdges)
                {
                    if (edge.Shape.Geometry.ContainsPoint(point))
                    {
                        OblaLio.IEvaluation edgeToUse = edge.RemoveWrapper();
                        OblaLio.Geometry.Point3D pointToUse = Point.Unwrap("", point);
                        // This three-argument constructor takes a default SelectionPoint in front
                        // of the edge and point.
                        faceSplitter = new FaceSplitter(default(OblaLio.UserInterface.SelectionPoint), edgeToUse, pointToUse);
                        break;
                    }
                }
                // Only when no edge holds the point is each selected face tested for containing
                // it. This is also the only case that sets otherFace in this mode, and that value
                // decides which faces the preview curves are computed for.
                if (faceSplitter == null)
                {
                    foreach (IDocObject docObject in target.GetItems<IDocObject>())
                    {
                        if ((docObject as IDesignFace).Shape.ContainsPoint(point))
                        {
                            OblaLio.Geometry.Point3D pointToUse = Point.Unwrap("", point);
                            faceSplitter = new FaceSplitter(docObject.RemoveWrapper(), pointToUse);
                            otherFace = (docObject as IDesignFace);
                            break;
                        }
                    }
                }
                if (faceSplitter == null)
                {
                    OblaLio.UserInterface.Session.Current.ScriptingContext.ActiveEnvironment.ErrorMessage(
                        "Point does not lie in the face or on a face edge");
                    return new SplitFaceResult(false, info);
                }
            }
            var ips = new List<OblaLio.Geometry.ITrimmedCurve>();
            ips.Clear();

            ICollection<OblaLio.Geometry.ITrimmedCurve> previewCurves = null;
            if (faceSplitType == FaceSplitType.Perpendicular)
            {
                // The perpendicular split uses the Face splitter type with the empty
                // extra-splitter list, the part of the first selected face, and all selected
                // faces.
                previewCurves = SplitFaceCommandHelper.GetPreviewCurves(SplitterType.Face, faceSplitter, facesplitters, princFaces[0].GetParent<OblaLio.IPart>(), princFaces, false);
            }
            else
            {
                // Example: a point on an edge leaves otherFace null, so the preview uses every
                // selected face. A point inside face B sets otherFace to B, so only B and its part
                // are passed to the helper.
                if (otherFace == null)
                {
                    previewCurves = SplitFaceCommandHelper.GetPreviewCurves(SplitterType.TrimmedFace, faceSplitter, facesplitters, princFaces[0].GetParent<OblaLio.IPart>(), princFaces, false);
                }
                else
                {
                    var singleSplitterface = (otherFace.RemoveWrapper() as OblaLio.INominalFace);
                    var splitterArray = new Collection<OblaLio.INominalFace>();
                    splitterArray.Add(singleSplitterface);
                    previewCurves = SplitFaceCommandHelper.GetPreviewCurves(SplitterType.TrimmedFace, faceSplitter, facesplitters, singleSplitterface.GetParent<OblaLio.IPart>(), splitterArray, false);
                }
            }
            ips.AddRange(previewCurves);

            // A temporary command info is made only now, after validation, so the early
            // unsuccessful results above carry whatever info the caller passed, which may be null.
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            var results = new OblaLio.Commands.SplitCommandResults();
            bool success = false;
            // The initializer receives the unwrapped faces and the preview curves. The false
            // argument is passed in the same position where the cutter and curve overloads pass
            // their make-curves option.
            var commandInitializer = new SplitFacesByEdgePointsCommandInitializer(InteractionWindow.ActiveWindow, princFaces, ips, false, results, info);
            // An ArgumentException, whether thrown directly or wrapped as the inner exception of
            // another exception, reaches the script caller as an argument error. Any other
            // exception is absorbed, so success stays false and the method returns an unsuccessful
            // result instead of throwing.
            try
            {
                success = commandInitializer.Execute();
            }
            catch (ArgumentException)
            {
                throw;
            }
            catch (Exception ex)
            {
                if (ex.InnerException is ArgumentException)
                {
                    // Rethrowing the inner exception with throw starts its stack trace at this
                    // line, not where it was first thrown.
                    throw ex.InnerException;
                }
            }

            return new SplitFaceResult(success, info);
        }

        /// <summary>
        /// Split faces using a face or datum plane.
        /// </summary>
        /// <param name="target">The selection of faces to be split</param>
        /// <param name="cutter">The selection of face or datum to be split the faces</param>
        /// <param name="opts">The additional options for the split, such as make shared curves</param>
        /// <param name="info">The command info</param>
        public static SplitFaceResult Execute(ISelection target, ISelection cutter, SplitFaceOptions opts = null, ICommandInfo info = null)
        {
            if (opts == null)
                opts = new SplitFaceOptions();

            OblaLio.IPart commonPart = null;
            ICollection<OblaLio.INominalFace> faces = new Collection<OblaLio.INominalFace>();
            // Every item must be a design face, and all faces must belong to the same part. The
            // part comes from the unwrapped nominal face, which is not the body-parent check used
            // by the point overloads.
            foreach (IDocObject docObject in target.Items)
            {
                if (!(docObject is IDesignFace))
                {
                    OblaLio.UserInterface.Session.Current.ScriptingContext.ActiveEnvironment.ErrorMessage("Selection contains something other than a face");
                    return new SplitFaceResult(false, info);
                }
                OblaLio.INominalFace nomFace = (docObject.RemoveWrapper() as OblaLio.INominalFace);
                if (commonPart == null)
                {
                    commonPart = nomFace.GetParent<OblaLio.IPart>();
                }
                else if (nomFace.GetParent<OblaLio.IPart>() != commonPart)
                {
                    OblaLio.UserInterface.Session.Current.ScriptingContext.ActiveEnvironment.ErrorMessage("Faces do not all belong to the same part");
                    return new SplitFaceResult(false, info);
                }
                faces.Add(nomFace);
            }

            // Only the first cutter item is checked and used, and it must be a datum plane, design
            // face or design curve. Further cutter items are ignored, and an empty cutter
            // selection makes First throw.
            if (!(cutter.Items.First() is IDatumPlane) && !(cutter.Items.First() is IDesignFace) && !(cutter.Items.First() is IDesignCurve))
            {
                OblaLio.UserInterface.Session.Current.ScriptingContext.ActiveEnvironment.ErrorMessage("Illegal cutter type");
                return new SplitFaceResult(false, info);
            }
            // The cutter is unwrapped into a FaceSplitter built from the object alone, with no
            // point.
            FaceSplitter faceSplitter = new FaceSplitter(cutter.Items.First().RemoveWrapper());
            var facesplitters = new List<FaceSplitter>();
            var ips = new List<OblaLio.Geometry.ITrimmedCurve>();

            ips.Clear();
            // Cutter splits always use the Cylindrical splitter type, with no extra splitters, the
            // common part found above, and the validated faces.
            ICollection<OblaLio.Geometry.ITrimmedCurve> previewCurves = SplitFaceCommandHelper.GetPreviewCurves(SplitterType.Cylindrical, faceSplitter, facesplitters, commonPart, faces, false);

            ips.AddRange(previewCurves);

            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            var results = new OblaLio.Commands.SplitCommandResults();
            bool success = false;
            // Unlike the point overloads, this one passes the caller's MakeCurves option on to the
            // command.
            var commandInitializer = new SplitFacesByEdgePointsCommandInitializer(InteractionWindow.ActiveWindow, faces, ips, opts.MakeCurves, results, info);
            // Exceptions are handled as in the single-point overload: ArgumentException, directly
            // or as an inner exception, is rethrown and anything else yields an unsuccessful
            // result.
            try
            {
                success = commandInitializer.Execute();
            }
            catch (ArgumentException)
            {
                throw;
            }
            catch (Exception ex)
            {
                if (ex.InnerException is ArgumentException)
                {
                    throw ex.InnerException;
                }
            }

            return new SplitFaceResult(success, info);
        }

        /// <summary>
        /// Split faces using two points. 
        /// </summary>
        /// <param name="target">Faces to be split</param>
        /// <param name="pointStart">First point to define a split</param>
        /// <param name="pointEnd">Second point to define a split</param>
        /// <param name="opts">Options for the split</param>
        /// <param name="info">Command info</param>
        /// <returns>Result of the split face </returns>
        public static SplitFaceResult Execute(ISelection target, Point pointStart, Point pointEnd, SplitFaceOptions opts = null, ICommandInfo info = null)
        {
            if (opts == null)
                opts = new SplitFaceOptions();

            // Like the single-point overload, this requires an all-face selection whose faces
            // share one parent body before any points are searched.
            foreach (IDocObject docobject in target.GetItems<IDocObject>())
            {
                if (!(docobject is IDesignFace))
                {
                    OblaLio.UserInterface.Session.Current.ScriptingContext.ActiveEnvironment.ErrorMessage("Selection does not contain all faces");
                    return new SplitFaceResult(false, info);
                }
            }

            IDesignBody parentBody = null;
            foreach (IDocObject docobject in target.GetItems<IDocObject>())
            {
                if (parentBody == null)
                {
                    parentBody = docobject.Parent as IDesignBody;
                }
                else if (parentBody != docobject.Parent as IDesignBody)
                {
                    OblaLio.UserInterface.Session.Current.ScriptingContext.ActiveEnvironment.ErrorMessage("Faces do not all have the same parent");
                    return new SplitFaceResult(false, info);
                }
            }
            FaceSplitter faceSplitter = null;
            var faceSplitter2 = new List<FaceSplitter>();
            IDesignFace intermediateFace = null;
            // Faces are tried in selection order until one pairing is found: a start splitter plus
            // an end point on an edge of the face that holds the start.
            foreach (IDocObject docObject in target.GetItems<IDocObject>())
            {

                // The start point is looked for on the current face's edges first.
                foreach (IDesignEdge edge in ((docObject as IDesignFace).Edges))
                {
                    if (edge.Shape.Geometry.ContainsPoint(pointStart))
                    {
                        OblaLio.IEvaluation edgeToUse = edge.RemoveWrapper();
                        OblaLio.Geometry.Point3D pointToUse = Point.Unwrap("", pointStart);
                        faceSplitter = new FaceSplitter(edgeToUse, pointToUse);
                        intermediateFace = docObject as IDesignFace;
                        break;
                    }
                }
                if (faceSplitter == null)
                {
                    // If no edge of the current face holds the start point, every selected face,
                    // not just the current one, is tested for holding it in its interior. The face
                    // found becomes intermediateFace, so the end point is then searched on that
                    // face's edges.
                    foreach (IDocObject docObject2 in target.Items)
                    {
                        if ((docObject2 as IDesignFace).Shape.ContainsPoint(pointStart))
                        {
                            OblaLio.Geometry.Point3D pointToUse = Point.Unwrap("", pointStart);
                            faceSplitter = new FaceSplitter(docObject2.RemoveWrapper(), pointToUse);
                            intermediateFace = docObject2 as IDesignFace;
                            break;
                        }
                    }
                }
                if (faceSplitter != null)
                {
                    // The end point must lie on an edge of intermediateFace; an interior end point
                    // is never accepted. At most one end splitter is ever added, because the loop
                    // stops as soon as one is found.
                    foreach (IDesignEdge edge in intermediateFace.Edges)
                    {
                        if (edge.Shape.Geometry.ContainsPoint(pointEnd))
                        {
                            OblaLio.IEvaluation edgeToUse = edge.RemoveWrapper();
                            OblaLio.Geometry.Point3D pointToUse = Point.Unwrap("", pointEnd);
                            faceSplitter2.Add(new FaceSplitter(edgeToUse, pointToUse));
                            break;
                        }
                    }
                }
                if (faceSplitter != null && faceSplitter2.Count != 0)
                {
                    break;
                }
                // Clearing both values before the next face means a start found on a face with no
                // matching end is not carried forward, so the check below sees null when no face
                // works.
                faceSplitter = null;
                intermediateFace = null;
            }
            // Example: the start lies on an edge of face A, but the end lies only on face B. A
            // gives no end splitter and is reset, and B is then tried afresh. If no face holds
            // both points, the error is reported.
            if (faceSplitter == null || faceSplitter2.Count == 0)
            {
                OblaLio.UserInterface.Session.Current.ScriptingContext.ActiveEnvironment.ErrorMessage(
                    "Points do not lie on a single face's edge(s)");
                return new SplitFaceResult(false, info);
            }
            var ips = new List<OblaLio.Geometry.ITrimmedCurve>();
            ips.Clear();
            // The part comes from the face that holds the start point. The face list is every
            // nominal face in the selection, filtered again from its evaluations, not only that
            // face.
            ICollection<OblaLio.Geometry.ITrimmedCurve> previewCurves = SplitFaceCommandHelper.GetPreviewCurves(SplitterType.Uncurved2PointsTrimmedFace,
                faceSplitter,
                faceSplitter2,
                intermediateFace.RemoveWrapper().GetParent<OblaLio.IPart>(),
                new List<OblaLio.INominalFace>(OblaLio.Collections.Walk.Filter<OblaLio.INominalFace>(SelectionMethods.GetEvaluations(target))),
                false);
            ips.AddRange(previewCurves);

            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            var results = new OblaLio.Commands.SplitCommandResults();
            bool success = false;
            // The initializer gets its own filtered face list, built the same way as the one
            // passed to the preview helper, and false in place of a make-curves option.
            var commandInitializer = new SplitFacesByEdgePointsCommandInitializer(InteractionWindow.ActiveWindow,
                new List<OblaLio.INominalFace>(OblaLio.Collections.Walk.Filter<OblaLio.INominalFace>(SelectionMethods.GetEvaluations(target))), ips, false, results, info);
            try
            {
                success = commandInitializer.Execute();
            }
            catch (ArgumentException)
            {
                throw;
            }
            catch (Exception ex)
            {
                if (ex.InnerException is ArgumentException)
                {
                    throw ex.InnerException;
                }
            }

            return new SplitFaceResult(success, info);
        }

        /// <summary>
        /// Provides the access to execute the split face command on the faces based on the split curves.
        /// </summary>
        /// <param name="target">Selection of faces to be split</param>
        /// <param name="splitCurves">Curve(s) that are considered to execute the Split</param>
        /// <param name="info">Command Info</param>
        /// <example> This sample demonstrates how to split face command.
        /// <code source = "..\OblaLio.Api.V17.Scripting.Examples\Examples.cs" region="SplitFaceAPICSCheck0" lang="cs"/>
        /// <code source = "..\OblaLio.Api.V17.Scripting.Examples\Examples.cs" region="SplitFaceAPIVBCheck0" lang="vb"/>
        /// </example>
        public static SplitFaceResult Execute(ISelection target, ICollection<CurveSegment> splitCurves, ICommandInfo info = null)
        {
            // Passes null options, which the next overload treats as not making shared curves.
            return Execute(target, splitCurves, null, info);
        }

        /// <summary>
        /// Provides the access to execute the split face command on the faces based on the split curves.
        /// </summary>
        /// <param name="target">Selection of faces to be split</param>
        /// <param name="splitCurves">Curve(s) that are considered to execute the Split</param>
        /// <param name="opts">Additional Options for split face</param>
        /// <param name="info">Command Info</param>
        /// <example> This sample demonstrates how to split face command.
        /// <code source = "..\OblaLio.Api.V17.Scripting.Examples\Examples.cs" region="SplitFaceAPICSCheck1" lang="cs"/>
        /// <code source = "..\OblaLio.Api.V17.Scripting.Examples\Examples.cs" region="SplitFaceAPIVBCheck1" lang="vb"/>
        /// </example>
        public static SplitFaceResult Execute(ISelection target, ICollection<CurveSegment> splitCurves, SplitFaceOptions opts = null, ICommandInfo info = null)
        {
            bool success = false;
            // Non-face items are filtered out without comment. A selection with no nominal face at
            // all throws an ArgumentException, where the point overloads report an error and
            // return a result.
            List<OblaLio.INominalFace> faces = (from eval in SelectionMethods.GetEvaluations(target) where eval as OblaLio.INominalFace != null select eval as OblaLio.INominalFace).ToList();
            if (faces.Count == 0)
                throw new ArgumentException("No face selected to split");
            // Each curve segment is unwrapped into an internal trimmed curve. The parameter name
            // "splitCurves" is handed to Unwrap, and the list keeps the caller's order.
            List<OblaLio.Geometry.ITrimmedCurve> SplitEdges = (from tc in splitCurves select OblaLio.Api.V17.Geometry.TrimmedCurve.Unwrap("splitCurves", tc)).ToList();

            bool makeShareCurves = false;
            // Only MakeCurves is read from the options. Null options give false.
            if (opts != null)
                makeShareCurves = opts.MakeCurves;

            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            var results = new OblaLio.Commands.SplitCommandResults();
            // The unwrapped curves are used directly as split edges; no preview computation takes
            // place, because the caller already supplies the geometry.
            var commandInitializer = new SplitFacesByEdgePointsCommandInitializer(InteractionWindow.ActiveWindow, faces, SplitEdges, makeShareCurves, results, info);
            try
            {
                success = commandInitializer.Execute();
            }
            catch (ArgumentException)
            {
                throw;
            }
            catch (Exception ex)
            {
                if (ex.InnerException is ArgumentException)
                {
                    throw ex.InnerException;
                }
            }

            return new SplitFaceResult(success, info);
        }

        /// <summary>
        /// Provides access to execute the split face command on the faces based on the split curves.
        /// </summary>
        /// <param name="target">The selected faces to split</param>
        /// <param name="splitCurves">Curve(s) that are considered to execute split.</param>
        /// <param name="opts">Split face specific options such as make shared splits when negitive</param>
        /// <param name="info">Command info</param>
        public static SplitFaceResult Execute(ISelection target, ICollection<OblaLio.Api.V17.Geometry.ITrimmedCurve> splitCurves, SplitFaceOptions opts, ICommandInfo info = null)
        {
            bool success = false;
            // Works like the curve-segment overload, but takes API trimmed curves. The edge-point
            // overload ends up here with its wrapped preview curves.
            List<OblaLio.INominalFace> faces = (from eval in SelectionMethods.GetEvaluations(target) where eval as OblaLio.INominalFace != null select eval as OblaLio.INominalFace).ToList();
            if (faces.Count == 0)
                throw new ArgumentException("No face selected to split");
            // Unwrapping turns each API trimmed curve back into the internal curve, so curves that
            // came from the edge-point overload reach the command as internal objects again.
            List<OblaLio.Geometry.ITrimmedCurve> SplitEdges = (from tc in splitCurves select OblaLio.Api.V17.Geometry.TrimmedCurve.Unwrap("splitCurves", tc)).ToList();

            bool makeShareCurves = false;
            if (opts != null)
                makeShareCurves = opts.MakeCurves;

            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            var results = new OblaLio.Commands.SplitCommandResults();
            var commandInitializer = new SplitFacesByEdgePointsCommandInitializer(InteractionWindow.ActiveWindow, faces, SplitEdges, makeShareCurves, results, info);
            try
            {
                success = commandInitializer.Execute();
            }
            catch (ArgumentException)
            {
                throw;
            }
            catch (Exception ex)
            {
                if (ex.InnerException is ArgumentException)
                {
                    throw ex.InnerException;
                }
            }

            return new SplitFaceResult(success, info);
        }

        /// <summary>
        /// Provides the access to execute the split face command on the faces based on the split curves.
        /// </summary>
        /// <param name="target">Selection of faces to be split</param>
        /// <param name="splitCurves">Curve(s) that are considered to execute the Split</param>
        /// <param name="info">Command Info</param>
        /// <example> This sample demonstrates how to split face command.
        /// <code source = "..\OblaLio.Api.V17.Scripting.Examples\Examples.cs" region="SplitFaceAPICSCheck0" lang="cs"/>
        /// <code source = "..\OblaLio.Api.V17.Scripting.Examples\Examples.cs" region="SplitFaceAPIVBCheck0" lang="vb"/>
        /// </example>
        public static SplitFaceResult Execute(ISelection target, ICollection<OblaLio.Api.V17.Geometry.ITrimmedCurve> splitCurves, ICommandInfo info = null)
        {
            // Passes null options, which the overload it calls treats as not making shared curves.
            return Execute(target, splitCurves, null, info);
        }
    }
}
