using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OblaLio.Serialization;
using OblaLio.Xml.Serialization;
using UnitsNet;
namespace OblaLio.Serialization
{
	/// <summary>
	/// Proxy that holds a parameter study's fields as read from the file until the real study
	/// object takes them over through SetObjectData.
	/// </summary>
	internal class SrParameterStudyDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
	{
		private OblaLio.SrParameterStudyDef realObject;

		internal string name;

		internal bool multiDimensionalSweep;

		internal IMoniker<IEvaluation> chartXAxisSelectedItem;

		internal IMoniker<IEvaluation> chartYAxisSelectedItem;

		internal IMoniker<IEvaluation> chartColorBySelectedItem;

		/// <summary>
		/// Each saved result is keyed by a calculation moniker, with an int and a double stored
		/// alongside it.
		/// </summary>
		internal KeyValuePair<IMoniker<ISpecialResultsCalculation>, KeyValuePair<int, double>>[] savedResults;

		/// <summary>
		/// Thumbnail images are kept as raw bytes, each keyed by an int.
		/// </summary>
		internal KeyValuePair<int, byte[]>[] thumbnails;

		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
			GetValue(info, "name", out name);
			GetValue(info, "multiDimensionalSweep", out multiDimensionalSweep);
			GetValue(info, "chartXAxisSelectedItem", out chartXAxisSelectedItem);
			GetValue(info, "chartYAxisSelectedItem", out chartYAxisSelectedItem);
			GetValue(info, "chartColorBySelectedItem", out chartColorBySelectedItem);
			GetValue(info, "savedResults", out savedResults);
			GetValue(info, "thumbnails", out thumbnails);
		}

		public void SetObjectData(object obj)
		{
			((OblaLio.SrParameterStudyDef)obj).SetObjectData(this);
		}

