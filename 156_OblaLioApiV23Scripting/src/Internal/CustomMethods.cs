using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using OblaLio.Api.V23.Geometry;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using Session = OblaLio.UserInterface.Session;
using Grid = OblaLio.Commands.Grid;
using Part = OblaLio.Api.V23.Part;
using System.IO;
using DesignBody = OblaLio.Api.V23.DesignBody;
using DesignFace = OblaLio.Api.V23.DesignFace;
using DesignMesh = OblaLio.Api.V23.DesignMesh;
using Point = OblaLio.Api.V23.Geometry.Point;
using Func3Callback = OblaLio.VoxelGrid.Func3Callback;
using Func1Callback = OblaLio.VolumetricOp.Func1Callback;

namespace OblaLio.Api.V23.Scripting.Internal
{
    using Task = OblaLio.Task;
    using Session = OblaLio.UserInterface.Session;
    public static partial class CustomMethods
    {
        /// <summary>
        /// Converts the mesh into CAD on the main thread and, only when conversion reports success,
        /// makes the source mesh body visible again.
        /// </summary>
        public static void CreateSegmentation(IDesignMesh designMesh, double fitTol, int showSurfacePatches, bool smoothCurves, double stitchTol)
        {
            ScriptHelper.ExecuteAllOnMainThread(new Task(() =>
            {
                var meshBody = DesignMeshGeneral.Unwrap("designMesh", designMesh);

                // True marks this as the first CAD-from-mesh run, unlike the testing variant
                // below, which passes false.
                const bool firstCADFromMesh = true;
                ICollection<IEvaluation> createdCADs;
                ICollection<Pair<BodyDisplay, System.Drawing.Color>> modifiedAppearances;
                // The two counts returned here are not used; the testing variant reads the same
                // outputs as quality statistics.
                int unused1;
                int unused2;
                List<IMesh> edgeMeshes = null;
                if (MeshBodyHelper.CreateCADFromMesh(meshBody, fitTol, stitchTol, showSurfacePatches, smoothCurves, firstCADFromMesh, convertSegmentationFaceBoundaryToEdge: true, transferGroups: true, out createdCADs, out modifiedAppearances, out unused1, out unused2, out edgeMeshes))
                {
                    AppearanceHelper.SetVisible(meshBody);
                }
            }));
        }

        /// <summary>
        /// For testing purposes only. Returns quality statistics in the out parameters.
        /// </summary>
        public static void CreateSegmentationForTesting(IDesignMesh designMesh, out int numBadQuads, out int numMissingBsplines)
        {
            // Out parameters must be assigned before return and cannot be used inside the lambda,
            // so they start at zero and are filled from locals afterwards.
            numBadQuads = 0;
            numMissingBsplines = 0;

            // These locals are captured by the lambda and receive the counts written by the
            // conversion.
            int nbq = 0;
            int nmbs = 0;

            ScriptHelper.ExecuteAllOnMainThread(new Task(() =>
            {
                var meshBody = DesignMeshGeneral.Unwrap("designMesh", designMesh);

                const bool firstCADFromMesh = false;
                // Both tolerances are passed as -1, the same marker value the
                // topology-optimisation calls below pass for a numeric argument.
                const double fitTol = -1.0;
                const double stitchTol = -1.0;
                const int showSurfacePatches = 0;
                const bool smoothCurves = true;
                const bool verifySurfaces = true;
                const bool includeEdgeMeshesInTree = true;
                ICollection<IEvaluation> createdCADs;
                ICollection<Pair<BodyDisplay, System.Drawing.Color>> modifiedAppearances;
                List<IMesh> edgeMeshes = null;
                // Here the verify and tree flags sit in the positions that the public method fills
                // with its named face-boundary and group arguments.
                if (MeshBodyHelper.CreateCADFromMesh(meshBody, fitTol, stitchTol, showSurfacePatches, smoothCurves, firstCADFromMesh, verifySurfaces, includeEdgeMeshesInTree, out createdCADs, out modifiedAppearances, out nbq, out nmbs, out edgeMeshes))
                {
                    AppearanceHelper.SetVisible(meshBody);
                }
            }));

            // Copied after the main-thread task has run. If conversion never sets them, they keep
            // the zero from the start.
            numBadQuads = nbq;
            numMissingBsplines = nmbs;
        }

