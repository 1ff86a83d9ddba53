/*
 * Provides the checks that test scripts run against a modelling session. Each Validate method
 * measures something from a selection, from the active window's root, or from every blocking in
 * the active document. It wraps the expected and measured values in a ScriptValidation and passes
 * it to WriteValidation. WriteValidation records the result with the current session's
 * ScriptTestingManager and, when AbortOnError is set, throws on any failure, so later checks in
 * the same script do not run. Tolerances are absolute for geometry and plain numbers, relative for
 * mesh node and element counts, and not applied to block counts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using OblaLio;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Scripting;
using OblaLio.Api.V23.Scripting.Commands;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Api.V23.Unsupported;
using OblaLio.Journal.Validation;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using OblaLio.Commands;
using OblaLio.BlockModeler;

namespace OblaLio.Api.V23.Scripting.Internal
{
    using IBlocking = OblaLio.IBlocking;
    using IBlockVolume = OblaLio.IBlockVolume;
    using IBlockFace = OblaLio.IBlockFace;
    public class OblaLioTesting
    {
        /// <summary>
        /// Exception thrown by JournalValidation; it carries the message with the expected and
        /// actual validation text.
        /// </summary>
        private class APIJournalValidationException : JournalValidationException
        {
            public APIJournalValidationException(string message, string expectedValidation, string actualValidation) : base(message, expectedValidation, actualValidation)
            {

            }           
        }

        static OblaLioTesting()
        {
            // do nothing - used to prevent beforefieldinit
        }

        /// <summary>
        /// Read by WriteValidation and Validate on every call. While true, the first failing or
        /// mismatching check throws and ends the script; while false, results are only recorded.
        /// </summary>
        public static bool AbortOnError = false;

        /// <summary>
        /// Stopwatch built on wall-clock time with one static start time shared by every caller.
        /// StartTimer must run before StopTimer or GetTimerValue, and a second StartTimer resets
        /// the timing for everyone.
        /// </summary>
        public class Timer
        {
            static DateTime _startTime;

            public static void StartTimer()
            {
                _startTime = DateTime.Now;
            }

            /// <summary>
            /// Passes when the elapsed milliseconds are at most maxTime. For example, if
            /// StopTimer(100, id) runs 120 ms after StartTimer, the check fails and is recorded
            /// with expected "100" and actual "120 ms".
            /// </summary>
            public static IWritableValidation StopTimer(int maxTime, string id)
            {
                var result = (DateTime.Now - _startTime).TotalMilliseconds <= maxTime;
                string test = (DateTime.Now - _startTime).TotalMilliseconds.ToString() + " ms";

                ScriptValidation val = new ScriptValidation(result,
                                                            "Time Elapsed", maxTime.ToString(), test);

                WriteValidation(val, id);
                return val;
            }

            /// <summary>
            /// Reads the elapsed milliseconds without recording a validation.
            /// </summary>
            public static double GetTimerValue() { return (DateTime.Now - _startTime).TotalMilliseconds; }
        }

        /// <summary>
        /// Sets a named boolean option on the default incubator options. Validate uses this to
        /// switch on "ScriptValidationRunning".
        /// </summary>
        public static void SetIncubatorOption(string name, bool value)
        {
            OblaLio.IncubatorOptions.Default.SetOption(name, value);
        }

        /// <summary>
        /// This method and the next three forward to the ScriptTestingManager of the current
        /// session, which holds every validation that WriteValidation adds.
        /// </summary>
        public static void SetFileName(string fileName)
        {
            OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptTestingManager.SetFileName(fileName);
        }

        public static void WriteToDirectory(string directory)
        {
            OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptTestingManager.WriteToCustomDir(directory);
        }

        public static void Dump()        
        {
            OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptTestingManager.Dump();
        }

        public static void PrintXML()
        {
            OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptTestingManager.printXML();
        }

        /// <summary>
        /// Expands a selection into the distinct design bodies it covers. Selected parts contribute
        /// their descendant components and bodies, and every component, selected or found under a
        /// part, contributes its descendant bodies. The HashSets count a body once even when it is
        /// reached both directly and through a part or component. Items of any other type add
        /// nothing, so a selection of only faces gives an empty set.
        /// </summary>
        private static ICollection<IDesignBody> GetUniqueBodies(ISelection selection)
        {
            var parts = new HashSet<IPart>(Enumerable.OfType<IPart>(((IScriptSelection)selection).Items));
            var components = new HashSet<IComponent>(Enumerable.OfType<IComponent>(((IScriptSelection)selection).Items));
            var bodies = new HashSet<IDesignBody>(Enumerable.OfType<IDesignBody>(((IScriptSelection)selection).Items));

            foreach (var part in parts)
            {
                components.UnionWith(part.GetDescendants<IComponent>());
                bodies.UnionWith(part.GetDescendants<IDesignBody>());
            }
            foreach (var component in components)
            {
                bodies.UnionWith(component.GetDescendants<IDesignBody>());
            }

            return bodies;
        }

        /// <summary>
        /// Passes when the distinct body count lies within bodyTolerance of numBodies, inclusive on
        /// both sides. For example, numBodies 5 with tolerance 1 accepts 4, 5 or 6 bodies.
        /// </summary>
        public static IWritableValidation ValidateBodies(ISelection selection, int numBodies, int bodyTolerance, string id)
        {
            var bodyCount = GetUniqueBodies(selection).Count;
            var val = new ScriptValidation((numBodies >= bodyCount - bodyTolerance) && (numBodies <= bodyCount + bodyTolerance), "Body Count", numBodies.ToString(), bodyCount.ToString());
            WriteValidation(val, id);
            return val;
        }

        /// <summary>
        /// Same check applied to everything under the root of the active window's active context.
        /// The resulting validation is recorded but not returned.
        /// </summary>
        public static void ValidateBodies(int numBodies, int bodyTolerance, string id)
        {
            ValidateBodies(Scripting.Selection.Selection.Create(Window.ActiveWindow.ActiveContext.Root), numBodies, bodyTolerance, id);
        }

        /// <summary>
        /// Counts the directly selected faces together with every face of the bodies the selection
        /// covers. The HashSet keeps a face that is both selected and part of a selected body from
        /// being counted twice.
        /// </summary>
        public static IWritableValidation ValidateFaces(ISelection selection, int numFaces, int faceTolerance, string id)
        {
            var faces = Enumerable.OfType<IDesignFace>(((IScriptSelection)selection).Items).ToList();
            var bodies = GetUniqueBodies(selection);

            var handler = new HashSet<IDesignFace>(faces);

            foreach (var body in bodies)
            {
                handler.UnionWith(body.Faces);
            }

            // Same inclusive absolute range as the body count: expected 12 with tolerance 0 passes
            // only at exactly 12 faces.
            var faceCount = handler.Count();
            var val = new ScriptValidation((numFaces >= faceCount - faceTolerance) && (numFaces <= faceCount + faceTolerance), "Face Count", numFaces.ToString(), faceCount.ToString());
            WriteValidation(val, id);
            
            return val;
        }

        /// <summary>
        /// Runs the face count on the whole root of the active window's active context.
        /// </summary>
        public static void ValidateFaces(int numFaces, int faceTolerance, string id)
        {
            ValidateFaces(Scripting.Selection.Selection.Create(Window.ActiveWindow.ActiveContext.Root), numFaces, faceTolerance, id);
        }

        /// <summary>
        /// Counts edges the same way ValidateFaces counts faces: selected edges plus all edges of
        /// the covered bodies, without duplicates.
        /// </summary>
        public static IWritableValidation ValidateEdges(ISelection selection, int numEdges, int edgeTolerance, string id)
        {
            var edges = Enumerable.OfType<IDesignEdge>(((IScriptSelection)selection).Items).ToList();
            var bodies = GetUniqueBodies(selection);

            var handler = new HashSet<IDesignEdge>(edges);

            foreach (var body in bodies)
            {
                handler.UnionWith(body.Edges);
            }

            var edgeCount = handler.Count();
            var val = new ScriptValidation((numEdges >= edgeCount - edgeTolerance) && (numEdges <= edgeCount + edgeTolerance), "Edge Count", numEdges.ToString(), edgeCount.ToString());
            WriteValidation(val, id);
            return val;
        }

        /// <summary>
        /// Runs the edge count on the whole root of the active window's active context.
        /// </summary>
        public static void ValidateEdges(int numEdges, int edgeTolerance, string id)
        {
            ValidateEdges(Scripting.Selection.Selection.Create(Window.ActiveWindow.ActiveContext.Root), numEdges, edgeTolerance, id);
        }

        /// <summary>
        /// Adds up the areas of the directly selected faces only. Faces of selected bodies are not
        /// included, and a selection with no faces sums to 0. Passes when the total is within
        /// tolerance of area. For example, two faces of 4 and 6 compared with area 10 and tolerance
        /// 0.01 pass.
        /// </summary>
        public static IWritableValidation ValidateArea(ISelection selection, double area, double tolerance, string id)
        {
            var faces = Enumerable.OfType<IDesignFace>(((IScriptSelection)selection).Items).ToList();
            if (faces == null) throw new ArgumentException("Selection must include a Face");
            var name = "Area";
            var targetStr = area;

            double actual = 0;
            foreach (var face in faces)
            {
                actual += face.Area;
            }
            var val = new ScriptValidation((actual >= area - tolerance) && (actual <= area + tolerance), name, targetStr.ToString(), actual.ToString());
            WriteValidation(val, id);
            return val;
        }

        /// <summary>
        /// Measures only the first selected face, so any further faces in the selection do not
        /// affect the result.
        /// </summary>
        public static IWritableValidation ValidatePerimeter(ISelection selection, double perimeter, double tolerance, string id)
        {
            var face = Enumerable.OfType<IDesignFace>(((IScriptSelection)selection).Items).First();
            if (face == null) throw new ArgumentException("Selection must include a Face");
            var name = "Perimeter";
            var targetStr = perimeter;

            var actual = face.Shape.Perimeter;
            var val = new ScriptValidation((actual >= perimeter - tolerance) && (actual <= perimeter + tolerance), name, targetStr.ToString(), actual.ToString());
            WriteValidation(val, id);
            return val;
        }

        /// <summary>
        /// Sums the lengths of the directly selected edges and compares the total with length,
        /// using the same inclusive absolute tolerance as ValidateArea.
        /// </summary>
        public static IWritableValidation ValidateLength(ISelection selection, double length, double tolerance, string id)
        {
            var edges = Enumerable.OfType<IDesignEdge>(((IScriptSelection)selection).Items).ToList();
            if (edges == null) throw new ArgumentException("Selection must include an Edge");
            var name = "Length";
            var targetStr = length;

            double actual = 0;
            foreach (var edge in edges)
            {
                actual += edge.Shape.Length;
            }
            var val = new ScriptValidation((actual >= length - tolerance) && (actual <= length + tolerance), name, targetStr.ToString(), actual.ToString());
            WriteValidation(val, id);
            return val;
        }

        /// <summary>
        /// Sums the volumes of the distinct bodies from GetUniqueBodies, so a body selected both
        /// directly and through its part is counted once.
        /// </summary>
        public static IWritableValidation ValidateVolume(ISelection selection, double volume, double tolerance, string id)
        {
            var bodies = GetUniqueBodies(selection);
            var name = "Volume";
            var targetStr = volume;

            double actual = 0;
            foreach (var body in bodies)
            {
                actual += body.Shape.Volume;
            }
            var val = new ScriptValidation((actual >= volume - tolerance) && (actual <= volume + tolerance), name, targetStr.ToString(), actual.ToString());
            WriteValidation(val, id);
            return val;
        }

        /// <summary>
        /// Sums the surface areas of the distinct bodies, with the same deduplication as
        /// ValidateVolume.
        /// </summary>
        public static IWritableValidation ValidateSurfaceArea(ISelection selection, double surfaceArea, double tolerance, string id)
        {
            var bodies = GetUniqueBodies(selection);
            if (bodies == null) throw new ArgumentException("Selection must include a Body");
            var name = "Surface Area";
            var targetStr = surfaceArea;

            double actual = 0;
            foreach (var body in bodies)
            {
                actual += body.Shape.SurfaceArea;
            }
            var val = new ScriptValidation((actual >= surfaceArea - tolerance) && (actual <= surfaceArea + tolerance), name, targetStr.ToString(), actual.ToString());
            WriteValidation(val, id);
            return val;
        }

        public enum CurveType
        {
            Circle,
            Ellipse,
            FitMethod,
            Helix,
            Line,
            NurbsCurve,
            PointCurve,
            Polygon,
            PolylineOptions,
            ProceduralCurve,
        }

        /// <summary>
        /// Checks the first selected design edge or, when there is none, the first selected design
        /// curve. Both expose a trimmed curve shape. The test uses an `is` check on the geometry,
        /// so a derived geometry type also matches. The actual value is recorded as the geometry's
        /// ToString text.
        /// </summary>
        public static IWritableValidation ValidateCurveGeometry(ISelection selection, CurveType curveType, string id)
        {
            IHasTrimmedCurve edge = Enumerable.OfType<IDesignEdge>(((IScriptSelection)selection).Items).FirstOrDefault();
            if (edge == null)
                edge = Enumerable.OfType<IDesignCurve>(((IScriptSelection)selection).Items).FirstOrDefault();
            var name = "Curve Geometry";
            var actual = false;
            switch (curveType)
            {
                case CurveType.Circle:
                    if (edge.Shape.Geometry is Circle)
                    { actual = true; }
                    break;
                case CurveType.Ellipse:
                    if (edge.Shape.Geometry is Ellipse) actual = true;
                    break;
                case CurveType.Helix:
                    if (edge.Shape.Geometry is Helix) actual = true;
                    break;
                case CurveType.Line:
                    if (edge.Shape.Geometry is Line) actual = true;
                    break;
                case CurveType.NurbsCurve:
                    if (edge.Shape.Geometry is NurbsCurve) actual = true;
                    break;
                case CurveType.PointCurve:
                    if (edge.Shape.Geometry is PointCurve) actual = true;
                    break;
                case CurveType.Polygon:
                    if (edge.Shape.Geometry is Polygon) actual = true;
                    break;
                case CurveType.ProceduralCurve:
                    if (edge.Shape.Geometry is ProceduralCurve) actual = true;
                    break;
            }
            var val = new ScriptValidation(actual, name, curveType.ToString(), edge.Shape.Geometry.ToString());
            WriteValidation(val, id);
            return val;
        }

        public enum SurfaceType
        {
            Cone,
            Cylinder,
            NurbsSurface,
            Plane,
            ProceduralSurface,
            Sphere,
            Torus,
        }

        /// <summary>
        /// Checks the geometry type of the first selected face only, with the same `is` matching as
        /// ValidateCurveGeometry. The geometry's ToString text is recorded as the actual value.
        /// </summary>
        public static IWritableValidation ValidateSurfaceGeometry(ISelection selection, SurfaceType surfaceType, string id)
        {
            var face = Enumerable.OfType<IDesignFace>(((IScriptSelection)selection).Items).First();
            if (face == null) throw new ArgumentException("Selection must include a Face");
            var name = "Surface Geometry";
            var actual = false;
            switch (surfaceType)
            {
                case SurfaceType.Cone:
                    if (face.Shape.Geometry is Cone) actual = true;
                    break;
                case SurfaceType.Cylinder:
                    if (face.Shape.Geometry is Cylinder) actual = true;
                    break;
                case SurfaceType.NurbsSurface:
                    if (face.Shape.Geometry is NurbsSurface) actual = true;
                    break;
                case SurfaceType.Plane:
                    if (face.Shape.Geometry is Plane) actual = true;
                    break;
                case SurfaceType.ProceduralSurface:
                    if (face.Shape.Geometry is ProceduralSurface) actual = true;
                    break;
                case SurfaceType.Sphere:
                    if (face.Shape.Geometry is Sphere) actual = true;
                    break;
                case SurfaceType.Torus:
                    if (face.Shape.Geometry is Torus) actual = true;
                    break;
            }
            var val = new ScriptValidation(actual, name, surfaceType.ToString(), face.Shape.Geometry.ToString());
            WriteValidation(val, id);
            return val;
        }

        /// <summary>
        /// Runs the five combined checks on the whole root of the active window's active context.
        /// </summary>
        public static IWritableValidation ValidateAll(int numBodies, int bodyTolerance, int numFaces, int faceTolerance, int numEdges, int edgeTolerance, double targetVolume, double volumeTolerance, double targetSurfaceArea, double surfaceAreaTolerance, string id)
        {
            ValidateAll(Scripting.Selection.Selection.Create(Window.ActiveWindow.ActiveContext.Root), numBodies, bodyTolerance, numFaces, faceTolerance, numEdges, edgeTolerance, targetVolume, volumeTolerance, targetSurfaceArea, surfaceAreaTolerance, id);
            return null;
        }

        /// <summary>
        /// Writes five separate validations under the same id: body, face and edge counts, then
        /// volume and surface area. If AbortOnError is set, the first failing check throws and the
        /// later ones are not run.
        /// </summary>
        public static void ValidateAll(ISelection selection, int numBodies, int bodyTolerance, int numFaces, int faceTolerance, int numEdges, int edgeTolerance, double targetVolume, double volumeTolerance, double targetSurfaceArea, double surfaceAreaTolerance, string id)
        {
            ValidateBodies(selection, numBodies, bodyTolerance, id);
            ValidateFaces(selection, numFaces, faceTolerance, id);
            ValidateEdges(selection, numEdges, edgeTolerance, id);
            ValidateVolume(selection, targetVolume, volumeTolerance, id);
            ValidateSurfaceArea(selection, targetSurfaceArea, surfaceAreaTolerance, id);
        }

        /// <summary>
        /// Reads the effective material of the first evaluation in the selection, treated as a
        /// nominal body. The name comparison uses string.Equals, which is ordinal and
        /// case-sensitive.
        /// </summary>
        public static IWritableValidation ValidateMaterial(ISelection selection, string matName, string id)
        {
            var body = Enumerable.FirstOrDefault<IEvaluation>(SelectionMethods.GetEvaluations(selection)) as INominalBody;
            var info = new ScriptValidation(body.EffectiveMaterial.Name.Equals(matName), "Material Validation", matName, body.EffectiveMaterial.Name);
            WriteValidation(info, id);
            return info;
        }
        
        /// <summary>
        /// Only the first evaluation of the selection is checked, and it must be a nominal body.
        /// </summary>
        public static IWritableValidation ValidateIcePakType(ISelection selection, IcepakGeometryTypes icepakGeoTarget, IcepakObjectsType icepakObjTarget, string id)
        {
            var body = Enumerable.FirstOrDefault<IEvaluation>(SelectionMethods.GetEvaluations(selection)) as INominalBody;
            if (body == null)
            {
                throw new ArgumentException("ValidateIcePakType selection parameter must be a Body");
            }

            IIcepakBodyAspect icepak;
            // When no aspect is found, comparison is false through short-circuiting and the
            // description below reports that no aspect was found.
            var result = IcepakBodyHelper.TryGetIcepakBodyAspect(body, out icepak);

            // GetInternal converts each API-side enum value to the internal value stored on the
            // aspect, so both the geometry type and the object type must match for the check to
            // pass.
            bool comparison = result &&
                              FixIcepakGeometryTypeHelper.GetInternal(icepakGeoTarget) == icepak.GeometryType &&
                              FixIcepakObjectTypeHelper.GetInternal(icepakObjTarget) == icepak.ObjectType;

            // The target is recorded as "geometry type, object type", matching the format of the
            // description built from the aspect.
            var target = icepakGeoTarget.ToString() + ", " + icepakObjTarget.ToString();
            var description = result && icepak != null
                ? icepak.GeometryType.ToString() + ", " + icepak.ObjectType.ToString()
                : "No Icepak aspect";

            var res = new ScriptValidation(comparison, "BodyType Validation", target, description);

            WriteValidation(res, id);

            return res;
        }

        /// <summary>
        /// Always passes. It records the working set of the current process in bytes divided by
        /// 1000, so that memory can be tracked across runs.
        /// </summary>
        public static IWritableValidation MemoryUsage(string id)
        {
            var result = true;
            string test = System
                            .Diagnostics
                            .Process
                            .GetCurrentProcess()
                            .WorkingSet64 / 1000.0 + " kB";

            ScriptValidation val = new ScriptValidation(result, "Memory Usage", "", test);
            WriteValidation(val, id);
            return val;

        }

        /// <summary>
        /// Runs the document-wide blocking checks in the order shown, each recorded under the same
        /// id. The block counts must match exactly, while tolerance applies to the node count, the
        /// element count and the quality.
        /// </summary>
        public static void ValidateAllBlockings(int nFree, int nSwept, int nMapped,
                                                int nNodes, int nElem, double quality,
                                                double tolerance, string id)
        {
            ValidateBlockingSweptBlocks(nSwept, id);
            ValidateBlockingMappedBlocks(nMapped, id);
            ValidateBlockingFreeBlocks(nFree, id);
            ValidateBlockingCornerNodes(nNodes,tolerance, id);
            ValidateBlockingMeshElements(nElem, tolerance, id);
            ValidateBlockingMeshQuality(quality, tolerance, id);
        }

        /// <summary>
        /// Works on a single blocking taken from the selection. It uses a selected blocking if
        /// there is one, otherwise the parent of the first selected block volume, otherwise the
        /// parent of the first selected block face. When none of these is found, it returns without
        /// writing any validation.
        /// </summary>
        public static void ValidateBlocking(ISelection selection, int nFree, int nSwept, int nMapped,
                                          int nNodes, int nElem, double quality,
                                          double tolerance, string id)
        {
            IBlocking selected = SelectionMethods.GetEvaluations(selection).OfType<IBlocking>().FirstOrDefault();
            if (selected == null)
            {
                IBlockVolume blockVolume = SelectionMethods.GetEvaluations(selection).OfType<IBlockVolume>().FirstOrDefault();
                IBlockFace blockFace = SelectionMethods.GetEvaluations(selection).OfType<IBlockFace>().FirstOrDefault();
                if (blockVolume != null)
                {
                    selected = blockVolume.Parent;
                }
                else if (blockFace != null)
                {
                    selected = blockFace.Parent;
                }
            }
            if (selected==null)
            {
                return;
            }

            int nFreeBlks = 0;
            int nSweptBlks = 0;
            int nMappedBlks = 0;

            // The helper fills the three counters through ref parameters, in the order mapped,
            // swept, free.
            BlockingHelper.CountBlockingVolumeTypes(selected, ref nMappedBlks, ref nSweptBlks, ref nFreeBlks);

            var freeBlockVal = new ScriptValidation(nFree == nFreeBlks, "Free Blocks Count", nFree.ToString(), nFreeBlks.ToString());
            WriteValidation(freeBlockVal, id);

            var sweptBlockVal = new ScriptValidation(nSwept == nSweptBlks, "Swept Blocks Count", nSwept.ToString(), nSweptBlks.ToString());
            WriteValidation(sweptBlockVal, id);

            var mappedBlockVal = new ScriptValidation(nMapped == nMappedBlks, "Mapped Blocks Count", nMapped.ToString(), nMappedBlks.ToString());
            WriteValidation(mappedBlockVal, id);


            int nNodesInt = 0;
            int nElemInt = 0;
            double minQuality = double.MaxValue;

            // Mesh figures come only from this blocking's hexa blocking, and only when
            // GetPreMeshInfo returns true. Otherwise nodes and elements stay 0 and the minimum
            // quality stays double.MaxValue.
            var hexaBlocking = BlockingHelper.GetHexaBlocking(selected);
            
            if (hexaBlocking != null&&hexaBlocking.GetPreMeshInfo())
            {
                nNodesInt += hexaBlocking.GetNumMeshNodes();
                nElemInt += hexaBlocking.GetNumElements();
                if (hexaBlocking.GetMinElementQuality() < minQuality)
                {
                    minQuality = hexaBlocking.GetMinElementQuality();
                }
            }

            // Uses a relative tolerance: |actual - expected| / expected. For example, expected
            // 1000 nodes, actual 1040 and tolerance 0.05 give 0.04, which passes. An expected
            // count of 0 or less always fails, and the && skips the division in that case.
            var cornerNodeVal = new ScriptValidation((nNodes > 0) && (Math.Abs((nNodesInt - nNodes) / (float)nNodes) <= tolerance), "Corner Nodes Count", nNodes.ToString(), nNodesInt.ToString());
            WriteValidation(cornerNodeVal, id);

            var meshElemVal = new ScriptValidation((nElem > 0) && (Math.Abs((nElemInt - nElem) / (float)nElem) <= tolerance), "Mesh Element Count", nElem.ToString(), nElemInt.ToString());
            WriteValidation(meshElemVal, id);

            // Passes when the minimum quality is close to the target or at or above it. Because no
            // mesh information leaves minQuality at double.MaxValue, that case passes for any
            // finite target.
            var meshQualityVal = new ScriptValidation((Math.Abs(minQuality - quality) <= tolerance) || (minQuality >= quality), "Mesh Minimum Quality", quality.ToString(), minQuality.ToString());
            WriteValidation(meshQualityVal, id);

        }

        /// <summary>
        /// Adds up free blocks over every blocking in the active window's document. If that
        /// document is not an OblaLio.Document the sum stays 0, so the check passes only when nFree
        /// is 0.
        /// </summary>
        public static IWritableValidation ValidateBlockingFreeBlocks(int nFree, string id)
        {
            var doc = Window.Unwrap("window", Window.ActiveWindow).Document as OblaLio.Document;
            int nFreeBlks = 0;

            if (doc != null)
            {
                foreach (var bl in BlockingHelper.GetBlockings(doc, false))
                {
                    if (bl != null)
                    {
                        int nFreeOfBlocking = 0;
                        int nSweptBlks = 0;
                        int nMappedBlks = 0;

                        // The mapped and swept counters are reset for each blocking and are not
                        // used; only the free count is added to the total.
                        BlockingHelper.CountBlockingVolumeTypes(bl, ref nMappedBlks, ref nSweptBlks, ref nFreeOfBlocking);
                        nFreeBlks += nFreeOfBlocking;
                    }
                }
            }

            var freeBlockVal = new ScriptValidation(nFree == nFreeBlks, "Free Blocks Count", nFree.ToString(), nFreeBlks.ToString());
            WriteValidation(freeBlockVal, id);

            return freeBlockVal;
        }

        /// <summary>
        /// Same document-wide sum as ValidateBlockingFreeBlocks, but only the swept count of each
        /// blocking is kept.
        /// </summary>
        public static IWritableValidation ValidateBlockingSweptBlocks(int nSwept, string id)
        {
            var doc = Window.Unwrap("window", Window.ActiveWindow).Document as OblaLio.Document;
            int nSweptBlks = 0;

            if (doc != null)
            {
                foreach (var bl in BlockingHelper.GetBlockings(doc, false))
                {
                    if (bl != null)
                    {
                        int nFreeBlks = 0;
                        int nSweptOfBlocking = 0;
                        int nMappedBlks = 0;

                        BlockingHelper.CountBlockingVolumeTypes(bl, ref nMappedBlks, ref nSweptOfBlocking, ref nFreeBlks);
                        nSweptBlks += nSweptOfBlocking;
                    }
                }
            }

            var sweptBlockVal = new ScriptValidation(nSwept == nSweptBlks, "Swept Blocks Count", nSwept.ToString(), nSweptBlks.ToString());
            WriteValidation(sweptBlockVal, id);

            return sweptBlockVal;
        }

        /// <summary>
        /// Same document-wide sum, keeping only the mapped count of each blocking.
        /// </summary>
        public static IWritableValidation ValidateBlockingMappedBlocks(int nMapped, string id)
        {
            var doc = Window.Unwrap("window", Window.ActiveWindow).Document as OblaLio.Document;
            int nMappedBlks = 0;

            if (doc != null)
            {
                foreach (var bl in BlockingHelper.GetBlockings(doc, false))
                {
                    if (bl != null)
                    {
                        int nFreeBlks = 0;
                        int nSweptBlks = 0;
                        int nMappedOfBlocking = 0;

                        BlockingHelper.CountBlockingVolumeTypes(bl, ref nMappedOfBlocking, ref nSweptBlks, ref nFreeBlks);
                        nMappedBlks += nMappedOfBlocking;
                    }
                }
            }

            var mappedBlockVal = new ScriptValidation(nMapped == nMappedBlks, "Mapped Blocks Count", nMapped.ToString(), nMappedBlks.ToString());
            WriteValidation(mappedBlockVal, id);

            return mappedBlockVal;
        }

        /// <summary>
        /// Adds up mesh node counts over all blockings whose hexa blocking reports pre-mesh
        /// information. It then applies the same relative tolerance as ValidateBlocking.
        /// </summary>
        public static IWritableValidation ValidateBlockingCornerNodes(int nNodes, double tolerance, string id)
        {
            var doc = Window.Unwrap("window", Window.ActiveWindow).Document as OblaLio.Document;
            int nNodesInt = 0;

            if (doc != null)
            {
                foreach (var bl in BlockingHelper.GetBlockings(doc, false))
                {
                    if (bl != null)
                    {
                        var hexaBlocking = bl.GetHexaBlocking();
                        if (hexaBlocking != null&&hexaBlocking.GetPreMeshInfo())
                        {
                            nNodesInt += hexaBlocking.GetNumMeshNodes();
                        }
                    }
                }
            }

            var cornerNodeVal = new ScriptValidation((nNodes > 0) && (Math.Abs((nNodesInt - nNodes) / (float)nNodes) <= tolerance), "Corner Nodes Count", nNodes.ToString(), nNodesInt.ToString());
            WriteValidation(cornerNodeVal, id);

            return cornerNodeVal;
        }

        /// <summary>
        /// Adds up element counts over all blockings with pre-mesh information and applies the same
        /// relative tolerance.
        /// </summary>
        public static IWritableValidation ValidateBlockingMeshElements(int nElem, double tolerance, string id)
        {
            var doc = Window.Unwrap("window", Window.ActiveWindow).Document as OblaLio.Document;
            int nElemInt = 0;

            if (doc != null)
            {
                foreach (var bl in BlockingHelper.GetBlockings(doc, false))
                {
                    if (bl != null)
                    {
                        var hexaBlocking = bl.GetHexaBlocking();
                        if (hexaBlocking != null&&hexaBlocking.GetPreMeshInfo())
                        {
                            nElemInt += hexaBlocking.GetNumElements();
                        }
                    }
                }
            }

            var meshElemVal = new ScriptValidation((nElem > 0) && (Math.Abs((nElemInt - nElem) / (float)nElem) <= tolerance), "Mesh Element Count", nElem.ToString(), nElemInt.ToString());
            WriteValidation(meshElemVal, id);

            return meshElemVal;
        }

        /// <summary>
        /// Takes the lowest minimum element quality across all blockings with pre-mesh information.
        /// It passes when that value is within tolerance of quality or higher.
        /// </summary>
        public static IWritableValidation ValidateBlockingMeshQuality(double quality, double tolerance, string id)
        {
            var doc = Window.Unwrap("window", Window.ActiveWindow).Document as OblaLio.Document;
            double minQuality = double.MaxValue;

            if (doc != null)
            {
                foreach (var bl in BlockingHelper.GetBlockings(doc, false))
                {
                    if (bl != null)
                    {
                        var hexaBlocking = bl.GetHexaBlocking();
                        if (hexaBlocking != null&&hexaBlocking.GetPreMeshInfo())
                        {
                            if (hexaBlocking.GetMinElementQuality() < minQuality)
                            {
                                minQuality = hexaBlocking.GetMinElementQuality();
                            }
                        }
                    }
                }
            }

            var meshQualityVal = new ScriptValidation((Math.Abs(minQuality - quality) <= tolerance) || (minQuality >= quality), "Mesh Minimum Quality", quality.ToString(), minQuality.ToString());
            WriteValidation(meshQualityVal, id);

            return meshQualityVal;
        }

        /// <summary>
        /// Records a validation from a pass flag, a name and a description. The id is passed both
        /// as the record's last value and as its key.
        /// </summary>
        public static IWritableValidation WriteValidation(bool passed, string name, string description, string id)
        {
            ScriptValidation val = new ScriptValidation(passed, name, description, id);
            WriteValidation(val, id);
            return val;
        }

        /// <summary>
        /// Records a caller-computed result in which the expected and actual values are already
        /// strings.
        /// </summary>
        public static IWritableValidation PrintToXML(bool passed, string propertyName, string expected, string actual, string id)
        {
            ScriptValidation val = new ScriptValidation(passed, propertyName, expected, actual);
            WriteValidation(val, id);
            return val;
        }
        
        /// <summary>
        /// Every check in this class ends here. The result is always added to the testing manager
        /// first, so a failing check is still recorded before it throws.
        /// </summary>
        public static void WriteValidation(IWritableValidation valObj, string id)
        {
            OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptTestingManager.AddValidation(valObj, id);

            if(AbortOnError)
            {
                if (valObj.AnyFailures || valObj.AnyMismatches)
                    throw (new ValidationExecption(valObj));
            }
        }

        /// <summary>
        /// Absolute-tolerance comparison of two numbers, recorded under the fixed name "General
        /// Validation". For example, target 2.0, test 2.05 and Tolerance 0.1 pass.
        /// </summary>
        public static IWritableValidation ValidateGeneral(double targetValue, double testValue, string id, double Tolerance)
        {
            var val = new ScriptValidation((testValue >= targetValue - Tolerance) && (testValue <= targetValue + Tolerance),
                                            "General Validation", targetValue.ToString(), testValue.ToString());

            WriteValidation(val, id);
            return val;
        }

        /// <summary>
        /// Ordinal, case-sensitive string comparison. targetString must not be null because Equals
        /// is called on it.
        /// </summary>
        public static IWritableValidation ValidateGeneral(string targetString, string testString, string id)
        {
            var val = new ScriptValidation (targetString.Equals(testString), 
                                            "General Validation", targetString, testString);

            WriteValidation(val, id);
            return val;
        }

        /// <summary>
        /// Same inclusive absolute-tolerance comparison as ValidateGeneral, but under a
        /// caller-supplied property name.
        /// </summary>
        public static IWritableValidation ValidateDouble(double targetValue, double testValue, string propertyName, string id, double Tolerance)
        {
            var val = new ScriptValidation((testValue >= targetValue - Tolerance) && (testValue <= targetValue + Tolerance), 
                                            propertyName, targetValue.ToString(),testValue.ToString());
            
            WriteValidation(val, id);
            return val;
        }

        /// <summary>
        /// Ordinal string comparison under a caller-supplied property name; targetString must not
        /// be null.
        /// </summary>
        public static IWritableValidation ValidateString(string targetString, string testString, string propertyName, string id)
        {
            var val = new ScriptValidation(targetString.Equals(testString), 
                                            propertyName, targetString,testString);

            WriteValidation(val, id);
            return val;
        }

        /// <summary>
        /// Compares the evaluations in the selection with validation info recorded earlier in the
        /// script object, and returns the comparison results. If any selected evaluation is a
        /// section curve or a component, nothing is compared and null is returned.
        /// </summary>
        public static ValidationResults Validate(ISelection selection, OblaLio.Commands.ScriptObject.IScriptObject<OblaLio.Commands.ScriptObject.IValidationInfo> info)
        {
            if (!IncubatorOptions.ScriptValidationRunning)
            {
                SetIncubatorOption("ScriptValidationRunning", true);
            }

            // components and sketches are ignored
            if (!SelectionMethods.GetEvaluations(selection).Any(e => e is ISectionCurve || e is OblaLio.IComponent))
            {
                // Builds fresh validation info from the current evaluations and compares it with
                // the stored info; the detail message is always written to the trace output.
                var results = ValidationInfo.Compare(new ValidationInfo(SelectionMethods.GetEvaluations(selection), false), info.TypedUnwrap().Info);
                System.Diagnostics.Trace.WriteLine(results.GenerateScriptDetailMessage(info.Name));
                // Unlike WriteValidation, this path adds the results to the testing manager only
                // when the ScriptValidation option is on.
                if (IncubatorOptions.ScriptValidation)
                {
                    OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptTestingManager.AddValidation(results, info.Name);
                }
                if (AbortOnError)
                {
                    if (results.AnyFailures || results.AnyMismatches)
                    {
                        // Reports a brief error message to the active environment before throwing,
                        // so the user can see which named validation stopped the script.
                        OblaLio.UserInterface.Session.Current.ScriptingContext.ActiveEnvironment.ErrorMessage(results.GenerateBriefScriptErrorMessage(info.Name));
                        throw new ValidationExecption(results);
                    }
                }
                return results;
            }
            return null;
        }

        /// <summary>
        /// Adds a scenario description to the testing manager, only when the ScriptValidation
        /// option is on.
        /// </summary>
        public static void Scenario(string description)
        {
            if (IncubatorOptions.ScriptValidation)
            {
                OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptTestingManager.AddScenario(description);
            }
        }

        /// <summary>
        /// Always throws, carrying the message with the expected and actual text to the caller.
        /// </summary>
        public static void JournalValidation(string message, string expected, string actual)
        {
            throw new APIJournalValidationException(message, expected, actual);
        }

        public static void Assert(bool value, String message = null)
        {
        }
    }
}