		/// <summary>
		/// The real object is built once and cached, so repeated calls during one load return the
		/// same instance and every reference to it resolves to one object.
		/// </summary>
		public object GetRealObject()
		{
			if (realObject == null)
			{
				realObject = new OblaLio.SrParameterStudyDef(this);
			}
			return realObject;
		}
	}
	/// <summary>
	/// Proxy for a load case record: the solution it belongs to, its name and whether it is active.
	/// </summary>
	internal class SpecialResultsLoadCaseDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
	{
		private OblaLio.SpecialResultsLoadCaseDef realObject;

		internal IMoniker<ISpecialResultsSolution> loadCaseSolution;

		internal string loadCaseName;

		internal bool isActive;

		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
			GetValue(info, "loadCaseSolution", out loadCaseSolution);
			GetValue(info, "loadCaseName", out loadCaseName);
			GetValue(info, "isActive", out isActive);
		}

		public void SetObjectData(object obj)
		{
			((OblaLio.SpecialResultsLoadCaseDef)obj).SetObjectData(this);
		}

		public object GetRealObject()
		{
			if (realObject == null)
			{
				realObject = new OblaLio.SpecialResultsLoadCaseDef(this);
			}
			return realObject;
		}
	}
	/// <summary>
	/// Proxy for a solution record, including its settings and the type and time integration kind
	/// it last had.
	/// </summary>
	internal class SpecialResultsSolutionDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
	{
		private OblaLio.SpecialResultsSolutionDef realObject;

		internal string name;

		internal uint solutionId;

		internal IMoniker<IEvaluation>[] evalMonikers;

		internal bool isActiveWhenSaved;

		internal OblaLio.SrSolutionSettings settings;

		/// <summary>
		/// Kept as an extensible enum so the stored type can still be read if the enum gains
		/// members.
		/// </summary>
		internal OblaLio.ExtensibleEnum<OblaLio.SrSolutionType> lastKnownType;

		internal OblaLio.ExtensibleEnum<OblaLio.SrTimeIntegrationType> lastKnownTimeIntegrationType;

		/// <summary>
		/// Marked obsolete from the release named in the attribute, but still read below so files
		/// that contain it keep loading.
		/// </summary>
		[XmlObsoleteField(BuildVersion.MajorReleaseVersions.OblaLio_2023_R2_SP2)]
		internal string lastKnownSolutionMaterial;

		/// <summary>
		/// Also obsolete from the same release and still read for the same reason.
		/// </summary>
		[XmlObsoleteField(BuildVersion.MajorReleaseVersions.OblaLio_2023_R2_SP2)]
		internal KeyValuePair<string, IMoniker<IEvaluation>>[] lastKnownMaterialAssignments;

		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
			GetValue(info, "name", out name);
			GetValue(info, "solutionId", out solutionId);
			GetValue(info, "evalMonikers", out evalMonikers);
			GetValue(info, "isActiveWhenSaved", out isActiveWhenSaved);
			GetValue(info, "settings", out settings);
			GetValue(info, "lastKnownType", out lastKnownType);
			GetValue(info, "lastKnownTimeIntegrationType", out lastKnownTimeIntegrationType);
			// The two obsolete fields are still read here; dropping these reads would leave them
			// empty when an older file is opened.
			GetValue(info, "lastKnownSolutionMaterial", out lastKnownSolutionMaterial);
			GetValue(info, "lastKnownMaterialAssignments", out lastKnownMaterialAssignments);
		}

		public void SetObjectData(object obj)
		{
			((OblaLio.SpecialResultsSolutionDef)obj).SetObjectData(this);
		}

		public object GetRealObject()
		{
			if (realObject == null)
			{
				realObject = new OblaLio.SpecialResultsSolutionDef(this);
			}
			return realObject;
		}
	}
	/// <summary>
	/// Proxy for topology optimisation data: the objective, geometry constraints, per-solution
	/// settings and how result bodies map back to the model.
	/// </summary>
	internal class TopologyOptimizationDataDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
	{
		private OblaLio.TopologyOptimizationDataDef realObject;

		internal bool isActive;

		internal OblaLio.ExtensibleEnum<OblaLio.ObjectiveType> objectiveType;

		internal GeometryConstraintData[] geometryConstraints;

		internal TopoOptSolutionSettingsData[] solutionSettings;

		internal double bcInflationSize;

		/// <summary>
		/// Each result body moniker is paired with a flag.
		/// </summary>
		internal KeyValuePair<IMoniker<IEvaluation>, bool>[] resultBodyInfo;

		/// <summary>
		/// Each entry pairs one evaluation with a list of evaluation pairs, so a single key can map
		/// to several pairs.
		/// </summary>
		internal KeyValuePair<IMoniker<IEvaluation>, KeyValuePair<IMoniker<IEvaluation>, IMoniker<IEvaluation>>[]>[] map;

		/// <summary>
		/// Bodies listed here are left out of the optimisation.
		/// </summary>
		internal IMoniker<IEvaluation>[] excludedBodies;

		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
			GetValue(info, "isActive", out isActive);
			GetValue(info, "objectiveType", out objectiveType);
			GetValue(info, "geometryConstraints", out geometryConstraints);
			GetValue(info, "solutionSettings", out solutionSettings);
			GetValue(info, "bcInflationSize", out bcInflationSize);
			GetValue(info, "resultBodyInfo", out resultBodyInfo);
			GetValue(info, "map", out map);
			GetValue(info, "excludedBodies", out excludedBodies);
		}

		public void SetObjectData(object obj)
		{
			((OblaLio.TopologyOptimizationDataDef)obj).SetObjectData(this);
		}

		public object GetRealObject()
		{
			if (realObject == null)
			{
				realObject = new OblaLio.TopologyOptimizationDataDef(this);
			}
			return realObject;
		}
	}
	/// <summary>
	/// Proxy for topology optimisation settings, which hold both a target volume and a percent
	/// reduction alongside the reduction type that chooses between them.
	/// </summary>
	internal class TopologyOptimizationSettingsDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
	{
		private OblaLio.TopologyOptimizationSettingsDef realObject;

		internal OblaLio.ExtensibleEnum<ApolloAdapter.TopologyOptimizationReductionType> reductionType;

		internal double targetVolume;

		internal double percentReduction;

		internal double bcInflationSize;

		/// <summary>
		/// Each result mesh moniker is paired with a flag.
		/// </summary>
		internal KeyValuePair<IMoniker<IEvaluation>, bool>[] resultMeshInfo;

		internal KeyValuePair<IMoniker<IEvaluation>, KeyValuePair<IMoniker<IEvaluation>, IMoniker<IEvaluation>>[]>[] map;

		internal IMoniker<IEvaluation>[] resultMeshes;

		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
			GetValue(info, "reductionType", out reductionType);
			GetValue(info, "targetVolume", out targetVolume);
			GetValue(info, "percentReduction", out percentReduction);
			GetValue(info, "bcInflationSize", out bcInflationSize);
			GetValue(info, "resultMeshInfo", out resultMeshInfo);
			GetValue(info, "map", out map);
			GetValue(info, "resultMeshes", out resultMeshes);
		}

		public void SetObjectData(object obj)
		{
			((OblaLio.TopologyOptimizationSettingsDef)obj).SetObjectData(this);
		}

		public object GetRealObject()
		{
			if (realObject == null)
			{
				realObject = new OblaLio.TopologyOptimizationSettingsDef(this);
			}
			return realObject;
		}
	}
}
namespace OblaLio
{
	/// <summary>
	/// Names which property of a boundary condition a value refers to.
	/// </summary>
	public enum BcProperty
	{
		NotApplicable,
		Value,
		FullConvectionAmbientTemp,
		Origin,
		Emissivity,
		FarfieldTemp,
		SwirlInletVelocity,
		FilmCoeffiecent,
		FilmCoefficient,
		SwirlInletAngular,
		SwirlInletAngularVelocity,
		Force,
		TorqueForce,