        /// <summary>
        /// Load a file either as float values or convert to float values from int
        /// OBJ format is only supported for meshes.
        /// </summary>
        static internal float[] LoadFloatArray(string fileName)
        {
            // Stays null when an OBJ-style file yields no vertices or no triangle faces, so
            // callers must accept a null array.
            float[] floatArray = null;
            // ReadLines is lazy. Each foreach over it reopens the file, so the OBJ pass below
            // reads again from the first line.
            var lines = File.ReadLines(fileName);
            int lineCounter = 0;
            // Starts as true, so an empty file goes down the OBJ path and returns null instead of
            // being read as binary.
            bool isOBJ = true;
            foreach (var x in lines)
            {
                // A file counts as OBJ only if line one is exactly "#" and line two is exactly "#
                // Object file". Any other start switches to the binary reader.
                if (lineCounter == 0 && x != "#")
                {
                    isOBJ = false;
                    break;
                }
                if (lineCounter == 1 && x != "# Object file")
                {
                    isOBJ = false;
                    break;
                }
                // Only the first two lines are checked. Scanning stops once they pass.
                if (lineCounter == 2)
                {
                    break;
                }
                lineCounter++;
            }

            if (isOBJ)
            {
                List<Point3D> points = new List<Point3D>();
                List<int> faceVertexIndices = new List<int>();
                foreach (var x in lines)
                {
                    // Empty lines and comment lines are skipped. A line starting with a space
                    // still splits, with an empty first token, and matches nothing.
                    if (x != string.Empty && x[0] != '#')
                    {
                        var splitLine = x.Split(' ');
                        // Coordinates are multiplied by 0.001, so "v 1500 0 250" becomes (1.5, 0,
                        // 0.25). Lines with extra spacing or a fourth value are ignored.
                        if (splitLine[0] == "v" && splitLine.Length == 4) // vertex - points section in format of "v x y z" and we can assume x y and z are space seperated
                        {
                            // OBJ files use a dot as the decimal separator whatever the locale.
                            float xformatted = float.Parse(splitLine[1], System.Globalization.CultureInfo.InvariantCulture) * 0.001f;
                            float yformatted = float.Parse(splitLine[2], System.Globalization.CultureInfo.InvariantCulture) * 0.001f;
                            float zformatted = float.Parse(splitLine[3], System.Globalization.CultureInfo.InvariantCulture) * 0.001f;
                            points.Add(new Point3D(xformatted, yformatted, zformatted));
                        }
                        else if (splitLine[0] == "f" && splitLine.Length == 4) // faces - triangle section section in format of "f v1/v2/v3" and we can assume triangle points are space seperated
                        {
                            for (int i = 1; i < 4; ++i)
                            {
                                // Only the vertex index before the first slash is used, so "f
                                // 3/7/2 ..." and "f 3 ..." give the same corner.
                                var sl = splitLine[i].Split('/');
                                // OBJ indices start at 1, so "f 1 2 3" stores 0, 1, 2. Index 0 or
                                // a negative index would later fail on the points lookup.
                                faceVertexIndices.Add(int.Parse(sl[0]) - 1);
                            }
                        }
                    }
                }

                if (points.Count > 0 && faceVertexIndices.Count > 0)
                {
                    // Builds a triangle soup with three floats per corner, repeating shared
                    // vertices. For example, 2 triangles give 6 indices and 18 floats.
                    floatArray = new float[3 * faceVertexIndices.Count];
                    lineCounter = 0;
                    foreach (int i in faceVertexIndices)
                    {
                        var p = points[i];
                        floatArray[lineCounter++] = (float)p.X;
                        floatArray[lineCounter++] = (float)p.Y;
                        floatArray[lineCounter++] = (float)p.Z;
                    }
                }
            }
            else
            {
                // The binary layout is a 32-bit count followed by that many 32-bit floats. A short
                // file throws at end of stream, and a negative count throws on allocation.
                using (var bRR = new BinaryReader(File.Open(fileName, FileMode.Open, FileAccess.Read)))
                {
                    int size = bRR.ReadInt32();
                    floatArray = new float[size];
                    for (int i = 0; i < size; ++i)
                    {
                        floatArray[i] = bRR.ReadSingle();
                    }
                }
            }
            return floatArray;
        }

        /// <summary>
        /// Creates a CAD body of smooth mesh data. BC surfaces need to be precreated
        /// and present in the design.
        /// </summary>
        /// <param name="bcFaces">boundary condition faces</param>
        /// <param name="designMesh">design mesh</param>
        /// <returns>created CAD body</returns>
        public static IDesignBody CreateTopoOptCADBodyFromSmoothMesh(IList<IDesignFace> bcFaces, IDesignMesh designMesh)
        {
            IDesignBody designBody = null;
            ScriptHelper.ExecuteAllOnMainThread(new Task(() =>
            {
                // Each face is added as a key with a null value. Passing the same face twice makes
                // Dictionary.Add throw.
                Dictionary<IEvaluation, IEvaluation> replacementMap = new Dictionary<IEvaluation, IEvaluation>();

                OblaLio.IPart parent = null;
                foreach (var designface in bcFaces)
                {
                    OblaLio.INominalFace face = DesignFaceGeneral.Unwrap("designFace", designface);

                    // Unwrapped faces that come back null are skipped and do not count toward
                    // finding the parent.
                    if (face != null)
                    {
                        replacementMap.Add(face, null);

                        // Grab the parent part of one face
                        if (parent == null)
                        {
                            parent = face.Parent.Parent;
                        }
                    }
                }

                // remove the occurrence by getting the master part
                if (parent != null)
                {
                    parent = Occurrence.GetMaster(parent);
                }

                OblaLio.IMesh mesh = DesignMeshGeneral.Unwrap("designMesh", designMesh);

                // With no mesh, nothing is created and the method returns null.
                if (mesh != null)
                {
                    // Arbitrary fake number so that progress bar looks like there's progress
                    var tasks = 2;

                    using (var progress = new ProgressTrackerTask("Testing Live Back to CAD workflow", tasks, ProgressTrackerTask.Options.PopupNoDelay))
                    {
                        IEvaluation voxelCadBody = MeshBodyHelper.CreateCADFromSmoothMeshAndBCs(parent, progress, mesh, replacementMap);
                        // Only a nominal body is wrapped. Any other result returns null.
                        if (voxelCadBody is OblaLio.INominalBody)
                            designBody = DesignBodyGeneral.Wrap(voxelCadBody as OblaLio.INominalBody);
                    }
                }
            }));
            return designBody;
        }

