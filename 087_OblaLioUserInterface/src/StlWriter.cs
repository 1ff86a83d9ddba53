/*
 * Exports faceted geometry to files along three paths. Write puts a mesh collection given to
 * Create into one binary STL. Save walks the view's render list and gets a facet writer for each
 * visible body and mesh from GraphicsSceneContext. It then writes them as one file per body, one
 * file per component, or one combined STL, MSH or OpenVDB output. SaveMeshPerFacetedBody writes
 * each mesh to its own MSH file with zones built from named selections. Facet writers receive this
 * instance, and the current output stream is exposed through the StreamWriter and BinaryWriter
 * properties, which are reassigned for every file. The counters are reset at the start of each
 * save and zeroed when it throws.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
  public class StlWriter
  : IDisposable
  {
    /// <summary>
    /// Current output stream. Each output file replaces it inside a using block, so after that
    /// block it refers to a closed writer until the next file is opened. Dispose closes whatever it
    /// last held.
    /// </summary>
    StreamWriter streamWriter;
    /// <summary>
    /// Wraps the current stream's BaseStream for binary STL. It is recreated for each binary file
    /// and is not disposed separately, so it is only usable while the stream it wraps is open.
    /// </summary>
    BinaryWriter binWriter;
    /// <summary>
    /// Set by Save from the user settings before any facet writer is requested, and exposed through
    /// TessellationInfo.
    /// </summary>
    TessellationInfo tessellationInfo;
    public StreamWriter StreamWriter
    {
      get { return streamWriter; }
    }
    public BinaryWriter BinaryWriter
    {
      get { return binWriter; }
    }

    GraphicsScene scene;
    string fileFullName;
    IAbstractView abstractView;
    ICollection<IMesh> meshes;
    /// <summary>
    /// Scale passed to every facet write. Save derives it from the chosen length unit, and
    /// SaveMeshPerFacetedBody fixes it at 1.0.
    /// </summary>
    double lengthFactor;
    Numeric.LengthType lengthType;
    FacetFormatType facetFormatType;

    /// <summary>
    /// Used for view-based exports through Save and SaveMeshPerFacetedBody. Meshes stays null here,
    /// so Write returns false on an instance built this way.
    /// </summary>
    public StlWriter(
      GraphicsScene scene,
      IAbstractView abstractView,
      Numeric.LengthType lengthType,
      string fileName,
      FacetFormatType facetFormatType)
    {
      this.scene = scene;
      this.abstractView = abstractView;
      this.fileFullName = fileName;
      this.lengthType = lengthType;
      this.facetFormatType = facetFormatType;
    }

    // Create a StlWriter that will write the specified meshes to a file
    StlWriter(string filename, ICollection<IMesh> meshes)
    {
      this.fileFullName = filename;
      this.meshes = meshes;
    }
    //================================================================================
    // Create a StlWriter that will write the specified meshes to a file
    //================================================================================
    public static StlWriter Create(string filename, ICollection<IMesh> meshes)
    {
      return new StlWriter(filename, meshes);
    }

    //================================================================================
    // Perform the write
    //================================================================================
    public bool Write()
    {
      // Only instances made by Create have a mesh collection. Without it nothing is written and no
      // file is opened.
      if (meshes == null)
        return false;

      // The using block disposes the writer on every exit, including the early false return below,
      // which also closes the stream under the BinaryWriter.
      using (streamWriter = new StreamWriter(fileFullName))
      {
        binWriter = new BinaryWriter(streamWriter.BaseStream);

        // Binary STL layout is an 80-byte header, a 32-bit facet count, then for each facet 12
        // little-endian floats (normal and three vertices) and a 16-bit attribute word, 50 bytes
        // in all.
        byte[] header = new byte[80];
        UpdateHeader(header, "OblaLio STL");

        // Sum the number of faces to write (needed for stl)
        int totalFacetCount = 0;
        // The count must precede all facets, so every mesh is resolved once here. If any mesh has
        // no connected mesh, the export stops before the header is written.
        foreach (IMesh mesh in meshes)
        {
          BodyDisplay cmDisplay = GraphicsSceneContext.GetMeshDisplay(mesh);
          ConnectedMesh cm = cmDisplay.ConnectedMesh;
          if (cm is null)
          {
            // Avoid having a corrupted STL file.
            return false;
          }
          // Each face is one triangle written in the second pass, so two meshes of 12 and 8 faces
          // give a header count of 20.
          totalFacetCount += cm.Faces.Count;
        }

        binWriter.Write(header);
        binWriter.Write(totalFacetCount);

        // The second pass resolves each display again and relies on it yielding the same connected
        // mesh as the counting pass, so the header count matches the facets written.
        foreach (IMesh mesh in meshes)
        {
          BodyDisplay cmDisplay = GraphicsSceneContext.GetMeshDisplay(mesh);
          ConnectedMesh cm = cmDisplay.ConnectedMesh;

          // Occurrence meshes use their transform from master combined with the master transform.
          // Plain meshes use the master transform alone.
          Matrix xForm = mesh.MasterTransform;
          IMeshOcc meshOcc = mesh as IMeshOcc;
          if (meshOcc != null)
            xForm = meshOcc.TransformFromMaster * xForm;

          // Visit all of the triangles in the mesh
          for (int iTriangle = 0; iTriangle < cm.Faces.Count; iTriangle++)
          {
            ConnectedMeshFace face = cm.Faces[iTriangle];

            // Transform normal and vertices
            Direction worldNormal = xForm * face.Normal;
            Point3D point0 = xForm * cm.Vertices[face.V0].Position;
            Point3D point1 = xForm * cm.Vertices[face.V1].Position;
            Point3D point2 = xForm * cm.Vertices[face.V2].Position;

            binWriter.Write((float)worldNormal.X);
            binWriter.Write((float)worldNormal.Y);
            binWriter.Write((float)worldNormal.Z);

            binWriter.Write((float)point0.X);
            binWriter.Write((float)point0.Y);
            binWriter.Write((float)point0.Z);

            binWriter.Write((float)point1.X);
            binWriter.Write((float)point1.Y);
            binWriter.Write((float)point1.Z);

            binWriter.Write((float)point2.X);
            binWriter.Write((float)point2.Y);
            binWriter.Write((float)point2.Z);

            // Attribute byte count, always written as zero.
            binWriter.Write((short)0);
          }
        }
      }

      return true;
    }

    public TessellationInfo TessellationInfo
    {
      get { return tessellationInfo; }
    }

    //================================================================================
    // Track the total number of facets written (needed for stl)
    //================================================================================
    int facetCount;
    public int FacetCount
    {
      get { return facetCount; }
    }

    //================================================================================
    // Track the total number of bodies written
    //================================================================================
    int bodyCount;
    public int BodyCnt
    {
      get { return bodyCount; }
    }

    //================================================================================
    // Track the total number of files written
    //================================================================================
    int fileCount;
    public int FileCnt
    {
      get { return fileCount; }
    }


    /// <summary>
    /// Exports the visible bodies and meshes of the view's render list according to the user's STL
    /// settings. Returns false only when nothing is visible. Otherwise it returns true, even when
    /// no facet writer was produced and so no file was written. On an exception the counters are
    /// zeroed and the exception is rethrown.
    /// </summary>
    public bool Save(Matrix projection)
    {
      bool didWrite = false;

      try
      {
        RenderListBuildData buildData = new RenderListBuildData(abstractView, scene.HostWindow);
        RenderList renderList = abstractView.GetRenderList(buildData);

        if (renderList.visibleBodyItems.Length + renderList.visibleMeshItems.Length > 0)
        {
          var stlSettings = UserSettings.Default.FileSettings.Stl;
          // System-graphics mode reuses the display tessellation quality and threading. Otherwise
          // the STL-specific deviation, angle, aspect ratio and maximum edge length define the
          // facets.
          if (stlSettings.UseSystemGraphics)
          {
            tessellationInfo = new TessellationInfo(UserSettings.Default.TessellationQuality, UserSettings.Default.MultiThreadedFaceting);
          }
          else
          {
            tessellationInfo = new TessellationInfo(stlSettings.Deviation, stlSettings.Angle, stlSettings.AspectRatio, stlSettings.MaxEdgeLength);
          }
          // We must be sure that we get single and double facets
          // because our drawing code uses single facets and we need
          // to match exactly to properly display selection
          tessellationInfo.NeedDegenerateTriangles = false;

          // The override replaces the unit given to the constructor for the rest of this
          // instance's life, including the unit tag written into the combined STL.
          if (stlSettings.OverrideUnits)
            lengthType = stlSettings.NewUnits;

          // Factor handed to every facet writer, derived from the unit chosen above.
          lengthFactor = Numeric.UnitsHelper.GetModelerLengthFactor(lengthType);

          // Facet writers held back for a combined file. They are cleared after each component
          // file in FilePerComponent mode, or kept until the single file at the end.
          List<IFacetsStlWriter> facetsStlWriter = new List<IFacetsStlWriter>();

          string fileNameWithoutExt = null;
          string fileExt = null;
          string fileDir = null;
          // In SingleFile mode these stay null. The numbered names built from them are still
          // passed on but are ignored, because WriteFacets opens filePath only when writing one
          // file per body.
          if (stlSettings.OutputOption != StlOutputOption.SingleFile)
          {
            fileNameWithoutExt = Path.GetFileNameWithoutExtension(fileFullName);
            fileExt = Path.GetExtension(fileFullName);
            fileDir = Path.GetDirectoryName(fileFullName);
          }

          // One 80-byte buffer reused for every binary file. UpdateHeader rewrites all 80 bytes
          // each time, so no text from a previous file survives.
          byte[] header = new byte[80];
          this.facetCount = 0;
          this.bodyCount = 0;
          this.fileCount = 0;
          // Facets gathered since the last combined write. This value becomes the count in a
          // component or single-file header.
          int currentFacetCount = 0;
          // Number of component files written so far, used to number the next one.
          int bodyFileCount = 0;
          bool isBinary = stlSettings.IsBinary;
          bool unitsChanged = false;

          foreach (RenderPartItem partItem in renderList.parts)
          {
            foreach (RenderBodyItem subItem in partItem.bodies)
            {
              if (subItem.IsVisible)
              {
                INominalBody nominalBody = subItem.master.nominalBody;
                Matrix xform = subItem.item.Transform;

                bool transformed = false;
                // SCE tool is better at new graphics where it check all the transform
                // are still available. So we need to manipulate the nominal the same way that our
                // native code would have done.
                if(nominalBody != null && xform.Determinant < 0)
                {
                  nominalBody.Transform(xform);
                  subItem.actualBodyDisplay.Validate();
                  xform = Matrix.Identity;
                  unitsChanged = true;
                  transformed = true;
                }

                try
                {
                // A null writer means the item is skipped entirely and is not counted as a body.
                IFacetsStlWriter fsw = GraphicsSceneContext.GetFacetsStlWriter(this, subItem, nominalBody, xform);

                if (fsw != null)
                {
                  string fileName;
                  // The first body keeps the requested path and later ones get bodyCount plus one
                  // in parentheses. For example, with bodyCount 2, C:\out\part.stl becomes
                  // C:\out\part(3).stl.
                  if (bodyCount > 0)
                    fileName = String.Format("{0}\\{1}({2}){3}", fileDir, fileNameWithoutExt, (bodyCount + 1), fileExt);
                  else
                    fileName = fileFullName;

                  WriteFacets(subItem, fsw, facetsStlWriter, fileName, header, stlSettings.OutputOption == StlOutputOption.FilePerBody, isBinary, ref currentFacetCount);
                }
                }
                finally
                {
                // This undoes the in-place mirror transform so the scene is left as it was found,
                // also when the write above throws.
                if (transformed)
                {
                  // The inverse is taken from the item's transform rather than from xform, because
                  // xform was reset to identity above.
                  nominalBody.Transform(subItem.item.Transform.Inverse);
                  subItem.actualBodyDisplay.Validate();
                }
                }
              }
            }
            // Checked once per part after its bodies. The flag is never cleared, so once any
            // mirrored body is seen, the displays are purged after this part and every later part.
            if (unitsChanged)
            {
              GraphicsSceneContext.PurgeBodyDisplays();
            }

            // Mesh items take the same path as bodies but keep their own transform, with no mirror
            // handling.
            if (partItem.meshes != null)
            {
              foreach (RenderBodyItem item in partItem.meshes)
              {
                if (item.IsVisible)
                {
                  IMesh subMesh = item.master.mesh;
                  IFacetsStlWriter fsw = GraphicsSceneContext.GetFacetsStlWriter(this, item, subMesh, item.item.Transform);
                  if (fsw != null)
                  {
                    string fileName;
                    if (bodyCount > 0)
                      fileName = String.Format("{0}\\{1}({2}){3}", fileDir, fileNameWithoutExt, (bodyCount + 1), fileExt);
                    else
                      fileName = fileFullName;

                    WriteFacets(item, fsw, facetsStlWriter, fileName, header, stlSettings.OutputOption == StlOutputOption.FilePerBody, isBinary, ref currentFacetCount);
                  }
                }
              }
            }

            // Component mode writes one file per part from the writers gathered for its bodies and
            // meshes. A part with no facets writes no file and does not advance the numbering.
            if (stlSettings.OutputOption == StlOutputOption.FilePerComponent)
            {
              if (currentFacetCount > 0)
              {
                // Write to a file
                string partFilePath;
                if (bodyFileCount > 0 )
                  partFilePath = string.Format("{0}\\{1}({2}){3}", fileDir, fileNameWithoutExt, (bodyFileCount + 1), fileExt);
                else
                  partFilePath = fileFullName;

                // Binary files carry the component name in the header and the part's summed facet
                // count. Text files wrap all of the part's bodies in one solid block.
                using (streamWriter = new StreamWriter(partFilePath))
                {
                  string partName;
                  // Default for part name fails, so use an empty string
                  if (!TryGetComponentName(partItem, out partName))
                  {
                    partName = string.Empty;
                  }

                  if (stlSettings.IsBinary)
                  {
                    binWriter = new BinaryWriter(streamWriter.BaseStream);

                    UpdateHeader(header, partName);
                    binWriter.Write(header);

                    binWriter.Write(currentFacetCount);
                  }
                  else
                  {
                    streamWriter.WriteLine(String.Format(CultureInfo.InvariantCulture, "solid \"{0}\"", partName));
                  }

                  foreach (IFacetsStlWriter fsw in facetsStlWriter)
                  {
                    fsw.Write(lengthFactor);
                  }

                  if (!stlSettings.IsBinary)
                  {
                    streamWriter.WriteLine("endsolid");
                  }

                  streamWriter.Close();
                  fileCount++;
                }

                // Reset so the next part starts with an empty batch. Otherwise this part's writers
                // would be written again with the next part or in the final combined write.
                currentFacetCount = 0;
                facetsStlWriter.Clear();
                bodyFileCount++;
              }
            }
          }
          // Pending writers with facets reach this point only in SingleFile mode, since per-body
          // mode never queues them and component mode flushes every part that has facets.
          if (facetsStlWriter.Count > 0 && currentFacetCount > 0)
          {
            // The format comes from the constructor. STL goes into one file carrying the unit tag,
            // while for MSH and OpenVDB each facet writer writes its own output from the base
            // path.
            switch (facetFormatType)
            {
              case FacetFormatType.STL:
                using (streamWriter = new StreamWriter(fileFullName))
                {
                  IDocument document = scene.Document;
                  string docName = DocManager.Instance.GetDocumentName(document);
                  // The unit tag is appended to every solid name and to the binary header, so the
                  // export unit is recorded in the file.
                  string scDataTag = String.Format(CultureInfo.InvariantCulture, "<stl unit={0}>", Convert.ToString(lengthType, CultureInfo.InvariantCulture));
                  bool exportObjectNames = UserSettings.Default.FileSettings.ExportProcessing.ExportObjectNames;
                  if (stlSettings.IsBinary)
                  {
                    binWriter = new BinaryWriter(streamWriter.BaseStream);
                    // The header is the document name plus the tag when object names are exported,
                    // otherwise the tag alone. UpdateHeader quotes it and cuts it at 80 bytes.
                    string totalHeader = exportObjectNames ? docName + scDataTag : scDataTag;
                    UpdateHeader(header, totalHeader);
                    binWriter.Write(header);

                    binWriter.Write(currentFacetCount);
                  }
                  // In text mode each writer gets its own solid block. It is named by the writer's
                  // name, by the document name when that is empty, or left unnamed when object
                  // names are off.
                  foreach (IFacetsStlWriter fsw in facetsStlWriter)
                  {
                    if (!stlSettings.IsBinary)
                    {
                      string objName = "";
                      if (exportObjectNames)
                      {
                        objName = string.IsNullOrEmpty(fsw.Name) ? docName : fsw.Name;
                      }
                      streamWriter.WriteLine(String.Format(CultureInfo.InvariantCulture, "solid \"{0}{1}\"", objName, scDataTag));
                    }
                    fsw.Write(lengthFactor);
                    if (!stlSettings.IsBinary)
                    {
                      streamWriter.WriteLine("endsolid");
                    }
                  }
                  streamWriter.Close();
                  fileCount++;
                }
                break;
              case FacetFormatType.MSH:
                foreach (IFacetsStlWriter fsw in facetsStlWriter)
                {
                  fsw.WriteMsh(lengthFactor, fileFullName);
                }
                break;
              case FacetFormatType.OpenVDB:
                foreach (IFacetsStlWriter fsw in facetsStlWriter)
                {
                  fsw.WriteOpenVDB(lengthFactor, fileFullName);
                }
                break;
            }

            currentFacetCount = 0;
            facetsStlWriter.Clear();
          }

          // Set whenever anything was visible, whether or not a writer produced facets.
          didWrite = true;
        }
      }
      catch
      {
        // Counters are zeroed before rethrowing, so after a failure FacetCount, BodyCnt and
        // FileCnt all read 0.
        this.facetCount = 0;
        this.bodyCount = 0;
        this.fileCount = 0;
        throw;
      }

      return didWrite;
    }

    /// <summary>
    /// Writes each visible mesh of the view, or every mesh when hidden export is allowed, to its
    /// own MSH file in fileDir, and fills the export info keyed by mesh id. Named-selection groups
    /// of partToExport are collected first so each file can carry face and edge zones. Returns
    /// false as soon as one mesh fails, and true otherwise, including when no mesh is visible.
    /// </summary>
    public bool SaveMeshPerFacetedBody(string fileDir, Matrix projection, IPart partToExport, out Dictionary<string, MSHExportInfo> mshExportInfoCollection)
    {
      mshExportInfoCollection = new Dictionary<string, MSHExportInfo>();
      try
      {
        RenderListBuildData buildData = new RenderListBuildData(abstractView, scene.HostWindow);
        RenderList renderList = abstractView.GetRenderList(buildData);

        if (renderList.visibleMeshItems.Length > 0)
        {
          facetCount = 0;
          bodyCount = 0;
          fileCount = 0;
          // MSH output is not rescaled.
          lengthFactor = 1.0;

          // Holds the names already given to parts, compared case-insensitively, so GetName can
          // keep them distinct.
          Collections.Association<IPart, string> facetedBodyNames = new Collections.Association<IPart, string>(null, StringComparer.InvariantCultureIgnoreCase);

          // write out all mesh bodies.
          bool allowHidden = UserSettings.Default.FileSettings.ComponentSettings.AllowHiddenExport;

          CollectMeshNamedSelectionGroups(partToExport, ref mshExportInfoCollection);

          foreach (RenderPartItem partItem in renderList.parts)
          {
            if (partItem.meshes != null)
            {
              int i = 0;
              // The part name is resolved once per part, and each mesh without a caption gets the
              // next number, e.g. Bracket-1.msh, then Bracket-2.msh.
              string name = GetName(partItem, ref facetedBodyNames);

              foreach (RenderBodyItem item in partItem.meshes)
              {
                if (item.IsVisible || allowHidden)
                {
                  string bodyName = string.Empty;
                  if (!TryGetBodyName(item, out bodyName))
                  {
                    bodyName = string.Format("{0}-{1}.msh", name, ++i);
                  }
                  // The body name only labels the content. WriteMesh builds the file path from the
                  // mesh id.
                  if (!WriteMesh(item.master.mesh, bodyName, fileDir, ref mshExportInfoCollection))
                  {
                    return false;
                  }
                  fileCount++;
                }
              }
            }
          }
        }
      }
      catch
      {
        this.facetCount = 0;
        this.bodyCount = 0;
        this.fileCount = 0;
        throw;
      }

      return true;
    }

    /// <summary>
    /// Saves one mesh as MSH at fileDir followed by its mesh id with colons replaced, so fileDir
    /// must end with a separator. Face and edge groups become zones with fresh GUID-based ids,
    /// which are stored back into the group info. Returns false when the mesh, the collection or
    /// the connected mesh is missing, when groups overlap, or when SaveMSH fails.
    /// </summary>
    private bool WriteMesh(IMesh mesh, string bodyName, string fileDir, ref Dictionary<string, MSHExportInfo> mshExportInfoCollection)
    {
      bool didWrite = false;
      if (mesh != null && mshExportInfoCollection != null)
      {
        // Same key CollectMeshNamedSelectionGroups uses, so the groups collected there are found
        // here.
        string meshId = (mesh.Moniker as BasicMoniker).Id.ToString();
        ConnectedMesh cm = GraphicsSceneContext.GetMeshDisplay(mesh).ConnectedMesh;
        if (!(cm is null))
        {
          MSHExportInfo exportInfo = null;
          if (mshExportInfoCollection.ContainsKey(meshId))
          {
            exportInfo = mshExportInfoCollection[meshId];
          }
          else
          {
            exportInfo = new MSHExportInfo();
            mshExportInfoCollection.Add(meshId, exportInfo);
          }

          string newMeshId = meshId;
          // Colons are replaced so the id can serve as a file name, e.g. id a:b gives a_b.msh.
          newMeshId = newMeshId.Replace(":", "_");

          string fileName = string.Format("{0}{1}.msh", fileDir, newMeshId);
          exportInfo.MeshFilePath = fileName;
          exportInfo.MeshBodyName = bodyName;

          List<string> facezoneNameIds = new List<string>();
          List<string> edgezoneNameIds = new List<string>();

          List<HashSet<int>> facetGroups = new List<HashSet<int>>();
          List<HashSet<int>> edgeGroups = new List<HashSet<int>>();

          // Highest indices seen, used to size the lookup arrays below. They stay 0 when no group
          // has indices.
          int largestAssignableFacetIndex = 0;
          int largestAssignableEdgeIndex = 0;

          foreach (var keyValPair in exportInfo.MeshGroupNameToGroupInfoMap)
          {
            MSHExportGroupInfo exportGroupInfo = keyValPair.Value;
            if (exportGroupInfo.FacetIndices != null)
            {
              facetGroups.Add(exportGroupInfo.FacetIndices);
              // Zone ids start with an underscore and are new for each export. The same list
              // position links each id to its index set.
              string facezoneNameId = "_" + Guid.NewGuid().ToString();
              facezoneNameIds.Add(facezoneNameId);
              exportGroupInfo.FaceZoneNameId = facezoneNameId;

              foreach (int facetIndex in exportGroupInfo.FacetIndices)
              {
                if (facetIndex > largestAssignableFacetIndex)
                  largestAssignableFacetIndex = facetIndex;
              }
            }

            if (exportGroupInfo.EdgeIndices != null)
            {
              edgeGroups.Add(exportGroupInfo.EdgeIndices);
              string edgezoneIdName = "_" + Guid.NewGuid().ToString();
              edgezoneNameIds.Add(edgezoneIdName);
              exportGroupInfo.EdgeZoneNameId = edgezoneIdName;

              foreach (int edgeIndex in exportGroupInfo.EdgeIndices)
              {
                if (edgeIndex > largestAssignableEdgeIndex)
                  largestAssignableEdgeIndex = edgeIndex;
              }
            }
          }

          // set the groups match for the facet and edge groups, (there might only have been one or none for the facets or edges )
          if (exportInfo.MeshGroupNameToGroupInfoMap.Count > 1)
          {
            // Overlap needs at least two groups. Group numbers start at 1, so 0 in facetMap or
            // edgeMap means unassigned, and reverseGroupMap turns a number back into its group
            // name.
            int curGroupIndex = 1;

            Dictionary<int, string> reverseGroupMap = new Dictionary<int, string>();
            int[] facetMap = new int[largestAssignableFacetIndex + 1];
            int[] edgeMap = new int[largestAssignableEdgeIndex + 1];
            HashSet<int> assignedFacets = new HashSet<int>();
            HashSet<int> assignedEdges = new HashSet<int>();
            // ensure a facet/edge only exists in one group.
            foreach (var keyValPair in exportInfo.MeshGroupNameToGroupInfoMap)
            {
              MSHExportGroupInfo exportGroupInfo = keyValPair.Value;
              if (exportGroupInfo.FacetIndices != null)
              {
                foreach (int facetIndex in exportGroupInfo.FacetIndices)
                {
                  // A facet already claimed by an earlier group stops the export with a status
                  // message naming both groups, and nothing is saved for this mesh.
                  if (assignedFacets.Contains(facetIndex))
                  {
                    string curName = keyValPair.Key;
                    string assignGroup = reverseGroupMap[facetMap[facetIndex]];
                    string statusMessage = string.Format("Facets in Group \"{0}\" are already contained in Group \"{1}\". Make sure that any facet or edge is not contained in more than one group.", assignGroup, curName);
                    Session.Current.StatusQueue.ReportStatus(statusMessage);
                    return false;
                  }
                  else
                  {
                    assignedFacets.Add(facetIndex);
                    facetMap[facetIndex] = curGroupIndex;
                  }
                }
              }
              if (exportGroupInfo.EdgeIndices != null)
              {
                foreach (int edgeIndex in exportGroupInfo.EdgeIndices)
                {
                  if (assignedEdges.Contains(edgeIndex))
                  {
                    string curName = keyValPair.Key;
                    string assignGroup = reverseGroupMap[edgeMap[edgeIndex]];
                    string statusMessage = string.Format("Edges in Group \"{0}\" are already contained in Group \"{1}\". Make sure that any facet or edge is not contained in more than one group.", assignGroup, curName);
                    Session.Current.StatusQueue.ReportStatus(statusMessage);
                    return false;
                  }
                  else
                  {
                    assignedEdges.Add(edgeIndex);
                    edgeMap[edgeIndex] = curGroupIndex;
                  }
                }
              }

              // A group is registered only after all its indices. Hash sets cannot repeat an index
              // within one group, so any clash found above points to an earlier, already
              // registered group.
              reverseGroupMap.Add(curGroupIndex++, keyValPair.Key);
            }

          }

          // if there are no groups for the facets/edges then skip sending facezone/edgezone nameids.
          didWrite = cm.SaveMSH(fileName, bodyName, facezoneNameIds, facetGroups, edgezoneNameIds, edgeGroups, mesh.MasterTransform, lengthFactor);
        }
      }
      return didWrite;
    }
    

    // This collects named selection groups and adds them to the MSHExportInfo map
    // Named selection groups are used for marking facets or edges to be a certain interior/boundary condition.
    private void CollectMeshNamedSelectionGroups(IPart rootPart, ref Dictionary<string, MSHExportInfo> mshExportInfoCollection)
    {
      try
      {
        ICollection<INamedSelection> namedSels = ((IEvaluation)StoredSelectionHelper.DemandStoredSelectionTable(rootPart)).GetChildren<INamedSelection>();
        if (namedSels != null && namedSels.Count > 0)
        {
          foreach (INamedSelection namedSel in namedSels)
          {
            string captionName = namedSel.Definition.Name;
            foreach (IEvaluation evaluation in namedSel.PrimarySelection)
            {
              IEvaluation master = Occurrence.GetMaster<IEvaluation>(evaluation);
              if (master != null)
              {
                IMeshPoint meshPoint = master as IMeshPoint;
                if (meshPoint != null)
                {
                  // check if meshpoint is of one of the valid choices
                  if (meshPoint.Code == MeshPointCode.Vertex
                    || meshPoint.Code == MeshPointCode.Edge0
                    || meshPoint.Code == MeshPointCode.Edge1
                    || meshPoint.Code == MeshPointCode.Edge2
                    || meshPoint.Code == MeshPointCode.Face
                    || meshPoint.Code == MeshPointCode.Edges)
                  {
                    // This only goes one level deep in the sel tree,
                    // until deeper sel trees are populated within mshexportinfo
                    IMesh selMesh = meshPoint.Parent as IMesh;
                    string meshId = (selMesh.Moniker as BasicMoniker).Id.ToString();

                    MSHExportInfo exportInfo = null;
                    if (mshExportInfoCollection.ContainsKey(meshId))
                    {
                      exportInfo = mshExportInfoCollection[meshId];
                    }
                    else
                    {
                      exportInfo = new MSHExportInfo();
                      mshExportInfoCollection.Add(meshId, exportInfo);
                    }

                    var groupNameMap = exportInfo.MeshGroupNameToGroupInfoMap;
                    MSHExportGroupInfo groupInfo = null;
                    if (groupNameMap.ContainsKey(captionName))
                    {
                      groupInfo = groupNameMap.GetValue(captionName);
                    }
                    else
                    {
                      groupInfo = new MSHExportGroupInfo();
                      groupNameMap.Add(captionName, groupInfo);
                    }

                    if (meshPoint.Code == MeshPointCode.Vertex)
                    {
                      // A vertex pick contributes the facet it belongs to. A value of -1 means
                      // there is no facet, and nothing is added.
                      int facetIndex = meshPoint.FacetIndex;
                      if (facetIndex != -1)
                      {
                        if (groupInfo.FacetIndices == null)
                        {
                          groupInfo.FacetIndices = new HashSet<int>();
                        }
                        groupInfo.FacetIndices.Add(facetIndex);
                      }
                    }
                    else if (meshPoint.Code == MeshPointCode.Edge0 ||
                             meshPoint.Code == MeshPointCode.Edge1 ||
                             meshPoint.Code == MeshPointCode.Edge2)
                    {
                      // Edge codes 0 to 2 name a side of the picked facet. The connected mesh maps
                      // that side to a global edge index, or to -1 when there is none.
                      ConnectedMesh cm = GraphicsSceneContext.GetMeshDisplay(selMesh).ConnectedMesh;
                      int edgeIndex = -1;
                      if (meshPoint.Code == MeshPointCode.Edge0)
                        edgeIndex = cm.GetEdgeIndex(meshPoint.FacetIndex, 0);
                      else if (meshPoint.Code == MeshPointCode.Edge1)
                        edgeIndex = cm.GetEdgeIndex(meshPoint.FacetIndex, 1);
                      else if (meshPoint.Code == MeshPointCode.Edge2)
                        edgeIndex = cm.GetEdgeIndex(meshPoint.FacetIndex, 2);

                      if (edgeIndex != -1)
                      {
                        if (groupInfo.EdgeIndices == null)
                        {
                          groupInfo.EdgeIndices = new HashSet<int>();
                        }
                        groupInfo.EdgeIndices.Add(edgeIndex);
                      }
                    }
                    else if (meshPoint.Code == MeshPointCode.Face)
                    {
                      if (groupInfo.FacetIndices == null)
                      {
                        groupInfo.FacetIndices = new HashSet<int>();
                      }

                      // A face pick can cover many facets, and all of them are added.
                      foreach (int index in meshPoint.Facets)
                      {
                        groupInfo.FacetIndices.Add(index);
                      }
                    }
                    else if (meshPoint.Code == MeshPointCode.Edges)
                    {
                      if (groupInfo.EdgeIndices == null)
                      {
                        groupInfo.EdgeIndices = new HashSet<int>();
                      }

                      foreach (int index in meshPoint.MeshHitInfoInternal.Edges)
                      {
                        groupInfo.EdgeIndices.Add(index);
                      }
                    }
                  }
                }
              }
            }

          }
        }
      }
      catch 
      {
        throw;
      }
    }

    /// <summary>
    /// In per-body mode, writes the writer's facets to filePath at once, using the body name as the
    /// header or solid name. Otherwise it queues the writer and adds its facets to facetCountTmp
    /// for a later combined file. Either way FacetCount and BodyCnt grow, while FileCnt grows only
    /// when a file is written here.
    /// </summary>
    private void WriteFacets(RenderBodyItem subItem, IFacetsStlWriter fsw, List<IFacetsStlWriter> facetsStlWriter, string filePath, byte[] header, bool filePerBody, bool binary, ref int facetCountTmp)
    {
      if (filePerBody)
      {
        // Write to a file
        using (streamWriter = new StreamWriter(filePath))
        {
          string name;
          // Default for body name fails, so use an empty string
          if (!TryGetBodyName(subItem, out name))
          {
            name = string.Empty;
          }

          if (binary)
          {
            binWriter = new BinaryWriter(streamWriter.BaseStream);

            UpdateHeader(header, name);
            binWriter.Write(header);

            // The count comes from the writer itself, matching what fsw.Write emits for this body
            // alone.
            binWriter.Write(fsw.FacetCount);
          }
          else
          {
            streamWriter.WriteLine(String.Format(CultureInfo.InvariantCulture, "solid \"{0}\"", name));
          }


          fsw.Write(lengthFactor);

          if (!binary)
          {
            streamWriter.WriteLine("endsolid");
          }

          streamWriter.Close();
          fileCount++;
        }
      }
      else
      {
        facetsStlWriter.Add(fsw);
        facetCountTmp += fsw.FacetCount;
      }
      this.facetCount += fsw.FacetCount;
      this.bodyCount++;
    }

    /// <summary>
    /// Deletes the file if it exists. Empty names and missing files are ignored, and any exception
    /// is only traced.
    /// </summary>
    public void DeleteFile(string fileName)
    {
      try
      {
        if (string.IsNullOrEmpty(fileName))
        {
          return;
        }
        if (!File.Exists(fileName))
        {
          return;
        }
        File.Delete(fileName);
      }
      catch (Exception ex)
      {
        Trace.WriteLine(ex.Message);
      }
    }

    /// <summary>
    /// Resolves the part as the last path entry's source, or as the item's own part when the path
    /// is empty. A new name is the caption or document name with invalid file name characters
    /// removed. A name that is already taken gets a unique variant from Names.GetUniqueName before
    /// it is registered.
    /// </summary>
    public string GetName(RenderPartItem partItem, ref Collections.Association<IPart, string> partNames)
    {
      IPart part;
      if (partItem.Path.Length > 0)
      {
        part = partItem.Path[(partItem.Path).Length - 1].Source;
      }
      else
      {
        part = partItem.Part;
      }

      string partName = string.Empty;
      if (!partNames.TryGetValue(part, out partName))
      {
        partName = GetCaptionOrDocumentName(part);

        foreach(var charToReplace in Path.GetInvalidFileNameChars())
        {
          partName = partName.Replace(new string(new char[] { charToReplace }), string.Empty);
        }
        // Only apostrophes at the ends are trimmed, e.g. a caption 'A/B' becomes AB.
        partName = partName.Trim(new char[] { '\'' });
      }

      if (partNames.ContainsValue(partName))
      {
        partName = Names.GetUniqueName(Collections.Walk.Over(partNames.Values), partName);
      }

      partNames.Add(part, partName);
      return partName;
    }

    private static string GetCaptionOrDocumentName(IPart part)
    {
      return Part.GetPartName(part, true);
    }

    /// <summary>
    /// Root parts take the document name of their master, and other parts take their caption name.
    /// Returns false when the result is empty.
    /// </summary>
    private bool TryGetComponentName(RenderPartItem partItem, out string name)
    {
      name = string.Empty;

      IPart part;
      if (partItem.Path.Length > 0)
      {
        part = partItem.Path[(partItem.Path).Length - 1].Source;
      }
      else
      {
        part = partItem.Part;
      }

      if (Part.IsRootPart(part))
      {
        IPart rootPart = Occurrence.GetMaster(part);

        IDocument doc = rootPart.Context.Document;
        name = DocManager.Instance.GetDocumentName(doc);
      }
      else
      {
        var caption = CaptionHelper.GetCaption(part);
        name = caption.Name;
      }

      return !string.IsNullOrEmpty(name);
    }

    /// <summary>
    /// Uses the caption name of the item's evaluation and ignores the secondary name. Returns false
    /// with an empty name when there is no evaluation or no caption.
    /// </summary>
    private bool TryGetBodyName(RenderBodyItem subItem, out string name)
    {
      name = string.Empty;

      if (subItem.eval.eval != null)
      {
        string captionName;
        string secondaryCaptionName;
        if (CaptionHelper.TryGetName(subItem.eval.eval, out captionName, out secondaryCaptionName))
        {
          name = captionName;
        }
      }

      return !string.IsNullOrEmpty(name);
    }

   /// <summary>
   /// name need to be double quoted not to clash with keyword used in facet file format
   /// </summary>
   /// <param name="header"></param>
   /// <param name="name"></param>
    private void UpdateHeader(byte[] header, string name)
    {
      var headerName = @"""" + name + @"""";
      // The copy is capped at the byte count. A 10-character ASCII name gives 12 quoted bytes
      // followed by 68 zeros, while a name longer than 78 bytes is cut at 80 and loses its closing
      // quote.
      byte[] bytesWriten = Encoding.UTF8.GetBytes(headerName);

      int i = 0;
      for (; i < Math.Min(bytesWriten.Length,header.Length); i++)
      {
        header[i] = bytesWriten[i];
      }

      for(;i < header.Length;i++)
      {
        // Fill remainder of header buffer with nulls
        header[i] = (Byte)0;
      }
    }

    /// Performs application-define tasks associated with freeing,
    /// releasing, or resetting unmanaged resources.
    public void Dispose()
    {
      // Only the stream writer is released. It is normally already closed by the using blocks, and
      // closing it again does nothing.
      if (streamWriter != null)
      {
        streamWriter.Close();
        streamWriter.Dispose();
        streamWriter = null;
      }
    }
  }
}
