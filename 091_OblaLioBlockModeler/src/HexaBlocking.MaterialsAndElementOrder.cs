/*
 * Manages block materials, their block meshes and the linear or quadratic element order of blocks
 * by sending text commands and id queries to the blocking server through icemHexaBlocking.
 * Assigning blocks to a material always follows one sequence: unmark every block, mark each target
 * block by ublock number or superblock, then issue change_element_id with the material name so
 * only the marked blocks change. CreateBlockMaterials and UpdateBlockMaterials read the material
 * family ids from the server, wrap each id in an IBlockMaterial, record a mesh entry in
 * blockMeshTable and rebuild stale meshes when auto update is on. Four shared body lists (solid or
 * sheet, linear or quadratic) are filled by ApplyMidsideNodesSettings and read by the element
 * order queries, so that method must run before those lists mean anything.
 */
using OblaLio.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using OblaLio.Modeler;
using OblaLio.UserInterface;
using OblaLio.Collections;
using Melmedex.Common.Interop.IcemGateway;
using Melmedex.Common.Interop.AnsCoreObjects;
using OblaLio;
using System.Collections;

namespace OblaLio.BlockModeler
{
  /// <summary>
  /// This class contains methods to interface with the blocking server.
  /// </summary>
  public partial class HexaBlocking : IHexaBlocking
  {
    #region Methods

    #region Block Material Operations

    /// <summary>
    /// Creates a block material and assigns the specified block volumes to that material.
    /// </summary>
    /// <param name="blkVolumes"></param>
    /// <param name="blkMatl"></param>
    /// <returns>Error code (0 if successful)</returns>
    public int CreateBlockMaterial(ICollection<IBlockVolume> blkVolumes, ref IBlockMaterial blkMatl)
    {
      // The value left in err by NewBodyMatlFamily is passed on to CreateBlockMaterial(int) as the
      // id of the new material, so it serves as an id here rather than only as an error code.
      int err = -1;
      // Stays -1 when blkVolumes is null or empty, and that -1 is what NewBodyMatlFamily then
      // receives.
      int superBlockId = -1;
      if (blkVolumes != null && blkVolumes.Count > 0)
      {
        // Only the first volume seeds the new family, and which volume is first depends on the
        // collection's enumeration order.
        IBlockVolume blkVol = blkVolumes.GetFirstMember();
        superBlockId = blkVol.HexaId;
      }

      icemHexaBlocking.NewBodyMatlFamily(superBlockId, ref err);
      blkMatl = CreateBlockMaterial(err);

      // With null volumes the material is still created, nothing is marked, and 0 is returned.
      if (blkVolumes != null)
      {
        int cmdErr = -1;
        // Clears any earlier marking so that change_element_id below acts only on the blocks
        // marked in this call.
        string cmd = "mark_blocks unmark";
        icemHexaBlocking.ProcessHexaCommand(cmd, ref cmdErr);
        // Returning here leaves the material created above already assigned to blkMatl.
        if (cmdErr != 0)
          return cmdErr;
        foreach (IBlockVolume blkVol in blkVolumes)
        {
          cmd = "mark_blocks -non_vorfn";
          
          // A UBlockNumber of zero or more selects by ublock, a negative one by superblock.
          // Example: UBlockNumber 7 gives "mark_blocks -non_vorfn ublock 7"; UBlockNumber -1 with
          // SuperBlock 3 gives "mark_blocks -non_vorfn superblock 3".
          if (blkVol.UBlockNumber >= 0)
            cmd += " ublock " + blkVol.UBlockNumber;
          else
            cmd += " superblock " + blkVol.SuperBlock;

          icemHexaBlocking.ProcessHexaCommand(cmd, ref cmdErr);
          if (cmdErr != 0)
            return cmdErr;
        }
        cmd = "change_element_id " + blkMatl.Name;
        // The -unproj_internal option is added only when the AssociateInner user setting is off.
        if (false == UserSettings.Default.BlockingSettings.AssociateInner)
          cmd += " -unproj_internal";

        icemHexaBlocking.ProcessHexaCommand(cmd, ref cmdErr);
        if (cmdErr != 0)
          return cmdErr;
      }

      // Returns 0 rather than the value from NewBodyMatlFamily, so the outcome of creation is
      // visible only through blkMatl.
      return 0;
    }