        /// <summary>
        /// Creates a smooth mesh of voxel data. BC surfaces need to be precreated
        /// and present in the design.
        /// </summary>
        /// <param name="bcFaces">boundary condition faces</param>
        /// <param name="designMesh">design mesh</param>
        /// <returns>created design mesh</returns>
        public static IDesignMesh CreateTopoOptSmoothMeshFromMesh(IList<IDesignFace> bcFaces, IDesignMesh designMesh)
        {
            IDesignMesh returnDesignMesh = null;
            ScriptHelper.ExecuteAllOnMainThread(new Task(() =>
            {
                // Each boundary-condition face is mapped to the pair (-1, false). Duplicate faces
                // throw on Add.
                Dictionary<IEvaluation, Tuple<double, bool>> bcMap = new Dictionary<IEvaluation, Tuple<double, bool>>();

                OblaLio.IPart parent = null;
                foreach (var designface in bcFaces)
                {
                    OblaLio.INominalFace face = DesignFaceGeneral.Unwrap("designFace", designface);

                    if (face != null)
                    {
                        bcMap.Add(face, new Tuple<double, bool>(-1, false));
                        if (parent == null)
                        {
                            // Unlike the smooth-mesh CAD method, the parent is taken as the root
                            // part above the face's master, not the face's direct part.
                            parent = face.GetMaster().GetParent<OblaLio.IPart>().Parent.RootPart;
                        }
                    }
                }

                // remove the occurrence by getting the master part
                if (parent != null)
                {
                    parent = Occurrence.GetMaster(parent);
                }

                OblaLio.IMesh mesh = DesignMeshGeneral.Unwrap("designMesh", designMesh);

                if (mesh != null)
                {
                    // Arbitrary fake number so that progress bar looks like there's progress
                    var tasks = IncubatorOptions.UseOpenVDBForTopoOpt ? 19 : 2;

                    using (var progress = new ProgressTrackerTask("Testing Live Back to CAD workflow", tasks, ProgressTrackerTask.Options.PopupNoDelay))
                    {
                        List<IEvaluation> createdCADs = new List<IEvaluation>();
                        Dictionary<IEvaluation, IEvaluation> meshToMeshReplacementMap = new Dictionary<IEvaluation, IEvaluation>();
                        // The voxel array is null because the input is a mesh. The final false
                        // asks for a mesh result instead of a solid.
                        IEvaluation smoothVoxCad = MeshBodyHelper.CreateMeshFromApolloData(parent, progress, null, mesh, createdCADs, bcMap, meshToMeshReplacementMap, true, -1, false);
                        // The result is checked as a nominal body but cast to a mesh. If it is not
                        // also an IMesh, the as-cast returns null.
                        if (smoothVoxCad is OblaLio.INominalBody)
                            returnDesignMesh = DesignMeshGeneral.Wrap(smoothVoxCad as OblaLio.IMesh);
                    }
                }
            }));

            return returnDesignMesh;
        }

        /// <summary>
        /// Creates a CAD body of voxel data. BC surfaces need to be precreated
        /// and present in the design.
        /// </summary>
        /// <param name="bcFaces">boundary condition faces</param>
        /// <param name="designMesh">design mesh</param>
        /// <returns>created CAD body</returns>
        public static IDesignBody CreateTopoOptCADBodyFromMesh(IList<IDesignFace> bcFaces, IDesignMesh designMesh)
        {
            IDesignBody designBody = null;
            ScriptHelper.ExecuteAllOnMainThread(new Task(() =>
            {
                Dictionary<IEvaluation, Tuple<double, bool>> bcMap = new Dictionary<IEvaluation, Tuple<double, bool>>();

                OblaLio.IPart parent = null;
                foreach (var designface in bcFaces)
                {
                    OblaLio.INominalFace face = DesignFaceGeneral.Unwrap("designFace", designface);

                    if (face != null)
                    {
                        bcMap.Add(face, new Tuple<double, bool>(-1, false));
                        if (parent == null)
                        {
                            parent = face.GetMaster().GetParent<OblaLio.IPart>().Parent.RootPart;
                        }
                    }
                }

                // remove the occurrence by getting the master part
                if (parent != null)
                {
                    parent = Occurrence.GetMaster(parent);
                }

                OblaLio.IMesh mesh = DesignMeshGeneral.Unwrap("designMesh", designMesh);

                if (mesh != null)
                {
                    // Arbitrary fake number so that progress bar looks like there's progress
                    var tasks = IncubatorOptions.UseOpenVDBForTopoOpt ? 19 : 2;

                    using (var progress = new ProgressTrackerTask("Testing Live Back to CAD workflow", tasks, ProgressTrackerTask.Options.PopupNoDelay))
                    {
                        List<IEvaluation> createdCADs = new List<IEvaluation>();
                        Dictionary<IEvaluation, IEvaluation> meshToMeshReplacementMap = new Dictionary<IEvaluation, IEvaluation>();
                        // Same call as the smooth-mesh method, but the last argument is true, so a
                        // CAD body is requested.
                        IEvaluation voxelCadBody = MeshBodyHelper.CreateMeshFromApolloData(parent, progress, null, mesh, createdCADs, bcMap,
                            meshToMeshReplacementMap, true, -1, true);
                        if (voxelCadBody is OblaLio.INominalBody)
                            designBody = DesignBodyGeneral.Wrap(voxelCadBody as OblaLio.INominalBody);
                    }
                }
            }));
            return designBody;
        }

