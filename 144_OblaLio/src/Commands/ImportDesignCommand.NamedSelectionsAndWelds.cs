/*
 * Turns imported design data into model features: named selections, spot and fillet welds, a
 * library of beam cross-section parts, and midsurface bodies with thickness and offset taken from
 * attributes. The solidToNominal map from source solid bodies to their nominal bodies is the
 * shared bridge: the named-selection and spot-weld paths use it to turn source faces, edges and
 * vertices into nominal faces, edges and curve points. The named-selection and weld methods empty
 * their input collections when done, so a second call with the same collection does nothing. The
 * cross-section method fills a caller-supplied map from topology to the profile part made for it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Collections;
using OblaLio.Commands.CAE.Beams;

namespace OblaLio.Commands
{
    public partial class ImportDesignCommand : OblaLio.Disposable, ICommand, ICommandBase
    {
        /// <summary>
        /// Builds one named selection per entry, translating each live source entity to its nominal
        /// counterpart through solidToNominal, and empties nsList afterwards.
        /// </summary>
        static void CreateNamedSelections(IPart part,
            IDictionary<ISolidBody, INominalBody> solidToNominal, ICollection<NamedSelectionData> nsList)
        {
            // The loop body ends in return, so it runs at most once; with an empty list nothing
            // happens and no selection table is demanded.
            while (nsList.Count > 0)
            {
                #region Demand the StoredSelectionTable Object

                // One table is fetched before the loop and shared by every named selection created
                // below.
                IStoredSelectionTable serr = StoredSelectionHelper.DemandStoredSelectionTable(part);

                #endregion

                #region Copy Each Named Selection

                foreach (NamedSelectionData nsd in nsList)
                {
                    IList<IEvaluation> evalList = new List<IEvaluation>();

                    foreach (ITopology entity in nsd.EntityList)
                    {
                        // Deleted entities are dropped quietly, so a selection whose entities are
                        // all deleted produces no named selection.
                        if (entity.IsDeleted)
                        {
                            continue;
                        }

                        if (TypeHelper.IsType<IBody>(entity))
                        {
                            // A whole body maps directly to the nominal body stored for its owning
                            // solid body.
                            INominalBody nBody = solidToNominal[entity.Body as ISolidBody];
                            if (nBody != null)
                            {
                                evalList.Add(nBody);
                            }
                        }
                        else if (TypeHelper.IsType<IFace>(entity))
                        {
                            IFace face = entity as IFace;
                            // Faces and edges are looked up on the nominal body of the solid that
                            // owns them, so that solid must be a key in the map.
                            INominalFace nFace = solidToNominal[entity.Body as ISolidBody].GetNominalFace(face);
                            if (nFace != null)
                            {
                                evalList.Add(nFace);
                            }
                        }
                        else if (TypeHelper.IsType<IEdge>(entity))
                        {
                            IEdge edge = entity as IEdge;
                            INominalEdge nEdge = solidToNominal[entity.Body as ISolidBody].GetNominalEdge(edge);

                            if (nEdge != null)
                            {
                                evalList.Add(nEdge);
                            }
                        }
                        else if (TypeHelper.IsType<IVertex>(entity))
                        {
                            IVertex v = entity as IVertex;
                            // A vertex has no nominal form of its own here; it is reached through
                            // its first edge, and a vertex with no edges is skipped.
                            if (v != null && v.Edges.Count > 0)
                            {
                                IEdge idE = v.Edges.GetFirstMember();
                                INominalBody nBody = solidToNominal[entity.Body as ISolidBody];
                                if (nBody != null)
                                {
                                    // The nominal edge is cast to IDesignEdge to ask for the point
                                    // on its curve that matches the source vertex.
                                    IEdgePoint nVtx = ((IDesignEdge)nBody.GetNominalEdge(idE)).GetCurvePoint(v);
                                    if (nVtx != null)
                                    {
                                        evalList.Add(nVtx);
                                    }
                                }
                            }
                        }
                    }

                    // Only selections that kept at least one translated entity are created; empty
                    // ones leave no trace in the model.
                    if (!evalList.IsEmpty())
                    {
                        #region Create the Named Selection in OblaLio

                        NamedSelection.Create(serr, evalList, nsd.Name);

                        #endregion
                    }
                }

                #endregion

                // Clearing the caller's collection marks every entry as consumed.
                nsList.Clear();
                return;
            }
        }

        /// <summary>
        /// Runs spot welds first and CAD welds second over the same list; each pass picks out its
        /// own data type, and the list is cleared at the end.
        /// </summary>
        static void CreateWelds(IPart part,
               IDictionary<ISolidBody, INominalBody> solidToNominal, ICollection<IWeldData> swDataList)
        {
            // Create the Spot Welds in SC from the input data
            CreateSpotWelds(part, solidToNominal, swDataList);

            // Create the CAD Welds in SC from the input data
            CreateCADWelds(part, solidToNominal, swDataList);

            swDataList.Clear();
        }

        /// <summary>
        /// For each SpotWeldData, the first base entity fixes the base edge, base face, offset
        /// along the edge and radius, and the remaining entities give the tool faces.
        /// </summary>
        static void CreateSpotWelds(IPart part, IDictionary<ISolidBody, INominalBody> solidToNominal,
            ICollection<IWeldData> swDataList)
        {
            // Acts as an early exit: an empty list returns at once.
            while (swDataList.IsEmpty())
            {
                return;
            }

            foreach (IWeldData wData in swDataList)
            {
                // Other weld data in the shared list is left for CreateCADWelds.
                if (!(wData is SpotWeldData))
                {
                    continue;
                }
                SpotWeldData swData = wData as SpotWeldData;

                #region Base Entities

                IList<INominalEdge> IscBaseEdgeList = new List<INominalEdge>();
                IList<INominalFace> IscBaseFaceList = new List<INominalFace>();
                double distFromM = 0;
                double radius = 0;
                // The tolerance is the distance between the first and last weld points; with
                // points (0,0,0) and (3,4,0) it is 5, and with a single point it is 0.
                double snapTol = Point3D.GetDistanceOfTwoPoints(CollectionHelper.GetFirstMember<Point3D>(swData.Points), CollectionHelper.GetLastMember<Point3D>(swData.Points));
                // Entity 0 of BaseEntities is treated as the base; entities 1 onward are handled
                // as tools in the loop further down.
                ITopology baseEntity = CollectionHelper.GetFirstMember<ITopology>(swData.BaseEntities);
                ISolidBody srcBase = baseEntity.Body as ISolidBody;

                // For a face base, the weld is attached to the face edge nearest to the first weld
                // point.
                if (TypeHelper.IsType<IFace>(baseEntity))
                {
                    #region Base Entity is Face

                    IFace baseFace = baseEntity as IFace;
                    if (srcBase != null && solidToNominal.ContainsKey(srcBase))
                    {
                        INominalFace iscBaseFace = solidToNominal[baseEntity.Body as ISolidBody].GetNominalFace(baseFace);

                        if (iscBaseFace != null)
                        {
                            Point3D refPoint = CollectionHelper.GetFirstMember<Point3D>(swData.Points);
                            // Starting at MaxValue means the first edge examined always becomes
                            // the current closest.
                            double snapDistanceSquared = double.MaxValue;

                            ICollection<INominalEdge> edgeList = iscBaseFace.Edges;
                            INominalEdge closestEdge = CollectionHelper.GetFirstMember<INominalEdge>(edgeList);
                            Point3D projectedPoint = Point3D.Origin;

                            // Each edge projects the reference point onto itself and the smallest
                            // squared distance wins; with squared distances 9 and 4, the second
                            // edge is kept along with its projected point.
                            foreach (INominalEdge ite in edgeList)
                            {
                                Point3D pprjJ = ite.ProjectPoint(refPoint);
                                double dbdel = Point3D.GetDistanceSquaredOfTwoPoints(refPoint, pprjJ);
                                if (dbdel < snapDistanceSquared)
                                {
                                    closestEdge = ite;
                                    snapDistanceSquared = dbdel;
                                    projectedPoint = pprjJ;
                                }
                            }
                            // The radius is the true distance to the nearest edge; a squared
                            // distance of 4 gives a radius of 2.
                            radius = Math.Sqrt(snapDistanceSquared);
                            if (closestEdge != null)
                            {
                                IscBaseEdgeList.Add(closestEdge);
                                // The offset is measured from the start vertex of the chosen
                                // edge's modeler edge to the projected point, e.g. start (0,0,0)
                                // and projection (7,0,0) give 7.
                                distFromM = Point3D.GetDistanceOfTwoPoints(((IDesignEdge)(closestEdge)).ModelerEdge.Start.Position, projectedPoint);
                            }
                            IscBaseFaceList.Add(iscBaseFace);
                        }
                    }

                    #endregion
                }
                else if (TypeHelper.IsType<IEdge>(baseEntity))
                {
                    #region Base Entity is Edge
                    // In SC beam welds are w.r.t. to ModelerEdge as the base entity

                    IEdge baseEdge = baseEntity as IEdge;
                    // Each branch checks the owning body before looking it up, so a base on an
                    // unmapped body leaves the base lists empty instead of reading a missing key.
                    if (srcBase != null && solidToNominal.ContainsKey(srcBase))
                    {
                        INominalEdge IscBaseEdge = solidToNominal[baseEntity.Body as ISolidBody].GetNominalEdge(baseEdge);

                        if (IscBaseEdge != null)
                        {
                            IscBaseEdgeList.Add(IscBaseEdge);
                            // The base face is the first face of the nominal edge.
                            IscBaseFaceList.Add(IscBaseEdge.Faces.GetFirstMember());
                            Point3D iscEStartPos = baseEdge.Start.Position;
                            Point3D swDataPos = CollectionHelper.GetFirstMember<Point3D>(swData.Points);
                            // The offset runs from the source edge's start position to the first
                            // weld point, not from the nominal edge's start.
                            distFromM = Point3D.GetDistanceOfTwoPoints(iscEStartPos, swDataPos);
                        }
                    }
                    #endregion
                }
                else if (TypeHelper.IsType<IVertex>(baseEntity))
                {
                    #region Base Entity is Vertex

                    IVertex baseVertex = baseEntity as IVertex;
                    // A vertex base uses the first edge meeting that vertex, so the weld position
                    // depends on which edge the vertex lists first.
                    if (baseVertex != null && baseVertex.Edges.Count > 0)
                    {
                        IEdge baseEdge = baseVertex.Edges.GetFirstMember();

                        if (srcBase != null && solidToNominal.ContainsKey(srcBase))
                        {
                            INominalBody iscBase = solidToNominal[baseEntity.Body as ISolidBody];
                            if (iscBase != null)
                            {
                                INominalEdge IscBaseEdge = iscBase.GetNominalEdge(baseEdge);

                                if (IscBaseEdge != null)
                                {
                                    IscBaseEdgeList.Add(IscBaseEdge);
                                    IscBaseFaceList.Add(IscBaseEdge.Faces.GetFirstMember());
                                    // The start vertex gives offset 0; any other vertex gives
                                    // 0.9999 of the edge length, e.g. 19.998 on an edge 20 long.
                                    distFromM = (Object.ReferenceEquals(baseEdge.Start, baseVertex)) ? 0 : (0.9999 * baseEdge.Length);
                                }
                            }
                        }
                    }

                    #endregion
                }
                else
                {
                    // A base of any other topology type skips this weld entirely, and its tools
                    // are never read.
                    continue;
                }
                #region Tool - Weld Refs. Lists Loop

                IList<INominalFace> IscToolFaceList = new List<INominalFace>();

                IList<ITopology> entityList = swData.BaseEntities;

                int entityCount = entityList.Count;

                // Starts at 1 because entity 0 was already used as the base above.
                for (int i = 1; i < entityCount; i++)
                {
                    baseEntity = entityList.GetMemberByIndex(i);
                    srcBase = baseEntity.Body as ISolidBody;

                    if (TypeHelper.IsType<IFace>(baseEntity))
                    {
                        #region Tool Entity is Face

                        IFace baseFace = baseEntity as IFace;
                        if (srcBase != null && solidToNominal.ContainsKey(srcBase))
                        {
                            INominalFace iscBaseFace = solidToNominal[baseEntity.Body as ISolidBody].GetNominalFace(baseFace);
                            // For a face tool, the nominal face is added as returned by the
                            // lookup.
                            IscToolFaceList.Add(iscBaseFace);
                        }

                        #endregion
                    }
                    else if (TypeHelper.IsType<IEdge>(baseEntity))
                    {
                        #region Tool Entity is Edge
                        // In SC beam welds are w.r.t. to ModelerEdge as the base entity

                        IEdge baseEdge = baseEntity as IEdge;
                        if (srcBase != null && solidToNominal.ContainsKey(srcBase))
                        {
                            INominalEdge IscBaseEdge = solidToNominal[baseEntity.Body as ISolidBody].GetNominalEdge(baseEdge);

                            if (IscBaseEdge != null)
                            {
                                // Edge and vertex tools add the first face of their nominal edge
                                // rather than the edge itself.
                                IscToolFaceList.Add(IscBaseEdge.Faces.GetFirstMember());
                            }
                        }

                        #endregion
                    }
                    else if (TypeHelper.IsType<IVertex>(baseEntity))
                    {
                        #region Tool Entity is Vertex

                        IVertex baseVertex = baseEntity as IVertex;
                        if (baseVertex != null && baseVertex.Edges.Count > 0)
                        {
                            IEdge baseEdge = baseVertex.Edges.GetFirstMember();

                            if (srcBase != null && solidToNominal.ContainsKey(srcBase))
                            {
                                INominalBody iscBase = solidToNominal[baseEntity.Body as ISolidBody];
                                if (iscBase != null)
                                {
                                    INominalEdge IscBaseEdge = iscBase.GetNominalEdge(baseEdge);

                                    if (IscBaseEdge != null)
                                    {
                                        IscToolFaceList.Add(IscBaseEdge.Faces.GetFirstMember());
                                    }
                                }
                            }
                        }

                        #endregion
                    }
                }

                #endregion


                #region Spot Weld Creation
                // Base or tool lists may be empty when a body has no entry in solidToNominal; they
                // are passed to SpotWeld.Create unchanged.
                SpotWeld.Create(part, IscBaseEdgeList, IscBaseFaceList, IscToolFaceList,
                    distFromM, 0.000, radius, null, 1, snapTol, true);
                #endregion


                #endregion
            }
        }

        /// <summary>
        /// Handles the AWeldData entries in the shared list, dispatching on their weld type.
        /// </summary>
        static void CreateCADWelds(IPart part, IDictionary<ISolidBody, INominalBody> solidToNominal,
            ICollection<IWeldData> swDataList)
        {
            // Acts as an early exit: an empty list returns at once.
            while (swDataList.IsEmpty())
            {
                return;
            }

            foreach (IWeldData wData in swDataList)
            {
                if (!(wData is AWeldData))
                {
                    continue;
                }

                AWeldData aWData = wData as AWeldData;

                switch (aWData.Type)
                {
                    case WeldType.FilletWeld:
                        // Fillet data goes straight to FilletWeld.Create and does not go through
                        // the solidToNominal map.
                        FilletWeld.Create(part, aWData as FilletWeldData);
                        break;
                    case WeldType.PlugWeld:
                        break;
                    case WeldType.ProjectionWeld:
                        break;
                    case WeldType.RollerSpotWeld:
                        break;
                    case WeldType.SeamWeld:
                        break;
                    case WeldType.SpotWeld:
                        break;
                }
            }
        }

        #region Create Library of all Imported Cross Sections of Beams

        /// <summary>
        /// Makes one cross-section part under rootPart for each imported profile, gives it a name
        /// not already taken, records it for each topology that uses the profile, and adds beam
        /// properties for user-integrated profiles.
        /// </summary>
        static void CreateImportedCrossSectionLibrary(IPart rootPart, IList<ImportedBeamProfileData> importedCrossSectionData,
            Dictionary<ITopology, IPart> entityProfilePartMap)
        {
            // Acts as an early exit: an empty list returns at once.
            while (CollectionHelper.IsEmpty(importedCrossSectionData))
            {
                return;
            }

            foreach (ImportedBeamProfileData iScD in importedCrossSectionData)
            {
                CrossSectionItem csItem = null;

                IPart subPart;
                // ProfileData is read by position, so each profile type needs at least as many
                // values as its highest index below; an unknown type leaves csItem null and that
                // entry is skipped.
                switch (iScD.ProfileType)
                {
                    case "RECT":
                        // rectangle B=w, H=y

                        #region Create Profile - Rectangular

                        csItem = CrossSectionItem.CreateItem(CrossSectionItem.eCrossSectionItemType.Rectangle,
                            iScD.ProfileName, "W", "F", "Imported");

                        // A RECT entry with ProfileData {40, 60} gets dimension B = 40 and Ht =
                        // 60.
                        csItem.SetDimension("Base", "B", iScD.ProfileData[0]);
                        csItem.SetDimension("D", "Ht", iScD.ProfileData[1]);

                        #endregion
                        break;
                    case "CSOLID":
                        // solid circle (radius = IscD.ProfileDataValues[0]);

                        #region Create Profile - Circular

                        csItem = CrossSectionItem.CreateItem(CrossSectionItem.eCrossSectionItemType.Circle,
                            iScD.ProfileName, "W", "F", "Imported");

                        csItem.SetDimension("R", "r", iScD.ProfileData[0]);

                        #endregion
                        break;
                    case "CTUBE":
                        #region Create Profile - Pipe
                        csItem = CrossSectionItem.CreateItem(CrossSectionItem.eCrossSectionItemType.Pipe,
                            iScD.ProfileName, "W", "F", "Imported");

                        // Both stored values are doubled before they are set; data {5, 4} gives OD
                        // 10 and ID 8.
                        csItem.SetDimension("OD", "OD", iScD.ProfileData[0] * 2);
                        csItem.SetDimension("ID", "ID", iScD.ProfileData[1] * 2);
                        #endregion

                        break;
                    case "CHAN":
                        #region Create Profile - Channel

                        csItem = CrossSectionItem.CreateItem(CrossSectionItem.eCrossSectionItemType.Channel,
                          iScD.ProfileName, "W", "F", "Imported");

                        // Channel, I-beam and Z entries each read six values, in the order w1, w2,
                        // w3, t1, t2, t3.
                        csItem.SetDimension("W1", "w1", iScD.ProfileData[0]);
                        csItem.SetDimension("W2", "w2", iScD.ProfileData[1]);
                        csItem.SetDimension("W3", "w3", iScD.ProfileData[2]);
                        csItem.SetDimension("T1", "t1", iScD.ProfileData[3]);
                        csItem.SetDimension("T2", "t2", iScD.ProfileData[4]);
                        csItem.SetDimension("T3", "t3", iScD.ProfileData[5]);
                        #endregion
                        break;
                    case "T":
                        #region Create Profile - T

                        csItem = CrossSectionItem.CreateItem(CrossSectionItem.eCrossSectionItemType.TSection,
                          iScD.ProfileName, "W", "F", "Imported");

                        csItem.SetDimension("W1", "w1", iScD.ProfileData[0]);
                        csItem.SetDimension("W2", "w2", iScD.ProfileData[1]);
                        csItem.SetDimension("T1", "t1", iScD.ProfileData[2]);
                        csItem.SetDimension("T2", "t2", iScD.ProfileData[3]);
                        #endregion
                        break;
                    case "I":
                        #region Create Profile - I Beam

                        csItem = CrossSectionItem.CreateItem(CrossSectionItem.eCrossSectionItemType.IBeam,
                         iScD.ProfileName, "W", "F", "Imported");

                        csItem.SetDimension("W1", "w1", iScD.ProfileData[0]);
                        csItem.SetDimension("W2", "w2", iScD.ProfileData[1]);
                        csItem.SetDimension("W3", "w3", iScD.ProfileData[2]);
                        csItem.SetDimension("T1", "t1", iScD.ProfileData[3]);
                        csItem.SetDimension("T2", "t2", iScD.ProfileData[4]);
                        csItem.SetDimension("T3", "t3", iScD.ProfileData[5]);
                        #endregion
                        break;
                    case "L":
                        #region Create Profile - Angle Bar

                        csItem = CrossSectionItem.CreateItem(CrossSectionItem.eCrossSectionItemType.AngleBar,
                         iScD.ProfileName, "W", "F", "Imported");

                        csItem.SetDimension("W1", "w1", iScD.ProfileData[0]);
                        csItem.SetDimension("W2", "w2", iScD.ProfileData[1]);
                        csItem.SetDimension("T1", "t1", iScD.ProfileData[2]);
                        csItem.SetDimension("T2", "t2", iScD.ProfileData[3]);
                        #endregion
                        break;
                    case "HREC":
                        #region Create Profile - Hat Rectangular

                        csItem = CrossSectionItem.CreateItem(CrossSectionItem.eCrossSectionItemType.HatRectangular,
                            iScD.ProfileName, "W", "F", "Imported");

                        csItem.SetDimension("W1", "w1", iScD.ProfileData[0]);
                        csItem.SetDimension("W2", "w2", iScD.ProfileData[1]);
                        csItem.SetDimension("T1", "t1", iScD.ProfileData[2]);
                        csItem.SetDimension("T2", "t2", iScD.ProfileData[3]);
                        csItem.SetDimension("T3", "t3", iScD.ProfileData[4]);
                        csItem.SetDimension("T4", "t4", iScD.ProfileData[5]);
                        #endregion
                        break;
                    case "Z":
                        #region Create Profile - Z Section

                        csItem = CrossSectionItem.CreateItem(CrossSectionItem.eCrossSectionItemType.ZSection,
                            iScD.ProfileName, "W", "F", "Imported");

                        csItem.SetDimension("W1", "w1", iScD.ProfileData[0]);
                        csItem.SetDimension("W2", "w2", iScD.ProfileData[1]);
                        csItem.SetDimension("W3", "w3", iScD.ProfileData[2]);
                        csItem.SetDimension("T1", "t1", iScD.ProfileData[3]);
                        csItem.SetDimension("T2", "t2", iScD.ProfileData[4]);
                        csItem.SetDimension("T3", "t3", iScD.ProfileData[5]);
                        #endregion
                        break;
                    case "HATS":
                        #region Create Profile - Hat Section

                        csItem = CrossSectionItem.CreateItem(CrossSectionItem.eCrossSectionItemType.HatSection,
                            iScD.ProfileName, "W", "F", "Imported");

                        // A hat section reads nine values: four widths at indices 0 to 3, then
                        // five thicknesses at indices 4 to 8.
                        csItem.SetDimension("W1", "w1", iScD.ProfileData[0]);
                        csItem.SetDimension("W2", "w2", iScD.ProfileData[1]);
                        csItem.SetDimension("W3", "w3", iScD.ProfileData[2]);
                        csItem.SetDimension("W4", "w4", iScD.ProfileData[3]);
                        csItem.SetDimension("T1", "t1", iScD.ProfileData[4]);
                        csItem.SetDimension("T2", "t2", iScD.ProfileData[5]);
                        csItem.SetDimension("T3", "t3", iScD.ProfileData[6]);
                        csItem.SetDimension("T4", "t4", iScD.ProfileData[7]);
                        csItem.SetDimension("T5", "t5", iScD.ProfileData[8]);
                        #endregion
                        break;
                    case "USERDEFINED":
                        #region Create Profile - User (1) - User Defined: Nodes Provided or (2) - User Integrated

                        // Entries with loop nodes become user-defined sections built from those
                        // nodes; entries without them become user-integrated sections that carry
                        // only tabulated properties.
                        if (iScD.LoopNodes.Count > 0)
                        {
                            csItem = CrossSectionItem.CreateItem(CrossSectionItem.eCrossSectionItemType.UserDefined, iScD.ProfileName, "W", "F", "Imported");

                            if (csItem != null)
                            {
                                CrossSectionUserDefined csii = csItem as CrossSectionUserDefined;

                                if (csii != null)
                                {
                                    csii.SetLoopNodes(iScD.LoopNodes);
                                }
                            }
                        }
                        else
                        {
                            // The entry's ProfileType is rewritten to USERINTEGRATED, which is
                            // both the type seen by the caller afterwards and the value checked
                            // after the part is created to add beam properties.
                            csItem = CrossSectionItem.CreateItem(CrossSectionItem.eCrossSectionItemType.UserIntegrated, iScD.ProfileName, "W", "F", "Imported");

                            // Change name to user integrated so that it is resolved in Creating the actual Beam Profiles
                            iScD.ProfileType = "USERINTEGRATED";

                            if (csItem != null)
                            {
                                CrossSectionUserIntegrated csii = csItem as CrossSectionUserIntegrated;

                                if (csii != null)
                                {
                                    // Index 0 is the area here as well as in the beam properties
                                    // below.
                                    csii.SectionArea = iScD.ProfileData[0];
                                }
                            }
                        }

                        #endregion

                        break;
                    default:
                        //No beam Profile
                        break;
                }
                // The part is made only when a known profile type produced an item, and only named
                // and mapped when creation returns a part.
                if (csItem != null)
                {
                    subPart = csItem.CreateCrossSection(rootPart, CrossSectionItem.eCreationType.Imported);
                    if (subPart != null)
                    {
                        int i = 1;
                        string profilePartName = iScD.ProfileName;
                        
                        // Name candidates are tried against the parts of rootPart's parent: if
                        // "Box" is taken, "Box_1" is tried next, then "Box_2", until one is free.
                        while (DoesProfilePartExist(rootPart,profilePartName))
                        {
                            profilePartName = iScD.ProfileName + "_" + i.ToString();
                            i++;
                        }
                        CaptionHelper.SetName(subPart, profilePartName, false, true);

                        foreach (ITopology topology in iScD.AssociatedTopology)
                        {
                            // Dictionary.Add throws on a duplicate key, so a topology must appear
                            // in only one profile's AssociatedTopology list.
                            entityProfilePartMap.Add(topology, subPart);
                        }
                        // Update the Profile Properties for User Integrated using the values provided

                        if (iScD.ProfileType == "USERINTEGRATED")
                        {
                            // User-integrated entries need ten values: area, Ixx, Ixy, Iyy,
                            // warping and torsional constants, then centroid x and y, then shear
                            // centre x and y.
                            BeamProperties bp = new BeamProperties();

                            bp.Area = iScD.ProfileData[0];
                            bp.Ixx = iScD.ProfileData[1];
                            bp.Ixy = iScD.ProfileData[2];
                            bp.Iyy = iScD.ProfileData[3];
                            bp.WarpingConstant = iScD.ProfileData[4];
                            bp.TorsionalConstant = iScD.ProfileData[5];
                            bp.CentroidX = iScD.ProfileData[6];
                            bp.CentroidY = iScD.ProfileData[7];
                            bp.ShearCenterX = iScD.ProfileData[8];
                            bp.ShearCenterY = iScD.ProfileData[9];

                            BeamPropertiesEval.Create(subPart, bp);
                        }

                    }
                }
            }
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Compares the given name with each part's name as returned by CaptionHelper.GetName, over
        /// the parts of rootPart's parent.
        /// </summary>
        static bool DoesProfilePartExist(IPart rootPart, string profilePartName)
        {
            return rootPart.Parent.Parts.Any(part=>CaptionHelper.GetName(part, true)==profilePartName );
        }

        /// <summary>
        /// Converts nomBody to a midsurface body when the source body carries a thickness attribute
        /// that parses, then applies per-face thicknesses and the body offset; returns false with
        /// midsurfaceBody null if there is no attribute, it fails to parse, or the conversion gives
        /// nothing.
        /// </summary>
        bool TryProcessThicknessAttribute(ISolidBody body, INominalBody nomBody, out INominalMidsurfaceBody midsurfaceBody)
        {
            midsurfaceBody = null;
            string attribValue = body.GetAttribute(AttributeType.MidSurfaceThickness);

            if (attribValue == null)
            {
                return false;
            }

            double thickness;
            // Invariant-culture parsing reads "2.5" as 2.5 whatever the local settings;
            // NumberStyles.Any also accepts thousands separators, so "1,000" reads as 1000.
            if (double.TryParse(attribValue, NumberStyles.Any, CultureInfo.InvariantCulture, out thickness))
            {
                midsurfaceBody = ConvertMidsurfaceBodiesCommand.ConvertToMidSurfaceBody(nomBody, thickness);

                if (midsurfaceBody != null)
                {
                    // Face attributes are read from each face's modeler face; only positive parsed
                    // values override the thickness, so a face with 0, a missing value or an
                    // unreadable one keeps the body thickness.
                    foreach (INominalFace nomFace in midsurfaceBody.Faces)
                    {
                        string facThickness =
                            ((IDesignFace)nomFace).ModelerFace.GetAttribute(AttributeType.MidSurfaceThickness);
                        double faceThickness;
                        if (facThickness != null &&
                            double.TryParse(facThickness, NumberStyles.Any, CultureInfo.InvariantCulture, out faceThickness))
                        {
                            if (faceThickness > 0)
                            {
                                midsurfaceBody.SetFaceThickness(nomFace, faceThickness);
                            }
                        }
                    }

                    string offsetAttrib = body.GetAttribute(AttributeType.MidSurfaceOffset);
                    int faceOffsetVal;
                    // The offset attribute must parse as an integer and is cast straight to
                    // MidSurfaceOffsetType; when it is missing or does not parse, BodyOffsetType
                    // is not set.
                    if (offsetAttrib !=null && int.TryParse(offsetAttrib, NumberStyles.Any, CultureInfo.InvariantCulture, out faceOffsetVal))
                    {
                        midsurfaceBody.BodyOffsetType = (MidSurfaceOffsetType)(faceOffsetVal);
                    }

                    // True is returned once the midsurface body exists, whether or not any face
                    // thickness or offset was applied.
                    return true;
                }
            }

            return false;
        }
        #endregion
    }
}