    /// <summary>
    /// Adds block volumes to a block material.
    /// </summary>
    /// <param name="blkMatl"></param>
    /// <param name="blkVolumes"></param>
    public int AddToBlockMaterial(IBlockMaterial blkMatl, ICollection<IBlockVolume> blkVolumes)
    {
      // blkVolumes must not be null because Count is read directly; an empty collection returns 0
      // and sends no command.
      if (blkVolumes.Count > 0)
      {
        int cmdErr = -1;
        string cmd = "mark_blocks unmark";
        icemHexaBlocking.ProcessHexaCommand(cmd, ref cmdErr);
        if (cmdErr != 0)
          return cmdErr;

        foreach (IBlockVolume blkVol in blkVolumes)
        {
          // Volumes already in the material are not marked again; if every volume is already
          // present, change_element_id still runs with no block marked.
          if (!blkMatl.BlockVolumes.Contains(blkVol))
          {
            cmd = "mark_blocks -non_vorfn";

            if (blkVol.UBlockNumber >= 0)
              cmd += " ublock " + blkVol.UBlockNumber;
            else
              cmd += " superblock " + blkVol.SuperBlock;

            icemHexaBlocking.ProcessHexaCommand(cmd, ref cmdErr);
            if (cmdErr != 0)
              return cmdErr;
          }
        }
        // No -unproj_internal option is added here, whatever the AssociateInner setting.
        cmd = "change_element_id " + blkMatl.Name;
        icemHexaBlocking.ProcessHexaCommand(cmd, ref cmdErr);
        if (cmdErr != 0)
          return cmdErr;
      }
      return 0;
    }

    /// <summary>
    /// Looks the material up by HexaId in blockMaterialTable and reports true only when a non-null
    /// entry comes back; blkMatl itself must not be null.
    /// </summary>
    public bool HasBlockingMaterial(IBlockMaterial blkMatl)
    {
      IBlockMaterial val;
      blockMaterialTable.GetBlockMaterial(blkMatl.HexaId, out val);
      if (null == val)
        return false;
      return true;
    }

    /// <summary>
    /// The server returns the resulting entity name in nameStruct; it is converted only when val is
    /// non-null, otherwise null is returned, and UpdateBlockEntities runs in both cases.
    /// </summary>
    public string SetBlockMaterialName(int matlId, string name)
    {
      _sIcemEntityName nameStruct = new _sIcemEntityName();
      icemHexaBlocking.SetMatlFamilyName(matlId, name, ref nameStruct);
      string entName = null;
      if (nameStruct.val != null)
        entName = CNameToString(nameStruct.val);

      UpdateBlockEntities();
      return entName;
    }

    public void SetBlockMaterialsActive(string[] matlNames, bool active)
    {
      int err = 0;
      for (int nMatl = 0; nMatl < matlNames.Length; nMatl++)
      {
        // Sends "set_family_projection <name> 1" when active and "... 0" when not; err is
        // overwritten by each call, so a failing name does not stop the remaining ones.
        string cmd = "set_family_projection " + matlNames[nMatl] + " " + System.Convert.ToInt32(active);
        icemHexaBlocking.ProcessHexaCommand(cmd, ref err);
      }
    }