        /// <summary>
        /// Creates a CAD body of voxel data. BC surfaces need to be precreated
        /// and present in the design.
        /// </summary>
        /// <param name="bcFaces">boundary condition faces</param>
        /// <param name="designMesh">design mesh</param>
        /// <returns>created CAD body</returns>
        public static IDesignBody CreateTopoOptSubDivBodyFromMesh(IList<IDesignFace> bcFaces, IDesignMesh designMesh)
        {
            IDesignBody designBody = null;
            ScriptHelper.ExecuteAllOnMainThread(new Task(() =>
            {
                Dictionary<IEvaluation, Tuple<double, bool>> bcMap = new Dictionary<IEvaluation, Tuple<double, bool>>();

                OblaLio.IPart parent = null;
                foreach (var designface in bcFaces)
                {
                    OblaLio.INominalFace face = DesignFaceGeneral.Unwrap("designFace", designface);

                    if (face != null)
                    {
                        bcMap.Add(face, new Tuple<double, bool>(-1, false));
                        if (parent == null)
                        {
                            parent = face.GetMaster().GetParent<OblaLio.IPart>().Parent.RootPart;
                        }
                    }
                }

                // remove the occurrence by getting the master part
                if (parent != null)
                {
                    parent = Occurrence.GetMaster(parent);
                }

                OblaLio.IMesh mesh = DesignMeshGeneral.Unwrap("designMesh", designMesh);

                if (mesh != null)
                {
                    // Arbitrary fake number so that progress bar looks like there's progress
                    var tasks = IncubatorOptions.UseOpenVDBForTopoOpt ? 19 : 2;

                    using (var progress = new ProgressTrackerTask("Testing Live Back to SubD workflow", tasks, ProgressTrackerTask.Options.PopupNoDelay))
                    {
                        List<IEvaluation> createdCADs = new List<IEvaluation>();
                        Dictionary<IEvaluation, IEvaluation> meshToMeshReplacementMap = new Dictionary<IEvaluation, IEvaluation>();
                        // The two extra trailing arguments, null and true, choose the subdivision
                        // output instead of plain CAD.
                        IEvaluation voxelCadBody = MeshBodyHelper.CreateMeshFromApolloData(parent, progress, null, mesh, createdCADs, bcMap,
                            meshToMeshReplacementMap, true, -1, true, null, true);
                        if (voxelCadBody is OblaLio.INominalBody)
                            designBody = DesignBodyGeneral.Wrap(voxelCadBody as OblaLio.INominalBody);
                    }
                }
            }));
            return designBody;
        }

        /// <summary>
        /// Creates a CAD body from topo opt used Apollo generated data. BC surfaces need to be precreated
        /// and present in the design. The Apollo data is a subset of selected parts or all the parts in a design
        /// </summary>
        /// <param name="bcFaces">boundary condition faces</param>
        /// <param name="dataFileName">apollo output data file</param>
        /// <returns>created CAD body</returns>
        public static IDesignBody CreateTopoOptCADBodyFromData(IList<IDesignFace> bcFaces, string dataFileName)
        {
            IDesignBody designBody = null;
            ScriptHelper.ExecuteAllOnMainThread(new Task(() =>
            {
                Dictionary<IEvaluation, Tuple<double, bool>> bcMap = new Dictionary<IEvaluation, Tuple<double, bool>>();

                OblaLio.IPart parent = null;
                foreach (var designface in bcFaces)
                {
                    OblaLio.INominalFace face = DesignFaceGeneral.Unwrap("designFace", designface);

                    if (face != null)
                    {
                        bcMap.Add(face, new Tuple<double, bool>(-1, false));
                        if (parent == null)
                        {
                            // Parent is the face's direct part, with no occurrence-to-master step
                            // here, unlike the mesh-based methods.
                            parent = face.Parent.Parent;
                        }
                    }
                }

                // Reads either an OBJ triangle soup scaled by 0.001 or a raw binary float array.
                // The result may be null and is passed on as the voxel data.
                float[] voxels = LoadFloatArray(dataFileName);

                using (var progress = new ProgressTrackerTask("Testing Live Back to CAD workflow", 2, ProgressTrackerTask.Options.PopupNoDelay))
                {
                    List<IEvaluation> createdCADs = new List<IEvaluation>();
                    Dictionary<IEvaluation, IEvaluation> replaceMap = new Dictionary<IEvaluation, IEvaluation>();

                    // Voxel data replaces the mesh argument, which is null here.
                    IEvaluation voxelCadBody = MeshBodyHelper.CreateMeshFromApolloData(parent, progress, voxels, null, createdCADs, bcMap, replaceMap, true, -1, true);
                    if (voxelCadBody is OblaLio.INominalBody)
                        designBody = DesignBodyGeneral.Wrap(voxelCadBody as OblaLio.INominalBody);
                }
            }));

            return designBody;
        }

