/*
 * Writes the current blocking as mesh files and exports them to other solver formats, and also
 * provides logging helpers and removal of blocking bodies from an assembly mesh. WriteIcemCFDMesh
 * can first attach body data to families, then picks which block materials to write, builds an
 * option bitmask and has the native icemHexaBlocking object write the unstructured file, with an
 * optional second pass for quadratic elements and optional external post-processing. WriteMesh
 * wraps a single path and calls WriteCombinedMesh, which asks command for the target extension,
 * executable and arguments, writes or combines an intermediate unstructured file, and then runs
 * the converter on it. Midside-node settings are applied before the quadratic checks, and each
 * long step checks interrupted() so a cancelled run can delete its partial output.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using System.Runtime.InteropServices;
using OblaLio.Modeler;
using OblaLio.Collections;
using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.Geometry;
using Melmedex.Common.Interop;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.VelmeLia;
using Melmedex.Common.Interop.IcemGateway;

namespace OblaLio.BlockModeler
{

    public partial class HexaBlocking : IHexaBlocking
    {
        /// <summary>
        /// Writes ICEM CFD blocking mesh file that can be imported into Mesher module. If activeBodies is not null then mesh 
        /// corresponding to only those bodies will be written out. Otherwise, mesh corresponding to all bodies that are 
        /// unsuppressed and have materials assigned to them.
        /// </summary>
        /// <param name="fileName">The name of the mesh file.</param>
        /// <param name="activeBodies">Mesh will be written out to file corresponding to bodies.
        /// If null mesh will be written for all unsuppressed bodies. If bodies list is empty, nothing is done.</param>
        /// <param name="transMat">4x4 matrix comprising a rotation matrix and a translation vector.</param>
        /// <param name="scaleFactor">Cumulative value to scale the mesh nodes and mesh edge length.</param>
        /// <param name="isForEngineeringTopology">true if the mesh is being recorded for blocking families</param>
        /// <param name="rootPart">Root part for looking up the model references. (PELRAVEX-2569)</param>
        /// <param name="onlyLinear">If true, writes only linear elements</param>
        /// <returns>True only if file was successfully saved.</returns>
        public bool WriteIcemCFDMesh(string fileName, ICollection<INominalBody> activeBodies = null,
                                        Matrix transMat = null, double scaleFactor = 1, bool isForEngineeringTopology = false,
                                        IPart rootPart = null, bool onlyLinear = false)
        {
            // The tracker is created with three steps, and the steps below are numbered 1 to 3; it
            // is disposed when the using block ends, including on the early returns.
            using (ProgressTrackerTask progressTracker = new ProgressTrackerTask(3))
            {
                // An old file is deleted first so that the File.Exists check after the native
                // write only sees a file produced by this call.
                if (File.Exists(fileName)) File.Delete(fileName);
                // An empty index collection is later passed to the native writer to mean all
                // materials, so the collection stays empty unless a lookup below fills it.
                IAnsUINTColl materialIndices = new AnsUINTColl();
                // Only a non-empty activeBodies fills the indices here; an empty collection
                // behaves like null and falls through to the unsuppressed-material lookup below.
                if (activeBodies != null && activeBodies.Count > 0)
                    GetActiveBlockMaterialsFromActiveBodies(activeBodies, ref materialIndices);
                // First write families if requested
                if (isForEngineeringTopology)
                {
                    // Working copy of the block materials without duplicates; an entry is removed
                    // once its body info has been copied, so each material copies to at most one
                    // family.
                    ICollection<IBlockMaterial> availableBlockMaterials = new List<IBlockMaterial>();
                    foreach(var bm in blockMaterialTable.BlockMaterials)
                    {
                        CollectionHelper.AddUnique(availableBlockMaterials, bm);
                    }
                    // Each body occurrence whose master body has a projection name in
                    // docProjTopoMap gets its identifiers, thickness and offset letter attached to
                    // the family named by that projection; bodies without a mapping, a body
                    // reference or a parent part reference are skipped.
                    foreach (INominalBody occurrence in ScmBlocking.Bodies)
                    {
                        INominalBody masterBody = Occurrence.GetMaster<INominalBody>(occurrence);
                        String proj;
                        if (docProjTopoMap.GetProjForDoc(masterBody, out proj))
                        {
                            BasicMoniker moniker = masterBody.Moniker as BasicMoniker;
                            var bodyRef = GetBodyReference(occurrence, rootPart);
                            if (bodyRef != null)
                            {
                                var partReference = modelManager.QueryHelper.GetParentPartReference(bodyRef);
                                if (partReference != null)
                                {
                                    // These defaults are what gets written for closed bodies and
                                    // for open bodies that are not midsurface bodies.
                                    char bodyOffsetType = '\0';
                                    double bodyThickness = 0;
                                    if (!(masterBody.Definition.RawFormTemplate.Body as IBodyWithFacesInternal).IsClosedBody)
                                    {
                                        INominalMidsurfaceBody nominalMidsurfaceBody = masterBody as INominalMidsurfaceBody;
                                        if (nominalMidsurfaceBody != null)
                                        {
                                            bodyThickness = nominalMidsurfaceBody.BodyThickness;
                                            var type = nominalMidsurfaceBody.BodyOffsetType;
                                            // Maps the offset enum to one letter; a value not
                                            // listed here leaves the '\0' default.
                                            switch (type)
                                            {
                                                case MidSurfaceOffsetType.Bottom:
                                                    bodyOffsetType = 'B';
                                                    break;
                                                case MidSurfaceOffsetType.Custom:
                                                    bodyOffsetType = 'C';
                                                    break;
                                                case MidSurfaceOffsetType.Mid:
                                                    bodyOffsetType = 'M';
                                                    break;
                                                case MidSurfaceOffsetType.Top:
                                                    bodyOffsetType = 'T';
                                                    break;
                                                case MidSurfaceOffsetType.Value:
                                                    bodyOffsetType = 'V';
                                                    break;
                                            }
                                        }
                                    }
                                    // The struct is filled and handed by ref to
                                    // SetFamilyWithBodyInfo, with the moniker version as the
                                    // identifier string.
                                    _sIcemHexaBodyInfo idata = new _sIcemHexaBodyInfo();
                                    idata.guidStr = moniker.Id.Version.ToString();
                                    idata.partRefId = partReference.Id;
                                    idata.bodyRefId = bodyRef.ReferenceId;
                                    idata.thickness = bodyThickness;


                                    idata.offsetType = bodyOffsetType;
                                    icemHexaBlocking.SetFamilyWithBodyInfo(proj, ref idata);
                                
                                    // PELRAVEX-3676 : for 2d if Family is newly created and is missing blockmaterial info due to PELRAVEX-3558, copy it from the corresponding block material index.
                                    if (BlockingDimension == 2 && UserSettings.Default.FileSettings.ExportProcessing.ImproveDataOnExport)
                                    {
                                        // GetProjIdent fills indx with the identifier found for
                                        // proj and leaves it at -1 when there is none, in which
                                        // case the block material step is skipped.
                                        int indx = -1;        // -1: not needed
                                        icemHexaBlocking.GetProjIdent(4, proj, ref indx);
                                        if (indx > -1) // With each blockMaterial there is a family
                                        {
                                            IBlockMaterial bm = null;
                                            // Only the first block material that contains this
                                            // occurrence is considered; if its HexaId already
                                            // equals indx the family already matches and nothing
                                            // is copied.
                                            foreach (IBlockMaterial bmat in availableBlockMaterials)
                                            {
                                                if (bmat.Bodies.Contains(occurrence))
                                                {
                                                    if (indx == bmat.HexaId)
                                                    {
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        _sIcemEntityName keyName;
                                                        keyName = new _sIcemEntityName();
                                                        int ind = -1;
                                                        // GetProjName fills keyName for the material's
                                                        // HexaId and reports its result through ind; any
                                                        // nonzero value ends the search without copying.
                                                        icemHexaBlocking.GetProjName(-1, bmat.HexaId, ref keyName, ref ind);
                                                        if (ind != 0)
                                                            break;

                                                        // The native name arrives as a fixed character
                                                        // buffer and is converted to a managed string before
                                                        // being searched.
                                                        String matName = CNameToString(keyName.val);
                                                        // For example "Steel_CREATED_MATERIAL_2" is cut to
                                                        // "Steel"; because endPos must be above zero, a name
                                                        // that starts with the marker stays unchanged.
                                                        var endPos = matName.LastIndexOf("_CREATED_MATERIAL_");
                                                        if (endPos > 0) matName = matName.Substring(0, endPos);

                                                        // ind is reused as the status of the copy; a nonzero
                                                        // value leaves bm null, so the material stays
                                                        // available for later occurrences.
                                                        icemHexaBlocking.CopyBodyInfoStringToNewMatFam(matName, proj, ref ind);
                                                        if (ind != 0)
                                                            break;
                                                        
                                                        bm = bmat;
                                                        break;
                                                    }
                                                }
                                            }

                                            // Removing the material that was used stops a later
                                            // occurrence from copying its body info into a second
                                            // family.
                                            if (bm != null)
                                            {
                                                availableBlockMaterials.Remove(bm);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Reached with an empty collection when activeBodies was null or empty, or when
                // the active bodies mapped to no materials.
                if (materialIndices.Count == 0)
                {
                    bool anyMaterialBeingUsed = false;
                    // Fills the indices of unsuppressed materials and sets the flag when any
                    // material is in use.
                    GetUnsuppressedBlockMaterials(ref materialIndices, ref anyMaterialBeingUsed);
                    if (!anyMaterialBeingUsed)
                    {
                        materialIndices.Clear();        // write everything
                    }
                    else if(anyMaterialBeingUsed && materialIndices.Count == 0) // Nothing needs doing
                    {
                        // Returns success without writing a file; the old file has already been
                        // deleted and any family body info set above is kept.
                        return true;
                    }
                }

                bool isForIGA = false;
                if (OblaLio.IncubatorOptions.BlockingForIGA)
                {
                    isForIGA = true;
                }
                bool doQuadratic = false;
                if (!onlyLinear)
                {
                    // Check if we need to write quadratic elements. If no edge on any body/sheetbody/block has midside nodes, then no need to write quadratic
                    // SCD doesn't require any special meshing here for quadratic.
                    ApplyMidsideNodesSettings(rootPart);    // PELRAVEX-1990
                    // ApplyMidsideNodesSettings runs first so these checks see the applied midside
                    // settings; any one of the three being true turns on the quadratic path.
                    if (HasBodiesWithQuadraticElements() || HasSheetBodiesWithQuadraticElements() || AnyBlockWithQuadraticElements())
                    {
                        doQuadratic = true;                 // We will first write linear.
                    }
                }
                int status = 0;
                progressTracker.Step(1, "Saving ICEM CFD Mesh...");
                // Bits 0x2 and 0x4 both follow isForEngineeringTopology, 0x40 follows the IGA
                // option, 0x20 needs a 2D engineering-topology export with ImproveDataOnExport,
                // 0x8 is always set, and 0x100 needs both the new-quadratic option and
                // doQuadratic; for example a 3D engineering-topology export, linear and without
                // IGA, gives 0x2|0x4|0x8 = 0xE.
                int _options = (isForEngineeringTopology ? 0x2 : 0) | (isForIGA ? 0x40 : 0) | (isForEngineeringTopology ? 0x4 : 0) |
                (isForEngineeringTopology && BlockingDimension == 2 && UserSettings.Default.FileSettings.ExportProcessing.ImproveDataOnExport ? 0x20 : 0) |
                0x8 | ((IncubatorOptions.BlockingNewQuadratic && doQuadratic) ? 0x100 : 0);

                // Reset before every write so a value from an earlier export is not reported for
                // this one.
                hasInvertedElements = false;
                // The transform goes to the native writer only on the linear path, and only when
                // the matrix is not identity or the scale is positive and not 1; for example
                // identity with scaleFactor 0.001 takes the first branch, while a scale of 0 or
                // below counts as no scaling.
                if (!doQuadratic && ((transMat != null && transMat != Matrix.Identity) || (scaleFactor > 0.0 && scaleFactor != 1.0)))
                    icemHexaBlocking.WriteUnstructMeshWithTrans(fileName, materialIndices, _options, (transMat ?? Matrix.Identity).ToDouble(), scaleFactor, ref status);
                else
                    icemHexaBlocking.WriteUnstructMeshWithTrans(fileName, materialIndices, _options, Matrix.Identity.ToDouble(), 1.0, ref status);

                // status is not inspected; success of the write is judged only by whether the file
                // now exists.
                if (!File.Exists(fileName))
                    return false;

                // A cancelled export removes the partial file and reports failure.
                if (interrupted())
                {
                    File.Delete(fileName);
                    return false;
                }

                // When 0x100 was set the native writer already produced the quadratic elements, so
                // this second pass runs only for the older quadratic path.
                if (doQuadratic && (_options & 0x100) == 0)        // Quadratic elements required. Apply this with trasformation, etc.
                {
                    progressTracker.Step(2, "Creating quadratic elements...");
                    // The original transMat and scaleFactor are passed here because the linear
                    // write above used identity and 1.0 whenever doQuadratic was true.
                    MixedOrderLinearQuadratic(fileName, transMat, scaleFactor, ref status);
                    if (!File.Exists(fileName))
                        return false;
                }

                // Each optional external tool runs only when its environment variable names an
                // existing file, and gets the document file with its native extension plus the
                // written mesh file as quoted arguments.
                string meshEditExe = Environment.GetEnvironmentVariable("SC_MESH_EDIT");
                String ext = FileName.GetNativeFileExtension();
                if (!string.IsNullOrEmpty(meshEditExe) && File.Exists(meshEditExe))
                {
                    progressTracker.Step(2, "Running external tool...");
                    Run(meshEditExe, "\"" + DocumentFileName(false) + ext + "\" \"" + fileName + "\"");
                }

                string meshExe = Environment.GetEnvironmentVariable("SC_ICEM_CFD");
                if (!string.IsNullOrEmpty(meshExe) && File.Exists(meshExe))
                {
                    progressTracker.Step(2, "Running ICEM CFD...");
                    // The path from SC_ICEM_CFD is passed as the batch script, followed by the
                    // same two file arguments as the edit tool.
                    Run("med_batch.exe", "-batch -script \"" + meshExe + "\" \"" + DocumentFileName(false) + ext + "\" \"" + fileName + "\"");
                }
                progressTracker.Step(3, "Done.");
            }
            // The outcome of the external tools is not checked, so true is returned once the mesh
            // file itself exists.
            return true;
        }


        public bool TransformIcemCFDDomain(string inFileName, string outFileName, Matrix transMat)
        {
            using (ProgressTrackerTask progressTracker = new ProgressTrackerTask(2))
            {
                int status = 0;
                progressTracker.Step(1, "Transforming ICEM CFD Mesh...");
                // A missing input file is treated as nothing to transform and reports success.
                if (!File.Exists(inFileName))
                    return true;

                icemHexaBlocking.TransformDomain(inFileName, outFileName, transMat.ToDouble(), ref status);
                if (status != 0 || !File.Exists(outFileName))
                    return false;

                if (interrupted())
                {
                    File.Delete(outFileName);
                    return false;
                }
                progressTracker.Step(2, "Done.");
            }
            return true;
        }
        /// <summary>
        /// Combines the existing mesh files into one output; paths that do not exist are skipped,
        /// the native call is made only when at least one remains, and the native status is not
        /// inspected.
        /// </summary>
        public bool WriteCombinedUnstructMesh(ICollection<string> meshFiles, string outputFile)
        {
            string list = "";
            int cnt = 0;
            foreach (string m in meshFiles)
            {
                if (!File.Exists(m)) continue;
                // Each path is wrapped in braces and followed by a space, e.g. "{a.uns} {b.uns} ",
                // and cnt must match the number of entries.
                list += "{" + m + "} ";
                cnt++;
            }
            if (cnt > 0)
            {
                int status = 0;
                icemHexaBlocking.WriteCombinedUnstructMesh(cnt, list, outputFile, ref status);
            }
            return true; // Probably should not return False
        }

        /// <summary>
        /// Returns the thickness of the first open body that is a midsurface body, in the order of
        /// ScmBlocking.Bodies, or -1 when there is none, which the callers treat as no thickness.
        /// </summary>
        double thickness()
        {
            foreach (INominalBody occurrence in ScmBlocking.Bodies)
            {
                INominalBody nominalBody = Occurrence.GetMaster<INominalBody>(occurrence);
                if (!(nominalBody.Definition.RawFormTemplate.Body as IBodyWithFacesInternal).IsClosedBody)
                {
                    INominalMidsurfaceBody nominalMidsurfaceBody = nominalBody as INominalMidsurfaceBody;
                    if (nominalMidsurfaceBody != null)
                        return nominalMidsurfaceBody.BodyThickness;
                }
            }
            return -1;
        }

        /// <summary>
        /// Sets the output extension, converter executable and argument string for a type string,
        /// where msh is the final output and uns the intermediate unstructured file; matching is
        /// case-sensitive, and an unknown type returns false with the ref values unchanged.
        /// </summary>
        bool command(string msh, string uns, string type, int is2D, double scale, ref string ext, ref string exe, ref string arg)
        {
            // Invariant culture keeps a period as the decimal separator in every locale, so 0.5 is
            // written as "0.5" and never "0,5".
            string scaleStr = scale.ToString(CultureInfo.InvariantCulture);
            bool isForIGA = false;
            if (OblaLio.IncubatorOptions.BlockingForIGA)
            {
                isForIGA = true;
            }
            if (type == "Fluent")
            {
                ext = ".msh";
                exe = "fluent6.exe";
                // Only a non-empty environment variable counts; it matters only when is2D is 2.
                bool polyflow = !String.IsNullOrEmpty(Environment.GetEnvironmentVariable("MELMEDEX_POLYFLOW_MSH"));
                arg = "-dom \"" + uns + "\" -bin \"" + msh + "\"";
                // The -sc switch, like the zone merge below, is left out whenever the IGA option
                // is on.
                if (!isForIGA)
                {
                    arg += " -sc";
                }
                if (UserSettings.Default.FileSettings.ExportProcessing.ImproveDataOnExport && !isForIGA)  // Merge zones
                {
                    arg += " -merge";
                    PrintToLog("Fluent export is merging zones.");
                }
                else
                {
                    PrintToLog("Fluent export is not merging zones.");
                }
                // is2D: 1 gives a 2D Fluent mesh. 2 gives either 2D Polyflow, when
                // MELMEDEX_POLYFLOW_MSH is set, or -tgrid.
                if (is2D == 1)
                    arg += " -dim2d";
                else
                    if (is2D == 2)
                        arg += polyflow ? " -dim2d -polyflow" : " -tgrid";

                // Here the scale is always written, once per axis, even when it is 1.
                arg += " -scale " + scaleStr + "," + scaleStr + "," + scaleStr;
                double[] basePoint = new double[3];
                double[] axis = { 0, 0, 1 };
                double angle = 0;
                // A nonzero return from GetPeriodicData means periodic data exists; an angle of 0
                // selects translational periodicity and any other angle rotational, and axis keeps
                // 0,0,1 unless the call overwrites it.
                if (GetPeriodicData(ref basePoint, ref axis, ref angle) != 0)
                {
                    string str = (angle == 0) ? "trans" : "rot";
                    // With base 0,0,0, axis 0,0,1 and angle 45 the appended text is -per "type rot
                    // base {0 0 0} axis {0 0 1} angle 45".
                    arg += " -per \"type " + str + " base {" + basePoint[0].ToString(CultureInfo.InvariantCulture) + " " + basePoint[1].ToString(CultureInfo.InvariantCulture) + " " + basePoint[2].ToString(CultureInfo.InvariantCulture) + "}";
                    arg += " axis {" + axis[0].ToString(CultureInfo.InvariantCulture) + " " + axis[1].ToString(CultureInfo.InvariantCulture) + " " + axis[2].ToString(CultureInfo.InvariantCulture) + "} angle " + angle.ToString(CultureInfo.InvariantCulture) + "\"";
                }
            }
            else
                if (type == "CGNS")
                {
                    ext = ".cgns";
                    exe = "cgns.exe";
                    // This branch ignores the scale parameter and always passes a scale of 1.
                    arg = "-unstr -wb -elist -auto_bc -scale 1 \"" + uns + "\" \"" + msh + "\"";
                }
                else
                    if (type == "MELMEDEX" || type == "Melmedex")
                    {
                        ext = ".inp";
                        // The default extension is replaced when the output path already ends in
                        // .dat or .cdb, compared case-insensitively, so the file keeps the
                        // requested format.
                        if (Path.GetExtension(msh).Equals(".dat", StringComparison.CurrentCultureIgnoreCase))
                            ext = ".dat";
                        else
                            if (Path.GetExtension(msh).Equals(".cdb", StringComparison.CurrentCultureIgnoreCase))
                                ext = ".cdb";
                        exe = "melmedex.exe";
                        arg = "-dom \"" + uns + "\" \"" + msh + "\"";
                        // -no_shell is appended only for 3D (is2D equal to 0); the scale is added
                        // only when it is neither 0 nor 1.
                        arg += " -sc -use_blocks -make_comp -no_bar -thickness 0" + (is2D != 0 ? "" : " -no_shell");
                        if (scale != 0 && scale != 1)
                            arg += " -scale " + scaleStr + "," + scaleStr + "," + scaleStr;
                    }
                    else
                        if (type == "LS-DYNA")
                        {
                            // A positive thickness writes "-thickness 1 -thickness_value t",
                            // otherwise "-thickness 0"; for example 2.5 gives " -sc -thickness 1
                            // -thickness_value 2.5".
                            double thick = thickness();
                            ext = ".k";
                            exe = "ls_dyna3d.exe";
                            arg = "-dom \"" + uns + "\" \"" + msh + "\"" + (is2D != 0 ? "" : " -ignore_shell");
                            arg += " -sc -thickness " + (thick > 0 ? "1 -thickness_value " + thick.ToString(CultureInfo.InvariantCulture) : "0");
                            if (scale != 0 && scale != 1)
                                arg += " -scale " + scaleStr + "," + scaleStr + "," + scaleStr;
                        }
                        else
                            if (type == "Abaqus")
                            {
                                double thick = thickness();
                                ext = ".inp";
                                exe = "abaqus.exe";
                                arg = "-dom \"" + uns + "\" \"" + msh + "\" -mesh_dump";  // mesh_dump is to write output of BC data to be read by PELRAVEX Add-in. PELRAVEX-3548
                                // The thickness switch is added only when an open midsurface body
                                // gives a positive value.
                                if (thick > 0)
                                {
                                    arg += " -thickness " + thick.ToString(CultureInfo.InvariantCulture);
                                }
                            }
                            else
                                if (type == "UNS")
                                {
                                    // For this type the intermediate file is the final output, so
                                    // no converter is run and the arguments stay empty.
                                    ext = ".uns";
                                    exe = "";
                                    arg = "";
                                }
                                else return false;
            return true;
        }

        /// <summary>
        /// Builds the conversion command first, then writes the intermediate file, by combining
        /// several inputs or by writing the current blocking when there is one input, and finally
        /// runs the converter and deletes the intermediate file.
        /// </summary>
        public bool WriteCombinedMesh(ICollection<string> meshFiles, string outputFile,
                                      string type, int is2D, double scale, ICollection<INominalBody> activeBodies = null)
        {
            // GetTempFileName creates an empty file, which is deleted at once so the later
            // existence check only passes if the native write creates it again.
            string tempUns = (type == "UNS") ? outputFile : Path.GetTempFileName();
            if (type != "UNS") File.Delete(tempUns);
            string ext = "", exe = "", arg = "";
            // An unknown type fails here, before anything is written.
            if (!command(outputFile, tempUns, type, is2D, scale, ref ext, ref exe, ref arg))
                return false;

            // Unlike WriteCombinedUnstructMesh, every path is listed, including paths that do not
            // exist.
            string fileList = "";
            foreach (string m in meshFiles)
            {
                fileList += "{" + m + "} ";
            }

            using (ProgressTrackerTask progressTracker = new ProgressTrackerTask(5))
            {
                progressTracker.Step(1, "Preparing " + type + "...");
                // With more than one entry the files are combined; with exactly one, the current
                // blocking is written and the entry itself is not read; with none nothing is
                // written, so for non-UNS types the existence check below fails.
                int cnt = meshFiles.Count;
                int status = 0;
                if (cnt > 1)
                {
                    icemHexaBlocking.WriteCombinedUnstructMesh(cnt, fileList, tempUns, ref status);
                }
                else
                    if (cnt == 1)
                    {
                        bool isForIGA = false;
                        if (type == "Fluent" && OblaLio.IncubatorOptions.BlockingForIGA)
                        {
                            isForIGA = true;
                        }
                        // The root part comes from scmBlkMaster.Parent because this method takes
                        // no rootPart argument; the midside settings must be applied before the
                        // quadratic checks on the next line.
                        IPart rootPart = Part.GetRootPartMaster(scmBlkMaster.Parent);
                        ApplyMidsideNodesSettings(rootPart);    // PELRAVEX-1990
                        // Quadratic output is never requested for the two types excluded on this
                        // line, whatever the bodies and blocks carry.
                        bool doQuadratic = (HasBodiesWithQuadraticElements() || HasSheetBodiesWithQuadraticElements() || AnyBlockWithQuadraticElements()) && type != "Fluent" && type != "LS-DYNA"; // We will first write linear.
                        // 0x8 is always set and 0x10 only for 2D with the first type; for example
                        // a 2D export of that type with IGA off and linear elements gives 0x8|0x10
                        // = 0x18.
                        int _options = 0x8 | (is2D != 0 && type == "Fluent" ? 0x10 : 0) | (isForIGA ? 0x40 : 0) | ((IncubatorOptions.BlockingNewQuadratic && doQuadratic) ? 0x100 : 0);
                        IAnsUINTColl materialIndices = new AnsUINTColl();
                        // For UNS the indices stay empty, so all materials are written; other
                        // types are restricted to the active bodies or the unsuppressed materials,
                        // and here an empty result is passed on as is.
                        if (type != "UNS")
                        {
                            if (activeBodies != null && activeBodies.Count > 0)
                                GetActiveBlockMaterialsFromActiveBodies(activeBodies, ref materialIndices);
                            else
                            {
                                bool anyMaterialBeingUsed = false;
                                GetUnsuppressedBlockMaterials(ref materialIndices, ref anyMaterialBeingUsed);
                                if (!anyMaterialBeingUsed)
                                {
                                    materialIndices.Clear();
                                }
                            }
                        }
                        // The write always uses identity and 1.0 because scaling is handed to the
                        // converter through its -scale arguments.
                        icemHexaBlocking.WriteUnstructMeshWithTrans(tempUns, materialIndices, _options, Matrix.Identity.ToDouble(), 1.0, ref status);

                        if ((_options & 0x100) == 0 && doQuadratic)        // Quadratic elements required. Apply this with trasformation, etc.
                        {
                            progressTracker.Step(3, "Creating quadratic elements...");
                            // Identity and 1.0 are passed here for the same reason, matching the
                            // untransformed linear file.
                            MixedOrderLinearQuadratic(tempUns, Matrix.Identity, 1.0, ref status);
                        }
                    }

                // As in WriteIcemCFDMesh, status is ignored and only the file's existence decides
                // success.
                if (!File.Exists(tempUns))
                    return false;

                if (interrupted())
                {
                    File.Delete(tempUns);
                    return false;
                }

                if (type != "UNS")
                {
                    progressTracker.Step(4, "Saving " + type + "...");
                    // arg was built earlier from the original path, so the stripped name is used
                    // only by the check below, which accepts the output with or without the
                    // extension.
                    if (Path.GetExtension(outputFile).Equals(ext, StringComparison.CurrentCultureIgnoreCase))
                        outputFile = Path.ChangeExtension(outputFile, null);

                    System.Diagnostics.Process proc = Run(exe, arg);
                    // The intermediate file is deleted before the result is judged, so it is
                    // removed whether or not conversion succeeded.
                    File.Delete(tempUns);
                    if ((!File.Exists(outputFile) && !File.Exists(outputFile + ext)) || proc.ExitCode != 0)
                        return false;
                }

                progressTracker.Step(5, "Done.");
            }
            return true;
        }

        /// <summary>
        /// Passes the output path as the only list entry; because a one-entry list makes
        /// WriteCombinedMesh write the current blocking, that entry's content is never read.
        /// </summary>
        public bool WriteMesh(string outputFile, string type, int is2D, double scale,
                              ICollection<INominalBody> activeBodies = null)
        {
            ICollection<string> list = new List<string>();
            list.Add(outputFile);
            return WriteCombinedMesh(list, outputFile, type, is2D, scale, activeBodies);
        }

        /// <summary>
        /// Set icem to print a log file
        /// </summary>
        /// <param name="createLog"></param>
        public void WriteLogFile(bool createLog)
        {
            // When enabled, the log is named after the document with .log appended; otherwise null
            // is passed to the native Log call.
            if (createLog)
            {
                string logFileName = DocumentFileName(false) + ".log";
                icemHexaBlocking.Log(logFileName);
            }
            else
                icemHexaBlocking.Log(null);
        }

        /// <summary>
        /// Print a line to the ICEM_CFD_PRINT_FILE
        /// Makes use of ICEM AIP module functions
        /// </summary>
        /// <param name="line">text to be printed</param>
        public void PrintToLog(string line)
        {
            icemHexaBlocking.PrintToLog(line);
        }

        /// <summary>
        /// Use PrintToLog() for ordinary log file. Track points write 
        /// to a separate $project.icetmp/track_point.txt file if enabled.
        /// This is for heavy logging that is unnecessary for most support cases.
        /// </summary>
        /// <param name="str">The message to be written out.</param>
        public void TrackPoint(string str)
        {
            icemHexaBlocking.SetTrackPoint(str);
        }

        /// <summary>
        /// Print line to temporary file in temp directory. This is for cases when 
        /// we do not have the document that's being edited open anymore, like 
        /// when exiting.
        /// </summary>
        /// <param name="line">Line to be printed.</param>
        public void PrintToTemp(string line, string name = "HexaBlocking.log")
        {
            // File.AppendText creates the file in the temp directory if it is missing and appends
            // to it otherwise, so lines from separate calls build up in one file.
            using (StreamWriter sw = File.AppendText(Path.Combine(Path.GetTempPath(), name)))
            {
                sw.WriteLine(line);
                sw.Close();
            }
        }

        /// <summary>
        /// Removes blocking assembly mesh from full assembly mesh.
        /// </summary>
        /// <param name="assemblyMesh">Assembly mesh sent from AIP.</param>
        /// <returns>Full assembly mesh minus blocking assembly mesh.</returns>
        public bool RemoveBlockingAssemblyMesh(IAssemblyMesh assemblyMesh, IPart rootPart)
        {
            // The scoped references are computed only when the field is null and then cached, so
            // later calls reuse them whatever rootPart they pass.
            if (ScopedBodyRefsByPartRef == null)
                ScopedBodyRefsByPartRef = GetScopedBodyRefsByPartRefs(rootPart, true, null); // PELRAVEX-2569

            // The set removes duplicate reference ids, which are cast to int for the native call.
            Set<int> bodyRefIds = new Set<int>();
            foreach (var kv in ScopedBodyRefsByPartRef)
            {
                foreach (var bodyRef in kv.Value)
                {
                    bodyRefIds.AddUnique((int)bodyRef.ReferenceId);
                }
            }

            int status = 0;
            if (!bodyRefIds.IsEmpty())
            {
                int nMember = bodyRefIds.Count;
                // The buffer size is the size of one id times the count, e.g. 3 ids of 4 bytes
                // each need 12 bytes.
                IntPtr intPtr = Marshal.AllocHGlobal(Marshal.SizeOf(bodyRefIds.GetFirstMember()) * nMember);
                try
                {
                    // The native call receives only a pointer and a count; the buffer is freed in
                    // finally, so the native side must not keep the pointer after it returns.
                    Marshal.Copy(bodyRefIds.ToArray(), 0, intPtr, nMember);
                    icemHexaBlocking.RemoveBodyMeshesFromAssemblyMesh(assemblyMesh, nMember, intPtr, ref status);
                }
                catch
                {
                    // Any exception during the copy or the native call is reported as failure.
                    status = 1;
                }
                finally
                {
                    Marshal.FreeHGlobal(intPtr);
                }
            }
            // With no scoped body references the native call is skipped, status stays 0 and the
            // method returns true.
            if (status != 0) return false;
            return true;
        }
    }
}