    /// <summary>
    /// Clears the output, then adds a material's HexaId for each of its bodies found in
    /// activeBodies, or, with scoped bodies, for each occurrence of a body found there; the id is
    /// added once per match, with no check for an id already present.
    /// </summary>
    public void GetActiveBlockMaterialsFromActiveBodies(ICollection<INominalBody> activeBodies, ref IAnsUINTColl activeMaterialFamIdList)
    {
      activeMaterialFamIdList.Clear();
      var refBodyOccurrences = GetScopedBodyOccurrences();
      // The occurrence lookup is used only when GetScopedBodyOccurrences returns a non-empty map
      // from nominal bodies to their occurrences.
      bool hasScopedBodies = !refBodyOccurrences.IsEmpty();
      
      foreach (IBlockMaterial material in blockMaterialTable.BlockMaterials)
      {
        foreach (INominalBody nominalBody in material.Bodies)
        {
          if (activeBodies.Contains(nominalBody))
          {
            activeMaterialFamIdList.Add((uint)material.HexaId);
          }
          else if (hasScopedBodies)
          {
            ICollection<INominalBody> occurrences = null;
            // occurrences stays null for a body without an entry, and that body then adds nothing.
            refBodyOccurrences.TryGetValue(nominalBody, out occurrences);
            if (null != occurrences)
            {
              foreach (INominalBody occ in occurrences)
              {
                if (activeBodies.Contains(occ))
                {
                  activeMaterialFamIdList.Add((uint)material.HexaId);
                }
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// A material counts as unsuppressed when one of its bodies is unsuppressed and, with scoped
    /// bodies, that body also has an unsuppressed occurrence; every other material, including one
    /// with no bodies, sets anySuppressed.
    /// </summary>
    public void GetUnsuppressedBlockMaterials(ref IAnsUINTColl activeMaterialFamIdList, ref bool anySuppressed)
    {
      anySuppressed = false;
      activeMaterialFamIdList.Clear();
      var refBodyOccurrences = GetScopedBodyOccurrences();
      bool hasScopedBodies = !refBodyOccurrences.IsEmpty();

      foreach (IBlockMaterial material in blockMaterialTable.BlockMaterials)
      {
        bool addToActiveList = false;
        foreach (INominalBody nominalBody in material.Bodies)
        {
          if (!nominalBody.IsSuppressed())
          {
            if (hasScopedBodies)
            {
              ICollection<INominalBody> occurrences = null;
              refBodyOccurrences.TryGetValue(nominalBody, out occurrences);
              if (null != occurrences)
              {
                foreach (INominalBody occ in occurrences)
                {
                  if (!occ.IsSuppressed())
                  {
                    addToActiveList = true;
                    break;
                  }
                }
              }
              // With scoped bodies, a body whose occurrences are missing or all suppressed does
              // not qualify and the next body is tried; a qualifying body ends the body loop.
              if (!addToActiveList)
                continue;
              break;
            }
            // Reached only without scoped bodies, where the first unsuppressed body is enough.
            addToActiveList = true;
            break;
          }
        }
        if (addToActiveList)
          activeMaterialFamIdList.Add((uint)material.HexaId);
        else
          anySuppressed = true;
      }
    }

    /// <summary>
    /// Parses an original part index out of each material name and maps it to the index of that
    /// material's part in the current assembly, then fills gaps with 0.
    /// </summary>
    public SortedList<uint,uint> GetOriginalPartIdxToCurrentPartIdxInAssemblyByBodyMaterialNames()
    {
      IDictionary<uint, uint> partRefIdToPartIdxInCurrentAssembly = GetPartRefIdToPartIdxInCurrentAssembly();

      SortedList<uint, uint> partIdxMap = new SortedList<uint, uint>();
      uint maxPartIdx = 0;

      foreach (IBlockMaterial material in blockMaterialTable.BlockMaterials)
      {
        string mtlName = material.GetName(true);

        // Cuts the name at the last "_CREATED_MATERIAL_"; the check is > 0, so a name that starts
        // with that text is left whole.
        int strIdx = mtlName.LastIndexOf("_CREATED_MATERIAL_");
        if (strIdx > 0)
          mtlName = mtlName.Substring(0, strIdx);

        string idxString = string.Empty;
        int usScoreCount = 0;
        bool bReverseIdxSearch = false;
        // Scans from the end toward index 1 (index 0 is never examined). The first digit seen sets
        // the flag; only then are underscores counted; digits met after the first counted
        // underscore are prepended; a second underscore stops. Example: "BLOCK_4_2" reads '2'
        // (flag set), '_' (count 1), '4' (idxString "4"), '_' (count 2, stop), giving 4.
        for (int i = mtlName.Length - 1; i > 0; i--)
        {
          if (bReverseIdxSearch && mtlName[i] == '_') usScoreCount++;
          if (usScoreCount > 1) break;
          if (Char.IsDigit(mtlName[i]))
          {
            if (usScoreCount == 1)
              idxString = mtlName[i].ToString() + idxString;
            else
              bReverseIdxSearch = true;   // If the part name ends in digits (part index) followed by the reserved _CREATED_MATERIAL_ suffix, we still want to reverse parse the name to grab the part index before the _-_ (i.e. PART_1_CREATED_MATERIAL_3)
          }
        }

        // Names that yield no digits are skipped and do not raise maxPartIdx.
        if (idxString == String.Empty)
          continue;

        // Convert.ToUInt32 throws OverflowException for a digit string larger than uint.MaxValue.
        uint originalIdx = Convert.ToUInt32(idxString);
        maxPartIdx = Math.Max(maxPartIdx, originalIdx);

        // The first body whose part reference id is found in the current assembly supplies the
        // mapped index; the remaining bodies are ignored.
        foreach (INominalBody body in material.Bodies)
        {
          int bodyPrtRefId = GetPartReferenceId(body);
          uint paramBodyPartIdx = 0;
          if (partRefIdToPartIdxInCurrentAssembly.TryGetValue((uint)bodyPrtRefId, out paramBodyPartIdx))
          {
            partIdxMap.AddUnique(new KeyValuePair<uint, uint>(originalIdx, paramBodyPartIdx));
            break;
          }
        }
      }

      // Every index from 1 to the largest parsed index that has no mapping is added with value 0.
      // Example: parsed indices 1 and 3 only add key 2 mapped to 0; key 0 is never added here.
      for (uint i = 1; i <= maxPartIdx; i++)
      {
        if (!partIdxMap.ContainsKey(i))
        {
          partIdxMap.AddUnique(new KeyValuePair<uint, uint>(i, 0));
        }
      }

      return partIdxMap;
    }

    public void GetBlockMaterialColor(int matlId, ref int colorId, ref bool overriddenColor)
    {
      uint elemColor = 0;
      int overrideColor = 0;
      icemHexaBlocking.GetMatlFamilyColor(matlId, ref elemColor, ref overrideColor);
      // Any nonzero override value from the server becomes true.
      overriddenColor = System.Convert.ToBoolean(overrideColor);
      colorId = (int)elemColor;
    }

    public void SetBlockMaterialColor(int matlId, int colorId)
    {
      icemHexaBlocking.SetMatlFamilyColor(matlId, (uint)colorId);
    }
    #endregion

    #region Block Operations
    /// <summary>
    /// This will create the block materials of the blocking server and update their block meshes.
    /// </summary>
    public void CreateBlockMaterials()
    {
      // Reads the server's material family ids, makes an IBlockMaterial for each, gives each a
      // mesh entry, and builds meshes for those that are new or stale.
      int numMatlFamilies = 0;
      if (icemHexaBlocking == null)
        return;

      icemHexaBlocking.GetNumProjFamilies(ref numMatlFamilies);
      // The id buffer is sized one larger than the count of projection families the server
      // reports.
      int len = numMatlFamilies + 1;
      int[] matlIds = new int[len];
      // The unmanaged buffer is freed in the finally block on both branches, although only the
      // WB_IcemServer branch passes it to the server.
      IntPtr matlIdArray = Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(matlIds[0]) * len);
      int returnedFamId = 0;
      try
      {
        if (blkServerType == BlockingServerType.WB_IcemServer)
        {
          icemHexaBlocking.GetBlockMatlFamilies(len, matlIdArray, ref returnedFamId);
          // Copies only as many ids as the server reported in returnedFamId.
          Marshal.Copy(matlIdArray, matlIds, 0, returnedFamId);
        }
        else
        {
          // Other server types return ids in a collection indexed from 1, hence matlIds[i - 1];
          // more ids than len would throw IndexOutOfRangeException.
          IAnsUINTColl matlIdArrayEx = new AnsUINTColl();
          icemHexaBlocking.GetBlockMatlFamiliesEx(matlIdArrayEx);
          returnedFamId = (int)matlIdArrayEx.Count;
          for (uint i = 1; i <= matlIdArrayEx.Count; i++)
          {
            matlIds[i - 1] = (int)matlIdArrayEx[i];
          }
        }
      }
      finally
      {
        Marshal.FreeHGlobal(matlIdArray);
      }

      // A zero or negative count leaves the tables unchanged.
      if (returnedFamId <= 0)
        return;

      ICollection<IBlockMaterial> blockMats = new List<IBlockMaterial>();
      for (int i = 0; i < returnedFamId; i++)
      {
        IBlockMaterial blkMat = CreateBlockMaterial(matlIds[i]);
        if (blkMat != null)
        {
          BlockBodyMesh blockMesh = null;
          blockMeshTable.GetBlockMesh(blkMat.HexaId, out blockMesh);
          // A material without a mesh entry gets a new BlockBodyMesh and is queued; an existing
          // entry is queued only when UpToDate is false, and an up-to-date one is stored back
          // unchanged.
          if (blockMesh == null)
          {
            blockMesh = new BlockBodyMesh();
            blockMats.Add(blkMat);
          }
          else if (!blockMesh.UpToDate)
            blockMats.Add(blkMat);

          blockMeshTable.SetBlockMesh(blkMat.HexaId, blockMesh);
        }
      }

      // Without AutoUpdate the queued materials keep their unbuilt or stale mesh entries.
      if (BlockingMeshSettings.AutoUpdate)
        CreateBlockMeshForMaterial(blockMats);
    }

    /// <summary>
    /// This will update the block mesh for all block materials which need to be updated.
    /// </summary>
    public void UpdateBlockMesh(ICollection<IPlane> clipPlanes = null)
    {
      // Queues every material whose mesh BlockMeshUpToDate reports as stale; clipPlanes reaches
      // CreateBlockMeshForMaterial only from this method.
      ICollection<IBlockMaterial> blockMats = new List<IBlockMaterial>();
      foreach (IBlockMaterial blkMat in blockMaterialTable.BlockMaterials)
      {
        if (!BlockMeshUpToDate(blkMat.HexaId))
          blockMats.Add(blkMat);
      }
      if (blockMats.Count > 0 && BlockingMeshSettings.AutoUpdate)    // We want to respect the settings here and only update if auto update is on    
        CreateBlockMeshForMaterial(blockMats, clipPlanes);
    }

    /// <summary>
    /// This will force the block materials to update/refresh.
    /// </summary>
    public void UpdateBlockMaterials()
    {
      // Same id query as CreateBlockMaterials, without the null check on icemHexaBlocking.
      int numMatlFamilies = 0;
      icemHexaBlocking.GetNumProjFamilies(ref numMatlFamilies);
      int len = numMatlFamilies + 1;
      int[] matlIds = new int[len];
      IntPtr matlIdArray = Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(matlIds[0]) * len);
      int returnedFamId = 0;
      try
      {
        if (blkServerType == BlockingServerType.WB_IcemServer)
        {
          icemHexaBlocking.GetBlockMatlFamilies(len, matlIdArray, ref returnedFamId);
          Marshal.Copy(matlIdArray, matlIds, 0, returnedFamId);
        }
        else
        {
          IAnsUINTColl matlIdArrayEx = new AnsUINTColl();
          icemHexaBlocking.GetBlockMatlFamiliesEx(matlIdArrayEx);
          returnedFamId = (int)matlIdArrayEx.Count;
          for (uint i = 1; i <= matlIdArrayEx.Count; i++)
          {
            matlIds[i - 1] = (int)matlIdArrayEx[i];
          }
        }
      }
      finally
      {
        Marshal.FreeHGlobal(matlIdArray);
      }

      if (returnedFamId <= 0)
        return;

      ICollection<IBlockMaterial> blockMats = new List<IBlockMaterial>();
      for (int i = 0; i < returnedFamId; i++)
      {
        // Removing both the material and its mesh entry first means each listed id is created
        // again instead of reusing the old table entries.
        blockMaterialTable.RemoveBlockMaterial(matlIds[i]);
        blockMeshTable.RemoveBlockMesh(matlIds[i]);
        IBlockMaterial blkMat = CreateBlockMaterial(matlIds[i]);
        if (blkMat != null)
        {
          BlockBodyMesh blockMesh = null;
          blockMeshTable.GetBlockMesh(blkMat.HexaId, out blockMesh);
          if (blockMesh == null)
          {
            blockMesh = new BlockBodyMesh();
            blockMats.Add(blkMat);
          }
          else if (!blockMesh.UpToDate)
            blockMats.Add(blkMat);

          blockMeshTable.SetBlockMesh(blkMat.HexaId, blockMesh);
        }
      }

      if (BlockingMeshSettings.AutoUpdate)
        CreateBlockMeshForMaterial(blockMats);
    }
    #endregion

    #region LinearQuadraticElements
    public void ClearLinearQuadratic()
    {
      // ApplyMidsideNodesSettings calls this before classifying, so the lists hold the result of
      // one pass only.
      bodiesWithLinearElements.Clear();
      bodiesWithQuadraticElements.Clear();
      sheetBodiesWithLinearElements.Clear();
      sheetBodiesWithQuadraticElements.Clear();
    }

    public ICollection<INominalBody> BodiesWithLinearElements
    {
      get { return bodiesWithLinearElements; }
    }

    /// <summary>
    /// Looks up the projection id of each body in the solid and sheet linear lists through
    /// docProjTopoMap and asks the server for its numeric family id; bodies without a projection or
    /// with a returned id of -1 are skipped, and the output is not cleared first.
    /// </summary>
    public void GetLinearBodyProIds(IAnsUINTColl linearBodyProjList)
    {
      if (BodiesWithLinearElements.Count > 0)
      {
        foreach (INominalBody nominalBody in BodiesWithLinearElements)
        {
          string projID;
          if (docProjTopoMap.GetProjForDoc(nominalBody, out projID))
          {
            int iFamId = -1;
            icemHexaBlocking.GetProjIdent(3, projID, ref iFamId);
            if (iFamId != -1)
              linearBodyProjList.Add((uint)iFamId);
          }
        }
      }
      if (SheetBodiesWithLinearElements.Count > 0)
      {
        foreach (INominalBody nominalBody in SheetBodiesWithLinearElements)
        {
          string projID;
          if (docProjTopoMap.GetProjForDoc(nominalBody, out projID))
          {
            int iFamId = -1;
            icemHexaBlocking.GetProjIdent(3, projID, ref iFamId);
            if (iFamId != -1)
              linearBodyProjList.Add((uint)iFamId);
          }
        }
      }
    }

    public ICollection<INominalBody> BodiesWithQuadraticElements
    {
      get { return bodiesWithQuadraticElements; }
    }

    public bool HasBodiesWithQuadraticElements()
    {
      if (bodiesWithQuadraticElements.Count > 0)
        return true;
      return false;
    }

    public ICollection<INominalBody> SheetBodiesWithLinearElements
    {
      get { return sheetBodiesWithLinearElements; }
    }

    public ICollection<INominalBody> SheetBodiesWithQuadraticElements
    {
      get { return sheetBodiesWithQuadraticElements; }
    }

    public bool HasSheetBodiesWithQuadraticElements()
    {
      if (sheetBodiesWithQuadraticElements.Count > 0)
        return true;
      return false;
    }

    /// <summary>
    /// True when the body is already in either solid list (isSolid) or either sheet list; a null
    /// body gives false.
    /// </summary>
    private bool IsBodyWithMidsideNodeSettings(INominalBody nomBody, bool isSolid)
    {
      if (nomBody == null)
        return false;

      if (isSolid)
      {
        if (bodiesWithQuadraticElements.Contains(nomBody) || bodiesWithLinearElements.Contains(nomBody))
          return true;
      }
      else
      {
        if (sheetBodiesWithQuadraticElements.Contains(nomBody) || sheetBodiesWithLinearElements.Contains(nomBody))
          return true;
      }

      return false;
    }

    /// <summary>
    /// Puts the body into exactly one of the four lists chosen by isSolid and hasQuadratic, with no
    /// duplicate check; callers test IsBodyWithMidsideNodeSettings first.
    /// </summary>
    private void AddBodyWithMidsideNodeSettings(INominalBody nomBody, bool isSolid, bool hasQuadratic)
    {
      if (nomBody == null)
        return;

      if (isSolid)
      {
        if (hasQuadratic) 
          bodiesWithQuadraticElements.Add(nomBody);
        else 
          bodiesWithLinearElements.Add(nomBody);
      }
      else
      {
        if (hasQuadratic) 
          sheetBodiesWithQuadraticElements.Add(nomBody);
        else 
          sheetBodiesWithLinearElements.Add(nomBody);
      }
    }

    /// <summary>
    /// Decides whether a body gets quadratic elements. Physics comes from body settings, then
    /// global settings; with neither, hasPhysics is false and FluidFlow is used. Midside nodes come
    /// from MidsideNodes for solids or SheetMidsideNodes for sheets, body first then global, then
    /// Physics_Preference_Based if physics is known; otherwise an error message is set and false
    /// returned.
    /// </summary>
    private bool GetMidsideNodesForBody(IMelmedexMeshSettingsParameters globalSettings, IMelmedexMeshSettingsParameters bodySettings, bool isSolid, ref string errorMsg)
    {
      bool hasPhysics = true;
      errorMsg = "";
      PhysicsType physicsType;
      if (bodySettings != null && bodySettings.Physics != null)
        physicsType = bodySettings.Physics.Value;
      else if (globalSettings != null && globalSettings.Physics != null)
        physicsType = globalSettings.Physics.Value;
      else
      {
        hasPhysics = false;
        physicsType = PhysicsType.FluidFlow;
      }

      MidsideNodesType midsideNodesType;
      if (isSolid)
      {
        if (bodySettings != null && bodySettings.MidsideNodes != null)
          midsideNodesType = bodySettings.MidsideNodes.Value;
        else if (globalSettings != null && globalSettings.MidsideNodes != null)
          midsideNodesType = globalSettings.MidsideNodes.Value;
        else if (hasPhysics)
          midsideNodesType = MidsideNodesType.Physics_Preference_Based;
        else 
        {
          errorMsg = "Unable to determine midside node settings";
          return false;
        }
      }
      else
      {
        if (bodySettings != null && bodySettings.SheetMidsideNodes != null)
          midsideNodesType = bodySettings.SheetMidsideNodes.Value;
        else if (globalSettings != null && globalSettings.SheetMidsideNodes != null)
          midsideNodesType = globalSettings.SheetMidsideNodes.Value;
        else if (hasPhysics)
          midsideNodesType = MidsideNodesType.Physics_Preference_Based;
        else
        {
          errorMsg = "Unable to determine midside node settings";
          return false;
        }
      }

      // Manual_Program_Controlled gives linear and Include gives quadratic. Physics preference
      // gives the user ElementOrderOption for structural physics, linear for fluid flow and
      // electromagnetics, and quadratic for any other physics. Example: global physics
      // StructuralMechanics, no midside settings, user option Quadratic gives true.
      switch (midsideNodesType)
      {
        case MidsideNodesType.Manual_Program_Controlled:
          return false;
        case MidsideNodesType.Include:
          return true;
        case MidsideNodesType.Physics_Preference_Based:
          // Only an explicit Physics_Preference_Based setting gets here without physics; the
          // fallback FluidFlow then gives false along with the message.
          if (!hasPhysics)
            errorMsg = "Unable to determine midside node settings";

          switch (physicsType)
          {
            case PhysicsType.StructuralMechanics:
              return UserSettings.Default.AmiMeshSettings.ElementOrderOption == AmiMeshSettings.ElementOrderType.Quadratic;
            case PhysicsType.FluidFlow:
              return false;
            case PhysicsType.Electromagnetics:
              return false;
          }
          return true;
      }

      // Any other midside value is treated as quadratic.
      return true;
    }

    public bool CheckApplyMidsideNodesSettings(IPart rootPart = null)
    {
      // Any non-empty list returns true without recomputing; only when all four are empty does
      // ApplyMidsideNodesSettings run, and its result is returned.
      return bodiesWithQuadraticElements.Any()
          || bodiesWithLinearElements.Any()
          || sheetBodiesWithQuadraticElements.Any()
          || sheetBodiesWithLinearElements.Any()
          || ApplyMidsideNodesSettings(rootPart);
    }

    public bool ApplyMidsideNodesSettings(IPart rootPart = null)
    {
      // These early returns come before ClearLinearQuadratic, so they keep the previous
      // classification.
      if (!Bodies.Any())
        return false;

      IPart blockingPart = ScmBlocking.Parent;
      if (blockingPart == null)
        return false;

      IEnumerable<IAnalysisMeshPartSettings> meshSettings = blockingPart.GetChildren<IAnalysisMeshPartSettings>();
      // The first mesh settings child of the blocking part is the global settings; rootPart is
      // consulted only when there is none.
      IMelmedexMeshSettingsParameters globalSettings = meshSettings.Any() ? meshSettings.First() : null;

      if (globalSettings == null && rootPart != null)
      {
        meshSettings = rootPart.GetChildren<IAnalysisMeshPartSettings>();
        globalSettings = meshSettings.Any() ? meshSettings.First() : null;
      }
        
      bool anyChanges = false;

      ClearLinearQuadratic();

      foreach (INominalBodyDef def in Bodies)
      {
        // Each definition is evaluated in its document's context; the master occurrence decides
        // failed-mesh skipping and solid versus sheet, while the evaluated body is what gets
        // stored.
        IEvalContext evalContext = DocManager.Instance.GetContext(def.Document);
        INominalBody body = def.GetEvaluation(evalContext);
        INominalBody master = Occurrence.GetMaster<INominalBody>(body);
        if (IsBodyWithFailedMesh(master))
          continue;
        bool isSolidBody = ((IBodyWithFacesInternal)master.Definition.RawFormTemplate.Body).IsClosedBody;
        // The lists were just cleared, so this skips only a body already classified earlier in
        // this pass.
        if (IsBodyWithMidsideNodeSettings(body, isSolidBody))
          continue;

        IMelmedexMeshSettingsParameters bodySettings = AnalysisMeshBodySettings.GetSettings(body);
        string errorMsg = "";
        bool quadratic = GetMidsideNodesForBody(globalSettings, bodySettings, isSolidBody, ref errorMsg);
        // The warning is reported but the body is still classified with the returned value.
        if (errorMsg != "")
          ApplicationManager.Application.ReportStatus(errorMsg, StatusMessageType.Warning);

        AddBodyWithMidsideNodeSettings(body, isSolidBody, quadratic);
        anyChanges = true;
      }

      // Blocking bodies are classified from global settings only, with no failed-mesh check, and
      // those already classified by the first loop are skipped.
      foreach (INominalBody body in ScmBlocking.Bodies)
      {
        bool isSolidBody = ((IBodyWithFacesInternal)Occurrence.GetMaster<INominalBody>(body).Definition.RawFormTemplate.Body).IsClosedBody;
        if (IsBodyWithMidsideNodeSettings(body, isSolidBody))
          continue;

        string errorMsg = "";
        bool quadratic = GetMidsideNodesForBody(globalSettings, null, isSolidBody, ref errorMsg);
        if (errorMsg != "")
          ApplicationManager.Application.ReportStatus(errorMsg, StatusMessageType.Warning);

        AddBodyWithMidsideNodeSettings(body, isSolidBody, quadratic);
        anyChanges = true;
      }

      return anyChanges;
    }

    /// <summary>
    /// Blocks of type UBlock contribute ublock numbers and every other block its superblock, all in
    /// one command. Example: quadratic with superblocks 3 and 5 and ublock 9 sends
    /// "set_mesh_element_order quadratic superblocks 2 3 5 ublocks 1 9"; the undo group makes it
    /// one undo step, and an empty collection sends only the order word.
    /// </summary>
    public void SetBlockElementOrder(ICollection<IBlockVolume> blkVolumes, bool isQuadratic)
    {
      IList<int> superBlockIds = new List<int>();
      IList<int> uBlockIds = new List<int>();

      foreach (IBlockVolume block in blkVolumes)
      {
        if (block.HexaBlockType == HexaBlockType.UBlock)
          uBlockIds.Add(block.UBlockNumber);
        else // superBlock
          superBlockIds.Add(block.SuperBlock);
      }

      UndoGroupBegin();

      string cmd = "set_mesh_element_order";
      if (isQuadratic)
        cmd += " quadratic";
      else
        cmd += " linear";
      if (superBlockIds.Count > 0)
      {
        cmd += " superblocks " + superBlockIds.Count;
        foreach (int superBlockId in superBlockIds)
        {
          cmd += " " + superBlockId;
        }
      }
      if (uBlockIds.Count > 0)
      {
        cmd += " ublocks " + uBlockIds.Count;
        foreach (int uBlockId in uBlockIds)
        {
          cmd += " " + uBlockId;
        }
      }
      int err = 0;
      icemHexaBlocking.ProcessHexaCommand(cmd, ref err);
      UndoGroupEnd();
    }

    /// <summary>
    /// Asks the server for the block's order with type 0 and the ublock number when UBlockNumber is
    /// above -1, otherwise type 1 and the superblock.
    /// </summary>
    public bool IsElementOrderQuadratic(IBlockVolume block)
    {
      int id;
      int type;
      if (block.UBlockNumber > -1)
      {
        id = block.UBlockNumber;
        type = 0;
      }
      else
      {
        id = block.SuperBlock;
        type = 1;
      }
      int order = -1;
      icemHexaBlocking.GetBlockElementOrder(id, type, ref order);

      // Order 1 gives false and 2 gives true; any other value, including an untouched -1, falls
      // through to the body lists, which are empty, and so give false, until
      // ApplyMidsideNodesSettings has run.
      if (order == 1) //linear
        return false;
      else if (order == 2) //quadratic
        return true;

      // If block is defaulting to preference, check if any of its projected bodies are quadratic
      foreach (INominalBody body in block.BlockMaterial.Bodies)
      {
        // Classified bodies are looked up as projected. Solid and sheet bodies are checked against
        // their own quadratic lists.
        INominalBody master = Occurrence.GetMaster<INominalBody>(body);
        // The solid or sheet decision uses the master, while the list test uses the body as the
        // material holds it.
        if (((IBodyWithFacesInternal)master.Definition.RawFormTemplate.Body).IsClosedBody)
        {
          if (bodiesWithQuadraticElements.Contains(body))
            return true;
        }
        else
        {
          if (sheetBodiesWithQuadraticElements.Contains(body))
            return true;
        }
      }

      return false;
    }

    /// <summary>
    /// True only when the server reports order 2 for some block; unlike IsElementOrderQuadratic,
    /// blocks without an explicit order are not checked against the body lists. The scan stops at
    /// the first hit.
    /// </summary>
    public bool AnyBlockWithQuadraticElements()
    {
      foreach (IBlockVolume block in ScmBlocking.BlockVolumes)
      {
        int id;
        int type;
        if (block.UBlockNumber > -1)
        {
          id = block.UBlockNumber;
          type = 0;
        }
        else
        {
          id = block.SuperBlock;
          type = 1;
        }
        int order = -1;
        icemHexaBlocking.GetBlockElementOrder(id, type, ref order);

        if (order == 2) //quadratic
          return true;
      }

      return false;
    }

    #endregion

    #endregion
  }

} // namespace