        /// <summary>
        /// Creates a CAD body from topo opt used Apollo generated data. BC surfaces need to be precreated
        /// and present in the design. The Apollo data is a subset of selected parts or all the parts in a design
        /// </summary>
        /// <param name="bcFaces">boundary condition faces</param>
        /// <param name="dataFileName">apollo output data file</param>
        /// <returns>created CAD body</returns>
        public static IDesignBody CreateTopoOptSubDBodyFromData(IList<IDesignFace> bcFaces, string dataFileName)
        {
            IDesignBody designBody = null;
            ScriptHelper.ExecuteAllOnMainThread(new Task(() =>
            {
                Dictionary<IEvaluation, Tuple<double, bool>> bcMap = new Dictionary<IEvaluation, Tuple<double, bool>>();

                OblaLio.IPart parent = null;
                foreach (var designface in bcFaces)
                {
                    OblaLio.INominalFace face = DesignFaceGeneral.Unwrap("designFace", designface);

                    if (face != null)
                    {
                        bcMap.Add(face, new Tuple<double, bool>(-1, false));
                        if (parent == null)
                        {
                            parent = face.Parent.Parent;
                        }
                    }
                }

                float[] voxels = LoadFloatArray(dataFileName);

                // Uses 20 progress steps, while the CAD-from-data variant uses 2.
                using (var progress = new ProgressTrackerTask("Testing Live Back to SubD workflow", 20, ProgressTrackerTask.Options.PopupNoDelay))
                {
                    List<IEvaluation> createdCADs = new List<IEvaluation>();
                    Dictionary<IEvaluation, IEvaluation> replaceMap = new Dictionary<IEvaluation, IEvaluation>();

                    IEvaluation voxelCadBody = MeshBodyHelper.CreateMeshFromApolloData(parent, progress, voxels, null, createdCADs, bcMap, replaceMap, true, -1, true, null, true);
                    if (voxelCadBody is OblaLio.INominalBody)
                        designBody = DesignBodyGeneral.Wrap(voxelCadBody as OblaLio.INominalBody);
                }
            }));

            return designBody;
        }

        /// <summary>
        /// Find singularities in the mesh
        /// </summary>
        /// <param name="designMesh">mesh to get singularities from</param>
        public static void GetSingularitiesFromMesh(IDesignMesh designMesh)
        {
            ScriptHelper.ExecuteAllOnMainThread(new Task(() =>
            {
                var meshBody = DesignMeshGeneral.Unwrap("designMesh", designMesh);

                // The mesh is made visible only when singularity extraction returns a non-null
                // result.
                if (MeshBodyHelper.GetFieldSingularities(meshBody) != null)
                {
                    AppearanceHelper.SetVisible(meshBody);
                }
            }));
        }

        /// <summary>
        /// Runs the B2C mechanical tool and creates a CAD body from an input mesh. 
        /// Does support feature assignment and faces are created on the resulting CAD.
        /// </summary>
        /// <param name="originalMesh">mesh to convert to CAD</param>
        /// <param name="originalCADs">CAD geometry to project resulting B-splines on.</param>
        /// <param name="numBadQuads">number of quads created that do not have associated surface geometry</param>
        /// <param name="numMissingBsplines">number of surfaces that expect but are missing B-spline curve geometry</param>
        public static bool B2CMechanical(IDesignMesh originalMesh, IList<IDesignBody> originalCADs, out int numBadQuads, out int numMissingBsplines)
        {
            // Stays false if the main-thread task fails before the conversion assigns it.
            bool success = false;
            numBadQuads = 0;
            numMissingBsplines = 0;

            int numBadQuadsLocal = 0;
            int numMissingBsplinesLocal = 0;

            ScriptHelper.ExecuteAllOnMainThread(new Task(() =>
            {
                var smoothMesh = DesignMeshGeneral.Unwrap("designMesh", originalMesh);

                List<OblaLio.INominalBody> nominalBodies = new List<OblaLio.INominalBody>();
                foreach (var cad in originalCADs)
                {
                    // Every input body is added, even when unwrapping gives null.
                    var nominalBody = DesignBodyGeneral.Unwrap("designBody", cad);
                    nominalBodies.Add(nominalBody);
                }

                // Arbitrary fake number since the processing code controls progressbar values.
                const int tasks = 4;
                using (var progress = new ProgressTrackerTask("Topology Optimization to CAD", tasks, ProgressTrackerTask.Options.PopupNoDelay))
                {
                    OblaLio.IMesh cadsFromMesh;
                    OblaLio.INominalBody createdFaceGeometryFromMesh;
                    ICollection<IEvaluation> createdCADs;
                    ICollection<Pair<BodyDisplay, System.Drawing.Color>> modifiedAppearances;

                    success = MeshBodyHelper.CreateCADFromMeshWithFaces(smoothMesh, nominalBodies, progress, out cadsFromMesh,
                        out createdFaceGeometryFromMesh, out createdCADs, out modifiedAppearances
                        , out numBadQuadsLocal, out numMissingBsplinesLocal, false);
                }
            }));

            numBadQuads = numBadQuadsLocal;
            numMissingBsplines = numMissingBsplinesLocal;
            return success;
        }