		// The properties the condition nodes, the design parameters and the value table name.
		// They follow the members above so that stored values keep their numbers.
		Undefined,
		None,
		Magnitude,
		Location,
		RotationCenter,
		Tanget,
		Primary,
		Secondary,
		Turbulence,
		Velocity,
		Ratio,
		Film,
		Ambient,
		Farfield,
		FarfieldTemperature,
		Temperature,
		GradientTemperature,
		EmbeddingFactor,
		ViewFactor,
		Displacement,
		HeatFlow,
		RadiantHeatFlux,
		HeatGeneration,
		Pressure,
		MassFlowRate
	}
	/// <summary>
	/// Members with explicit values pin their numbers and restart the count for the members that
	/// follow. Force is 9, which matches its position anyway. TotalPressure is 24, so 23 is never
	/// used. ElectricCharge is 36 and ElectricVolumeChargeDensity follows as 37. RemoteForce then
	/// goes back to 34, with TopologyOptimizationScope following as 35. InsulatedFace is 100 and
	/// InitialTemperature follows as 101. Inserting or moving a member before one of these anchors
	/// shifts every implicit value after it up to the next anchor. ModalDynamicLoad and
	/// ModalDynamicResponse take the first numbers no other member uses, 38 and 39.
	/// </summary>
	public enum BoundaryConditionType
	{
		Unknown,
		Temperature,
		HeatFlux,
		HeatFlow,
		Convection,
		FullConvection,
		Velocity,
		Displacement,
		FixedSupport,
		Force = 0x9,
		Pressure,
		Wall,
		Acceleration,
		Symmetry,
		Outflow,
		ElectricPotential,
		RotationalVelocity,
		MaterialAssignment,
		MovingWall,
		FrictionlessSupport,
		Moment,
		MassFlow,
		RotatingWall,
		TotalPressure = 0x18,
		FullConvectionRadiation,
		GaussianPulse,
		SwirlInlet,
		Mass,
		PECSurface,
		LumpedPort,
		Joint,
		CurrentDensity,
		ElectricCurrent,
		ElectricCharge = 0x24,
		ElectricVolumeChargeDensity,
		RemoteForce = 0x22,
		TopologyOptimizationScope,
		InsulatedFace = 100,
		InitialTemperature,
		ModalDynamicLoad = 0x26,
		ModalDynamicResponse,
		StructuralRotationalVelocity = RotationalVelocity,
		StructuralBodyInteraction = Joint,
		StructuralMass = Mass,
		ThermalTemperature = Temperature,
		Gravity = 42,
		Constraint = 43,
		ThermalRadiation = 50,
		ThermalRadiationSurface = 51,
		ElectricalCurrent = ElectricCurrent,
		StructuralAcceleration = Acceleration,
		StructuralGravityV192 = Gravity,
		ThermalHeatFlow = HeatFlow,
		ThermalHeatFlux = HeatFlux,
		ElectricalCurrentDensity = CurrentDensity,
		/// <summary>
		/// Kinds the render item draws apart from every kind above, each its own (the next free values after
		/// Constraint): a fixed (zero) displacement, the moment and the standard earth gravity of the V192
		/// kinds, a remote displacement, a support and an elastic support, radiation and surface radiation.
		/// </summary>
		StructuralFixedDisplacement = 44,
		StructuralMomentV192 = 45,
		StructuralStandardEarthGravityV192 = 46,
		StructuralRemoteDisplacement = 47,
		StructuralSupport = 48,
		StructuralElasticSupport = 49,
		StructuralForce = Force,
		/// <summary>
		/// Callers' kinds with no value above (values are saved, so each takes the next free one after 39):
		/// a flow inlet, a flow outlet, gravity, a constraint.
		/// </summary>
		Inlet = 40,
		Outlet = 41,
		ThermalSymmetry = Symmetry,
		/// <summary>
		/// 087 BoundaryConditionRenderItem's spellings. The kinds held above keep their values under these names:
		/// Structural* the structural kinds (BodyInteraction is the joint, a support condition), Thermal* the
		/// thermal ones (Insulated the insulated face), Electrical* the electric ones (Voltage the potential).
		/// The type is stored by name (ExtensibleEnum), so the aliases read either spelling.
		/// </summary>
		StructuralDisplacement = Displacement,
		StructuralFixedSupport = FixedSupport,
		StructuralFrictionlessSupport = FrictionlessSupport,
		ElectricalVoltage = ElectricPotential,
		StructuralMoment = Moment,
		ThermalConvection = Convection,
		ThermalInsulated = InsulatedFace,
		/// <summary>
		/// The calculation kinds (CJ_) that the V19 live API lists beside the conditions and maps to no script
		/// kind: each its own value, the next free ones after ThermalRadiationSurface (51), in the callers' order.
		/// </summary>
		CJ_FocusedWindow = 52,
		CJ_PointEvaluation = 53,
		CJ_PointHistory = 54,
		CJ_PointProgress = 55,
		CJ_Reach = 56,
		CJ_SurfaceAverage = 57,
		CJ_SurfaceEvaluation = 58,
		CJ_Unknown = 59,

