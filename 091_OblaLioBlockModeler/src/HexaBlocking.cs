/*
 * Builds and sends commands to the Hexa blocking interface for periodicity, named subsets,
 * boundary-layer inflation and block materials, and holds the blocking object's state fields. Most
 * methods assemble a text command, pass it to ProcessHexaCommand and return the status integer
 * Hexa writes back. Geometry entities reach Hexa in two steps: docProjTopoMap gives an entity's
 * projection name, and GetProjIdent turns that name into a numeric id. For periodic matching,
 * SetFaceMatchParams first sends the periodicity definition through SetPeriodicData and then pairs
 * vertices one at a time through SetPeriodicNodes. Every name-based subset method rewrites the
 * name in the same way, so each call addresses the same Hexa subset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;
using BriveVik.MeshModeler;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.IcemGateway;
using Melmedex.Common.Interop.HydraMesh;
using Melmedex.Common.Interop.DSPartMgr;
using OblaLio.Collections;
using System.Globalization;


namespace OblaLio.BlockModeler
{
   public partial class HexaBlocking : IHexaBlocking
   {
      //----------------------------------------------------------------------------
      // Field declarations
      //----------------------------------------------------------------------------
      protected HexaBlocking.BlockingMeshInfo meshInfo;
      protected HexaBlocking.BlockingMeshQuality meshQuality;

      private IBlockingDef scmBlkDef;
      private IBlocking scmBlkMaster;
      private ICyroTra modelManager;
      private ILorlaLin meshModeler;
      /// <summary>
      /// Every Hexa command and query in the methods below goes through this interface, and none of
      /// them checks it for null, so it must be set before any of them is called.
      /// </summary>
      private IIcemHexaBlocking icemHexaBlocking;
      /// <summary>
      /// Maps geometry entities (faces, edges, bodies) to Hexa projection names and back.
      /// GetProjForDoc returns false when an entity has no projection; the methods below then
      /// either skip that entity or stop with an error status.
      /// </summary>
      private DocProjTopoMap docProjTopoMap;
      private BlockVertexTable blockVertexTable;
      private BlockEdgeTable blockEdgeTable;
      private BlockFaceTable blockFaceTable;
      private BlockFaceTable blockFacesCachedTable; // Caching table
      private BlockVolumeTable blockVolumeTable;

      /// <summary>
      /// CreateBlockMaterial registers each material it builds here, keyed by its Hexa family id.
      /// </summary>
      private BlockMaterialTable blockMaterialTable;

      private CompositeEdgeTable compEdgeTable;
      private NamedSelectionInfoTable nsInfoTable;
      private BlockToFacesTable blockToFacesTable;
      private BlockMeshProxy blockMeshProxy;
      private BlockMeshTable blockMeshTable;
      private Matrix transformToMaster;

      private bool mixedTransform;
      private Interrupted interrupted;

      // wasPaused is set (only in a source blocking) if it is paused
      // This is used to indicate that the source blocking had it's state messed with, and re-applying the 
      // block configuration does not work
      // It's more efficient to set than check if scmBlkMaster is null, as the Transform operations call
      // ResumeCurrentState a lot if wasPaused is false
      private bool wasPaused;
      private bool isDeleted;
      private bool isDone;
      private bool hasInvertedElements;
      private int blockingDimension;
      private bool doParametricUpdate;
      private bool isAssemblyMeshUpToDate;
      private bool isRegionMeshUpToDate;
      private bool hasRegionMesh;
      // Should only set this to true when we are trying to generate an IGES topology to export
      // This forces the import of a new meshed topology and sets flags
      private bool exportAsEngineeringTopology;

      private BlockTopologyTracker blockTopoTracker;

      ICollection<INominalBody> bodiesWithFailedMesh;

      protected bool meshWasRegenerated;

      // have 4 options
      // is computed mesh state old
      // has blocking been modified since we last checked the blocking mesh state
      // has blocking aif been updated by icem server since we last checked the blocking mesh state
      // has the topology been reimported since we last checked the blocking mesh state
      // set by IsComputedMeshStateUpToDate
      // 0 = no
      // computed mesh needs to be regenerated
      // 1 = yes
      // block mesh was not reimported
      // 2 = yes
      // block mesh was reimported
      int computedMeshState;

      // as above
      int displayFacetMeshState;


      // How many blocks have been set into stonewall mode?
      int numBlocksLocked;
      int numSheetBlocks;

      protected HexaBlocking.HexaBlockingType blockingType;
      protected uint projectedEdgeShapeFlag;
      protected bool useCurvatureASF;
      protected string asfMeshFile;
      protected string inputMeshFile;
      protected bool doProximityRefinement;
      protected bool doSaveResumeAsfMesh;

      // The following are only set for Resume Mesh type blocking.
      // They are used to store the "top level" bodies that will be blocked
      // This includes top level nominal parts from all subassemblies
      // We need this for things like zero distance mesh sizings.
      private ICollection<INominalBody> bodiesToBlock;

      // This list contains any bodies that will be added to the blocking object 
      // as soon as the blocking is paused.
      private ICollection<INominalBody> addBodies;

      // This list contains any imported meshes that will be added to the mesh
      // proxy as soon as the blocking is paused.
      private ICollection<IMesh> addMeshes;

      private IPmPartMgr partManager;
      private IIcemWBMeshService icemMeshService;

      private BlockingServerType blkServerType;

      // remember if blkServerType started already
      // set in Pause, unset in Resume
      private bool blkServerStarted;

      private int[] activePartRefIds;

      // FXD Meshing - special partnames
      private string remoteServer;// one box name

      // Used when the DPM/Part manager is being used
      // Contains only scoped body refs for the corresponding part reference key
      // Used to determine what body refs are being paused
      private IDictionary<IMelmedexPartReference, Set<IMelmedexTopologyReference>> scopedBodyRefsByPartRef;
      private int hasPartManagerInfo;

      private Melmedex.Common.Interop.HydraMesh.IRegionMeshConfig regionMeshConfig;
      // Used when the DPM/Part manager is being used
      // Contains only scoped body refs for the corresponding part reference key
      // It is only set and used during the workflow for a Region mesh workflow
      // Used to determine what body refs are being pushed back into the fluid volume mesh
      private IDictionary<IMelmedexPartReference, Set<IMelmedexTopologyReference>> modifiedRegionMeshBodyRefsByPartRef;

      //----------------------------------------------------------------------------
      // Method declarations
      //----------------------------------------------------------------------------

      public int SetPeriodicData(Point3D center, Vector axis, double angle, Vector offset)
      {
         // Numbers are formatted with the invariant culture, so the decimal separator
         // does not depend on the thread culture.
         string periodicDataCommand =
          "set_periodicity " + center[0].ToString(CultureInfo.InvariantCulture) + " " + center[1].ToString(CultureInfo.InvariantCulture) + " " + center[2].ToString(CultureInfo.InvariantCulture);
         // The command is set_periodicity followed by the three centre coordinates, the three axis
         // components and the angle. For example, centre (0,0,0), axis (0,0,1), angle 90 and a
         // zero offset give "set_periodicity 0 0 0 0 0 1 90".
         periodicDataCommand += " " + axis[0].ToString(CultureInfo.InvariantCulture) + " " + axis[1].ToString(CultureInfo.InvariantCulture) + " " + axis[2].ToString(CultureInfo.InvariantCulture) + " " + angle.ToString(CultureInfo.InvariantCulture);
         // The three offset components are appended only for a nonzero offset, so a pure rotation
         // sends seven numbers and a rotation with an offset sends ten.
         if (offset != Vector.Zero)
            periodicDataCommand += " " + offset[0].ToString(CultureInfo.InvariantCulture) + " " + offset[1].ToString(CultureInfo.InvariantCulture) + " " + offset[2].ToString(CultureInfo.InvariantCulture);

         // ProcessHexaCommand fills status, and the value is returned to the caller unchanged.
         int status = 0;
         icemHexaBlocking.ProcessHexaCommand(periodicDataCommand, ref status);
         return status;
      }

      /// <summary>
      /// The origin and axis arrays are handed to Hexa as they are and are not replaced here, so
      /// the caller must pass them already allocated. Hexa fills them and the angle, and its error
      /// code is returned.
      /// </summary>
      public int GetPeriodicData(ref double[] origin, ref double[] axis, ref double angle)
      {

         int err = 0;
         icemHexaBlocking.GetPeriodicData(origin, axis, ref angle, ref err);

         return err;
      }

      /// <summary>
      /// Marks each high face, then each low face, as a periodic surface in Hexa, resolving each
      /// face to its projection name and then to its surface id. It returns 1 as soon as a face has
      /// no projection, and faces marked before that point stay marked. Empty collections return 0.
      /// </summary>
      public int SetPeriodicSurfaces(ICollection<INominalFace> highFaces, ICollection<INominalFace> lowFaces)
      {
         int status = 0;
         foreach (INominalFace face in highFaces)
         {
            string projectStr;
            if (docProjTopoMap.GetProjForDoc(face, out projectStr))
            {
               int highProjId = -1;
               icemHexaBlocking.GetProjIdent((int)HexaCommandSetType.PROJ_SURFACE, projectStr, ref highProjId);

               icemHexaBlocking.SetPeriodicSurface(highProjId, (int)HexaCommandSetPeriodicSurfaceType.TYPE_HIGH);
            }
            else
            {
               status = 1;
               return status;
            }
         }

         foreach (INominalFace face in lowFaces)
         {
            string projectStr;
            if (docProjTopoMap.GetProjForDoc(face, out projectStr))
            {
               int lowProjId = -1;
               icemHexaBlocking.GetProjIdent((int)HexaCommandSetType.PROJ_SURFACE, projectStr, ref lowProjId);

               icemHexaBlocking.SetPeriodicSurface(lowProjId, (int)HexaCommandSetPeriodicSurfaceType.TYPE_LOW);
            }
            else
            {
               status = 1;
               return status;
            }
         }
         return status;
      }

      /// <summary>
      /// Pairs two vertices by their Hexa numbers. For example, vertices 12 and 47 give
      /// "make_nodes_periodic { 12 } { 47 }".
      /// </summary>
      public int SetPeriodicNodes(IBlockVertex node1, IBlockVertex node2)
      {
         string setSimilarNodes = "make_nodes_periodic { " + node1.HexaNumber + " } { " + node2.HexaNumber + " }";
         int status = 0;
         icemHexaBlocking.ProcessHexaCommand(setSimilarNodes, ref status);
         return status;
      }

      /// <summary>
      /// Sends the single make_blocking_periodic command; any message Hexa returns is written into
      /// errorMsg, and the status is returned.
      /// </summary>
      public int SetBlockMeshPeriodic(ICollection<IBlockFace> highFaces, ICollection<IBlockFace> lowFaces, ref string errorMsg)
      {
         string cmdStr = "make_blocking_periodic";
         int status = 0;
         icemHexaBlocking.ProcessHexaCommandWithMessage(cmdStr, ref status, ref errorMsg);
         return status;
      }

      /// <summary>
      /// Builds the periodic transform from the inputs and sends the periodicity definition to
      /// Hexa. It then gathers the distinct vertices on each side and pairs each high vertex with
      /// the nearest remaining low vertex under that transform. A positive angle, in degrees, means
      /// a rotation about the line through basePoint along axisVector. A zero or negative angle
      /// means a translation by axisVector.
      /// </summary>
      public void SetFaceMatchParams(ICollection<IBlockFace> highFaces, ICollection<IBlockFace> lowFaces, double angle, Point3D basePoint, Vector axisVector)
      {
         Matrix trans = Matrix.Identity;
         if (angle > 0.0)
         {
            // AngleHelper converts the angle to radians for the geometry matrix, while
            // SetPeriodicData below sends the same angle to Hexa in degrees.
            trans = Matrix.CreateRotationAboutAxis(new Line(basePoint, axisVector.Direction), OblaLio.Geometry.AngleHelper.ToRadians(angle));
         }
         else
            trans = Matrix.CreateTranslation(axisVector);

         // Because the offset is zero, SetPeriodicData leaves the offset part out of the command.
         Vector dummyVec = Vector.Zero;

         // represent angles in degrees in Hexa
         SetPeriodicData(basePoint, axisVector, angle, dummyVec);

         // A structured face contributes its BlockVertices and any other face its TopFaceVerts.
         // AddUnique keeps a vertex that several faces share from being listed more than once.
         List<IBlockVertex> highVertList = new List<IBlockVertex>();
         foreach (IBlockFace face in highFaces)
         {
            if (face.Structured)
               highVertList.AddUnique(face.BlockVertices);
            else
               highVertList.AddUnique(face.TopFaceVerts);
         }

         List<IBlockVertex> lowVertList = new List<IBlockVertex>();
         foreach (IBlockFace face in lowFaces)
         {
            if (face.Structured)
               lowVertList.AddUnique(face.BlockVertices);
            else
               lowVertList.AddUnique(face.TopFaceVerts);
         }

         // If either side has no vertices there is nothing to pair, but the periodicity definition
         // has already been sent to Hexa by this point.
         if (!highVertList.Any() || !lowVertList.Any())
            return;

         // Check which transformation is appropriate
         if (!IsPeriodicDirection(trans, highVertList, lowVertList))
         {
            // IsPeriodicDirection has found that trans does not carry the high vertices onto the
            // low ones, so its inverse is used for the high-to-low mapping.
            trans = trans.Inverse;
         }

         // Greedy nearest-neighbour matching: each high vertex is transformed, and the closest low
         // vertex still in the list becomes its partner. For example, with a 90 degree rotation
         // about z through the origin, a high vertex at (1,0,0) maps to (0,1,0) and pairs with the
         // low vertex nearest that point.
         foreach (IBlockVertex highVert in highVertList)
         {
            Point3D transformedPnt = trans * highVert.Position;
            double minDist = double.MaxValue;
            // Each high vertex uses up one low vertex, so the low side needs at least as many
            // vertices as the high side; First throws on an empty list.
            IBlockVertex similarVert = lowVertList.First();

            foreach (IBlockVertex lowVert in lowVertList)
            {
               double dist = Point3D.GetDistanceOfTwoPoints(transformedPnt, lowVert.Position);
               if (dist < minDist)
               {
                  minDist = dist;
                  similarVert = lowVert;
               }
            }
            SetPeriodicNodes(highVert, similarVert);
            // Removing the matched vertex keeps the pairing one-to-one, so two high vertices never
            // share a partner.
            lowVertList.Remove(similarVert);
         }//End go through all high vertices
      }

      /// <summary>
      /// Tests whether trans carries the high side onto the low side. It takes the smallest
      /// distance from the transformed first high vertex to any low vertex. It then transforms the
      /// first low vertex with the same matrix, and if that point lies closer to any high vertex,
      /// the matrix fits the opposite direction and the result is false. Example with a translation
      /// of +1 in x: for high at x=0 and low at x=1, the minimum is 0 and the transformed low point
      /// (x=2) is 2 away, so the result is true. Swapping the sides gives false. Empty input also
      /// gives false.
      /// </summary>
      internal static bool IsPeriodicDirection(Matrix trans, ICollection<IBlockVertex> highVertices, ICollection<IBlockVertex> lowVertices)
      {
         IBlockVertex highVertex = highVertices.FirstOrDefault();
         if (highVertex == null)
            return false;

         IBlockVertex lowVertex = lowVertices.FirstOrDefault();
         if (lowVertex == null)
            return false;

         Point3D transformedPnt = trans * highVertex.Position;
         double minDist = double.MaxValue;
         foreach (IBlockVertex lowVert in lowVertices)
         {
            double dist = Point3D.GetDistanceOfTwoPoints(transformedPnt, lowVert.Position);
            if (dist < minDist)
            {
               minDist = dist;
            }
         }

         // The same matrix, not its inverse, is applied to a low vertex, so a match here means
         // trans points from the low side to the high side.
         transformedPnt = trans * lowVertex.Position;
         foreach (IBlockVertex highVert in highVertices)
         {
            double dist = Point3D.GetDistanceOfTwoPoints(transformedPnt, highVert.Position);
            // The first high vertex closer than the forward minimum decides the result at once.
            if (dist < minDist)
            {
               minDist = dist;
               return false;
            }
         }

         return true;
      }

      //-----------------------------------------------------------------
      //
      // Method: CreateSubset
      //
      // Creates a subset with a given name
      // 
      // Loops:
      // - Assembles the icem command
      //
      //-----------------------------------------------------------------
      public int CreateSubset(string name)
      {
         // Colons and slashes become underscores, for example "ns:1/a" becomes "ns_1_a". A name
         // that does not start with a letter gets the family-name prefix Hexa reports as valid.
         // The name must not be empty, because its first character is read.
         name = name.Replace(':', '_');
         name = name.Replace('/', '_');
         //add prefix for subset name
         if (!char.IsLetter(name[0]))
         {
            string family_name_prefix = string.Empty;
            icemHexaBlocking.GetValidFamNamePrefix(out family_name_prefix);
            name = family_name_prefix + name;
         }
         int status = 0;
         string icmCmd;
         icmCmd = "create_subset named_selection " + name;
         icemHexaBlocking.ProcessHexaCommand(icmCmd, ref status);

         return status;
      }

      //-----------------------------------------------------------------
      //
      // Method: SubsetAddEntities
      //
      // Loops:
      // - Assembles the icem command
      //
      //-----------------------------------------------------------------
      public int SubsetAddEntities(string name, ICollection<IEvaluation> evals)
      {
         // The name is rewritten exactly as CreateSubset rewrites it, so entities go into the
         // subset that CreateSubset made for the same input name.
         name = name.Replace(':', '_');
         name = name.Replace('/', '_');
         //add prefix for subset name
         if (!char.IsLetter(name[0]))
         {
            string family_name_prefix = string.Empty;
            icemHexaBlocking.GetValidFamNamePrefix(out family_name_prefix);
            name = family_name_prefix + name;
         }
         // One status variable is shared by every command. The method stops at the first nonzero
         // status and returns it, and items already sent stay in the subset.
         int status = 0;

         // We need unique lists of block items, so we don't output the same thing twice
         List<IBlockVolume> blockVolumes = new List<IBlockVolume>();
         List<IBlockFace> blockFaces = new List<IBlockFace>();
         List<IBlockEdge> blockEdges = new List<IBlockEdge>();
         List<IBlockVertex> blockVertices = new List<IBlockVertex>();
         // Evaluations are sorted by kind, and types other than the four block kinds are ignored.
         // In a 2D blocking, a volume contributes its block faces rather than itself.
         foreach (IEvaluation eval in evals)
         {
            if (eval is IBlockVolume)
            {
               if (BlockingDimension == 2)
               {
                  IBlockVolume blkVol = eval as IBlockVolume;
                  blockFaces.AddUnique(blkVol.BlockFaces);
               }
               else
               {
                  blockVolumes.AddUnique(eval as IBlockVolume);
               }
            }
            else if (eval is IBlockFace)
            {
               blockFaces.AddUnique(eval as IBlockFace);
            }
            else if (eval is IBlockEdge)
            {
               blockEdges.AddUnique(eval as IBlockEdge);
            }
            else if (eval is IBlockVertex)
            {
               blockVertices.AddUnique(eval as IBlockVertex);
            }
         }

         foreach (IBlockVolume volume in blockVolumes)
         {
            // A volume is sent by its SuperBlock number. For example, SuperBlock 5 in subset
            // "wall" gives "subset_add_items wall block 1 5".
            String icmCommand = "subset_add_items " + name + " block 1 " + volume.SuperBlock;
            icemHexaBlocking.ProcessHexaCommand(icmCommand, ref status);

            if (status != 0)
               return status;
         }
         foreach (IBlockFace face in blockFaces)
         {
            // A face is written as four numbers. A structured face uses SmallFaceCorners when
            // present and CornerNumbers otherwise, with any negative corner written as -1, so
            // corners {3, 8, -2, 14} give " 3 8 -1 14". A face that is not structured is written
            // as its two super block numbers followed by "-1 -1".
            String icmCommand = "subset_add_items " + name + " face 1";
            if (face.Structured)
            {
               int[] smallFaceCorners = face.SmallFaceCorners;
               if (smallFaceCorners != null)
               {
                  for (int j = 0; j < 4; j++)
                  {
                     icmCommand += " " + ((smallFaceCorners[j] >= 0) ? smallFaceCorners[j] : -1);
                  }
               }
               else
               {
                  int[] cornerNumbers = face.CornerNumbers;
                  for (int j = 0; j < 4; j++)
                  {
                     icmCommand += " " + ((cornerNumbers[j] >= 0) ? cornerNumbers[j] : -1);
                  }
               }
            }
            else
            {
               icmCommand += " " + face.SuperBlock + " " + face.NeighborSuperBlock + " -1 -1";
            }
            icemHexaBlocking.ProcessHexaCommand(icmCommand, ref status);

            if (status != 0)
               return status;
         }


         foreach (IBlockEdge bedge in blockEdges)
         {
            // An edge is given by the Hexa numbers of its start and end vertices, followed by -1.
            String icmCommand = "subset_add_items " + name + " edge 1 " + bedge.StartVertex.HexaNumber + " " + bedge.EndVertex.HexaNumber + " -1";
            icemHexaBlocking.ProcessHexaCommand(icmCommand, ref status);

            if (status != 0)
               return status;
         }


         if (blockVertices.Count > 0)
         {
            foreach (IBlockVertex vertex in blockVertices)
            {
               // The vertex is given by its HexaNumber, followed by -1.
               String icmCommand = "subset_add_items " + name + " vertex 1 " + vertex.HexaNumber + " -1";
               icemHexaBlocking.ProcessHexaCommand(icmCommand, ref status);
               if (status != 0)
                  return status;
            }

         }
         // The result is 0 when evals is empty or every command succeeded.
         return status;
      }


      //-----------------------------------------------------------------
      //
      // Method: SubsetAddEntities
      //
      // Adds block entities to a subset given by its number
      // Needed when reusing a dummy block from a source blocking
      //
      //-----------------------------------------------------------------
      public int SubsetAddEntities(int subsetNumber, ICollection<IEvaluation> evals)
      {
         // Sorts entities and sends them exactly as the name-based overload does. The only
         // difference is that the subset is addressed as "number" plus its id, so no name
         // rewriting is needed.
         int status = 0;

         // We need unique lists of block items, so we don't output the same thing twice
         List<IBlockVolume> blockVolumes = new List<IBlockVolume>();
         List<IBlockFace> blockFaces = new List<IBlockFace>();
         List<IBlockEdge> blockEdges = new List<IBlockEdge>();
         List<IBlockVertex> blockVertices = new List<IBlockVertex>();
         foreach (IEvaluation eval in evals)
         {
            if (eval is IBlockVolume)
            {
               if (BlockingDimension == 2)
               {
                  IBlockVolume blkVol = eval as IBlockVolume;
                  blockFaces.AddUnique(blkVol.BlockFaces);
               }
               else
               {
                  blockVolumes.AddUnique(eval as IBlockVolume);
               }
            }
            else if (eval is IBlockFace)
            {
               blockFaces.AddUnique(eval as IBlockFace);
            }
            else if (eval is IBlockEdge)
            {
               blockEdges.AddUnique(eval as IBlockEdge);
            }
            else if (eval is IBlockVertex)
            {
               blockVertices.AddUnique(eval as IBlockVertex);
            }
         }

         // As in the name-based overload, volumes are identified to Hexa by their SuperBlock number.
         foreach (IBlockVolume volume in blockVolumes)
         {
            String icmCommand = "subset_add_items number " + subsetNumber + " block 1 " + volume.SuperBlock;
            icemHexaBlocking.ProcessHexaCommand(icmCommand, ref status);

            if (status != 0)
               return status;
         }
         foreach (IBlockFace face in blockFaces)
         {
            // Faces are encoded exactly as in the name-based overload: four corner numbers for
            // structured faces, or two super blocks and "-1 -1".
            string icmCommand = "subset_add_items number " + subsetNumber + " face 1";
            if (face.Structured)
            {
               int[] smallFaceCorners = face.SmallFaceCorners;
               if (smallFaceCorners != null)
               {
                  for (int j = 0; j < 4; j++)
                  {
                     icmCommand += " " + ((smallFaceCorners[j] >= 0) ? smallFaceCorners[j] : -1);
                  }
               }
               else
               {
                  int[] cornerNumbers = face.CornerNumbers;
                  for (int j = 0; j < 4; j++)
                  {
                     icmCommand += " " + ((cornerNumbers[j] >= 0) ? cornerNumbers[j] : -1);
                  }
               }
            }
            else
            {
               icmCommand += " " + face.SuperBlock + " " + face.NeighborSuperBlock + " -1 -1";
            }
            icemHexaBlocking.ProcessHexaCommand(icmCommand, ref status);

            if (status != 0)
               return status;
         }

         foreach (IBlockEdge bedge in blockEdges)
         {
            String icmCommand = "subset_add_items number " + subsetNumber + " edge 1 " + bedge.StartVertex.HexaNumber + " " + bedge.EndVertex.HexaNumber + " -1";
            icemHexaBlocking.ProcessHexaCommand(icmCommand, ref status);

            if (status != 0)
               return status;
         }


         if (blockVertices.Count > 0)
         {
            foreach (IBlockVertex vertex in blockVertices)
            {
               String icmCommand = "subset_add_items number " + subsetNumber + " vertex 1 " + vertex.HexaNumber + " -1";
               icemHexaBlocking.ProcessHexaCommand(icmCommand, ref status);
               if (status != 0)
                  return status;
            }
         }

         return status;
      }

      //-----------------------------------------------------------------
      //
      // Method: DeleteSubset
      //
      // Loops:
      // - Assembles the icem command
      //
      //-----------------------------------------------------------------
      public int DeleteSubset(int id)
      {
         // Deletes by subset number, the same kind of id the number-based SubsetAddEntities uses.
         string cmd = "delete_subset number " + id;
         int status = 0;

         icemHexaBlocking.ProcessHexaCommand(cmd, ref status);
         return status;
      }

      /// <summary>
      /// Unlike DeleteSubset, this takes no id and removes every subset of the all_ns kind with a
      /// single command.
      /// </summary>
      public int DeleteAllNamedSelectionSubsets()
      {
         string cmd = "delete_subset all_ns ";
         int status = 0;

         icemHexaBlocking.ProcessHexaCommand(cmd, ref status);
         return status;
      }

      public bool SubsetExist(string name)
      {
         // The name is rewritten as in CreateSubset, so the check looks for the same subset that
         // CreateSubset made for this input.
         name = name.Replace(':', '_');
         name = name.Replace('/', '_');
         //add prefix for subset name
         if (!char.IsLetter(name[0]))
         {
            string family_name_prefix = string.Empty;
            icemHexaBlocking.GetValidFamNamePrefix(out family_name_prefix);
            name = family_name_prefix + name;
         }
         string cmd = "subset_exist " + name;
         // zero is returned when the subset exists
         int rtn = 0;
         // Any nonzero code, including one from a command that failed, is read as "does not
         // exist".
         icemHexaBlocking.ProcessHexaCommand(cmd, ref rtn);
         return (0 == rtn);

      }

      /// <summary>
      /// Empties the subset without deleting it. Faces, edges, vertices and blocks are removed in
      /// that order, and the first nonzero status ends the sequence, so item kinds after a failure
      /// stay in the subset.
      /// </summary>
      public int SubsetRemoveItems(string name)
      {
         name = name.Replace(':', '_');
         name = name.Replace('/', '_');
         //add prefix for subset name
         if (!char.IsLetter(name[0]))
         {
            string family_name_prefix = string.Empty;
            icemHexaBlocking.GetValidFamNamePrefix(out family_name_prefix);
            name = family_name_prefix + name;
         }
         // first remove all the items from the subset
         int status = 0;
         String icmCommand = "subset_remove_items " + name + " face all";
         icemHexaBlocking.ProcessHexaCommand(icmCommand, ref status);
         if (status != 0)
            return status;

         icmCommand = "subset_remove_items " + name + " edge all";
         icemHexaBlocking.ProcessHexaCommand(icmCommand, ref status);
         if (status != 0)
            return status;

         icmCommand = "subset_remove_items " + name + " vertex all";
         icemHexaBlocking.ProcessHexaCommand(icmCommand, ref status);
         if (status != 0)
            return status;

         icmCommand = "subset_remove_items " + name + " block all";
         icemHexaBlocking.ProcessHexaCommand(icmCommand, ref status);
         return status;
      }

      /// <summary>
      /// Sends every boundary-layer control under the blocking's parent part to Hexa as inflation
      /// parameters. Depending on inflationMode and the flags Hexa reports back, it then updates or
      /// creates the inflation. For InflationMode.None it returns whether any control was accepted;
      /// otherwise it returns whether an update branch ran.
      /// </summary>
      public bool ApplyBoundaryLayersControls(InflationMode inflationMode)
      {
         // The parent part must exist, because it is cast and asked for its children right away.
         IPart part = ScmBlocking.Parent;

         bool blValidated = false;
         // Inflation starts as 3D and drops to 2D if any control has edges or the blocking itself
         // is 2D. A single edge-scoped control switches every control to 2D handling, and
         // face-only controls then send no source ids.
         int dimension = 3;
         int inflationRegionNum = 0;
         // restart and inflationRegionNum stay 0 for every SetInflationParams call.
         int restart = 0;
         ICollection<IAnalysisMeshBoundaryLayersControl> InflationControls;
         InflationControls = ((IEvaluation)part).GetChildren<IAnalysisMeshBoundaryLayersControl>();

         foreach (IAnalysisMeshBoundaryLayersControl blControl in InflationControls)
         {
            if (blControl.Edges.Any())
            {
               // if there's at least one edge, layers will use 2D inflation
               dimension = 2;
            }
         }

         if (dimension == 3 && BlockingDimension == 2)
            dimension = 2;

         // Only one reset runs, the one for the chosen dimension, and it runs before any control's
         // parameters are set.
         if (dimension == 3)
            icemHexaBlocking.ResetInflationParams();
         else
            icemHexaBlocking.Reset2DInflationParams();

         // This collection starts empty and is passed to SetInflationParams and UpdateInflation;
         // this method adds nothing to it itself.
         IAnsUINTColl blockingComponentIds = new AnsUINTColl();
         foreach (IAnalysisMeshBoundaryLayersControl blControl in InflationControls)
         {
            _sIcemHexaInflationParams inputParams = new _sIcemHexaInflationParams();
            inputParams.sourceIds = new AnsUINTColl();
            ICollection<INominalBody> bodies = new List<INominalBody>();

            // In 3D the sources are the control's faces as Hexa surface ids, and in 2D its edges
            // as Hexa edge ids. Entities with no projection or an id of -1 are skipped, and the
            // parent body of each accepted entity is collected once.
            if (dimension == 3)
            {
               foreach (INominalFace face in blControl.Faces)
               {
                  string projectStr;
                  if (docProjTopoMap.GetProjForDoc(face, out projectStr))
                  {
                     int projId = -1;
                     icemHexaBlocking.GetProjIdent((int)HexaCommandSetType.PROJ_SURFACE, projectStr, ref projId);
                     if (projId > -1)
                     {
                        inputParams.sourceIds.Add((uint)projId);
                        INominalBody body = face.Parent;
                        if (body != null)
                           bodies.AddUnique(body);
                     }
                  }
               }
            }
            else
            {
               foreach (INominalEdge edge in blControl.Edges)
               {
                  string projectStr;
                  if (docProjTopoMap.GetProjForDoc(edge, out projectStr))
                  {
                     int projId = -1;
                     icemHexaBlocking.GetProjIdent((int)HexaCommandSetType.PROJ_EDGE, projectStr, ref projId);
                     if (projId > -1)
                     {
                        inputParams.sourceIds.Add((uint)projId);
                        INominalBody body = edge.Parent;
                        if (body != null)
                           bodies.AddUnique(body);
                     }
                  }
               }
            }

            // bodyIds describes the bodies of those sources. In 3D it holds each body's Hexa body
            // id; in 2D it holds the surface ids of every face of each body.
            inputParams.bodyIds = new AnsUINTColl();
            if (dimension == 3)
            {
               foreach (INominalBody body in bodies)
               {
                  string projectStr;
                  if (docProjTopoMap.GetProjForDoc(body, out projectStr))
                  {
                     int projId = -1;
                     icemHexaBlocking.GetProjIdent((int)HexaCommandSetType.PROJ_BODY, projectStr, ref projId);
                     if (projId > -1)
                     {
                        inputParams.bodyIds.Add((uint)projId);
                     }
                  }
               }
            }
            else
            {
               foreach (INominalBody body in bodies)
               {
                  foreach (INominalFace face in body.Faces)
                  {
                     string projectStr;
                     if (docProjTopoMap.GetProjForDoc(face, out projectStr))
                     {
                        int projId = -1;
                        icemHexaBlocking.GetProjIdent((int)HexaCommandSetType.PROJ_SURFACE, projectStr, ref projId);
                        if (projId > -1)
                        {
                           inputParams.bodyIds.Add((uint)projId);
                        }
                     }
                  }
               }
            }

            // Optional values that are not set are sent as 0.
            inputParams.dim = dimension;
            inputParams.inflationOption = (int)blControl.InflationOptions;
            inputParams.aspectRatio = blControl.AspectRatio.HasValue ? blControl.AspectRatio.Value : 0;
            inputParams.firstAspectRatio = blControl.FirstAspectRatio.HasValue ? blControl.FirstAspectRatio.Value : 0;
            inputParams.initialHeight = blControl.FirstLayerHeight.HasValue ? blControl.FirstLayerHeight.Value : 0;
            inputParams.maxLayers = blControl.MaxLayers.HasValue ? blControl.MaxLayers.Value : 0;
            inputParams.numLayers = blControl.NumLayers.HasValue ? blControl.NumLayers.Value : 0;
            inputParams.totalHeight = blControl.MaxThickness.HasValue ? blControl.MaxThickness.Value : 0;
            inputParams.transitionRatio = blControl.TransitionRatio.HasValue ? blControl.TransitionRatio.Value : 0;
            inputParams.growthRate = blControl.GrowthRate.HasValue ? blControl.GrowthRate.Value : 0;
            inputParams.lastAspectRatio = inputParams.aspectRatio;
            // For every option except total thickness with first layer height, the layer count
            // sent is MaxLayers, which replaces NumLayers.
            if (blControl.InflationOptions != InflationOptions.TotalThicknessAndFirstLayerHeight)
            {
               inputParams.numLayers = inputParams.maxLayers;
            }

            // blValidated becomes true once any control is accepted with failedFaceNo 0, and it
            // never turns back to false. With no controls it stays false.
            int failedFaceNo = 0;
            icemHexaBlocking.SetInflationParams(ref inputParams, restart, inflationRegionNum, ref failedFaceNo, blockingComponentIds);
            if (failedFaceNo == 0)
               blValidated = true;
         }

         // CheckInflationParams runs even for InflationMode.None. The early return that follows
         // then skips every update.
         int layersFlag = 0;
         int fillWithTetFlag = 0;
         icemHexaBlocking.CheckInflationParams(ref layersFlag, ref fillWithTetFlag);
         if (inflationMode == InflationMode.None)
            return blValidated;

         // A positive fill-with-tet flag replaces the requested mode with Grow2D. That mode is not
         // Create3D, so the 2D regrow branch below runs whatever mode the caller asked for.
         if (fillWithTetFlag > 0)
            inflationMode = InflationMode.Grow2D;

         bool blControlsUpdated = false;

         // Create BL controls
         if (inflationMode == InflationMode.Create3D)
         {
            // Create3D calls UpdateInflation with option 0, then calls CreateInflation only if
            // that update returned 0 and Hexa reported layers.
            int restartOption = 0;
            int inflationCreateStatus = 0;
            icemHexaBlocking.UpdateInflation(restartOption, ref inflationCreateStatus, blockingComponentIds);
            if ((inflationCreateStatus == 0) && (layersFlag > 0))
               icemHexaBlocking.CreateInflation(ref inflationCreateStatus);
            blControlsUpdated = true;
         }

         // Regrow for 2D preview inflation
         else if (fillWithTetFlag > 0)
         {
            // The 2D preview regrow uses option 1, and CreateInflation follows whenever layersFlag
            // is positive, whatever regrowthStatus the update returned.
            int numLayersOption = 1;
            int regrowthStatus = 0;
            icemHexaBlocking.UpdateInflation(numLayersOption, ref regrowthStatus, blockingComponentIds);

            if (layersFlag > 0)
               icemHexaBlocking.CreateInflation(ref regrowthStatus);

            blControlsUpdated = true;
         }

         // Regrow
         else if (inflationMode == InflationMode.RegrowBlockingFirst)
         {
            // A blocking-first regrow only updates the inflation and never calls CreateInflation.
            int regrowthOption = 1;
            int regrowthStatus = 0;
            icemHexaBlocking.UpdateInflation(regrowthOption, ref regrowthStatus, blockingComponentIds);
            blControlsUpdated = true;
         }

         // After any branch, the mesh parameters are resent and the blocking is marked modified. A
         // mode that matches no branch leaves Hexa and the model untouched and returns false.
         if (blControlsUpdated)
         {
            icemHexaBlocking.SetMeshParams();
            ((IEvaluation)ScmBlocking).SetModified();
         }

         return blControlsUpdated;
      }

      //-----------------------------------------------------------------
      //
      // Method: CreateBlockMaterial
      //
      //-----------------------------------------------------------------
      public IBlockMaterial CreateBlockMaterial(int hexaFamId)
      {
         // Builds an IBlockMaterial for a Hexa material family id from the name, active flag, body
         // name and colour that Hexa reports. It registers the material in blockMaterialTable and
         // returns it. It returns null when there is no blocking or Hexa cannot resolve the family
         // name.
         if (ScmBlocking == null)
      return null;

      _sIcemEntityName icemEntName = new _sIcemEntityName();
         int errNo = -1;
         icemHexaBlocking.GetProjName((int)HexaCommandSetType.NONE, hexaFamId, ref icemEntName, ref errNo);
         if (errNo != 0)
            return null;
       
      // active starts at 1 and is then overwritten by Hexa; Convert.ToBoolean turns any nonzero
      // value into true.
      int active = 1;
         icemHexaBlocking.GetMatlFamilyActive(hexaFamId, ref active);

      string visibleName = CNameToString(icemEntName.val);

      // The design body stays null in three cases: Hexa reports an empty body name, the map has no
      // entity for that name, or the entity is not a nominal body.
      INominalBody nomBody = null;
      _sIcemEntityName bodyName = new _sIcemEntityName();
         icemHexaBlocking.GetMatlBodyName(hexaFamId, ref bodyName);
         string projBodyName = CNameToString(bodyName.val);
         if (projBodyName != string.Empty)
         {
            IEvaluation eval = null;
            docProjTopoMap.GetDocForProj(projBodyName, out eval);
            nomBody = eval as INominalBody;
         }

      uint color = 0;
      int useDefaultColor = 0;
         icemHexaBlocking.GetMatlFamilyColor(hexaFamId, ref color, ref useDefaultColor);

         // In the default unchecked context, (int)color keeps the bit pattern of the uint colour,
         // so values above int.MaxValue become negative.
         IBlockMaterial material = BlockMaterial.Create(ScmBlocking, visibleName, hexaFamId, Convert.ToBoolean(active), (int)color, Convert.ToBoolean(useDefaultColor), null);

      blockMaterialTable.SetBlockMaterial(hexaFamId, material);
      material.DesignBody = nomBody;

         return material;
      }
   }
}