        /// <summary>
        /// Regularizes a mesh in an area of surface curvature. Maximum edge lengths can be specified in 
        /// different regions with optional bounding boxes. Additionally, mesh can be trimmed by the protection
        /// region so that only the area desired to be regularized will be the end result. The function returns
        /// the list of element selections that have been updated as a result and maintains their type.
        /// Also note that if the number of input selection types is greater than one,
        /// the tool needs to remove the group from resulting mesh for proper boundaries to be found. As a result,
        /// the group ids are maintained but selections are returned as the typed selections without groups.
        /// Any mesh integrity (broken overlaps triangles or components) and connectivity checking is not required
        /// and function can fail and/or selections can be returned as null. In such cases, users should use some
        /// heuristic (like parameter variation) to create a successful mesh modification.
        /// W@R: Regions need to not be overlapping for bounding boxes, enforced by code elsewhere.
        /// </summary>
        public static int[][] RemeshAndSelectProtectedRegions(IDesignMesh tagetMesh, IList<IDesignMesh> protectedRegions, double maxEdgeLength, double offset, bool undoOffsetAsPostOp = true, bool fixNonManifoldEdges = true, bool curvatureDepRemesh = true)
        {
            int[][] newSelections = null;
            Session.Current.ExecuteCommand("RegularizeMesh", new Task(() =>
            {
                // Convert to standalones including transform, keeping transform information
                var targetList = CollectionHelper.ToList(CollectionHelper.To<IDesignBody, DesignBody>(tagetMesh.GetAncestors<DesignBody>(new DocObjectFilter(DesignBody.MESH_BODY_IDENTIFIER))));
                var templateList = new List<IDesignBody>();               
                foreach (var protectedRegion in protectedRegions)
                {
                    // Only the first mesh-body ancestor of each region is used. A region with none
                    // throws here.
                    templateList.Add(CollectionHelper.ToList(CollectionHelper.To<IDesignBody, DesignBody>(protectedRegion.GetAncestors<DesignBody>(new DocObjectFilter(DesignBody.MESH_BODY_IDENTIFIER))))[0]);
                }

                // Call the command below which needs actual selections only for enabling the command. Pass
                // element selections typed as we execute. 
                IDesignFace[] meshFaces = Array.Empty<IDesignFace>();

                WorkPlane referencePlane = Window.ActiveWindow.Context.ActiveView.PlanXY;

                // The selection result is both the command's input and the place its output
                // selections are read from afterwards.
                SelectionResult selectionResult = new SelectionResult(targetList, templateList, referencePlane, meshFaces);             

                ((CommandContextHelper)Window.ActiveWindow.Context).ExecuteCommandWithResult("ApplyMeshTransform", selectionResult, new Task(() =>
                {
                    // Numbers are formatted with at least one and at most six decimals, so 0.5
                    // becomes "0.5", 2 becomes "2.0", and 0.1234567 becomes "0.123457". The
                    // culture sets the separator.
                    Window.ActiveWindow.ActiveContext.SetOption("MaxEdgeLength", maxEdgeLength.ToString("0.0#####"));
                    Window.ActiveWindow.ActiveContext.SetOption("CurvatureDependentRemeshing", curvatureDepRemesh.ToString());
                    Window.ActiveWindow.ActiveContext.SetOption("Offset", offset.ToString("0.0#####"));
                    Window.ActiveWindow.ActiveContext.SetOption("UndoOffsetAsPostOp", undoOffsetAsPostOp.ToString());
                    Window.ActiveWindow.ActiveContext.SetOption("FixNonManifoldEdges", fixNonManifoldEdges.ToString());
                }));

                // Only typed selections are needed along with any output selections returned.
                // If selection are of type other than modeler faces, vertices and edges they are returned
                //      without modification as of this version.
                var typedSelectionsModeler = new List<TypedSelection<IModelerFace, OblaLio.IFace>>();
                var typedSelectionsVertex = new List<TypedSelection<IMeshVertex, OblaLio.IMeshVertex>>();

                // Only typed face and typed vertex results are collected. Other result types are
                // left out of the returned arrays.
                int numSelections = SelectionHelper.GetSelectionResultCount(selectionResult);
                for (int i = 0; i < numSelections; i++)
                {
                    SelectionResultType type = SelectionHelper.GetSelectionResultType(selectionResult, i);
                    if (type == SelectionResultType.TypedModelerFace)
                    {
                        List<IModelerFace> objects;
                        List<int> groups;
                        SelectionHelper.GetSelectedTypedModelerFace(selectionResult, i, out objects, out groups);

                        // Convert the objects to the right type
                        List<OblaLio.IFace> output = new List<OblaLio.IFace>();
                        foreach (var obj in objects)
                        {
                            output.Add(IncubatorHelper.Unwrap<OblaLio.IFace>("IModelerFace", obj));
                        }
                        var typedSelection = new TypedSelection<IModelerFace, OblaLio.IFace>(output, groups);

                        typedSelectionsModeler.Add(typedSelection);
                    }
                    else if (type == SelectionResultType.TypedMeshVertex)
                    {
                        List<IMeshVertex> objects;
                        List<int> groups;
                        SelectionHelper.GetSelectedTypedMeshVertex(selectionResult, i, out objects, out groups);

                        // Convert the objects to the right type
                        List<OblaLio.IMeshVertex> output = new List<OblaLio.IMeshVertex>();
                        foreach (var obj in objects)
                        {
                            output.Add(IncubatorHelper.Unwrap<OblaLio.IMeshVertex>("IMeshVertex", obj));
                        }
                        var typedSelection = new TypedSelection<IMeshVertex, OblaLio.IMeshVertex>(output, groups);

                        typedSelectionsVertex.Add(typedSelection);
                    }
                }

                // Assign relevant values from the function call above.
                newSelections = null;
                // Returns null when the command produced no face or vertex selections.
                if (typedSelectionsVertex.Count > 0 || typedSelectionsModeler.Count > 0)
                {
                    // Rows hold all face selections first, then all vertex selections, in the
                    // order they were found.
                    newSelections = new int[typedSelectionsModeler.Count + typedSelectionsVertex.Count][];

                    // If there are faces as the original selection
                    for (int i = 0; i < typedSelectionsModeler.Count; i++)
                    {
                        var faces = typedSelectionsModeler[i].Selections;
                        List<int> allIndices = new List<int>();
                        foreach (var face in faces)
                        {
                            List<int> indices = (((INominalFace)face.Parent.Content.GetEvaluation()).Region as MeshRegion).GetSelectionFrom(face.GetEvaluation());
                            allIndices.AddRange(indices);
                        }
                        // Each row is a type code followed by the element indices. For example, a
                        // face selection covering elements 4 and 7 becomes {0, 4, 7}, and a vertex
                        // selection of 9 becomes {2, 9}.
                        newSelections[i] = new int[allIndices.Count + 1];
                        newSelections[i][0] = 0; // Element type for a face
                        allIndices.CopyTo(newSelections[i], 1);
                    }

                    for (int i = 0; i < typedSelectionsVertex.Count; i++)
                    {
                        var vertices = typedSelectionsVertex[i].Selections;
                        List<int> allIndices = new List<int>();
                        foreach (var vertex in vertices)
                        {
                            List<int> indices = ((IMeshBodyBase)vertex.Parent.Content.GetEvaluation()).Region.GetSelectionFrom(vertex.GetEvaluation());
                            allIndices.AddRange(indices);
                        }
                        newSelections[i + typedSelectionsModeler.Count] = new int[allIndices.Count + 1];
                        newSelections[i + typedSelectionsModeler.Count][0] = 2; // Element type for a vertex
                        allIndices.CopyTo(newSelections[i + typedSelectionsModeler.Count], 1);
                    }
                }
                // Closes the dialog opened by the transform command before the outer command ends.
                Window.ActiveWindow.CloseDialog();
            }));

            // Returning updated selections to the callee
            return newSelections;
        }