		// The condition nodes' and tools' names for the types above.
		FixedTemperature = Temperature,
		InitialFixedTemperature = InitialTemperature,
		InsulatedFlowFace = InsulatedFace,
		ConvectionWall = Convection,
		ConvectionFluid = FullConvection,
		ConvectionRadiation = FullConvectionRadiation,
		TransverseDisplacement = Displacement,
		SlipSymmetry = Symmetry,
		RemoteMass = Mass,
		MassProperties = Mass,
		TerminalCurrentDensity = CurrentDensity,
		TerminalCurrent = ElectricCurrent,
		Support = StructuralSupport,
		ElectrostaticVoltage = ElectricPotential,
		// The wind tunnel and special-results tools' spellings (each maps to the command its name gives):
		// Fixed_Temperature is Temperature, Heat the heat flux, HeatRate the heat flow, SimpleConvection the
		// plain Convection, ConvectionRad convection with radiation, Input and Inflow the inlet, Output the
		// outflow, FlowRate the mass flow, RemoteLoad the remote force, Fixed_Support and the misspelt
		// Frictionaless_Support the supports, PressureSetBc and RotatingWallBc the pressure and rotating wall.
		Fixed_Temperature = Temperature,
		Heat = HeatFlux,
		HeatRate = HeatFlow,
		SimpleConvection = Convection,
		ConvectionRad = FullConvectionRadiation,
		Input = Inlet,
		Inflow = Inlet,
		Output = Outflow,
		FlowRate = MassFlow,
		RemoteLoad = RemoteForce,
		Fixed_Support = FixedSupport,
		Frictionaless_Support = FrictionlessSupport,
		PressureSetBc = Pressure,
		RotatingWallBc = RotatingWall,
		// A load mapped onto faces or mesh points from another solution: its own type (after DisplacementEX).
		Mapping = 63,
		// Types of their own, numbered on from the last number used.
		LinearVelocity = 60,
		FEDisplacement = 61,
		DisplacementEX = 62,
		// The special-results module's names for types above (its tools, wind tunnel and solution checks).
		Fixed = FixedSupport,
		Frictionless = FrictionlessSupport,
		VelocityInlet = Inlet,
		PressureOutlet = Outlet,
		Radiation = ThermalRadiation,
		AngularVelocity = RotationalVelocity,
		MassFlowInlet = MassFlow,
		DisplacementFixed = StructuralFixedDisplacement,
		ForceGravity = Gravity,
		// The special-results solver's own condition types (its value-info table, vector tools and thermal list),
		// numbered from 200 so they stand apart from the types above.
		Power = 200,
		HeatGeneration = 201,
		Screw = 202,
		Bearing = 203,
		NormalEndloadStress = 204,
		ForceDistributed = 205,
		ForceNode = 206,
		Debug = 207,
		VolumePenaltyFactor = 208,
		BulkModulusPenaltyFactor = 209,
		MaxVolumeFractionLastLayer = 210,
		ForceRotational = 211,
		MomentDistributed = 212,
		FluidMassSource = 213,
		ApplyCurrentDensity = 214,
		ApplyCurrentStrap = 215,
		MagneticVectorPotential = 216,
		ElementSize = 217,
		MgCurrentLoad = 218,
		MgFluidDynamicsBodyForces = 219,
		PlasticStrainScaling = 220,
		HfFluidDynamicsBodyForces = 221,
		CfdFluidDynamicsBodyForces = 222,
		CfdAdditionalFluidGradient = 223,
		BodyTemperature = 224,
		// No type: the special-results tools' "no target type" (nothing is changed).
		None = Unknown,
		// A displacement held along Y only (the special-results edit command for it), the next free value.
		DisplacementY = 225,
	}
	/// <summary>
	/// Kinds of region a calculation can act on. Undefined is 12 rather than zero; the kinds after it
	/// were appended.
	/// </summary>
	public enum CalculationDomainType
	{
		Point,
		Curve,
		Polygon,
		Surface,
		InletOutletFaces,
		AllOutletFaces,
		AllInletsAndOutlets,
		FacesOfBody,
		Body,
		Plane,
		Volume,
		Region,
		Undefined,
		/// <summary>
		/// Kinds 164's calculator commands name, appended after Undefined so that no stored value moves: a
		/// polyline, a group of polygons on a face, a group of surfaces, a planar face, a point stress probe, a
		/// volume without a mesh, an inlet or outlet face of a flow, cap groups (and their detection), the inlet
		/// and outlet group, every bounded region of a type, and the calculators that take no geometry (flow,
		/// modal frequency, fluid volume, dispersion volume).
		/// </summary>
		PolyLine = 13,
		PolygonGroup,
		SurfaceGroup,
		PlanarSurface,
		StressPoint,
		MeshlessVolume,
		FluidSurface,
		CapGroup,
		CapDetectionGroup,
		InletOutletGroup,
		AllBoundedRegionsByType,
		Flow,
		Modal,
		FluidVolume,
		DispersionVolume,
		/// <summary>
		/// 087's special-results draw code's spellings: Face is the face domain (Surface) and Line the curve
		/// domain with its start location (Curve); a calculation on picked elements (faces, bodies, mesh
		/// points) and one on picked edges are new kinds, appended.
		/// </summary>
		Face = Surface,
		Line = Curve,
		SelectedElements = 28,
		Edge = 29,
		/// <summary>
		/// The special-results calculation tools' spellings: a picked enclosure body is the body domain, a
		/// probe plane the plane domain; a probe at the centroid of picked faces is a new kind (numbered
		/// apart, at 60, from the kinds appended below).
		/// </summary>
		EnclosureBody = Body,
		ProbePlane = Plane,
		ProbeFacesCentroid = 60,
		/// <summary>
		/// 144's special-results calculator spellings of the kinds above: no (secondary) domain is
		/// Undefined; picked bodies the body domain and picked faces the face domain (Surface), the
		/// faces of a body FacesOfBody, every outlet face AllOutletFaces; a path of edges or curves
		/// from a start point the curve domain; a vertex or a probe a point. A probe on a surface and
		/// a cut through the faces (the calculator's surface difference domains), and a calculation
		/// at one picked coordinate, are new kinds, appended.
		/// </summary>
		None = Undefined,
		Nothing = Undefined,
		Bodies = Body,
		Faces = Surface,
		BodyFaces = FacesOfBody,
		BodySurface = FacesOfBody,
		OutletFaces = AllOutletFaces,
		Path = Curve,
		Vertex = Point,
		Probe = Point,
		ProbeOnSurface = 30,
		FaceCut = 31,
		Coordinate = 32,
		/// <summary>
		/// 144's preset and dialog spellings, new kinds, appended: a part's body (the edit tool tells it from a body), a
		/// fluid body, the inlet, outlet and opening faces of a flow, a transform boundary, an enclosure's volume and curve, the force and face balance
		/// of the outlets, the domain between inlet and outlet, face pairs, mesh points, a probe face and the whole
		/// document (the topology optimization volume).
		/// </summary>
		FluidBody = 33,
		FluidInlet = 34,
		FluidOutlet = 35,
		FluidOpening = 36,
		TransformBoundary = 37,
		EnclosureVolume = 38,
		EnclosureCurve = 39,
		ForceBalance = 40,
		FaceBalance = 41,
		BetweenInletAndOutlet = 42,
		FacePairs = 43,
		MeshPoints = 44,
		ProbeFace = 45,
		DocumentN = 46,
		PartBody = 47
	}
	/// <summary>
	/// Kinds of geometry constraint for topology optimisation. PercentVolumeReduction is zero, so
	/// it is the default value of this type.
	/// </summary>
	public enum GeometryConstraintType
	{
		PercentVolumeReduction,
		TargetVolume,
		MaximumThickness,
		PullDirection,
		OneSidedPullDirection,
		/// <summary>
		/// The bounds 164's session manager allows for the lightest design: an upper bound on the mass and a lower
		/// bound on the thickness (its upper bound is MaximumThickness). Appended, so no stored value moves.
		/// </summary>
		BoundMaxMass,
		BoundMinThickness,
		/// <summary>
		/// The constraint selection form's loads and fixings (fixtures or supports, forces or pressure loads), appended.
		/// </summary>
		Fixtures,
		Supports,
		Forces,
		PressureLoads,
		/// <summary>
		/// Keeps a shell of the design's outer faces (its thickness is the region's exclusion thickness), appended.
		/// </summary>
		PreserveShell
	}
	/// <summary>
	/// Solution item that carries acceleration as three UnitsNet Acceleration components, one per
	/// axis.
	/// </summary>
	public interface IAccelerationSolutionItem : IApolloSolutionItem, IDisposable
	{
		Acceleration X { get; set; }

