/*
 * Packages one design body for transfer to the target BRep modeler. The constructor derives
 * labels, face usage, share-topology links, face thicknesses and material from a
 * ProcessingDesignBody. CollectTessellations and CreateBRepBody then wrap that state in a
 * StandardBodyInfo and pass it to the BRepCreator. Design faces and edges are resolved to modeler
 * faces and edges through the ProcessingDesignBody mappings, trying the main body first and its
 * baffles after. Spot welds, pinned points and datum points are mapped to faces once and cached as
 * imprinted vertices, so those lists must be filled before ImprintedVertices is first read.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.DSPartMgr;
using Melmedex.Common.Interop.MelmedexBRep;

using OblaLio.Api.V23;
using OblaLio.Api.V23.Extensibility;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;

using SyreNor.BRep;
using SyreNor.Processing;
using SyreNor.TransferObjects;
using SyreNor.Utilities;


namespace SyreNor.TransferComponents
{
    /// <summary>
    /// The TransferStandardBodyComponent represents data that should be sent to Melmedex
    /// to create a standard (non-compressed) BodyT.
    /// </summary>
    internal class TransferStandardBodyComponent : TransferBodyComponent
    {
        /// <summary>
        /// Stores the processing body and derives all transfer state from it. DesignBody is
        /// assigned before the thickness and material steps because both read it, and
        /// FaceThicknesses is created before ProcessFaceThicknesses because that method appends to
        /// it.
        /// </summary>
        public TransferStandardBodyComponent(
            ITransferComponent parentComponent,
            ProcessingDesignBody processingBody,
            SimpleLabel label,
            SyreNor.Preferences preferences,
            bool appliesFlattenAssemblies = false,
            bool isShared = false,
            bool isNewST = false)
            : base(parentComponent)
        {
            _processingDesignBody = processingBody;
            _isShared = isShared;
            _isNewST = isNewST;

            _preferences = preferences;

            // Set up share toplogy group info
            if (_processingDesignBody.ShareTopologyGroupsInfo != null)
            {
                // Each baffle is registered against this body's modeler body, and the body is also
                // marked when it has external shells, so the groups info can later report which
                // sheets belong to the solid.
                ShareTopologyGroupsInfo = _processingDesignBody.ShareTopologyGroupsInfo;
                foreach (ProcessingDesignBody baffle in _processingDesignBody.Baffles)
                {
                    ShareTopologyGroupsInfo.AddBaffle(_processingDesignBody.Body, baffle);
                }
                if (_processingDesignBody.HasExternalShells)
                {
                    ShareTopologyGroupsInfo.AddBodyWithExternalShell(_processingDesignBody.Body);
                }
            }

            DesignBody = _processingDesignBody.DesignBody;
            Label = label;
            Name = DesignBody.Master.Name;

            _appliesFlattenAssemblies = appliesFlattenAssemblies;

            Body masterBody = _processingDesignBody.Body;
            // FaceUsage is built from the whole modeler body here; SetScopedFaces replaces it with
            // one built from a chosen face list.
            FaceUsage = new SimpleFaceUsage(masterBody);

            // Create master topology mappings
            SimpleLabeler simpleLabeler = new SimpleLabeler(new List<DesignBody> { DesignBody.Master });

            // The same labeler object serves as TopologyToLabel, so the copy mappings that AddBody
            // adds below also reach the labels.
            TopologyToLabel = simpleLabeler;

            // Set up body copy mappings
            if (processingBody.HasBodyCopy)
            {
                // FaceMappings maps design faces to copy faces; inverting it gives copy face to
                // master shape. Each copy face must therefore appear only once, or ToDictionary
                // throws.
                Dictionary<Face, Face> facesMap = _processingDesignBody.FaceMappings.ToDictionary(p => p.Value, p => p.Key.Master.Shape);
                Dictionary<Edge, Edge> edgesMap = _processingDesignBody.EdgeMappings.ToDictionary(p => p.Value, p => p.Key.Master.Shape);
                simpleLabeler.AddBody(DesignBody.Master, masterBody, facesMap, edgesMap);
            }

            IsClosed = processingBody.IsClosed;

            FacetGenerationInfo = new FacetGenerationInfo(preferences);
            // Stays false until GetTessellation completes with both face and edge data.
            TessellationDataIntact = false;

            FaceThicknesses = new List<TransferFaceThickness>();
            if (preferences.IsSupplementalDataSupportedWeightClass)
                ProcessFaceThicknesses();

            if(preferences.MaterialProperties)
                ProcessMaterialAttributes();

            DatumPoints = new List<TransferPinnedPoint>();
            PinnedPoints = new List<TransferPinnedPoint>();
            SpotWelds = new List<TransferSpotWeld>();

            IsDisjointBody = false;
            ScopedFaces = new System.Collections.ObjectModel.Collection<DesignFace>();
        }

        #region TransferDesignComponent methods
        /// <summary>
        /// Returns false without sending anything when the body is shared and already in the
        /// session. Otherwise it builds the same StandardBodyInfo as CreateBRepBody and reports
        /// whether the creator returned a non-null result.
        /// </summary>
        public bool CollectTessellations(BRepCreator brepCreator, Matrix partTransform)
        {
            // If a standard body isn't new to the session and it's shared, its tessellations have already been sent.
            // To avoid bad tracker logging, don't send them again.
            if (!_isNewST && _isShared)
                return false;

            // An empty TessellationData is passed when the quality or mirror check rules out
            // cached tessellations, so the creator receives no precomputed facets.
            TessellationData tessData = new TessellationData();

            // Get body tessellations when facet quality is 'Maximum'
            // except for when a body has a mirrored transformation (9824)
            if (FacetGenerationInfo.FacetQuality == ePlugInFacetQuality.ECOQUALITY6
                && !GeneralUtilities.IsMirror(_processingDesignBody.SCParentPart.TransformToMaster))
                tessData = GetTessellation(partTransform);

            StandardBodyInfo bodyInfo = new StandardBodyInfo(
                Label,
                tessData,
                FaceUsage,
                TopologyToLabel,
                ShareTopologyGroupsInfo,
                FacetGenerationInfo,
                ImprintedVertices,
                partTransform,
                Volume,
                SurfaceArea,
                IsClosed,
                _preferences.UseCADMassProperties);

            return brepCreator.CollectBodyTessellation(bodyInfo) != null;
        }

        /// <summary>
        /// Unlike CollectTessellations, always creates and stores the body cell. A shared body that
        /// is not new still gets its cell, but with empty tessellation data.
        /// </summary>
        public IABrTopoCell CreateBRepBody(BRepCreator brepCreator, Matrix partTransform)
        {
            TessellationData tessData = new TessellationData();
            if (FacetGenerationInfo.FacetQuality == ePlugInFacetQuality.ECOQUALITY6
                && !GeneralUtilities.IsMirror(_processingDesignBody.SCParentPart.TransformToMaster))
            {
                if (!_isShared || _isNewST)
                    tessData = GetTessellation(partTransform);
            }

            StandardBodyInfo bodyInfo = new StandardBodyInfo(
                Label,
                tessData,
                FaceUsage,
                TopologyToLabel,
                ShareTopologyGroupsInfo,
                FacetGenerationInfo,
                ImprintedVertices,
                partTransform,
                Volume,
                SurfaceArea,
                IsClosed,
                _preferences.UseCADMassProperties);

            BodyCell = brepCreator.CreateBodyCell(bodyInfo);
            return BodyCell;
        }
        #endregion

        #region Transfer related helper methods

        /// <summary>
        /// The face's master is looked up as an occurrence in this body first, then in each baffle
        /// in order. The first non-null mapping wins, and null means neither the body nor any
        /// baffle maps the face.
        /// </summary>
        public Face GetMappedFace(IDesignFace desFace)
        {
            IDesignFace masterFace = desFace.Master.GetOccurrence(DesignBody);
            Face face = _processingDesignBody.GetMappedFace(masterFace);
            if (face != null)
                return face;

            foreach (ProcessingDesignBody baffle in _processingDesignBody.Baffles)
            {
                IDesignFace baffleFace = desFace.Master.GetOccurrence(baffle.DesignBody);
                Face matchingFace = baffle.GetMappedFace(baffleFace);
                if (matchingFace != null)
                    return matchingFace;
            }

            return null;
        }

        /// <summary>
        /// Besides mapping the owner face, checks that the point, moved by transform, lies on it.
        /// For a shared body, a point off that face is searched across every face in FaceUsage. An
        /// unshared body whose mapped face misses the point falls through to the baffles and may
        /// return null.
        /// </summary>
        public Face GetMappedFaceForPinnedPoint(TransferPinnedPoint pinnedPoint, Matrix transform)
        {
            IDesignFace masterFace = pinnedPoint.OwnerFace.Master.GetOccurrence(DesignBody);
            Face face = _processingDesignBody.GetMappedFace(masterFace);
            if (face != null)
            {
                Point locationInTransform = transform * pinnedPoint.Point;
                if (face.ContainsPoint(locationInTransform))
                {
                    return face;
                }

                if (_isShared)
                {
                    foreach (KeyValuePair<Face, FaceUsageInfo> kvp in FaceUsage)
                    {
                        if (kvp.Key.ContainsPoint(locationInTransform))
                        {
                            return kvp.Key;
                        }
                    }
                }
            }

            foreach (ProcessingDesignBody baffle in _processingDesignBody.Baffles)
            {
                IDesignFace baffleFace = pinnedPoint.OwnerFace.Master.GetOccurrence(baffle.DesignBody);
                Face matchingFace = baffle.GetMappedFace(baffleFace);
                if (matchingFace != null)
                    return matchingFace;
            }

            return null;
        }

        /// <summary>
        /// Follows the same search as GetMappedFaceForPinnedPoint, using the weld point's location.
        /// </summary>
        public Face GetMappedFaceForSpotWeld(TransferSpotWeld spotWeld, Matrix transform)
        {
            IDesignFace masterFace = spotWeld.OwnerFace.Master.GetOccurrence(DesignBody);
            Face face = _processingDesignBody.GetMappedFace(masterFace);
            if (face != null)
            {
                Point locationInTransform = transform * spotWeld.WeldPoint.Point;
                if (face.ContainsPoint(locationInTransform))
                {
                    return face;
                }

                if (_isShared)
                {
                    foreach (KeyValuePair<Face, FaceUsageInfo> kvp in FaceUsage)
                    {
                        if (kvp.Key.ContainsPoint(locationInTransform))
                        {
                            return kvp.Key;
                        }
                    }
                }
            }

            foreach (ProcessingDesignBody baffle in _processingDesignBody.Baffles)
            {
                IDesignFace baffleFace = spotWeld.OwnerFace.Master.GetOccurrence(baffle.DesignBody);
                Face matchingFace = baffle.GetMappedFace(baffleFace);
                if (matchingFace != null)
                    return matchingFace;
            }

            return null;
        }

        /// <summary>
        /// Edge counterpart of GetMappedFace, with the same order of body first, then baffles.
        /// </summary>
        public Edge GetMappedEdge(IDesignEdge desEdge)
        {
            IDesignEdge masterEdge = desEdge.Master.GetOccurrence(DesignBody);
            Edge edge = _processingDesignBody.GetMappedEdge(masterEdge);
            if (edge != null)
                return edge;

            foreach (ProcessingDesignBody baffle in _processingDesignBody.Baffles)
            {
                IDesignEdge baffleEdge = desEdge.Master.GetOccurrence(baffle.DesignBody);
                Edge matchingEdge = baffle.GetMappedEdge(baffleEdge);
                if (matchingEdge != null)
                    return matchingEdge;
            }

            return null;
        }
        /// <summary>
        /// Marks the body as a connected surface body and rebuilds FaceUsage from only the given
        /// faces. It also drops thickness entries for faces outside the set.
        /// </summary>
        public void SetScopedFaces(ICollection<DesignFace> desFaces)
        {
            ScopedFaces = desFaces;
            ConnectedSurfaceBody = true;
            // Only the selected faces will be mapped out at the end.
            List<Face> mappeedFaces = new List<Face>();
            foreach (DesignFace desFace in desFaces)
            {
                IDesignFace masterFace = desFace.GetOccurrence(_processingDesignBody.DesignBody);
                Face face = _processingDesignBody.GetMappedFace(masterFace);
                mappeedFaces.Add(face);
            }
            FaceUsage = new SimpleFaceUsage(_processingDesignBody.Body, mappeedFaces);
            // Entries to drop are gathered first and removed in a second pass, because removing
            // from FaceThicknesses while enumerating it would throw.
            List<TransferFaceThickness> remainingFaceTickness = new List<TransferFaceThickness>();
            foreach (TransferFaceThickness fThickness in FaceThicknesses)
            {
                if (!desFaces.Contains(fThickness.DesFace))
                {
                    remainingFaceTickness.Add(fThickness);
                }
            }
            foreach (TransferFaceThickness fThickness in remainingFaceTickness)
            {
                FaceThicknesses.Remove(fThickness);
            }
        }

        /// <summary>
        /// True for this body's own design body or any baffle's. The == on these interface-typed
        /// values compares references.
        /// </summary>
        public bool IsOwnerOfDesignBody(IDesignBody designBody)
        {
            if (DesignBody == designBody)
                return true;

            foreach(ProcessingDesignBody baffle in _processingDesignBody.Baffles)
            {
                if (designBody == baffle.DesignBody)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Returns an empty set when there is no share-topology groups info; otherwise it returns
        /// the sheets that the groups info ties to this body's modeler body.
        /// </summary>
        public HashSet<Body> GetAllSheetsBelongToSolid()
        {
            HashSet<Body> solidRelatedSheets = new HashSet<Body>();

            if (ShareTopologyGroupsInfo != null)
            {
                OblaLio.Collections.CollectionHelper.AddRange(solidRelatedSheets, ShareTopologyGroupsInfo.GetAllSheetsBelongToSolid(_processingDesignBody.Body));
            }

            return solidRelatedSheets;
        }

        /// <summary>
        /// Used with the set from another solid's GetAllSheetsBelongToSolid: true when this body's
        /// modeler body is one of those sheets.
        /// </summary>
        public bool DoesSheetBelongsToSolid(HashSet<OblaLio.Api.V23.Modeler.Body> solidRelatedSheets)
        {
            return solidRelatedSheets.Contains(_processingDesignBody.Body);
        }

        /// <summary>
        /// Builds the face-to-vertex cache only on the first call, so later edits to SpotWelds,
        /// PinnedPoints or DatumPoints are not picked up. Expects the parent to be a
        /// TransferPartComponent, whose Transform places the points.
        /// </summary>
        public void CacheImprintedVertices()
        {
            if (_cachedImprintedVertices == null)
            {
                _cachedImprintedVertices = new Dictionary<Face, List<ImprintedVertex>>();
                Matrix transform = (ParentComponent as TransferPartComponent).Transform;


                // find all the spot weld face mapping. When find one, save them to the dictionary.
                foreach (TransferSpotWeld spotWeld in SpotWelds)
                {
                    // Spot welds are processed before pinned and datum points. When a weld and a
                    // point share a location on the same face, the weld's vertex is the one kept.
                    Face matchingFace = GetMappedFaceForSpotWeld(spotWeld, transform);
                    if (matchingFace != null)
                    {
                        List<ImprintedVertex> imprintedVertices;
                        if (!_cachedImprintedVertices.TryGetValue(matchingFace, out imprintedVertices))
                        {
                            imprintedVertices = new List<ImprintedVertex>();
                            _cachedImprintedVertices.Add(matchingFace, imprintedVertices);
                        }
                        AddUniqueLocationImprintedVertex(imprintedVertices, new ImprintedVertex(spotWeld, transform));
                    }
                }

                // find all the pinned point and datum points face mapping. When find one, save them to the dictionary.
                List<TransferPinnedPoint> pinnedPoints = new List<TransferPinnedPoint>();
                // Pinned points precede datum points in the combined list, so the same rule keeps
                // a pinned point over a datum point at an equal location.
                pinnedPoints.AddRange(PinnedPoints);
                pinnedPoints.AddRange(DatumPoints);

                foreach (TransferPinnedPoint point in pinnedPoints)
                {
                    Face matchingFace = GetMappedFaceForPinnedPoint(point, transform);
                    if (matchingFace != null)
                    {
                        List<ImprintedVertex> imprintedVertices;
                        if (!_cachedImprintedVertices.TryGetValue(matchingFace, out imprintedVertices))
                        {
                            imprintedVertices = new List<ImprintedVertex>();
                            _cachedImprintedVertices.Add(matchingFace, imprintedVertices);
                        }
                        AddUniqueLocationImprintedVertex(imprintedVertices, new ImprintedVertex(point, transform));
                    }
                }
            }
        }
        #endregion

        #region TransferBodyComponent properties
        /// <inheritdoc />
        public override bool IsBaffleSystem
        {
            get { return _processingDesignBody.IsBaffleSystem; }
        }

        /// <inheritdoc />
        public override uint ProgressMetric
        {
            // Progress is counted by the faces of the modeler body; the setter ignores its value.
            get { return (uint)_processingDesignBody.Body.Faces.Count(); }
            set
            {
            }
        }
        #endregion

        #region TransferDesignComponent properties

        /// <inheritdoc />
        public override IDocObject DocObject
        {
            get { return DesignBody; }
        }

        /// <inheritdoc />
        public override bool IsEnclosure
        {
            // The body counts as an enclosure whenever its master carries any enclosure object.
            get { return DesignBody.Master.Enclosure != null; }
        }

        /// <inheritdoc />
        public override IAnsDoubleColl Color
        {
            get
            {
                // The color comes from the master body, or else from its layer. The R, G and B
                // bytes, each 0 to 255, go in as three doubles; for example, (255,165,0) gives
                // [255,165,0].
                AnsDoubleColl color = new AnsDoubleColl();

                System.Drawing.Color? masterColor = DesignBody.Master.GetColor(null);

                if (masterColor == null)
                {
                    masterColor = DesignBody.Master.Layer.GetColor(null);
                }

                color.Add(masterColor.Value.R);
                color.Add(masterColor.Value.G);
                color.Add(masterColor.Value.B);

                return color;
            }
        }
        #endregion
        #region Properties
        public IDesignBody DesignBody { get; set; }
        public DesignBody DesignBodyMaster
        {
            get { return DesignBody.Master; }
        }
        public SimpleLabel Label { get; set; }
        public bool IsClosed { get; set; }
        public FacetGenerationInfo FacetGenerationInfo { get; private set; }
        public bool TessellationDataIntact { get; private set; }
        public IDictionary<Face, FaceUsageInfo> FaceUsage { get; set; }
        public TransferShareTopologyGroupsInfo ShareTopologyGroupsInfo { get; set; }
        public IDictionary<Topology, TopologyLabel> TopologyToLabel { get; set; }

        /// <summary>
        /// Starts from Name and adds the part name when the body is the part's only child and the
        /// part uses inherited naming. For example, part Bracket with single body Body1 gives
        /// Bracket\Body1. With flattening and a part below the root, the result is rebuilt from the
        /// component path plus Name, discarding that prefix.
        /// </summary>
        public override string FullBodyName
        {
            get
            {
                string result = Name;

                // Add the part's name to the body's name if and only if the part has one body.
                // Don't use the inherited name if part use its own name.
                TransferPartComponent parentComponent = ParentComponent as TransferPartComponent;
                if (parentComponent.ChildComponents.Count == 1 && parentComponent.UseInheritedNaming)
                {
                    result = string.Format("{0}\\{1}", parentComponent.Name, result);
                }

                if (_appliesFlattenAssemblies)
                {
                    IPart part = DesignBody.Parent;
                    if (part.Parent != null)
                    {
                        // Each instance on PathToMaster is named by GetComponentName and joined
                        // with backslashes. For example, instances Frame (A) and Plate give Frame
                        // (A)\Plate\Body1.
                        string partPath = OblaLio.StringHelper.CreateList(OblaLio.Collections.CollectionHelper.ConvertAll(part.PathToMaster, ins => GetComponentName((Component)ins)), "\\");
                        result = string.Format("{0}\\{1}", partPath, Name);
                    }
                }

                Trace.WriteLine("CreateBody " + result);
                return result;
            }
        }

        /// <summary>
        /// Reading this property fills the cache on first access, which maps every weld and point
        /// to a face.
        /// </summary>
        public Dictionary<Face, List<ImprintedVertex>> ImprintedVertices
        {
            get
            {
                CacheImprintedVertices();
                return _cachedImprintedVertices;
            }
        }

        /// <summary>
        /// BRep cell created with this body
        /// </summary>
        public IABrTopoCell BodyCell { get; private set; }

        /// <summary>
        /// Whether this body is created as a face collection on Melmedex 
        /// </summary>
        public bool ConnectedSurfaceBody { get; set; }
        public List<TransferFaceThickness> FaceThicknesses { get; set; }

        /// <summary>
        /// Returns -1.0 when CAD mass properties are off; StandardBodyInfo receives this value
        /// along with the same flag.
        /// </summary>
        public double Volume
        {
            get
            {
                if (_preferences.UseCADMassProperties)
                    return _processingDesignBody.Volume;
                return -1.0;
            }
        }
        /// <summary>
        /// With mass properties on, a disjoint body sums the area of ScopedFaces only; any other
        /// body uses the processing body's whole area.
        /// </summary>
        public double SurfaceArea
        {
            get
            {
                if (_preferences.UseCADMassProperties)
                {
                    if (!IsDisjointBody)
                        return _processingDesignBody.SurfaceArea;
                    else
                        return ScopedFaces.Sum(face => face.Area);
                }
                return -1.0;
            }
        }

        public List<TransferSpotWeld> SpotWelds { get; set; }
        public List<TransferPinnedPoint> DatumPoints { get; set; }
        public List<TransferPinnedPoint> PinnedPoints { get; set; }

        public bool IsDisjointBody { get; set; }

        //This is the faces of this body that will be sent. It may be a subset of the faces of this body.
        public ICollection<DesignFace> ScopedFaces { get; private set; }

        #endregion

        #region Helper methods

        /// <summary>
        /// Reads thicknesses from the master's mid-surface. A body without a mid-surface records
        /// nothing and leaves SurfaceOffsetType and BodyThickness untouched.
        /// </summary>
        private void ProcessFaceThicknesses()
        {
            ICollection<IDesignFace> faces = DesignBody.Faces;
            MidSurfaceAspect midSurface = DesignBody.Master.MidSurface;
            Dictionary<double, int> thicknessCountMap = new Dictionary<double, int>();

            if (midSurface == null)
                return;

            SurfaceOffsetType = midSurface.OffsetType;

            //Figure out all of this body's face thicknesses
            List<TransferFaceThickness> faceThicknessInfos = new List<TransferFaceThickness>();
            foreach (IDesignFace designFace in faces)
            {
                double thickness;
                midSurface.TryGetFaceThickness(designFace.Master, out thickness);
                faceThicknessInfos.Add(new TransferFaceThickness(this, designFace, thickness));

                // Counts use thicknesses rounded to 6 decimals, so values that differ only by
                // float noise share a bucket. The stored TransferFaceThickness keeps the unrounded
                // value.
                thickness = Math.Round(thickness, 6);
                if (!thicknessCountMap.ContainsKey(thickness))
                {
                    thicknessCountMap.Add(thickness, 0);
                }

                ++thicknessCountMap[thickness];
            }

            //Figure out the thickness that occurs most frequently.
            int highestThicknessCount = 0;
            double commonThickness = 0.0;
            // The most frequent rounded thickness becomes BodyThickness; with the strict >, the
            // first bucket reached keeps a tie. For example, faces of 2.0, 2.0 and 3.0 give
            // {2.0:2, 3.0:1}, so the result is 2.0.
            foreach (KeyValuePair<double, int> kvp in thicknessCountMap)
            {
                if (kvp.Value > highestThicknessCount)
                {
                    highestThicknessCount = kvp.Value;
                    commonThickness = kvp.Key;
                }
            }

            double tolerance = 0.000001;
            BodyThickness = commonThickness;

            //Remember thickness of any faces that differ from most common thickness.
            foreach (TransferFaceThickness thicknessInfo in faceThicknessInfos)
            {
                // Only faces that differ from BodyThickness by more than 1e-6 are recorded, so in
                // the example only the 3.0 face is kept. Rounding moves a value by at most 5e-7,
                // so every face in the winning bucket stays within tolerance.
                if (Math.Abs(BodyThickness - thicknessInfo.Thickness) > tolerance)
                {
                    FaceThicknesses.Add(thicknessInfo);
                }
            }
        }
        /// <summary>
        /// Helper method to gather Part Material names.
        /// </summary>
        private void ProcessMaterialAttributes()
        {
            // Uses the body's material, or else the parent part's; with neither, TransferMaterial
            // is not set.
            DesignBody designBody = DesignBody.Master;
            DocumentMaterial documentMaterial = designBody.Material ?? designBody.Parent.Material;

            if (documentMaterial != null)
            {
                TransferMaterial = new TransferMaterial(this, documentMaterial);
            }
        }

        /// <summary>
        /// Skips a vertex whose point Equals one already on the face's list, so the first vertex at
        /// a location wins.
        /// </summary>
        private void AddUniqueLocationImprintedVertex(List<ImprintedVertex> imprintedVertices, ImprintedVertex newImprintedVertex)
        {
            bool foundExistingPoint = false;
            foreach (ImprintedVertex iv in imprintedVertices)
            {
                if (iv.Point.Equals(newImprintedVertex.Point))
                {
                    foundExistingPoint = true;
                    break;
                }
            }

            if (!foundExistingPoint)
            {
                imprintedVertices.Add(newImprintedVertex);
            }
        }

        /// <summary>
        /// Helper method to gather part name.
        /// </summary>
        private static string GetPartName(Part part)
        {
            // The main part of a saved document is named by its file name without extension; for
            // example, a path ending in Housing.ext gives Housing. An unsaved document or any
            // other part falls back to part.Name.
            if (part == part.Document.MainPart)
            {
                string documentPath = part.Document.Path;
                if (!string.IsNullOrEmpty(documentPath))
                {
                    return Path.GetFileNameWithoutExtension(documentPath);
                }
            }

            return part.Name;
        }

        /// <summary>
        /// Helper method to obtain component name. The name convention follows element property builder GUI.
        /// </summary>
        private static string GetComponentName(Component comp)
        {
            string partName;

            // When the component's root equals its template's root, GetPartName supplies the name;
            // otherwise the template's own name is used. A non-empty component name is appended in
            // parentheses, as in Plate (Left).
            if (comp.Root.Equals(comp.Template.Root))
            {
                partName = GetPartName(comp.Template);
            }
            else
            {
                partName = comp.Template.Name;
            }
            string compName = comp.Name;

            if (string.IsNullOrEmpty(compName))
            {
                return partName;
            }
            else
            {
                return string.Format("{0} ({1})", partName, compName);
            }
        }

        /// <summary>
        /// Takes the master body's face and edge tessellations and rekeys them by the processing
        /// body's modeler faces and edges; entries without a mapping are dropped. If either
        /// tessellation is null, it returns empty data and leaves TessellationDataIntact false.
        /// </summary>
        private TessellationData GetTessellation(Matrix partTransform)
        {
            IDictionary<Face, FaceTessellation> faceTessellation = DesignBody.Master.GetTessellation(null);
            IDictionary<Edge, ICollection<Point>> edgeTessellation = DesignBody.Master.GetEdgeTessellation(null);
            TessellationData tessData = new TessellationData();
            if (faceTessellation == null || edgeTessellation == null)
            {
                return tessData;
            }
            foreach (KeyValuePair<Face, FaceTessellation> kvp in faceTessellation)
            {
                // For a body new to the session, points are moved by partTransform composed with
                // the inverse of this occurrence's TransformToMaster. Other bodies keep the master
                // data as returned.
                Matrix transformFaceTessellation = partTransform * DesignBody.TransformToMaster.Inverse;
                FaceTessellation currentFaceTessellation = _isNewST ? kvp.Value.CreateTransformedCopy(transformFaceTessellation) : kvp.Value;
                if (_processingDesignBody.ModelerFaceMappings.ContainsKey(kvp.Key))
                {
                    // Add throws if two master faces map to the same modeler face, so this mapping
                    // has to be one-to-one; the same holds for edges below.
                    tessData.FaceTessellation.Add(_processingDesignBody.ModelerFaceMappings[kvp.Key], currentFaceTessellation);
                }
            }
            foreach (KeyValuePair<Edge, ICollection<Point>> kvp in edgeTessellation)
            {
                if (_isNewST)
                {
                    if (_processingDesignBody.ModelerEdgeMappings.ContainsKey(kvp.Key))
                    {
                        System.Collections.ObjectModel.Collection<Point> transformPoints = new System.Collections.ObjectModel.Collection<Point>();
                        foreach (Point point in kvp.Value)
                        {
                            Point transformPoint = partTransform * DesignBody.TransformToMaster.Inverse * point;
                            transformPoints.Add(transformPoint);
                        }
                        tessData.EdgeTessellation.Add(_processingDesignBody.ModelerEdgeMappings[kvp.Key], transformPoints);
                    }
                }
                else
                {
                    if (_processingDesignBody.ModelerEdgeMappings.ContainsKey(kvp.Key))
                    {
                        tessData.EdgeTessellation.Add(_processingDesignBody.ModelerEdgeMappings[kvp.Key], kvp.Value);
                    }
                }
            }
            // Reached only when both tessellations existed, which is the one case in which the
            // data is marked intact and as including edges.
            TessellationDataIntact = true;
            tessData.EdgeDataIncluded = true;
            return tessData;
        }
        #endregion

        #region private fields

        private ProcessingDesignBody _processingDesignBody;
        private bool _appliesFlattenAssemblies;
        /// <summary>
        /// True when the body is shared. Together with _isNewST, it decides whether tessellations
        /// are fetched and sent, and it widens the face search for pinned points and welds.
        /// </summary>
        private bool _isShared;
        /// <summary>
        /// True when the body is new to the session. Such bodies get transformed tessellation
        /// points, and they send tessellations even when shared.
        /// </summary>
        bool _isNewST;

        /// <summary>
        /// Stays null until CacheImprintedVertices first runs. It then maps each modeler face to
        /// the distinct imprinted vertices of the welds and points on it.
        /// </summary>
        Dictionary<Face, List<ImprintedVertex>> _cachedImprintedVertices;

        private SyreNor.Preferences _preferences;
        #endregion
    }
}