        public static IGrid MeshToGrid(IDesignMesh designMesh, float voxel, float widthint, float widthext, bool signedDF)
        {
            // The active root part is unwrapped outside the command, so the grid is created in
            // that part.
            IPart part = Window.ActiveWindow.ActiveContext.Root as IPart;
            OblaLio.IPart scPart = (OblaLio.IPart)PartGeneral.Unwrap("part", part);
            IGrid grid = null;

            // The as-cast gives null when the object is not a mesh.
            OblaLio.IMesh mesh = DocObjectGeneral.Unwrap("designMesh", designMesh) as OblaLio.IMesh;
            Session.Current.ExecuteCommand("MeshToGrid", new Task(() =>
            {
                using (var progress = new ProgressTrackerTask("MeshToGrid", 1, ProgressTrackerTask.Options.PopupNoDelay))
                {
                    // Inner and outer widths set the band kept around the surface. signedDF
                    // chooses a signed distance field.
                    grid = Grid.ToGrid(scPart, mesh, voxel, widthint, widthext, signedDF, progress);
                }
            }));
            return grid;
        }

        public static IGrid ImplicitFunToGrid(IPart part, Func<float, float, float, float> evaluator, bool distanceEvaluator, float background,
                                                   float voxel, float shellWidthInt, float shellWidthExt, IDesignMesh designMask, float maskWdithExt)
        {
            IGrid grid = null;
            Session.Current.ExecuteCommand("CreateImplicitSurface", new Task(() =>
            {
                using (var progress = new ProgressTrackerTask("ImplicitSurface", 1, ProgressTrackerTask.Options.PopupNoDelay))
                {
                    OblaLio.IMesh mask = DocObjectGeneral.Unwrap("designMask", designMask) as OblaLio.IMesh;
                    OblaLio.IPart scPart = DocObjectGeneral.Unwrap("part", part) as OblaLio.IPart;
                    // The Python function is wrapped so the grid code can call it for each sample
                    // point.
                    var callback = new Func3Callback(evaluator);
                    grid = Grid.ToImplicitGrid(scPart, callback, distanceEvaluator, background, voxel, shellWidthInt, shellWidthExt, mask, maskWdithExt, progress);
                }
            }));
            return grid;
        }