		Acceleration Y { get; set; }

		Acceleration Z { get; set; }
	}
	/// <summary>
	/// Common surface of a solution: its name, its type and time behaviour, and its active and
	/// deleted state.
	/// </summary>
	public interface IApolloSolution
	{
		string Name { get; set; }

		SrSolutionType SolutionType { get; set; }

		SrTimeIntegrationType SolutionBehavior { get; set; }

		bool IsActive { get; }

		bool IsDeleted { get; }

		void Delete();

		/// <summary>
		/// Returns the solution's internal object when it is of type T. The constraint limits T to
		/// reference types.
		/// </summary>
		T GetInternalType<T>() where T : class;

		/// <summary>
		/// The flag defaults to false, so callers that are not serialising can leave it out.
		/// </summary>
		uint GetSolutionId(bool isSerializing = false);
	}
}
namespace OblaLio.Serialization
{
	/// <summary>
	/// Proxy for the document's chosen units for speed, force, pressure, temperature and heat flux.
	/// </summary>
	internal class DocumentPhysicsUnitsDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
	{
		private OblaLio.DocumentPhysicsUnitsDef realObject;

		internal OblaLio.ExtensibleEnum<OblaLio.PhysicsUnits.SpeedUnit> speedUnit;

		internal OblaLio.ExtensibleEnum<OblaLio.PhysicsUnits.ForceUnit> forceUnit;

