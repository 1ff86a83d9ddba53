/*
 * Exposes mesh warping, morphing, density, gap, collision and import operations to scripts by
 * unwrapping the scripting wrappers into core bodies, meshes, faces and curves, calling helper
 * routines, and wrapping any resulting body or mesh back. Most methods do their work inside a
 * Task, handed either to ScriptHelper.ExecuteAllOnMainThread or to Session.Current.ExecuteCommand
 * under a named command. Some unwrap or check their arguments on the calling thread before
 * dispatching. Results leave each task through captured locals that the method reads only after
 * the dispatch call returns, so each method depends on the task having finished by then. The
 * methods share no state with one another.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.UserInterface;
using OblaLio.Api.V23.Unsupported.Internal;
using OblaLio.Geometry;
using OblaLio;
using static OblaLio.Morpher;
using OblaLio.Commands;
using OblaLio.Modeler;

namespace OblaLio.Api.V23.Scripting.Internal
{
    using Task = OblaLio.Task;
    using Session = OblaLio.UserInterface.Session;
    public static partial class CustomMethods
    {
        /// <summary>
        /// Computes the gap between a CAD body and a mesh body by unwrapping both on the main
        /// thread and passing them to MeshBodyHelper.BodyMeshGap.
        /// </summary>
        public static double SolidMeshGap(IDesignBody bodyCAD, IDesignMesh bodyMesh)
        {
            // -1.0 stays the result only if the task never reaches the helper call; otherwise the
            // helper's out value replaces it.
            double retVal = -1.0;

            bool statusOK = false;
            ScriptHelper.ExecuteAllOnMainThread(new Task(() =>
            {
                // Body
                INominalBody body = DesignBodyGeneral.Unwrap("designBody", bodyCAD);

                // Body Mesh
                IMesh mesh = DesignMeshGeneral.Unwrap("designMesh", bodyMesh);

                // The helper's bool result lands in statusOK, but the value handed back to the
                // caller is the out gap alone.
                statusOK = MeshBodyHelper.BodyMeshGap(body, mesh, out retVal);

            }));

            return retVal;
        }

        /// <summary>
        /// Get the gaps between the warped CAD body and the warped mesh.
        /// </summary>
        /// <param name="bodyCADO">The original CAD Body</param>
        /// <param name="bodyCADW">The deformed CAD Body</param>
        /// <param name="bodyMeshOriginal">The original mesh body</param>
        /// <param name="bodyMeshWarped">The deformed mesh body</param>
        /// <param name="fitTol">The forced fit tolerance</param>
        /// <param name="gapQ0">The lower gap, -1 if it could not be computed</param>
        /// <param name="gapQ1">The upper gap, -1 if it could not be computed</param>
        public static bool WarpMeshGaps(IDesignBody bodyCADO, IDesignBody bodyCADW, IDesignMesh bodyMeshOriginal, IDesignMesh bodyMeshWarped, 
            double fitTol, out double gapQ0, out double gapQ1)
        {
            // The gaps travel through the locals gap0 and gap1 because out parameters cannot be
            // captured by the lambda.
            bool statusOK = false;
            double gap0 = 0.0, gap1 = 0.0;
            // Both outputs start at -1 so a failed or unreached computation shows that documented
            // sentinel.
            gapQ0 = gapQ1 = -1.0;

            ScriptHelper.ExecuteAllOnMainThread(new Task(() =>
            {
                // Body
                INominalBody bodyO = DesignBodyGeneral.Unwrap("designBody", bodyCADO);

                // Body
                INominalBody bodyW = DesignBodyGeneral.Unwrap("designBody", bodyCADW);

                // Body Original Mesh
                IMesh meshO = DesignMeshGeneral.Unwrap("designMesh", bodyMeshOriginal);

                // Body Warped Mesh
                IMesh meshW = DesignMeshGeneral.Unwrap("designMesh", bodyMeshWarped);

                // The original and warped CAD bodies and meshes are passed in matching pairs,
                // together with the forced fit tolerance.
                statusOK = MeshBodyHelper.WarpMeshGaps(bodyO, bodyW, meshO, meshW, fitTol, out gap0, out gap1);
            }));

            // The helper's gaps are copied out only when it reports success. For example, a false
            // status with gap0 = 0.3 still leaves gapQ0 at -1.
            if (statusOK == true)
            {
                gapQ0 = gap0;
                gapQ1 = gap1;
            }

            return statusOK;
        }

        /// <summary>
        /// Thin forwarder; all argument handling happens in MelmedexMethods.WarpBodyByMeshNew.
        /// </summary>
        public static IList<IDesignBody> WarpBodyByMeshNew(IDesignBody originalCAD, IDesignMesh originalMesh, IDesignMesh deformedMesh,
            out IDictionary<IFace, IFace> faceMapOut, bool negateDeformation = false, double fitTol = -1.0)
        {
            return MelmedexMethods.WarpBodyByMeshNew(originalCAD, originalMesh, deformedMesh,
                out faceMapOut, negateDeformation, fitTol);
        }

        /// <summary>
        /// Attaches per-point density values in [0, 1] to a CAD body as lattice density data, all
        /// or nothing.
        /// </summary>
        public static bool AddDensityValuesToBody(IDesignBody designBody, global::OblaLio.Api.V23.Geometry.Point[] pts, double[] values)
        {
            bool success = false;

            // Rejects empty input and mismatched array lengths before any main-thread work. For
            // example, 3 points with 2 values returns false at once.
            if (pts.Length == 0 || pts.Length != values.Length)
                return success;

            ScriptHelper.ExecuteAllOnMainThread(new Task(() =>
            {
                // Success is assumed inside the task and cleared by the first out-of-range value.
                success = true;

                INominalBody body = DesignBodyGeneral.Unwrap("designBody", designBody);

                // Points are unwrapped to core Point3D values so that index i in ptsC matches
                // index i in values.
                Point3D[] ptsC = global::OblaLio.Api.V23.Geometry.Point.Unwrap("points", pts).ToArray();
                List<DensityPoint> listDP = new List<DensityPoint>(pts.Length);

                for (int i = 0; i < pts.Length; ++i)
                {
                    // Both bounds are inclusive, so 0.0 and 1.0 are accepted. A value like 1.5 or
                    // -0.1 stops the loop.
                    if (values[i] >= 0.0 && values[i] <= 1.0)
                        listDP.Add(new DensityPoint(ptsC[i], values[i]));
                    else
                    {
                        success = false;
                        // Breaking on the first bad value means the partially filled list is
                        // discarded.
                        break;
                    }
                }

                // The density data is created only when every value passed, so a single bad entry
                // attaches nothing.
                if (success == true)
                {
                    LatticeDensityData ldd = new LatticeDensityData(-1.0, -1.0, 0, listDP);
                    // The body is passed as IEvaluation; a plain C# as-cast gives null rather than
                    // throwing if the body is not one.
                    LatticeBodyAspect.Create(body as IEvaluation, ldd);
                }

            }));

            return success;
        }

        /// <summary>
        /// Mesh counterpart of AddDensityValuesToBody, with the same length checks and [0, 1] rule,
        /// attaching the data to the unwrapped mesh object.
        /// </summary>
        public static bool AddDensityValuesToMeshBody(IDesignMesh designMesh, global::OblaLio.Api.V23.Geometry.Point[] pts, double[] values)
        {
            bool success = false;

            if (pts.Length == 0 || pts.Length != values.Length)
                return success;

            ScriptHelper.ExecuteAllOnMainThread(new Task(() =>
            {
                success = true;

                // The mesh is unwrapped through DocObjectGeneral to an IEvaluation, which
                // LatticeBodyAspect.Create takes directly with no cast.
                IEvaluation body = DocObjectGeneral.Unwrap("designMesh", designMesh);

                Point3D[] ptsC = global::OblaLio.Api.V23.Geometry.Point.Unwrap("points", pts).ToArray();
                List<DensityPoint> listDP = new List<DensityPoint>(pts.Length);

                for (int i = 0; i < pts.Length; ++i)
                {
                    if (values[i] >= 0.0 && values[i] <= 1.0)
                        listDP.Add(new DensityPoint(ptsC[i], values[i]));
                    else
                    {
                        success = false;
                        break;
                    }
                }

                // As with the body variant, nothing is attached unless all values lie within [0,
                // 1].
                if (success == true)
                {
                    LatticeDensityData ldd = new LatticeDensityData(-1.0, -1.0, 0, listDP);
                    LatticeBodyAspect.Create(body, ldd);
                }

            }));

            return success;
        }

        /// <summary>
        /// Displays the density attributes of a CAD body by turning on the size-field visual
        /// breakpoint around a single GetDensityAttributes call.
        /// </summary>
        public static void ShowDensityValues(IDesignBody designBody)
        {
            ScriptHelper.ExecuteAllOnMainThread(new Task(() =>
            {
                // Body
                INominalBody body = DesignBodyGeneral.Unwrap("designBody", designBody);

                MeshBodyHelper.MeshShellOptions options = new MeshBodyHelper.MeshShellOptions(-1, -1, -1, 0, false, false, false, true);
                // The breakpoint is switched on immediately before the call and off immediately
                // after, so only this evaluation shows the size field.
                VisualBreakpoint.SetBreakpoint(VisualBreakpoint.MeshShellingShowSizeField, true);
                MeshBodyHelper.GetDensityAttributes(body, options);
                // Resetting the flag keeps later shelling operations from also displaying the size
                // field.
                VisualBreakpoint.SetBreakpoint(VisualBreakpoint.MeshShellingShowSizeField, false);
            }));
        }

        /// <summary>
        /// Mesh overload of ShowDensityValues; it unwraps the mesh as an IEvaluation and follows
        /// the same on-call-off breakpoint sequence.
        /// </summary>
        public static void ShowDensityValues(IDesignMesh designMesh)
        {
            ScriptHelper.ExecuteAllOnMainThread(new Task(() =>
            {
                // Body
                IEvaluation body = DocObjectGeneral.Unwrap("designMesh", designMesh);

                MeshBodyHelper.MeshShellOptions options = new MeshBodyHelper.MeshShellOptions(-1, -1, -1, 0, false, false, false, true);
                VisualBreakpoint.SetBreakpoint(VisualBreakpoint.MeshShellingShowSizeField, true);
                MeshBodyHelper.GetDensityAttributes(body, options);
                VisualBreakpoint.SetBreakpoint(VisualBreakpoint.MeshShellingShowSizeField, false);
            }));
        }

        /// <summary>
        /// Builds a virtual stent from two mesh topologies along a curve with the given radius, and
        /// reports whether a topology was produced.
        /// </summary>
        public static bool GenerateVirtualStent(IDesignMeshTopology inMp1, IDesignMeshTopology inMp2,
            IDesignCurve curve, double radius)
        {
            bool success = false;

            ScriptHelper.ExecuteAllOnMainThread(new Task(() =>
            {
                success = true;

                // The topologies are converted with as-casts, so an argument of another type
                // reaches the helper as null instead of raising a cast error.
                IMeshTopology outputMp = MeshBodyHelper.CreateVirtualStent(inMp1 as IMeshTopology, inMp2 as IMeshTopology,
                    ICurve.Unwrap("curve", curve as IdentifiableObject), radius);

                // This overwrites the earlier true, so the result depends only on whether the
                // helper returned a topology.
                success = outputMp != null;

            }));

            return success;
        }

        /// <summary>
        /// Returns the voxel-cut area of a mesh at the given voxel edge length and writes a ratio,
        /// optionally using a projection onto the XY plane.
        /// </summary>
        public static double CutVoxelArea(IDesignMesh designMesh, double voxelLength, out double ratio, bool useProjection = false)
        {
            double voxelArea = 0.0;
            ratio = 0.0;
            // localRatio carries the helper's out value out of the lambda, because the method's
            // own out parameter cannot be captured.
            double localRatio = 0.0;

            ScriptHelper.ExecuteAllOnMainThread(new Task(() =>
            {
                IMesh mesh = DesignMeshGeneral.Unwrap("designMesh", designMesh);

                // The projection path fixes the two axes to world X and Y and passes 0.0 as the
                // helper's remaining numeric argument.
                if (useProjection == true)
                {
                    Vector3D xaxis = new Vector3D(1.0, 0.0, 0.0);
                    Vector3D yaxis = new Vector3D(0.0, 1.0, 0.0);
                    try
                    {
                        voxelArea = MeshBodyHelper.CutVoxelAreaProj(mesh,
                                voxelLength, xaxis, yaxis, 0.0, out localRatio);
                    }
                    catch (Exception)
                    {
                        // Any exception from the helper is swallowed. The method then returns 0.0,
                        // and ratio gets whatever localRatio holds, starting from 0.0.
                        return;
                    }

                    // This return ends the task so the non-projection computation does not also
                    // run.
                    return;
                }

                try
                {
                    voxelArea = MeshBodyHelper.CutVoxelArea(mesh,
                        voxelLength, out localRatio);
                }
                catch (Exception)
                {
                    return;
                }

            }));

            // Copied after dispatch so that ratio reflects the value set on the main thread.
            ratio = localRatio;

            return voxelArea;
        }

        /// <summary>
        /// Runs MeshBodyHelper.CreateMeshWithSameTopology as the undoable command "Create Topo
        /// equivalent mesh" and returns the helper's bool.
        /// </summary>
        public static bool CreateMeshWithSameTopology(IDesignMesh originalMesh, IDesignMesh deformedMesh)
        {
            bool returnValue = false;
            Session.Current.ExecuteCommand("Create Topo equivalent mesh", new Task(() =>
            {
                returnValue = false;
                IMesh mesh1 = DesignMeshGeneral.Unwrap("originalMesh", originalMesh);
                IMesh mesh2 = DesignMeshGeneral.Unwrap("deformedMesh", deformedMesh);
                returnValue = MeshBodyHelper.CreateMeshWithSameTopology(mesh1, mesh2);
            }));

            return returnValue;
        }

        public static IDesignMesh AnimateMeshDisplacement(IDesignMesh originalMesh, IDesignMesh deformedMesh, double percentage)
        {
            IDesignMesh resultMesh = null;
            // Blends an original and a deformed mesh by percentage inside a "Create Mesh" command;
            // a null helper result yields a null return.
            Session.Current.ExecuteCommand("Create Mesh", new Task(() =>
            {
                IMesh mesh1 = DesignMeshGeneral.Unwrap("originalMesh", originalMesh);
                IMesh mesh2 = DesignMeshGeneral.Unwrap("deformedMesh", deformedMesh);
                IMesh mesh3 = MeshBodyHelper.AnimateMesh(mesh1, mesh2, percentage);
                if (mesh3 != null)
                    resultMesh = DesignMeshGeneral.Wrap(mesh3);
            }));

            return resultMesh;
        }

        /// <summary>
        /// Warps a mesh by displacement compensation, using the three deformation strings per axis,
        /// and returns the new mesh or null.
        /// </summary>
        public static IDesignMesh WarpMesh(IDesignMesh originalMesh, string deformedX, string deformedY, string deformedZ,
            double percentage, double epsilon = -1.0)
        {
            IDesignMesh resultMesh = null;
            ScriptHelper.ExecuteAllOnMainThread(new Task(() =>
            {
                // The command is issued from inside the main-thread task, so the "Warp Mesh"
                // command is created on the main thread.
                Session.Current.ExecuteCommand("Warp Mesh", new Task(() =>
                {
                    // The as IMesh cast gives null, not an exception, if the unwrapped object is
                    // not a mesh.
                    IMesh mesh = MeshBodyHelper.DisplacementCompensationMesh(DocObjectGeneral.Unwrap("designMesh", originalMesh) as IMesh,
                        deformedX, deformedY, deformedZ, percentage, epsilon);

                    if (mesh != null)
                        resultMesh = DesignMeshGeneral.Wrap(mesh);
                }));
            }));

            return resultMesh;
        }

        /// <summary>
        /// Warps arbitrary points through the mesh's warp and returns the moved points as core
        /// Point3D values.
        /// </summary>
        public static Point3D[] WarpPoints(IDesignMesh originalMesh, global::OblaLio.Api.V23.Geometry.Point[] thePts,
            double percentage, double epsilon = -1.0)
        {
            Point3D[] resultPoints = null;
            ScriptHelper.ExecuteAllOnMainThread(new Task(() =>
            {
                IMesh originalMesh1 = DesignMeshGeneral.Unwrap("originalMesh", originalMesh);
                Point3D[] pts = global::OblaLio.Api.V23.Geometry.Point.Unwrap("thePts", thePts).ToArray();
                // The helper takes epsilon before percentage, the reverse of this method's
                // parameter order.
                resultPoints = MeshBodyHelper.WarpPoints(originalMesh1, pts, epsilon, percentage);
            }));

            return resultPoints;
        }

        /// <summary>
        /// Reads two STL files and has ConnectedMesh.GetDisplacementsFromTwoStls write their point
        /// displacements to outputFile.
        /// </summary>
        public static bool CreateDisplacementFile(string firstSTL, string secondSTL, string outputFile)
        {
            Session.Current.ExecuteCommand("Attach Displacment", new Task(() =>
            {
                List<Point3D[]> first = null;
                List<Point3D[]> second = null;
                // Both files are read in the context of the active window's root part, so a part
                // must be open there.
                IPart part = Window.ActiveWindow.ActiveContext.Root as IPart;
                OblaLio.IPart thePart = PartGeneral.Unwrap("part", part);
                // Each reader uses the user's STL import-unit setting, so both files share one
                // unit interpretation.
                using (StlReader reader1 = StlReader.Create(firstSTL,
                       UserSettings.Default.ImportStlUnits, false))
                {
                    using (ProgressTrackerTask progressTrackerTask = new ProgressTrackerTask("Read first file", 1))
                    {
                        reader1.Read(progressTrackerTask, thePart.Context);
                        // Positions is captured once the read finishes; the using blocks then
                        // dispose the reader and its progress tracker.
                        first = reader1.Positions;
                    }
                }
                using (StlReader reader2 = StlReader.Create(secondSTL,
                       UserSettings.Default.ImportStlUnits, false))
                {
                    using (ProgressTrackerTask progressTrackerTask = new ProgressTrackerTask("Read second file", 1))
                    {
                        reader2.Read(progressTrackerTask, thePart.Context);
                        second = reader2.Positions;
                    }
                }

                // The two position lists are passed in file order, first then second.
                ConnectedMesh.GetDisplacementsFromTwoStls(first, second, outputFile);
            }));

            return true;
        }

        /// <summary>
        /// Morphs a mesh so the control faces follow a matrix transform while the fixed faces stay
        /// put, returning the new mesh or null.
        /// </summary>
        public static IDesignMesh MorphMesh(IDesignMesh originalMesh, ISelection fixedFaces,
            ISelection controlFaces, global::OblaLio.Api.V23.Geometry.Matrix transform, int interpolator)
        {
            IDesignMesh resultMesh = null;
            Session.Current.ExecuteCommand("MorphMesh", new Task(() =>
            {
                IMesh mesh1 = DesignMeshGeneral.Unwrap("originalMesh", originalMesh);
                List<IFace> list1 = global::OblaLio.Api.V23.Scripting.Selection.SelectionMethods.TryGetFaces(fixedFaces);
                List<IFace> list2 = global::OblaLio.Api.V23.Scripting.Selection.SelectionMethods.TryGetFaces(controlFaces);

                // Both selections must yield at least one face; otherwise a SpaceScriptException
                // aborts the command.
                if ((list1.Count == 0) || (list2.Count == 0))
                    throw new global::OblaLio.Api.V23.Scripting.Exceptions.SpaceScriptException("Must select a face on controlFaces and fixedFaces.");

                Matrix4x4 matTrans = WrapperHelper.RemoveWrapper(transform);

                // The int interpolator is cast straight to the Morpher.Interpolator enum, and a C#
                // enum cast accepts any int without a range check.
                IMesh mesh2 = MeshBodyHelper.ConformMeshToFaces(mesh1, list1, list2, (Morpher.Interpolator)interpolator, matTrans);

                if (mesh2 != null)
                    resultMesh = DesignMeshGeneral.Wrap(mesh2);
            }));

            return resultMesh;
        }

        /// <summary>
        /// Offset overload of MorphMesh; it enforces the same face checks but moves the control
        /// faces by a scalar offset instead of a transform.
        /// </summary>
        public static IDesignMesh MorphMesh(IDesignMesh originalMesh, ISelection fixedFaces, 
            ISelection controlFaces, double offset, int interpolator)
        {
            IDesignMesh resultMesh = null;
            Session.Current.ExecuteCommand("MorphMesh", new Task(() =>
            {
                IMesh mesh1 = DesignMeshGeneral.Unwrap("originalMesh", originalMesh);
                List<IFace> list1 = global::OblaLio.Api.V23.Scripting.Selection.SelectionMethods.TryGetFaces(fixedFaces);
                List<IFace> list2 = global::OblaLio.Api.V23.Scripting.Selection.SelectionMethods.TryGetFaces(controlFaces);

                if ((list1.Count == 0) || (list2.Count == 0))
                    throw new global::OblaLio.Api.V23.Scripting.Exceptions.SpaceScriptException("Must select a face on controlFaces and fixedFaces.");

                IMesh mesh2 = MeshBodyHelper.ConformMeshToFaces(mesh1, list1, list2, (Morpher.Interpolator)interpolator, offset);

                if (mesh2 != null)
                    resultMesh = DesignMeshGeneral.Wrap(mesh2);
            }));

            return resultMesh;
        }

        /// <summary>
        /// Morphs CAD faces by a transform through MorphCAD, then either previews the result or
        /// finalizes it into a new body.
        /// </summary>
        public static IList<IDesignBody> MorphMoveCAD(ISelection controlFaces, ISelection morphFaces, global::OblaLio.Api.V23.Geometry.Matrix transform, 
            int interpolator, int fixedBoundaryType, int meshQuality, double maxEdgeLength = -1.0,
            bool onlyMorph = false, int numRingsF = -1, int numRingsC = -1)
        {
            // The returned list holds at most one body and stays empty when onlyMorph is set.
            IList<IDesignBody> ret = new List<IDesignBody>();

            Session.Current.ExecuteCommand("MorphMoveCAD", new Task(() =>
            {
                // The progress range is 4 steps for preview only and 6 when finalizing, matching
                // the extra Finalize work.
                int maxProgress = onlyMorph ? 4 : 6;
                using (ProgressTrackerTask progress = new ProgressTrackerTask("Morphing", maxProgress, ProgressTrackerTask.Options.PopupNoDelay))
                {
                    // The control and morph selections are resolved to evaluations. Mesh quality,
                    // edge length, boundary type and ring counts pass through unchanged, and -1 is
                    // the default for the optional ones.
                    MorphCAD mc = new MorphCAD(progress, global::OblaLio.Api.V23.Scripting.Selection.SelectionMethods.TryGetEvaluations(controlFaces),
                        global::OblaLio.Api.V23.Scripting.Selection.SelectionMethods.TryGetEvaluations(morphFaces), meshQuality, maxEdgeLength,
                        fixedBoundaryType, numRingsF, numRingsC, (Morpher.Interpolator)interpolator);

                    // Move must run before Preview or Finalize, because those present or commit
                    // the already applied transform.
                    mc.Move(progress, WrapperHelper.RemoveWrapper(transform));

                    if (onlyMorph == true)
                    {
                        // Preview leaves the morph uncommitted, and the early return skips
                        // Finalize.
                        mc.Preview();
                        return;
                    }

                    // Finalize uses the same progress tracker and yields the single body that is
                    // wrapped and returned.
                    ret.Add(DesignBodyGeneral.Wrap(mc.Finalize(progress)));
                }
            }));

            return ret;
        }

        /// <summary>
        /// Pull counterpart of MorphMoveCAD that displaces the morph by a scalar offset; the step
        /// counts and preview or finalize branching are the same.
        /// </summary>
        public static IList<IDesignBody> MorphPullCAD(ISelection controlFaces, ISelection morphFaces, double offset,
            int interpolator, int fixedBoundaryType, int meshQuality, double maxEdgeLength = -1.0,
            bool onlyMorph = false, int numRingsF = -1, int numRingsC = -1)
        {
            IList<IDesignBody> ret = new List<IDesignBody>();

            Session.Current.ExecuteCommand("MorphPullCAD", new Task(() =>
            {
                int maxProgress = onlyMorph ? 4 : 6;

                using (ProgressTrackerTask progress = new ProgressTrackerTask("Morphing", maxProgress, ProgressTrackerTask.Options.PopupNoDelay))
                {                    
                    MorphCAD mc = new MorphCAD(progress, global::OblaLio.Api.V23.Scripting.Selection.SelectionMethods.TryGetEvaluations(controlFaces),
                        global::OblaLio.Api.V23.Scripting.Selection.SelectionMethods.TryGetEvaluations(morphFaces), meshQuality, maxEdgeLength,
                        fixedBoundaryType, numRingsF, numRingsC, (Morpher.Interpolator)interpolator);

                    // Pull takes the place of Move; it must likewise come before Preview or
                    // Finalize.
                    mc.Pull(progress, offset);

                    if (onlyMorph == true)
                    {
                        mc.Preview();
                        return;
                    }

                    ret.Add(DesignBodyGeneral.Wrap(mc.Finalize(progress)));
                }
            }));

            return ret;
        }
        
        /// <summary>
        /// Opens the marchers panel with the original mesh as base and the deformed mesh as a
        /// one-item sequence, each placed by its full world transform.
        /// </summary>
        public static void ShowCorrespondenceForMeshWarping(IDesignMesh originalMesh, IDesignMesh deformedMesh)
        {
            // Unwrapping and transform composition run on the calling thread; only the panel work
            // is sent to the main thread.
            IMesh originalTemp = DesignMeshGeneral.Unwrap("designMesh", originalMesh);
            IMesh deformedTemp = DesignMeshGeneral.Unwrap("designMesh", deformedMesh);

            // If either mesh fails to unwrap to a non-null value, nothing is shown.
            if((originalTemp != null) && (deformedTemp != null))
            {
                // The panel receives master meshes, so each transform must also include any
                // occurrence offset to place the master correctly.
                IMesh originalMasterMesh = OblaLio.Occurrence.GetMaster(originalTemp);
                IMesh deformedMasterMesh = OblaLio.Occurrence.GetMaster(deformedTemp);
                var originalTrans = originalMasterMesh.MasterTransform;
                var deformedTrans = deformedMasterMesh.MasterTransform;
                if (originalTemp is IMeshOcc)
                {
                    IMeshOcc temp = originalTemp as IMeshOcc;
                    // For an occurrence, the master transform is multiplied by
                    // TransformFromMaster. A plain mesh keeps its master transform alone.
                    originalTrans *= temp.TransformFromMaster;
                }

                if (deformedTemp is IMeshOcc)
                {
                    IMeshOcc temp = deformedTemp as IMeshOcc;
                    deformedTrans *= temp.TransformFromMaster;
                }

                ScriptHelper.ExecuteAllOnMainThread(new Task(() =>
                {
                    MarchersPanel panel = MarchersPanel.ShowPanel();
                    panel.ShowPreImage.SetBaseMesh(originalTrans.ToMatrix4x4(), originalMasterMesh, null,
            null, false);
                    panel.ShowPreImage.DeformedFileName = "Temporary Mesh";
                    // The sequence list and its name list each hold one entry, "Temporary Mesh",
                    // matching the deformed file name set just above.
                    panel.ShowPreImage.SetMeshSequence(deformedTrans.ToMatrix4x4(), new List<IMesh>() { deformedMasterMesh },
                        new List<string>() { "Temporary Mesh" });
                }));
            }            
        }

        /// <summary>
        /// Import Mesh from a .vtk file and return the IDesignMesh object
        /// </summary>
        /// <param name="vtkFileName">Path of the .vtk file</param>
        /// <returns>The imported mesh</returns>
        public static IDesignMesh ImportVTKFile(string vtkFileName)
        {
            IMesh mesh = null;
            Session.Current.ExecuteCommand("Import vtk file", new Task(() =>
            {
                // Duplicates are removed from the connected mesh before it becomes a scene mesh in
                // the active window's root part.
                ConnectedMesh connectedMesh = ConnectedMesh.ReadVtkFile(vtkFileName);
                connectedMesh.RemoveDuplicates();

                IPart part = Window.ActiveWindow.ActiveContext.Root as IPart;
                OblaLio.IPart thePart = PartGeneral.Unwrap("part", part);

                mesh = GraphicsSceneContext.CreateMesh(thePart, connectedMesh);
            }));

            // Wrapping happens after the command returns; mesh stays null if the task did not
            // assign it.
            return DesignMeshGeneral.Wrap(mesh);
        }

        /// <summary>
        /// Check if mesh bodies a and b are in collision with each other.
        /// </summary>
        /// <param name="designMeshA">Mesh to test 
        /// </param>
        /// <param name="designMeshB">Mesh to test 
        /// </param>
        /// <param name="tol">Tolerance value for collision.
        /// </param>
        /// <returns>The collision type.
        /// </returns>
        public static CollisionType ClashMeshes(IDesignMesh designMeshA, IDesignMesh designMeshB, double tol)
        {
            // Both meshes are unwrapped on the calling thread before any command runs.
            IMesh meshA = DesignMeshGeneral.Unwrap("designMesh", designMeshA);
            IMesh meshB = DesignMeshGeneral.Unwrap("designMesh", designMeshB);
            CollisionType collisionType = CollisionType.None;

            // If either mesh is null, no command runs and CollisionType.None is returned.
            if (meshA != null && meshB != null)
            {
                Session.Current.ExecuteCommand("Clash Meshes", new Task(() =>
                 {
                     // The helper's tolerance decides the collision type, which the method returns
                     // once the "Clash Meshes" command finishes.
                     collisionType = MeshBodyHelper.ClashMeshes(meshA, meshB, tol);
                 }));
            }

            return collisionType;
        }
    }
}