        /// <summary>
        /// Grid to Mesh conversion
        /// </summary>
        /// <param name="grid">Grid</param>
        /// <param name="iso">Iso value</param>
        /// <param name="mask">Grid mask</param>
        /// <param name="sharps">Sharp points mesh</param>
        /// <param name="reverse">reverse</param>
        /// <returns>SC mesh body</returns>
        public static OblaLio.IMesh GridToMesh(IGrid grid, float iso, IGrid mask, OblaLio.IMesh sharps, bool reverse)
        {
            OblaLio.IMesh mesh = null;
            Session.Current.ExecuteCommand("GridToMesh", new Task(() =>
            {
                using (var progress = new ProgressTrackerTask("GridToMesh", 1, ProgressTrackerTask.Options.PopupNoDelay))
                {
                    // Extracts the surface at the iso value. The mask and the sharp-points mesh
                    // are passed through as given.
                    mesh = Grid.ToMesh(grid, iso, mask, sharps, progress, reverse);
                }
            }));
            return mesh;
        }

        /// <summary>
        /// Perform grid math A = A U B
        /// </summary>
        /// <param name="gridA">gridA</param>
        /// <param name="gridB">gridB</param>
        public static void GridUnite(IGrid gridA, IGrid gridB)
        {
            Session.Current.ExecuteCommand("GridUnite", new Task(() =>
            {
                using (var progress = new ProgressTrackerTask("GridUnite", 1, ProgressTrackerTask.Options.PopupNoDelay))
                {
                    // Changes gridA in place. gridB is only read.
                    Grid.Boolean.Unite(gridA, gridB, progress);
                }
            }));
        }

        /// <summary>
        /// Perform grid math A = A - B
        /// </summary>
        /// <param name="gridA">gridA</param>
        /// <param name="gridB">gridB</param>
        public static void GridSubtract(IGrid gridA, IGrid gridB)
        {
            Session.Current.ExecuteCommand("GridSubtract", new Task(() =>
            {
                using (var progress = new ProgressTrackerTask("GridSubtract", 1, ProgressTrackerTask.Options.PopupNoDelay))
                {
                    // Changes gridA in place by removing gridB from it.
                    Grid.Boolean.Subtract(gridA, gridB, progress);
                }
            }));
        }

        /// <summary>
        /// Perform grid math A = A ∩ B
        /// </summary>
        /// <param name="gridA">gridA</param>
        /// <param name="gridB">gridB</param>
        public static void GridIntersect(IGrid gridA, IGrid gridB)
        {
            Session.Current.ExecuteCommand("GridIntersect", new Task(() =>
            {
                using (var progress = new ProgressTrackerTask("GridIntersect", 1, ProgressTrackerTask.Options.PopupNoDelay))
                {
                    // Changes gridA in place, keeping only the overlap with gridB.
                    Grid.Boolean.Intersect(gridA, gridB, progress);
                }
            }));
        }

        public static float GridApplyField(IGrid grid, [SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "Generated python code is unclear otherwise")] Point[] fieldPts, [SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "Generated python code is unclear otherwise")] float[] fieldValues, float minField, Func<float, float> fn)
        {
            // Density values at fieldPts.
            float result = default;
            Session.Current.ExecuteCommand("GridApplyField", new Task(() =>
            {
                using (var progress = new ProgressTrackerTask("GridApplyField", 1, ProgressTrackerTask.Options.PopupNoDelay))
                {
                    var callback = new Func1Callback(fn);
                    OblaLio.Geometry.Point3D[] points = CollectionHelper.ToArray<OblaLio.Geometry.Point3D>(Point.Unwrap("points", fieldPts));
                    // fieldValues is read by the index of fieldPts, so it must have at least as
                    // many entries as there are points.
                    var pointValues = new List<DensityPoint>(fieldPts.Length);
                    for (int i = 0; i < fieldPts.Length; ++i)
                    {
                        pointValues.Add(new DensityPoint(points[i], (double)fieldValues[i]));
                    }

                    // Returns the value computed by the grid code. If the command does not run, it
                    // stays at 0.
                    result = Grid.ApplyField(grid, pointValues, minField, callback, progress);
                }
            }));
            return result;
        }

        public static IGrid GridRead(string filename, IPart part)
        {
            IGrid grid = null;
            var scPart = DocObjectGeneral.Unwrap("part", part) as OblaLio.IPart;
            Session.Current.ExecuteCommand("GridRead", new Task(() =>
            {
                using (var progress = new ProgressTrackerTask("GridRead", 1, ProgressTrackerTask.Options.PopupNoDelay))
                {
                    // The grid is read into the given part. A part that does not unwrap is passed
                    // on as null.
                    grid = Grid.IO.Read(filename, scPart, progress);
                }
            }));

            return grid;
        }
    }
}