		internal OblaLio.ExtensibleEnum<OblaLio.PhysicsUnits.PressureUnit> pressureUnit;

		internal OblaLio.ExtensibleEnum<OblaLio.PhysicsUnits.TemperatureUnit> temperatureUnit;

		internal OblaLio.ExtensibleEnum<OblaLio.PhysicsUnits.HeatFluxUnit> heatFluxUnit;

		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
			GetValue(info, "speedUnit", out speedUnit);
			GetValue(info, "forceUnit", out forceUnit);
			GetValue(info, "pressureUnit", out pressureUnit);
			GetValue(info, "temperatureUnit", out temperatureUnit);
			GetValue(info, "heatFluxUnit", out heatFluxUnit);
		}

		public void SetObjectData(object obj)
		{
			((OblaLio.DocumentPhysicsUnitsDef)obj).SetObjectData(this);
		}

		public object GetRealObject()
		{
			if (realObject == null)
			{
				realObject = new OblaLio.DocumentPhysicsUnitsDef(this);
			}
			return realObject;
		}
	}
}
namespace OblaLio.Serialization
{
	/// <summary>
	/// Proxy for vector tool display data: the sizing mode and radius, culling mode and bounds,
	/// symbol count and step limit.
	/// </summary>
	internal class SrVectorToolDataDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
	{
		private OblaLio.SrVectorToolDataDef realObject;

		internal OblaLio.ExtensibleEnum<OblaLio.VisualizationTool.VectorToolSizingMode> sizingMode;

		internal double radius;

		internal OblaLio.ExtensibleEnum<OblaLio.VisualizationTool.VectorToolCullingMode> cullingMode;

		internal double maxCulling;

		internal double minCulling;

		internal int symbolCount;

		internal int maxSteps;

		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
			GetValue(info, "sizingMode", out sizingMode);
			GetValue(info, "radius", out radius);
			GetValue(info, "cullingMode", out cullingMode);
			GetValue(info, "maxCulling", out maxCulling);
			GetValue(info, "minCulling", out minCulling);
			GetValue(info, "symbolCount", out symbolCount);
			GetValue(info, "maxSteps", out maxSteps);
		}

