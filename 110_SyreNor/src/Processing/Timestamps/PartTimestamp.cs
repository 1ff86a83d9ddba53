namespace SyreNor.Processing.Timestamps
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using OblaLio.Api.V23;
    using OblaLio.Api.V23.Extensibility;
    using OblaLio.Api.V23.Modeler;
    using OblaLio.Api.V23.Unsupported.Internal;
    using OblaLio.Collections;
    using System.Xml.Serialization;
    using TransferObjects;
    using SyreNor;
    using TransferComponents;

    /// <summary>
    /// Xml serialization class used to transfer options for import
    /// </summary>
    [XmlType(TypeName = "Timestamp")]
    public class PartTimestamp : OblaLio.SerializeAsString<PartTimestamp>, IEquatable<PartTimestamp>
    {
        #region PrivateAttributes

        /// <summary>
        /// Version index
        /// </summary>
        private int _version;

        /// <summary>
        /// Options timestamp
        /// </summary>
        private OptionsTimestamp _optionsTimestamp;

        /// <summary>
        /// Transform timestamp
        /// </summary>
        private TransformTimestamp _transformTimestamp;

        /// <summary>
        /// Array of update states for DesignBodys
        /// </summary>
        private UpdateState[] _bodyUpdateStates;

        /// <summary>
        /// Array of update states for DesignMeshes
        /// </summary>
        private UpdateState[] _meshUpdateStates;

        /// <summary>
        /// Array of facet qualities for DesignBodys
        /// </summary>
        private FacetTimestamp[] _bodyFacetQualities;

        /// <summary>
        /// Array of names objects
        /// </summary>
        private string[] _names;

        /// <summary>
        /// Arrays of materials names
        /// </summary>
        private string[] _materialNames;

        /// <summary>
        /// Sorted in the constructor so that dictionary enumeration order does not affect equality.
        /// </summary>
        private NamedSelectionTimestamp[] _namedSelectionTimestamps;

        /// <summary>
        /// Array of SpotWeldJoints timestamps
        /// </summary>
        private SpotWeldTimestamp[] _spotWeldTimestamps;

        /// <summary>
        /// Array of DS Parameters timestamps
        /// </summary>
        private ParameterTimestamp[] _parameterTimestamps;

        /// <summary>
        /// Array of Beams timestamps
        /// </summary>
        private BeamTimestamp[] _beamTimestamps;

        /// <summary>
        /// Array of Welds timestamps
        /// </summary>
        private WeldTimestamp[] _weldTimestamps = EmptyArray<WeldTimestamp>.Default;

        /// <summary>
        /// Array of Group Member timestamps
        /// </summary>
        private GroupMemberTimestamp[] _groupMemberTimestamps;

        /// <summary>
        /// Array of Share topo groups timestamps
        /// </summary>
        private ShareTopoGroupsTimestamp[] _shareTopoGroupsInfo;

        /// <summary>
        /// Part ID from unique dictionary created per component
        /// </summary>
        private uint _partID;

        /// <summary>
        /// Beam body component count for the beam size parameters
        /// </summary>
        private int _beamBodyComponentCount;

        /// <summary>
        /// Weld body component count
        /// </summary>
        private int _weldBodyComponentCount;

        /// <summary>
        /// Rendering facet quality for the whole part (mid point of all bodies)
        /// </summary>
        private FacetTimestamp _renderingQuality;

        #endregion

        #region ConstructorDestructor
        /// <summary>
        /// Parameterless constructor for XML deserialization; the arrays stay null until their
        /// setters run.
        /// </summary>
        protected PartTimestamp() { }

        /// <summary>
        /// Creates a new instance of the PartTimestamp class.
        /// </summary>
        /// <param name="part">Part</param>
        /// <param name="desBodies">Collection of DesignBodys</param>
        /// <param name="desMeshes">Collection of DesignMeshes</param>
        /// <param name="beams">Collection of beams</param>
        /// <param name="spotWeldJoints">Collection of spot weld joints</param>
        /// <param name="namedSelections">Collection of named selections</param>
        /// <param name="partParameters">Collection of part parameters</param>
        /// <param name="transferShareTopoGroupsInfo">Collection of share topology group infos</param>
        /// <param name="partID">Part ID</param>
        /// <param name="beamBodyComponentCount">Beam body component count for the sizing point</param>
        /// <param name="renderingQuality">Rendering quality for the whole part (mid point of the quality for all bodies</param>
        /// <param name="partComponent">the TransferPartComponent whose name is stored in the timestamp</param>
        internal PartTimestamp(IPart part,
                               ICollection<IDesignBody> desBodies,
                               ICollection<IDesignMesh> desMeshes,
                               ICollection<IBeam> beams,
                               ICollection<ISpotWeldJoint> spotWeldJoints,
                               IDictionary<string, ICollection<IDocObject>> namedSelections,
                               ICollection<TransferParameter> partParameters,
                               ICollection<TransferShareTopologyGroupsInfo> transferShareTopoGroupsInfo,
                               uint partID,
                               int beamBodyComponentCount,
                               FacetTimestamp renderingQuality,
                               TransferPartComponent partComponent = null)
        {

            // Any snapshot stored with a different version number compares unequal, which forces
            // the geometry to be transferred again.
            _version = 3;
            // Tolerant stitching and tolerance are recorded only when topology is shared.
            // Otherwise they are fixed to false and 0, so changes to those settings alone do not
            // mark an unshared part as changed.
            _optionsTimestamp = part.ShareTopology == ShareTopologyType.Share
                                    ? new OptionsTimestamp(part.ShareTopology, AnalysisSettings.Default.UseTolerantStitching, AnalysisSettings.Default.StitchingTolerance)
                                    : new OptionsTimestamp(part.ShareTopology, false, 0);

            // Format data for transfer
            _shareTopoGroupsInfo = transferShareTopoGroupsInfo.ToArray(STgroup => new ShareTopoGroupsTimestamp(STgroup.TrackedDocObjects));
            _transformTimestamp = new TransformTimestamp(part.TransformToMaster);
            BodyAndState[] bodies = desBodies.ToArray(desBody => new BodyAndState(desBody.Master));
            // Sorting by update state gives the same order whatever order the bodies arrive in.
            // The names and materials below follow this sorted order, so a body's name and
            // material sit at the same position.
            Array.Sort(bodies, (a, b) => UpdateStateHelper.Compare(a.UpdateState, b.UpdateState));
            _bodyUpdateStates = bodies.ToArray(bodyAndState => bodyAndState.UpdateState);
            MeshAndState[] meshes = desMeshes.ToArray(desMesh => new MeshAndState(desMesh.Master));
            Array.Sort(meshes, (a, b) => UpdateStateHelper.Compare(a.UpdateState, b.UpdateState));
            _meshUpdateStates = meshes.ToArray(meshAndState => meshAndState.UpdateState);
            BodyFacetQuality[] bodyQualities = desBodies.ToArray(desBody => new BodyFacetQuality(desBody.Master));
            // Sorted by quality on its own, so these entries are no longer aligned with the body
            // order used for names.
            Array.Sort(bodyQualities, (a, b) => FacetQualityHelper.Compare(a.RenderQuality, b.RenderQuality));
            _bodyFacetQualities = bodyQualities.ToArray(bodyFacetQuality => new FacetTimestamp(bodyFacetQuality.RenderQuality));
            // Slot 0 holds the part name and, when partComponent is given, slot 1 holds its name;
            // bodies then meshes follow. Example: 3 bodies, 2 meshes and a component give 2+3+2 =
            // 7 names.
            _names = partComponent != null ? new string[2 + bodies.Length + meshes.Length] : new string[1 + bodies.Length + meshes.Length];

            // Names
            _names[0] = part.Master.Name;
            int nameIndex = 1;

            if (partComponent != null)
            {
                _names[nameIndex++] = partComponent.Name;
            }

            foreach (BodyAndState body in bodies)
            {
                _names[nameIndex++] = body.DesignBody.Name;
            }

            foreach (MeshAndState mesh in meshes)
            {
                _names[nameIndex++] = mesh.DesignMesh.Name;
            }

            _materialNames = bodies.ToArray(
                bodyAndState =>
                    {
                        var designBody = bodyAndState.DesignBody;
                        // Falls back to the parent's material. When neither has a material, an
                        // empty string is stored, so the array keeps one entry per body.
                        var documentMaterial = designBody.Material ?? designBody.Parent.Material;
                        return documentMaterial != null
                                   ? documentMaterial.Name
                                   : string.Empty;
                    });

            // Named selections transfer data
            _namedSelectionTimestamps = namedSelections.ToArray(entry => new NamedSelectionTimestamp(entry.Key, entry.Value));
            Array.Sort(_namedSelectionTimestamps);

            // Transfer Spot Welds
            _spotWeldTimestamps = spotWeldJoints.ToArray(
            joint =>
            {
                LazyList<DesignFace> localFaces = new LazyList<DesignFace>();
                LazyList<IDesignFace> otherFaces = new LazyList<IDesignFace>();
                foreach (IDesignFace designFace in joint.DesignFaces)
                {
                    // Faces that belong to this part are stored by their master update state.
                    // Faces in other parts are stored as object timestamps, since their state is
                    // not owned by this part.
                    IPart ancestor = designFace.GetAncestor<IPart>();
                    if (ancestor == part)
                    {
                        localFaces.Add(designFace.Master);
                    }
                    else
                    {
                        otherFaces.Add(designFace);
                    }
                }

                return new SpotWeldTimestamp(joint.Master, localFaces.List, otherFaces.List);
            });
            // This sort, and the ones that follow, make the arrays order-independent so that the
            // element-wise comparison in Equals is meaningful.
            Array.Sort(_spotWeldTimestamps);

            // Transfer parameters
            _parameterTimestamps = partParameters.ToArray(parameter => new ParameterTimestamp(parameter));
            Array.Sort(_parameterTimestamps);

            // Timestamp Beams
            _beamTimestamps = beams.ToArray(beam => new BeamTimestamp(beam.Master));
            Array.Sort(_beamTimestamps);

            _partID = partID;
            _beamBodyComponentCount = beamBodyComponentCount;
            _renderingQuality = renderingQuality;
        }

        /// <summary>
        /// Creates a new instance of the PartTimestamp class that also stamps the part's welds and
        /// counts its weld body components; the welds are sorted as the beams are.
        /// </summary>
        internal PartTimestamp(IPart part,
                               ICollection<IDesignBody> desBodies,
                               ICollection<IDesignMesh> desMeshes,
                               ICollection<IBeam> beams,
                               ICollection<IWeld> welds,
                               ICollection<ISpotWeldJoint> spotWeldJoints,
                               IDictionary<string, ICollection<IDocObject>> namedSelections,
                               ICollection<TransferParameter> partParameters,
                               ICollection<TransferShareTopologyGroupsInfo> transferShareTopoGroupsInfo,
                               uint partID,
                               int beamBodyComponentCount,
                               int weldBodyComponentCount,
                               FacetTimestamp renderingQuality,
                               TransferPartComponent partComponent)
            : this(part, desBodies, desMeshes, beams, spotWeldJoints, namedSelections, partParameters,
                   transferShareTopoGroupsInfo, partID, beamBodyComponentCount, renderingQuality, partComponent)
        {
            _weldTimestamps = welds.ToArray(weld => new WeldTimestamp(weld));
            Array.Sort(_weldTimestamps);
            _weldBodyComponentCount = weldBodyComponentCount;
        }
        #endregion

        #region PublicMethod
        /// <summary>
        /// partArray and timestampArray are read at the same index, so timestampArray must be at
        /// least as long as partArray. An empty partArray gives an empty group array.
        /// </summary>
        public void SetGroup(IPart[] partArray, PartTimestamp[] timestampArray)
        {
            int sharedMembersCount = partArray.Length;
            _groupMemberTimestamps = new GroupMemberTimestamp[sharedMembersCount];

            int groupIndex = 0;
            for (int index = 0; index < sharedMembersCount; index++)
            {
                _groupMemberTimestamps[groupIndex++] = new GroupMemberTimestamp(partArray[index], timestampArray[index]);
            }

            // Sorting makes equality independent of the order in which members were passed.
            Array.Sort(_groupMemberTimestamps);
        }
        #endregion

        #region Getters
        /// <summary>
        /// Gets or sets the version of the import options XML definition.
        /// </summary>
        [XmlElement(ElementName = "Version")]
        public int Version
        {
            get
            {
                return this._version;
            }
            set
            {
                this._version = value;
            }
        }

        /// <summary>
        /// Gets or sets the options timestamp
        /// </summary>
        [XmlElement(ElementName = "Options")]
        public OptionsTimestamp Options
        {
            get
            {
                return this._optionsTimestamp;
            }
            set
            {
                this._optionsTimestamp = value;
            }
        }

        /// <summary>
        /// Gets or sets the transform timestamp
        /// </summary>
        [XmlElement(ElementName = "Transform")]
        public TransformTimestamp TransformTimestamp
        {
            get
            {
                return this._transformTimestamp;
            }
            set
            {
                this._transformTimestamp = value;
            }
        }

        /// <summary>
        /// Gets or sets the String of the BodyUpdateStates separated by " ; "
        /// </summary>
        [XmlElement(ElementName = "Bodies")]
        public string BodyUpdateStates
        {
            get
            {
                // Concatenate the body update states into a single string
                return UpdateStateArray.ToString(this._bodyUpdateStates);
            }
            set
            {
                // split the body update states up
                this._bodyUpdateStates = UpdateStateArray.FromString(value);
            }
        }

        /// <summary>
        /// Gets or sets the collection of names that should be assigned to objects during import.
        /// </summary>
        [XmlElement(ElementName = "Names")]
        public string[] Names
        {
            get
            {
                return this._names;
            }
            set
            {
                this._names = value ?? EmptyArray<string>.Default;
            }
        }

        /// <summary>
        /// Gets or sets the material name of the corresponding body
        /// </summary>
        [XmlElement(ElementName = "Materials")]
        public string[] MaterialNames
        {
            get
            {
                return this._materialNames;
            }
            set
            {
                this._materialNames = value ?? EmptyArray<string>.Default;
            }
        }

        /// <summary>
        /// Gets or sets the named selections timestamps
        /// </summary>
        [XmlElement(ElementName = "NamedSelections")]
        public NamedSelectionTimestamp[] NamedSelectionTimestamps
        {
            get
            {
                return this._namedSelectionTimestamps;
            }
            set
            {
                this._namedSelectionTimestamps = value ?? EmptyArray<NamedSelectionTimestamp>.Default;
            }
        }

        /// <summary>
        /// Gets or sets the array of timestamps for the beams
        /// </summary>
        [XmlElement(ElementName = "Beams")]
        public BeamTimestamp[] Beams
        {
            get { return this._beamTimestamps; }
            set { this._beamTimestamps = value ?? EmptyArray<BeamTimestamp>.Default; }
        }

        /// <summary>
        /// Gets or sets the array of timestamps for the welds
        /// </summary>
        [XmlElement(ElementName = "Welds")]
        public WeldTimestamp[] Welds
        {
            get { return this._weldTimestamps; }
            set { this._weldTimestamps = value ?? EmptyArray<WeldTimestamp>.Default; }
        }

        /// <summary>
        /// Gets or sets the array of timestamps for the SpotWeldJoints
        /// </summary>
        [XmlElement(ElementName = "SpotWelds")]
        public SpotWeldTimestamp[] SpotWeldJointTimestamps
        {
            get { return this._spotWeldTimestamps; }
            set { this._spotWeldTimestamps = value ?? EmptyArray<SpotWeldTimestamp>.Default; }
        }

        /// <summary>
        /// Gets or sets the array of timestamps for the Parameters
        /// </summary>
        [XmlElement(ElementName = "Parameters")]
        public ParameterTimestamp[] Parameters
        {
            get
            {
                return this._parameterTimestamps;

            }
            set { this._parameterTimestamps = value ?? EmptyArray<ParameterTimestamp>.Default; }
        }

        /// <summary>
        /// Gets or sets the array of timestamps for shared group members
        /// </summary>
        [XmlElement(ElementName = "GroupMembers")]
        public GroupMemberTimestamp[] GroupMembers
        {
            get { return this._groupMemberTimestamps; }
            set { this._groupMemberTimestamps = value ?? EmptyArray<GroupMemberTimestamp>.Default; }
        }

        /// <summary>
        /// Gets or sets the array of timestamps for shared grouped tracked items
        /// </summary>
        [XmlElement(ElementName = "TransferShareTopologyGroupsInfo")]
        public ShareTopoGroupsTimestamp[] TransferShareTopologyGroupsInfo
        {
            get { return this._shareTopoGroupsInfo; }
            set { this._shareTopoGroupsInfo = value ?? EmptyArray<ShareTopoGroupsTimestamp>.Default; }
        }

        /// <summary>
        /// Gets or sets parts ID
        /// </summary>
        [XmlElement(ElementName = "PartID")]
        public uint PartID
        {
            get { return this._partID; }
            set { this._partID = value; }
        }

        /// <summary>
        /// Gets or sets the beam body component count used for the beam size param - only the first part.
        /// </summary>
        [XmlElement(ElementName = "BeamBodyComponentCount")]
        public int BeamBodyComponentCount
        {
            get { return this._beamBodyComponentCount; }
            set { this._beamBodyComponentCount = value; }
        }

        /// <summary>
        /// Gets or sets the weld body component count.
        /// </summary>
        [XmlElement(ElementName = "WeldBodyComponentCount")]
        public int WeldBodyComponentCount
        {
            get { return this._weldBodyComponentCount; }
            set { this._weldBodyComponentCount = value; }
        }

        /// <summary>
        /// Gets or sets the rendering quality used (mid point of the qualities of the bodies).
        /// </summary>
        [XmlElement(ElementName = "RenderingQuality")]
        public FacetTimestamp RenderingQuality
        {
            get { return this._renderingQuality; }
            set { this._renderingQuality = value; }
        }

        /// <summary>
        /// Gets or sets array of the bodies rendering quality for comparison.
        /// </summary>
        [XmlElement(ElementName = "BodyFacetQuality")]
        public FacetTimestamp[] BodyRenderingQualities
        {
            get { return this._bodyFacetQualities; }
            set { this._bodyFacetQualities = value ?? EmptyArray<FacetTimestamp>.Default; }
        }
        #endregion

        #region EqualsCompareToMethods

        /// <summary>
        /// Check if xml original loaded timestamp equals other xml one.
        /// </summary>
        /// <param name="other">Compared xml</param>
        /// <returns>Bool equals</returns>
        public bool Equals(PartTimestamp other)
        {
            // The checks are ordered from cheapest to costliest. The first mismatch among version,
            // options, transform and the arrays returns false.
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            if (ReferenceEquals(other, this))
            {
                return true;
            }

            if (this._version != other._version)
            {
                return false;
            }

            if (this._optionsTimestamp.Equals(other._optionsTimestamp) == false)
            {
                return false;
            }

            // The transform is compared through CompareTo, so equality follows that ordering's
            // tolerance and does not use Equals.
            if (this._transformTimestamp.CompareTo(other._transformTimestamp) != 0)
            {
                return false;
            }

            // Mesh update states are not compared, so a change to a mesh alone does not make
            // snapshots unequal.
            if (!ListHelper.Equals(this._bodyUpdateStates, other._bodyUpdateStates))
            {
                return false;
            }

            if (!ListHelper.Equals(this._names, other._names))
            {
                return false;
            }

            if (!ListHelper.Equals(this._materialNames, other._materialNames))
            {
                return false;
            }

            if (!ListHelper.Equals(this._namedSelectionTimestamps, other._namedSelectionTimestamps))
            {
                return false;
            }

            if (!ListHelper.Equals(this._spotWeldTimestamps, other._spotWeldTimestamps))
            {
                return false;
            }

            if (!ListHelper.Equals(this._parameterTimestamps, other._parameterTimestamps))
            {
                return false;
            }

            if (!ListHelper.Equals(this._beamTimestamps, other._beamTimestamps))
            {
                return false;
            }

            if (!ListHelper.Equals(this._weldTimestamps, other._weldTimestamps))
            {
                return false;
            }

            if (!ListHelper.Equals(this._groupMemberTimestamps, other._groupMemberTimestamps))
            {
                return false;
            }

            if (!ListHelper.Equals(this._shareTopoGroupsInfo, other._shareTopoGroupsInfo))
            {
                return false;
            }

            // From here on a mismatch is tolerated when this side holds 0. A snapshot stored
            // without the field then matches. Example: a stored PartID of 0 against a current
            // PartID of 5 counts as equal.
            if (!Equals(this._partID, other._partID) && this._partID != 0)
            {
                return false;
            }

            if (!Equals(this._beamBodyComponentCount, other._beamBodyComponentCount) && this._beamBodyComponentCount != 0)
            {
                return false;
            }

            if (!Equals(this._weldBodyComponentCount, other._weldBodyComponentCount) && this._weldBodyComponentCount != 0)
            {
                return false;
            }

            // A stored quality of 0 accepts any current rendering quality.
            if (!RenderingQuality.Equals(other.RenderingQuality) && this._renderingQuality.Quality != 0)
            {
                return false;
            }

            // An empty stored array of body qualities accepts any current array. A null array here
            // would throw, so deserialized input must have set it.
            return ListHelper.Equals(this._bodyFacetQualities, other._bodyFacetQualities) || this._bodyFacetQualities.Length == 0;
        }

        #endregion
    }

}
