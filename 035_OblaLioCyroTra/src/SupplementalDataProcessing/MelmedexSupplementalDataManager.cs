using System.Collections.Generic;
using System.Linq;
using CyroTra.SupplementalDataProcessing;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.DSPartMgrTypes;
using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.ElroNia.SupplementalDataReferences;
using OblaLio.CyroTra.ComponentReferences;
using OblaLio.CyroTra.ComponentReferences.TopologyLabels;
using OblaLio.CyroTra.SupplementalDataProcessing.PinnedDatumPoints;
using OblaLio.CyroTra.Utilities;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.CyroTra.SupplementalDataProcessing
{
    /// <summary>
    /// The CyroTra's supplemental data: the handlers of each kind of attribute it keeps beside the topology (body
    /// names, colours, beams, coordinate systems, cross sections, named selections, parameters, planes, spot welds,
    /// thicknesses), and the attributes it keeps itself: body materials and the material definitions they name, body
    /// enclosures, the part tolerance, work points and pinned datum points.
    /// </summary>
    public class MelmedexSupplementalDataManager
    {
        // Names of the attributes kept here; the model's readers find them by these names (ATTR).
        private const string MaterialDefinitionPrefix = ATTR.MATRL_PROP + ":";
        private const string PinnedDatumPointName = "Pinned Datum Point";

        private readonly CyroTra _modelManager;

        public MelmedexSupplementalDataManager(ICyroTra modelManager)
        {
            _modelManager = modelManager as CyroTra;

            MelmedexBeamData = new MelmedexBeamData(modelManager);
            MelmedexBodyNameData = new MelmedexBodyNameData(modelManager);
            MelmedexColorData = new MelmedexColorData(modelManager);
            MelmedexCoordinateSystemData = new MelmedexCoordinateSystemData(modelManager);
            MelmedexCrossSectionData = new MelmedexCrossSectionData(modelManager);
            MelmedexNamedSelectionData = new MelmedexNamedSelectionData(modelManager);
            MelmedexParameterData = new MelmedexParameterData(modelManager, MelmedexNamedSelectionData);
            MelmedexPlaneData = new MelmedexPlaneData(modelManager);
            MelmedexSpotWeldData = new MelmedexSpotWeldData(modelManager);
            MelmedexThicknessData = new MelmedexThicknessData(modelManager);
        }

        public MelmedexBeamData MelmedexBeamData { get; private set; }

        public MelmedexBodyNameData MelmedexBodyNameData { get; private set; }

        public MelmedexColorData MelmedexColorData { get; private set; }

        public MelmedexCoordinateSystemData MelmedexCoordinateSystemData { get; private set; }

        public MelmedexCrossSectionData MelmedexCrossSectionData { get; private set; }

        public MelmedexNamedSelectionData MelmedexNamedSelectionData { get; private set; }

        public MelmedexParameterData MelmedexParameterData { get; private set; }

        public MelmedexPlaneData MelmedexPlaneData { get; private set; }

        public MelmedexSpotWeldData MelmedexSpotWeldData { get; private set; }

        public MelmedexThicknessData MelmedexThicknessData { get; private set; }

        #region Attributes

        /// <summary>
        /// Deletes a part's attribute from the model and from the part's attribute dictionary.
        /// </summary>
        public void DeletePartAttribute(IMelmedexPartReference partReference, IMelmedexAttributeReference attributeReference)
        {
            _modelManager.ModelManagerEngine.DeleteAttribute(partReference, attributeReference);
            _modelManager.ConnectivityManager.PartAttributeReferencesDictionary.Remove(partReference, attributeReference);
        }

        /// <summary>
        /// Deletes an assembly's attribute from the model and from the assembly's attribute dictionary.
        /// </summary>
        public void DeleteAssemblyAttribute(IMelmedexAssemblyReference assemblyReference, IMelmedexAttributeReference attributeReference)
        {
            _modelManager.ModelManagerEngine.DeleteAttribute(assemblyReference, attributeReference);
            _modelManager.ConnectivityManager.AssemblyAttributeReferencesDictionary.Remove(assemblyReference, attributeReference);
        }

        /// <summary>
        /// The part's modeling tolerance (the length accuracy it was built with), an attribute of the part itself.
        /// </summary>
        public void CreatePartToleranceAttribute(IMelmedexPartReference partReference, double tolerance)
        {
            var attributeReference = _modelManager.ModelManagerEngine.CreatePartAttribute(partReference, ePMAttributeType.kpmAttriType_Generic, ATTR.TOLERANCE, null, tolerance);
            _modelManager.ConnectivityManager.PartAttributeReferencesDictionary.Add(partReference, attributeReference);
        }

        #endregion

        #region Materials

        /// <summary>
        /// A body's material, when it has one that can be transferred, as an attribute of the body named
        /// "Material Property" whose value is "Material Property:" and the material's name.
        /// </summary>
        public void CreateBodyMaterialAttribute(IMelmedexPartReference partReference, IMelmedexTopologyReference bodyReference, INominalBody nominalBody)
        {
            CreateMaterialAttribute(partReference, bodyReference, StaticUtilities.GetBodyMaterial(nominalBody));
        }

        public void CreateMeshBodyMaterialAttribute(IMelmedexPartReference partReference, IMelmedexTopologyReference bodyReference, IMesh meshBody)
        {
            CreateMaterialAttribute(partReference, bodyReference, meshBody.OverrideMaterial);
        }

        public void CreateBeamBodyMaterialAttribute(IMelmedexPartReference partReference, IMelmedexTopologyReference bodyReference, IBeam beamBody)
        {
            CreateMaterialAttribute(partReference, bodyReference, beamBody.OverrideMaterial);
        }

        public void UpdateNominalBodyMaterialAttribute(INominalBody nominalBody)
        {
            UpdateMaterialAttribute(nominalBody, StaticUtilities.GetBodyMaterial(nominalBody));
        }

        public void UpdateMeshBodyMaterialAttribute(IMesh meshBody)
        {
            UpdateMaterialAttribute(meshBody, meshBody.OverrideMaterial);
        }

        public void UpdateBeamBodyMaterialAttribute(IBeam beamBody)
        {
            UpdateMaterialAttribute(beamBody, beamBody.OverrideMaterial);
        }

        /// <summary>
        /// Every material a body of the document names gets its definition (the material's XML description) as an
        /// attribute of the root assembly named "Material Property:" and the material's name, once.
        /// </summary>
        public void ProcessMaterialDefinitions(IMelmedexAssemblyReference rootAssemblyReference)
        {
            var materials = new Dictionary<string, IMaterial>();
            foreach (IPart part in StaticUtilities.GetAllPartsFromRoot(_modelManager.Document, true))
            {
                foreach (INominalBody body in part.Bodies)
                {
                    AddTransferableMaterial(materials, StaticUtilities.GetBodyMaterial(body));
                }

                foreach (IMesh body in part.Meshes)
                {
                    AddTransferableMaterial(materials, body.OverrideMaterial);
                }

                foreach (IBeam body in part.GetChildren<IBeam>())
                {
                    AddTransferableMaterial(materials, body.OverrideMaterial);
                }
            }

            var existingNames = new HashSet<string>(_modelManager.ConnectivityManager.AssemblyAttributeReferencesDictionary
                .GetAttributesByAssemblyReferenceAndType(rootAssemblyReference, MaterialDefinitionPrefix)
                .Select(attributeReference => attributeReference.Name));

            foreach (KeyValuePair<string, IMaterial> material in materials)
            {
                string name = MaterialDefinitionPrefix + material.Key;
                if (existingNames.Contains(name))
                {
                    continue;
                }

                var attributeReference = _modelManager.ModelManagerEngine.CreateAssemblyAttribute(rootAssemblyReference, ePMAttributeType.kpmAttriType_MATRL_PROP,
                                                                                                  name, MelmedexMaterialHelper.ExtractXMLDescription(material.Value));
                _modelManager.ConnectivityManager.AssemblyAttributeReferencesDictionary.Add(rootAssemblyReference, attributeReference);
            }
        }

        private static void AddTransferableMaterial(IDictionary<string, IMaterial> materials, IMaterial material)
        {
            if (material != null && !materials.ContainsKey(material.Name) && MelmedexMaterialHelper.IsMaterialValidForTransfer(material))
            {
                materials.Add(material.Name, material);
            }
        }

        private void CreateMaterialAttribute(IMelmedexPartReference partReference, IMelmedexTopologyReference bodyReference, IMaterial material)
        {
            if (material == null || !MelmedexMaterialHelper.IsMaterialValidForTransfer(material))
            {
                return;
            }

            var attributeReference = _modelManager.ModelManagerEngine.CreatePartAttribute(partReference, ePMAttributeType.kpmAttriType_MATRL_NAME, ATTR.MATRL_PROP,
                                                                                         bodyReference, MaterialDefinitionPrefix + material.Name);
            _modelManager.ConnectivityManager.PartAttributeReferencesDictionary.Add(partReference, attributeReference);
        }

        /// <summary>
        /// Sets, replaces or removes the body's material attribute after its material changed, then adds the
        /// definition of a material no body named before.
        /// </summary>
        private void UpdateMaterialAttribute(IEvaluation body, IMaterial material)
        {
            var partReference = _modelManager.ConnectivityManager.PartReferenceDictionary.GetPartReferenceByEntity(body.Moniker);
            if (partReference == null) return;

            var bodyReference = _modelManager.ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(new MelmedexMonikerLabel(body.Moniker));
            if (bodyReference == null) return;

            foreach (var attributeReference in GetBodyAttributes(partReference, bodyReference, ATTR.MATRL_PROP))
            {
                DeletePartAttribute(partReference, attributeReference);
            }

            CreateMaterialAttribute(partReference, bodyReference, material);
            ProcessMaterialDefinitions(_modelManager.RootAssembly);
        }

        private IList<IMelmedexAttributeReference> GetBodyAttributes(IMelmedexPartReference partReference, IMelmedexTopologyReference bodyReference, string attributeType)
        {
            return _modelManager.ConnectivityManager.PartAttributeReferencesDictionary.GetAttributesByPartReferenceAndType(partReference, attributeType)
                .Where(attributeReference => attributeReference.TopologyReference != null && attributeReference.TopologyReference.Equals(bodyReference))
                .ToList();
        }

        #endregion

        #region Enclosures

        /// <summary>
        /// Marks a body that is an enclosure (its master has an enclosure aspect), an attribute of the body whose value
        /// is the body's moniker.
        /// </summary>
        public void CreateBodyEnclosureAttribute(IMelmedexPartReference partReference, IMelmedexTopologyReference bodyReference, IMoniker bodyMoniker)
        {
            var attributeReference = _modelManager.ModelManagerEngine.CreatePartAttribute(partReference, ePMAttributeType.kpmAttriType_ENCLOSURE, ATTR.ENCLOSURE,
                                                                                         bodyReference, bodyMoniker.MonikerToString());
            attributeReference.Moniker = bodyMoniker;
            _modelManager.ConnectivityManager.PartAttributeReferencesDictionary.Add(partReference, attributeReference);
        }

        public void DeleteEnclosureBodyEnclosureAttribute(IMelmedexPartReference partReference, IMelmedexTopologyReference bodyReference)
        {
            foreach (var attributeReference in GetBodyAttributes(partReference, bodyReference, ATTR.ENCLOSURE))
            {
                DeletePartAttribute(partReference, attributeReference);
            }
        }

        #endregion

        #region Work points

        /// <summary>
        /// The work points (point curves of the parts' sketches) of the whole document, as attributes of the root
        /// assembly named "WorkPoint:" and the point's name, whose value is the point's location (X, Y, Z).
        /// </summary>
        public void ImportWorkPoints(IMelmedexAssemblyReference rootAssemblyReference)
        {
            ProcessPartWorkPoints(rootAssemblyReference, StaticUtilities.GetRootPartFromDocument(_modelManager.Document));
        }

        public void ProcessPartWorkPoints(IMelmedexAssemblyReference rootAssemblyReference, IPart part)
        {
            foreach (ISketchCurveContainer sketchCurveContainer in part.GetChildren<ISketchCurveContainer>())
            {
                foreach (ISketchCurve sketchCurve in sketchCurveContainer.GetChildren<ISketchCurve>())
                {
                    CreateWorkPointAttribute(rootAssemblyReference, part, sketchCurve);
                }
            }

            foreach (IComponent occurrence in part.Components)
            {
                IPartOcc partOcc = occurrence.SourceOccurrence as IPartOcc;
                if (partOcc != null)
                {
                    ProcessPartWorkPoints(rootAssemblyReference, partOcc);
                }
            }
        }

        public void CreateWorkPointAttribute(IMelmedexAssemblyReference rootAssemblyReference, IPart part, ISketchCurve workPoint)
        {
            // Only point curves are work points, and a suppressed one is not sent.
            if (GetWorkPointLocation(workPoint) == null || workPoint.IsSuppressed())
            {
                return;
            }

            string workPointName = _modelManager.UniqueNameGenerator.GetUniqueName(ATTR.WORKPOINT + StaticUtilities.GetEvaluationName(workPoint));

            var attributeReference = _modelManager.ModelManagerEngine.CreateAssemblyAttribute(rootAssemblyReference, ePMAttributeType.kpmAttriType_REFERENCE_POINT,
                                                                                             workPointName, GetWorkPointValue(workPoint));
            attributeReference.Moniker = workPoint.Moniker;
            _modelManager.ConnectivityManager.AssemblyAttributeReferencesDictionary.Add(rootAssemblyReference, attributeReference);
        }

        public void DeleteWorkPoint(ISketchCurve workPoint)
        {
            var attributeReference = GetWorkPointAttribute(workPoint);
            if (attributeReference == null)
            {
                return;
            }

            _modelManager.UniqueNameGenerator.DeleteNameIfUnique(attributeReference.Name);
            DeleteAssemblyAttribute(_modelManager.RootAssembly, attributeReference);
        }

        public void UpdateWorkPointName(ISketchCurve workPoint)
        {
            var attributeReference = GetWorkPointAttribute(workPoint);
            if (attributeReference == null)
            {
                return;
            }

            // The old name is released first, so an unchanged name is not given a suffix.
            _modelManager.UniqueNameGenerator.DeleteNameIfUnique(attributeReference.Name);
            string workPointName = _modelManager.UniqueNameGenerator.GetUniqueName(ATTR.WORKPOINT + StaticUtilities.GetEvaluationName(workPoint));
            _modelManager.ModelManagerEngine.SetAttributeName(attributeReference, workPointName);
            attributeReference.Name = workPointName;
        }

        public void UpdateWorkPointSuppressionState(ISketchCurve workPoint)
        {
            var attributeReference = GetWorkPointAttribute(workPoint);
            if (workPoint.IsSuppressed())
            {
                if (attributeReference != null)
                {
                    DeleteWorkPoint(workPoint);
                }
            }
            else if (attributeReference == null)
            {
                var part = workPoint.Parent.Parent as IPart;
                if (part != null)
                {
                    CreateWorkPointAttribute(_modelManager.RootAssembly, part, workPoint);
                }
            }
        }

        public void UpdateWorkPointLocation(ISketchCurve workPoint)
        {
            var attributeReference = GetWorkPointAttribute(workPoint);
            if (attributeReference != null && GetWorkPointLocation(workPoint) != null)
            {
                _modelManager.ModelManagerEngine.SetAttributeValue(attributeReference, GetWorkPointValue(workPoint));
            }
        }

        private static Point3D? GetWorkPointLocation(ISketchCurve workPoint)
        {
            var pointCurve = workPoint.TrimmedCurve == null ? null : workPoint.TrimmedCurve.Curve as IPointCurve;
            return pointCurve == null ? (Point3D?)null : pointCurve.Origin;
        }

        private static IAnsDoubleColl GetWorkPointValue(ISketchCurve workPoint)
        {
            Point3D location = GetWorkPointLocation(workPoint).Value;
            AnsDoubleColl value = new AnsDoubleColl();
            value.Add(location.X);
            value.Add(location.Y);
            value.Add(location.Z);
            return value;
        }

        private IMelmedexAttributeReference GetWorkPointAttribute(ISketchCurve workPoint)
        {
            IMoniker workPointMoniker = workPoint.Moniker;
            return _modelManager.ConnectivityManager.AssemblyAttributeReferencesDictionary.GetAllAttributeReferencesByType(ATTR.WORKPOINT)
                .FirstOrDefault(attributeReference => workPointMoniker.Equals(attributeReference.Moniker));
        }

        #endregion

        #region Pinned datum points

        /// <summary>
        /// The datum points of the part pinned to a face of the body are imprinted on that face as hosted points, each
        /// vertex with an attribute naming the point.
        /// </summary>
        public void ProcessPartPinnedDatumPoints(IPart part, IMelmedexPartReference partReference, INominalBody nominalBody)
        {
            foreach (IDatumPoint datumPoint in part.GetChildren<IDatumPoint>())
            {
                MelmedexPinnedDatumPoint pinnedDatumPoint = GetPinnedDatumPoint(datumPoint);
                if (pinnedDatumPoint != null && Equals(GetHostBody(pinnedDatumPoint), nominalBody))
                {
                    CreatePinnedDatumPointAttribute(partReference, pinnedDatumPoint);
                }
            }
        }

        public void CreatePinnedDatumPoint(IDatumPoint datumPoint)
        {
            MelmedexPinnedDatumPoint pinnedDatumPoint = GetPinnedDatumPoint(datumPoint);
            if (pinnedDatumPoint == null) return;

            INominalBody hostBody = GetHostBody(pinnedDatumPoint);
            if (hostBody == null) return;

            var partReference = _modelManager.ConnectivityManager.PartReferenceDictionary.GetPartReferenceByEntity(hostBody.Moniker);
            if (partReference != null)
            {
                CreatePinnedDatumPointAttribute(partReference, pinnedDatumPoint);
            }
        }

        /// <summary>
        /// Removes the pinned points whose datum point no longer resolves in the document.
        /// </summary>
        public void RemoveDeletedPinnedDatumPoints()
        {
            var deletedMonikers = _modelManager.ConnectivityManager.PartAttributeReferencesDictionary.GetAllAttributeReferencesByType(PinnedDatumPointName)
                .Select(attributeReference => attributeReference.Moniker)
                .Where(moniker => !(MonikerUtilities.MonikerResolve(moniker, _modelManager.Document) is IDatumPoint))
                .ToList();

            foreach (IMoniker moniker in deletedMonikers)
            {
                RemovePinnedDatumPoint(moniker);
            }
        }

        public void UpdatePinnedDatumPointSuppressionState(IDatumPoint datumPoint)
        {
            // A suppressed point gives no pinned point, so it is only removed.
            RemovePinnedDatumPoint(datumPoint.Moniker);
            CreatePinnedDatumPoint(datumPoint);
        }

        public void UpdatePinnedDatumPointLocation(IDatumPoint datumPoint)
        {
            RemovePinnedDatumPoint(datumPoint.Moniker);
            CreatePinnedDatumPoint(datumPoint);
        }

        /// <summary>
        /// A datum point pinned to a face, and not suppressed, as the pinned point to imprint; otherwise null.
        /// </summary>
        private static MelmedexPinnedDatumPoint GetPinnedDatumPoint(IDatumPoint datumPoint)
        {
            if (!datumPoint.Pinned || datumPoint.IsSuppressed())
            {
                return null;
            }

            INominalFace hostFace = datumPoint.PinReferences.OfType<INominalFace>().FirstOrDefault();
            return hostFace == null ? null : new MelmedexPinnedDatumPoint(datumPoint, hostFace, datumPoint.Point);
        }

        private static INominalBody GetHostBody(MelmedexPinnedDatumPoint pinnedDatumPoint)
        {
            var hostFace = pinnedDatumPoint.HostEvaluation as INominalFace;
            return hostFace == null ? null : hostFace.Parent;
        }

        private void CreatePinnedDatumPointAttribute(IMelmedexPartReference partReference, MelmedexPinnedDatumPoint pinnedDatumPoint)
        {
            MelmedexHostedPointLabel hostedPointLabel = MelmedexSpotWeldData.GetHostedPointLabelFromPinnedDatumPoint(pinnedDatumPoint);
            IMelmedexTopologyReference vertexReference = _modelManager.ComponentManager.BRepManager.CreateImprintedVertex(partReference, pinnedDatumPoint.HostEvaluation,
                                                                                                                          pinnedDatumPoint.Point, hostedPointLabel, Matrix.Identity);
            if (vertexReference != null)
            {
                var attributeReference = _modelManager.ModelManagerEngine.CreatePartAttribute(partReference, ePMAttributeType.kpmAttriType_REFERENCE_POINT, PinnedDatumPointName,
                                                                                             vertexReference, StaticUtilities.GetEvaluationName(pinnedDatumPoint.DatumPoint));
                attributeReference.Moniker = pinnedDatumPoint.DatumPoint.Moniker;
                _modelManager.ConnectivityManager.PartAttributeReferencesDictionary.Add(partReference, attributeReference);
            }

            _modelManager.ConnectivityManager.HostedPointDictionary.Add(pinnedDatumPoint.HostEvaluation.Moniker,
                new MelmedexHostedPoint(pinnedDatumPoint.DatumPoint.Moniker, pinnedDatumPoint.HostEvaluation.Moniker, pinnedDatumPoint.Point, vertexReference));
        }

        /// <summary>
        /// Deletes the datum point's attributes and hosted points. As for a spot weld, the imprints of its host faces
        /// are deleted and the hosted points left on them imprinted again; the attributes on their old vertices
        /// are moved to the new ones.
        /// </summary>
        private void RemovePinnedDatumPoint(IMoniker datumPointMoniker)
        {
            foreach (var attributeReference in _modelManager.ConnectivityManager.PartAttributeReferencesDictionary.GetAllAttributeReferencesByType(PinnedDatumPointName)
                         .Where(attributeReference => datumPointMoniker.Equals(attributeReference.Moniker)).ToList())
            {
                var partReference = _modelManager.ConnectivityManager.PartAttributeReferencesDictionary.GetOwnerPartReference(attributeReference);
                if (partReference != null)
                {
                    DeletePartAttribute(partReference, attributeReference);
                }
            }

            var removedHostedPoints = _modelManager.ConnectivityManager.HostedPointDictionary.GetAllHostedPoints()
                .Where(hostedPoint => datumPointMoniker.Equals(hostedPoint.OriginatingObjectMoniker)).ToList();

            foreach (IMelmedexHostedPoint removedHostedPoint in removedHostedPoints)
            {
                _modelManager.ConnectivityManager.HostedPointDictionary.Remove(removedHostedPoint.HostMoniker, removedHostedPoint);

                var hostFace = MonikerUtilities.MonikerResolve(removedHostedPoint.HostMoniker, _modelManager.Document) as INominalFace;
                if (hostFace == null || hostFace.Parent == null)
                {
                    continue;
                }

                var partReference = _modelManager.ConnectivityManager.PartReferenceDictionary.GetPartReferenceByEntity(hostFace.Parent.Moniker);
                _modelManager.ComponentManager.BRepManager.DeleteImprintedVertices(hostFace);

                foreach (IMelmedexHostedPoint hostedPoint in _modelManager.ConnectivityManager.HostedPointDictionary.GetHostedPointsByMoniker(hostFace.Moniker))
                {
                    var hostedPointLabel = new MelmedexHostedPointLabel(hostedPoint.OriginatingObjectMoniker, hostedPoint.HostMoniker, hostedPoint.Point);
                    IMelmedexTopologyReference vertexReference = _modelManager.ComponentManager.BRepManager.CreateImprintedVertex(partReference, hostFace, hostedPoint.Point, hostedPointLabel, Matrix.Identity);

                    if (hostedPoint.VertexReference != null && partReference != null)
                    {
                        foreach (var attributeReference in _modelManager.ConnectivityManager.PartAttributeReferencesDictionary.GetAttributesByPartReference(partReference)
                                     .Where(attributeReference => hostedPoint.VertexReference.Equals(attributeReference.TopologyReference)))
                        {
                            _modelManager.ModelManagerEngine.SetAttributeTopology(attributeReference, vertexReference);
                            attributeReference.TopologyReference = vertexReference;
                        }
                    }

                    hostedPoint.VertexReference = vertexReference;
                }
            }
        }

        #endregion
    }
}