		public void SetObjectData(object obj)
		{
			((OblaLio.SrVectorToolDataDef)obj).SetObjectData(this);
		}

		public object GetRealObject()
		{
			if (realObject == null)
			{
				realObject = new OblaLio.SrVectorToolDataDef(this);
			}
			return realObject;
		}
	}
}
namespace OblaLio.Serialization
{
	/// <summary>
	/// Proxy for result display data. The per-key arrays store values keyed by an int alongside
	/// single values of the same kinds.
	/// </summary>
	internal class SrResultDataDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
	{
		private OblaLio.SrResultDataDef realObject;

		internal int resultType;

		internal bool cutPlaneOn;

		internal OblaLio.ExtensibleEnum<OblaLio.VisualizationTool.ResultsRenderMethod> renderMethod;

		internal OblaLio.ExtensibleEnum<OblaLio.VisualizationTool.ScComponentType> component;

		internal bool showMaxMin;

		internal int modalSet;

		/// <summary>
		/// Legend settings are stored per int key.
		/// </summary>
		internal KeyValuePair<int, StoredLegendSettings>[] legendSettings;

		internal KeyValuePair<int, double>[] compositeBandwidths;

		internal KeyValuePair<int, double>[] compositeCenters;

		internal KeyValuePair<int, double>[] isovalues;

		internal double compositeBandwidth;

		internal double compositeCenter;

		internal double isovalue;

		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
			GetValue(info, "resultType", out resultType);
			GetValue(info, "cutPlaneOn", out cutPlaneOn);
			GetValue(info, "renderMethod", out renderMethod);
			GetValue(info, "component", out component);
			GetValue(info, "showMaxMin", out showMaxMin);
			GetValue(info, "compositeBandwidths", out compositeBandwidths);
			GetValue(info, "compositeCenters", out compositeCenters);
			GetValue(info, "isovalues", out isovalues);
			GetValue(info, "modalSet", out modalSet);
			GetValue(info, "legendSettings", out legendSettings);
			GetValue(info, "compositeBandwidth", out compositeBandwidth);
			GetValue(info, "compositeCenter", out compositeCenter);
			GetValue(info, "isovalue", out isovalue);
		}

		public void SetObjectData(object obj)
		{
			((OblaLio.SrResultDataDef)obj).SetObjectData(this);
		}

		public object GetRealObject()
		{
			if (realObject == null)
			{
				realObject = new OblaLio.SrResultDataDef(this);
			}
			return realObject;
		}
	}
}
namespace OblaLio.Serialization
{
	/// <summary>
	/// Proxy for streamline tool data. Several fields are nullable, so the file can leave them
	/// without a value and the real object receives null for them.
	/// </summary>
	internal class SrStreamlineToolDataDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
	{
		private OblaLio.SrVisualizationToolDataDef realObject;

		internal double rX;

		internal double rY;

		internal double deltaT;

		internal double length;

		internal double width;

		internal double tailLength;

		/// <summary>
		/// Null here means no value was stored for this field.
		/// </summary>
		internal int? maxSteps;

		internal int? seedCount;

		internal double? interval;

		internal double? animationSpeed;

		internal bool reverse;

		internal bool drawArrows;

		internal double? arrowTailLength;

		internal double? arrowInterval;

		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
			GetValue(info, "rX", out rX);
			GetValue(info, "rY", out rY);
			GetValue(info, "deltaT", out deltaT);
			GetValue(info, "length", out length);
			GetValue(info, "width", out width);
			GetValue(info, "tailLength", out tailLength);
			GetValue(info, "maxSteps", out maxSteps);
			GetValue(info, "seedCount", out seedCount);
			GetValue(info, "interval", out interval);
			GetValue(info, "animationSpeed", out animationSpeed);
			GetValue(info, "reverse", out reverse);
			GetValue(info, "drawArrows", out drawArrows);
			GetValue(info, "arrowTailLength", out arrowTailLength);
			GetValue(info, "arrowInterval", out arrowInterval);
		}

		public void SetObjectData(object obj)
		{
			((OblaLio.SrStreamlineToolDataDef)obj).SetObjectData(this);
		}

		public object GetRealObject()
		{
			if (realObject == null)
			{
				realObject = new OblaLio.SrStreamlineToolDataDef(this);
			}
			return realObject;
		}
	}
}
namespace OblaLio.Serialization
{
	/// <summary>
	/// Proxy for particle tool data: emitter settings, time step, gate bounds and display options.
	/// </summary>
	internal class SrParticleToolDataDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
	{
		private OblaLio.SrParticleToolDataDef realObject;

		internal bool isEmitter;

		internal double emitterRadius;

		internal int emissionRate;

		internal double deltaT;

		internal double minGate;

		internal double maxGate;

		internal bool colorOn;

		internal int size;

		internal double transparency;

		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
			GetValue(info, "isEmitter", out isEmitter);
			GetValue(info, "emitterRadius", out emitterRadius);
			GetValue(info, "emissionRate", out emissionRate);
			GetValue(info, "deltaT", out deltaT);
			GetValue(info, "minGate", out minGate);
			GetValue(info, "maxGate", out maxGate);
			GetValue(info, "colorOn", out colorOn);
			GetValue(info, "size", out size);
			GetValue(info, "transparency", out transparency);
		}

		public void SetObjectData(object obj)
		{
			((OblaLio.SrParticleToolDataDef)obj).SetObjectData(this);
		}

		public object GetRealObject()
		{
			if (realObject == null)
			{
				realObject = new OblaLio.SrParticleToolDataDef(this);
			}
			return realObject;
		}
	}
}
namespace OblaLio.Serialization
{
	/// <summary>
	/// Proxy for line integral convolution tool data: overall and per-axis scale plus tracing and
	/// orientation modes.
	/// </summary>
	internal class SrLICToolDataDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
	{
		private OblaLio.SrLICToolDataDef realObject;

		internal double scale;

		internal double scaleX;

		internal double scaleY;

		internal OblaLio.ExtensibleEnum<OblaLio.VisualizationTool.LICToolTracingMode> tracingMode;

		internal OblaLio.ExtensibleEnum<OblaLio.VisualizationTool.LICToolOrientationMode> orientationMode;

		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
			GetValue(info, "scale", out scale);
			GetValue(info, "scaleX", out scaleX);
			GetValue(info, "scaleY", out scaleY);
			GetValue(info, "tracingMode", out tracingMode);
			GetValue(info, "orientationMode", out orientationMode);
		}

		public void SetObjectData(object obj)
		{
			((OblaLio.SrLICToolDataDef)obj).SetObjectData(this);
		}

		public object GetRealObject()
		{
			if (realObject == null)
			{
				realObject = new OblaLio.SrLICToolDataDef(this);
			}
			return realObject;
		}
	}
}
namespace OblaLio.Serialization
{
	/// <summary>
	/// Proxy for surface animation data: scale mode, direction, frequency, scale and colour
	/// options.
	/// </summary>
	internal class SrSurfaceAnimationToolDataDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
	{
		private OblaLio.SrSurfaceAnimationToolDataDef realObject;

		internal bool trueScale;

		internal bool animateForwardBack;

		internal double frequency;

		internal double scale;

		internal bool colorsOn;

		internal bool animateColors;

		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
			GetValue(info, "trueScale", out trueScale);
			GetValue(info, "animateForwardBack", out animateForwardBack);
			GetValue(info, "frequency", out frequency);
			GetValue(info, "scale", out scale);
			GetValue(info, "colorsOn", out colorsOn);
			GetValue(info, "animateColors", out animateColors);
		}

		public void SetObjectData(object obj)
		{
			((OblaLio.SrSurfaceAnimationToolDataDef)obj).SetObjectData(this);
		}

		public object GetRealObject()
		{
			if (realObject == null)
			{
				realObject = new OblaLio.SrSurfaceAnimationToolDataDef(this);
			}
			return realObject;
		}
	}
}
namespace OblaLio.Serialization
{
	/// <summary>
	/// Proxy for the data shared by visualisation tools: visibility, placement frame and active
	/// state.
	/// </summary>
	internal class SrVisualizationToolDataDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
	{
		private OblaLio.SrVisualizationToolDataDef realObject;

		internal bool visible;

		/// <summary>
		/// The frame places the tool in the model.
		/// </summary>
		internal OblaLio.Geometry.IFrame frame;

		internal bool isActive;

		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
			GetValue(info, "visible", out visible);
			GetValue(info, "frame", out frame);
			GetValue(info, "isActive", out isActive);
		}

		public void SetObjectData(object obj)
		{
			((OblaLio.SrVisualizationToolDataDef)obj).SetObjectData(this);
		}

		public object GetRealObject()
		{
			if (realObject == null)
			{
				realObject = new OblaLio.SrVisualizationToolDataDef(this);
			}
			return realObject;
		}
	}
}
