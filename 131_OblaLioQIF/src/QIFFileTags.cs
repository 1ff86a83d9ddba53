/*
 * Holds, as string constants, the exact element and attribute names that the QIF reading code
 * compares against, so that every lookup spells a name the same way. Each constant's value is the
 * same text as its identifier, including case. The names fall into runs that follow the document's
 * sections: header and units, the datum and transform lists, geometry, topology, parts and
 * assemblies, features, datums, annotation graphics, notes and visualization, and characteristic
 * definitions and nominals. Helpers such as GetFirstChildElement and GetChildElements compare
 * these strings exactly with XmlElement.Name, so a one-letter difference in case means no match.
 */
namespace OblaLio.QIF
{
	/// <summary>
	/// Every member is a const, so each value is fixed at compile time and is copied into each
	/// place that uses it. That also lets the names serve as switch case labels. The class has no
	/// instance state, and the members are reached through the type name.
	/// </summary>
	internal sealed class QIFFileTags
	{
		/// <summary>
		/// The lower-case id and the capitalised Id further down are two different names, because
		/// XML names are case-sensitive; swapping one for the other makes an exact-name lookup find
		/// nothing.
		/// </summary>
		public const string id = "id";
		public const string Transforms = "Transforms";
		public const string Transform = "Transform";
		public const string Rotation = "Rotation";
		public const string XDirection = "XDirection";
		public const string YDirection = "YDirection";
		public const string ZDirection = "ZDirection";
		public const string Origin = "Origin";
		/// <summary>
		/// versionQIF and idMax start with a lower-case letter, unlike most of the capitalised
		/// names around them. Keep the spelling exact, because the comparisons are ordinal.
		/// </summary>
		public const string versionQIF = "versionQIF";
		public const string idMax = "idMax";
		public const string FileUnits = "FileUnits";
		/// <summary>
		/// Each plural list name here is followed by its singular form. A lookup with the plural
		/// returns the list node and a lookup with the singular returns its items, so picking the
		/// wrong one of a pair gives the wrong level of the tree.
		/// </summary>
		public const string DatumDefinitions = "DatumDefinitions";
		public const string DatumDefinition = "DatumDefinition";
		public const string DatumTargetDefinitions = "DatumTargetDefinitions";
		public const string DatumTargetDefinition = "DatumTargetDefinition";
		public const string DatumReferenceFrames = "DatumReferenceFrames";
		public const string DatumReferenceFrame = "DatumReferenceFrame";
		/// <summary>
		/// Starts the header names that come before the geometry section: the root name, the
		/// product and header nodes, and the application and unit names.
		/// </summary>
		public const string QIFDocument = "QIFDocument";
		public const string Product = "Product";
		public const string Header = "Header";
		public const string Application = "Application";
		public const string ApplicationSource = "ApplicationSource";
		public const string Name = "Name";
		public const string Units = "Units";
		public const string LinearUnit = "LinearUnit";
		public const string UnitName = "UnitName";
		/// <summary>
		/// The geometry section opens with a point set and then the curve and surface sets below.
		/// </summary>
		public const string GeometrySet = "GeometrySet";
		public const string PointSet = "PointSet";
		public const string Point = "Point";
		public const string XYZ = "XYZ";
		/// <summary>
		/// In this run and in the Curve13Set and SurfaceSet runs, each shape name is followed by a
		/// name with the same text plus Core. Keep such pairs together when adding a shape, so the
		/// outer name and the Core name stay consistent.
		/// </summary>
		public const string Curve12Set = "Curve12Set";
		public const string Segment12 = "Segment12";
		public const string Segment12Core = "Segment12Core";
		public const string Polyline12 = "Polyline12";
		public const string Polyline12Core = "Polyline12Core";
		public const string ArcCircular12 = "ArcCircular12";
		public const string ArcCircular12Core = "ArcCircular12Core";
		public const string ArcConic12 = "ArcConic12";
		public const string ArcConic12Core = "ArcConic12Core";
		public const string Spline12 = "Spline12";
		public const string Spline12Core = "Spline12Core";
		public const string Nurbs12 = "Nurbs12";
		public const string Nurbs12Core = "Nurbs12Core";
		public const string Aggregate12 = "Aggregate12";
		public const string Aggregate12Core = "Aggregate12Core";
		/// <summary>
		/// This curve set lists the same seven shape kinds as the set above (segment, polyline,
		/// circular arc, conic arc, spline, NURBS, aggregate), each with its Core partner. Only the
		/// numeric suffix differs, so a typo between the two runs would read the wrong kind.
		/// </summary>
		public const string Curve13Set = "Curve13Set";
		public const string Segment13 = "Segment13";
		public const string Segment13Core = "Segment13Core";
		/// <summary>
		/// StartPoint and EndPoint first appear with the segment names and are used again by name
		/// wherever needed. A constant is declared once and shared, so it is not repeated for later
		/// sections.
		/// </summary>
		public const string StartPoint = "StartPoint";
		public const string EndPoint = "EndPoint";
		public const string Polyline13 = "Polyline13";
		public const string Polyline13Core = "Polyline13Core";
		/// <summary>
		/// PointsBinary and CPsBinary are text forms of Points and CPs. GetDoubles in QIFHelper
		/// decodes base64 element text into doubles, and it reads the sizeElement and N attributes
		/// declared next.
		/// </summary>
		public const string PointsBinary = "PointsBinary";
		/// <summary>
		/// GetDoubles reads the value of this attribute with XmlConvert.ToInt32.
		/// </summary>
		public const string sizeElement = "sizeElement";
		public const string Points = "Points";
		/// <summary>
		/// GetDoubles reads this attribute as the array size, using XmlConvert.ToInt32.
		/// </summary>
		public const string N = "N";
		public const string ArcCircular13 = "ArcCircular13";
		public const string ArcCircular13Core = "ArcCircular13Core";
		public const string Radius = "Radius";
		public const string Center = "Center";
		public const string DirBeg = "DirBeg";
		public const string Normal = "Normal";
		public const string ArcConic13 = "ArcConic13";
		public const string ArcConic13Core = "ArcConic13Core";
		public const string form = "form";
		public const string A = "A";
		public const string B = "B";
		public const string Spline13 = "Spline13";
		public const string Spline13Core = "Spline13Core";
		public const string domain = "domain";
		public const string Knots = "Knots";
		public const string Orders = "Orders";
		public const string Coefficients = "Coefficients";
		public const string Nurbs13 = "Nurbs13";
		public const string Nurbs13Core = "Nurbs13Core";
		public const string Order = "Order";
		public const string CPs = "CPs";
		public const string CPsBinary = "CPsBinary";
		public const string Weights = "Weights";
		public const string Aggregate13 = "Aggregate13";
		public const string Aggregate13Core = "Aggregate13Core";
		public const string SubCurves = "SubCurves";
		public const string SubCurve = "SubCurve";
		public const string turned = "turned";
		/// <summary>
		/// The surface run repeats the Core pairing for eleven shapes, from Plane23 to Offset23.
		/// The parameter names in between (domainU, DirU, scaleV and so on) are listed after the
		/// shape that first needs them.
		/// </summary>
		public const string SurfaceSet = "SurfaceSet";
		public const string Plane23 = "Plane23";
		public const string Plane23Core = "Plane23Core";
		public const string domainU = "domainU";
		public const string domainV = "domainV";
		public const string DirU = "DirU";
		public const string DirV = "DirV";
		public const string Cylinder23 = "Cylinder23";
		public const string Cylinder23Core = "Cylinder23Core";
		public const string Diameter = "Diameter";
		public const string Length = "Length";
		public const string Axis = "Axis";
		public const string AxisPoint = "AxisPoint";
		public const string Direction = "Direction";
		public const string Sweep = "Sweep";
		public const string DomainAngle = "DomainAngle";
		public const string Cone23 = "Cone23";
		public const string Cone23Core = "Cone23Core";
		/// <summary>
		/// turnedV, scaleU, scaleV and offsetV are lower-case like turned and turnedSecondCurve, so
		/// they must not be capitalised when lookups are written.
		/// </summary>
		public const string turnedV = "turnedV";
		public const string scaleU = "scaleU";
		public const string scaleV = "scaleV";
		public const string DiameterBottom = "DiameterBottom";
		public const string DiameterTop = "DiameterTop";
		public const string Sphere23 = "Sphere23";
		public const string Sphere23Core = "Sphere23Core";
		public const string Location = "Location";
		public const string LatitudeLongitudeSweep = "LatitudeLongitudeSweep";
		public const string DirMeridianPrime = "DirMeridianPrime";
		public const string DomainLatitude = "DomainLatitude";
		public const string DomainLongitude = "DomainLongitude";
		public const string DirNorthPole = "DirNorthPole";
		public const string Torus23 = "Torus23";
		public const string Torus23Core = "Torus23Core";
		public const string offsetV = "offsetV";
		public const string DiameterMinor = "DiameterMinor";
		public const string DiameterMajor = "DiameterMajor";
		public const string Extrude23 = "Extrude23";
		public const string Extrude23Core = "Extrude23Core";
		public const string TerminationPoint = "TerminationPoint";
		public const string Curve = "Curve";
		public const string Ruled23 = "Ruled23";
		public const string Ruled23Core = "Ruled23Core";
		public const string turnedSecondCurve = "turnedSecondCurve";
		public const string Revolution23 = "Revolution23";
		public const string Revolution23Core = "Revolution23Core";
		public const string angle = "angle";
		public const string Generatrix = "Generatrix";
		public const string Spline23 = "Spline23";
		public const string Spline23Core = "Spline23Core";
		public const string KnotsU = "KnotsU";
		public const string KnotsV = "KnotsV";
		public const string OrdersU = "OrdersU";
		public const string OrdersV = "OrdersV";
		public const string Nurbs23 = "Nurbs23";
		public const string Nurbs23Core = "Nurbs23Core";
		public const string OrderU = "OrderU";
		public const string OrderV = "OrderV";
		public const string Offset23 = "Offset23";
		public const string Offset23Core = "Offset23Core";
		public const string Distance = "Distance";
		public const string Surface = "Surface";
		/// <summary>
		/// The topology names come in Set/item pairs: vertex, edge, loop, face, shell and body each
		/// have a Set name followed by the singular item name.
		/// </summary>
		public const string TopologySet = "TopologySet";
		public const string VertexSet = "VertexSet";
		public const string Vertex = "Vertex";
		/// <summary>
		/// This is the lower-case tolerance. The capitalised Tolerance is a separate constant
		/// declared near the end of the class.
		/// </summary>
		public const string tolerance = "tolerance";
		/// <summary>
		/// GetIds in QIFHelper gathers the child elements with this exact name and parses each
		/// one's text as an Int32. The lower-case id at the top is not matched there.
		/// </summary>
		public const string Id = "Id";
		public const string EdgeSet = "EdgeSet";
		public const string Edge = "Edge";
		public const string VertexBeg = "VertexBeg";
		public const string VertexEnd = "VertexEnd";
		public const string LoopSet = "LoopSet";
		public const string Loop = "Loop";
		public const string label = "label";
		/// <summary>
		/// CoEdges and CoEdge follow the plural-then-singular pattern of the other lists.
		/// </summary>
		public const string CoEdges = "CoEdges";
		public const string CoEdge = "CoEdge";
		public const string EdgeOriented = "EdgeOriented";
		/// <summary>
		/// Curve12 has no Core partner, unlike the names in the curve-set runs. It sits among the
		/// co-edge names and is a separate constant from Curve, which is declared earlier.
		/// </summary>
		public const string Curve12 = "Curve12";
		public const string FaceSet = "FaceSet";
		public const string Face = "Face";
		public const string color = "color";
		public const string hidden = "hidden";
		/// <summary>
		/// LoopIds begins a group of names ending in Ids (ShellIds, FaceIds, EdgeIds, VertexIds,
		/// BodyIds and others below). GetIds reads the children named Id under such an element, and
		/// it returns an empty list when the element passed in is null.
		/// </summary>
		public const string LoopIds = "LoopIds";
		public const string ShellSet = "ShellSet";
		public const string Shell = "Shell";
		public const string closed = "closed";
		public const string BodySet = "BodySet";
		public const string Body = "Body";
		public const string ShellIds = "ShellIds";
		public const string FaceIds = "FaceIds";
		public const string EdgeIds = "EdgeIds";
		public const string VertexIds = "VertexIds";
		/// <summary>
		/// The part and assembly names keep the Set/item pairing, with RootPart and RootAssembly as
		/// separate names beside them.
		/// </summary>
		public const string PartSet = "PartSet";
		public const string Part = "Part";
		public const string DefinitionInternal = "DefinitionInternal";
		public const string originMassProperty = "originMassProperty";
		public const string BodyIds = "BodyIds";
		public const string RootPart = "RootPart";
		public const string AssemblySet = "AssemblySet";
		public const string Assembly = "Assembly";
		public const string ComponentIds = "ComponentIds";
		public const string ComponentSet = "ComponentSet";
		public const string Component = "Component";
		public const string RootAssembly = "RootAssembly";
		/// <summary>
		/// AsmPaths and AsmPath are another plural/singular pair. The Ids-suffixed names that
		/// follow list further id collections by kind.
		/// </summary>
		public const string AsmPaths = "AsmPaths";
		public const string AsmPath = "AsmPath";
		public const string FeatureNominalIds = "FeatureNominalIds";
		public const string CharacteristicNominalIds = "CharacteristicNominalIds";
		public const string NoteIds = "NoteIds";
		public const string DatumDefinitionIds = "DatumDefinitionIds";
		public const string DatumTargetDefinitionIds = "DatumTargetDefinitionIds";
		public const string DatumReferenceFrameIds = "DatumReferenceFrameIds";
		/// <summary>
		/// The feature names follow. FeatureNominals and FeatureDefinitions each list the same six
		/// kinds: plane, cylinder, sphere, opposite planes, pattern and cone.
		/// </summary>
		public const string Features = "Features";
		public const string FeatureNominals = "FeatureNominals";
		public const string PlaneFeatureNominal = "PlaneFeatureNominal";
		public const string CylinderFeatureNominal = "CylinderFeatureNominal";
		public const string SphereFeatureNominal = "SphereFeatureNominal";
		public const string OppositePlanesFeatureNominal = "OppositePlanesFeatureNominal";
		public const string CenterPlane = "CenterPlane";
		public const string PatternFeatureNominal = "PatternFeatureNominal";
		public const string ConeFeatureNominal = "ConeFeatureNominal";
		/// <summary>
		/// Each feature definition name has a nominal counterpart with the same prefix in the list
		/// just above, so a new feature kind needs a name in both lists.
		/// </summary>
		public const string FeatureDefinitions = "FeatureDefinitions";
		public const string PlaneFeatureDefinition = "PlaneFeatureDefinition";
		public const string CylinderFeatureDefinition = "CylinderFeatureDefinition";
		public const string InternalExternal = "InternalExternal";
		public const string Bottom = "Bottom";
		/// <summary>
		/// The names ending in Enum (BottomEnum, SlotEndEnum, PrecedenceEnum, FormalStandardEnum,
		/// ExtentEnum) each follow the plain name they go with. SlotEndEnum follows EndType rather
		/// than a name with the same stem.
		/// </summary>
		public const string BottomEnum = "BottomEnum";
		public const string SphereFeatureDefinition = "SphereFeatureDefinition";
		public const string OppositePlanesFeatureDefinition = "OppositePlanesFeatureDefinition";
		/// <summary>
		/// This is the capitalised Width. The lower-case width is declared further down with the
		/// witness-line names, and because the comparison is ordinal the two never match each
		/// other.
		/// </summary>
		public const string Width = "Width";
		public const string EndType = "EndType";
		public const string SlotEndEnum = "SlotEndEnum";
		public const string PatternFeatureDefinition = "PatternFeatureDefinition";
		public const string ConeFeatureDefinition = "ConeFeatureDefinition";
		public const string HalfAngle = "HalfAngle";
		/// <summary>
		/// DatumTargetLabel, FeatureNominalId, FeatureDefinitionId and EntityInternalIds are
		/// singular reference names. They are distinct from the plural Ids list names above, so
		/// they cannot be swapped.
		/// </summary>
		public const string DatumTargetLabel = "DatumTargetLabel";
		public const string FeatureNominalId = "FeatureNominalId";
		public const string FeatureDefinitionId = "FeatureDefinitionId";
		public const string EntityInternalIds = "EntityInternalIds";
		public const string Characteristics = "Characteristics";
		/// <summary>
		/// There are four datum target definition kinds: point, line, circular area and rectangular
		/// area. Each is followed by the geometry names it introduces, such as Line, Circle,
		/// CenterPoint and Rectangle.
		/// </summary>
		public const string DatumTargetPointDefinition = "DatumTargetPointDefinition";
		public const string DatumTargetLineDefinition = "DatumTargetLineDefinition";
		public const string Line = "Line";
		public const string DatumTargetCircularAreaDefinition = "DatumTargetCircularAreaDefinition";
		public const string Circle = "Circle";
		public const string CenterPoint = "CenterPoint";
		public const string DatumTargetRectangularAreaDefinition = "DatumTargetRectangularAreaDefinition";
		public const string Rectangle = "Rectangle";
		public const string CornerPoint = "CornerPoint";
		public const string WidthDirection = "WidthDirection";
		public const string LengthDirection = "LengthDirection";
		/// <summary>
		/// The datum and datum-reference names follow. MaterialModifier, ReferencedComponent and
		/// Precedence are declared here and shared from then on.
		/// </summary>
		public const string DatumLabel = "DatumLabel";
		public const string Datum = "Datum";
		public const string SimpleDatum = "SimpleDatum";
		public const string DatumDefinitionId = "DatumDefinitionId";
		public const string MaterialModifier = "MaterialModifier";
		public const string ReferencedComponent = "ReferencedComponent";
		public const string Precedence = "Precedence";
		public const string PrecedenceEnum = "PrecedenceEnum";
		/// <summary>
		/// There are six leader names, formed from Leader with the DoubleHead, Extend and Circular
		/// variations. HeadForm2 and PointConnection appear with the double-head form, and
		/// PointExtension with the extend form.
		/// </summary>
		public const string Leader = "Leader";
		public const string HeadForm = "HeadForm";
		public const string HeadHeight = "HeadHeight";
		public const string LeaderDoubleHead = "LeaderDoubleHead";
		public const string HeadForm2 = "HeadForm2";
		public const string PointConnection = "PointConnection";
		public const string LeaderExtend = "LeaderExtend";
		public const string PointExtension = "PointExtension";
		public const string LeaderDoubleHeadExtend = "LeaderDoubleHeadExtend";
		public const string LeaderCircular = "LeaderCircular";
		public const string LeaderDoubleHeadCircular = "LeaderDoubleHeadCircular";
		public const string WitnessLines = "WitnessLines";
		/// <summary>
		/// This is the lower-case width, different from Width above. Segment1 and Segment2 differ
		/// only in their final digit.
		/// </summary>
		public const string width = "width";
		public const string Segment1 = "Segment1";
		public const string Segment2 = "Segment2";
		/// <summary>
		/// There are four frame kinds: rectangular, circular, flag and irregular form. crossed and
		/// right are lower-case names declared among them.
		/// </summary>
		public const string FrameRectangular = "FrameRectangular";
		public const string XY = "XY";
		public const string Height = "Height";
		public const string FrameCircular = "FrameCircular";
		public const string crossed = "crossed";
		public const string FrameFlag = "FrameFlag";
		public const string right = "right";
		public const string FrameIrregularForm = "FrameIrregularForm";
		/// <summary>
		/// NoteSet and NoteFlagSet are set names. Note and NoteFlag, their item names, are declared
		/// after the visualization names.
		/// </summary>
		public const string NoteSet = "NoteSet";
		public const string NoteFlagSet = "NoteFlagSet";
		/// <summary>
		/// The visualization names cover fonts, with the lower-case index, bold, italic and
		/// underline beside the capitalised Size, and PMI display with its planes, frames,
		/// references and texts.
		/// </summary>
		public const string VisualizationSet = "VisualizationSet";
		public const string Fonts = "Fonts";
		public const string Font = "Font";
		public const string index = "index";
		public const string bold = "bold";
		public const string italic = "italic";
		public const string underline = "underline";
		public const string Size = "Size";
		public const string PMIDisplaySet = "PMIDisplaySet";
		public const string PMIDisplay = "PMIDisplay";
		public const string Plane = "Plane";
		public const string Frames = "Frames";
		public const string Reference = "Reference";
		public const string Texts = "Texts";
		public const string lineHeight = "lineHeight";
		public const string fontIndex = "fontIndex";
		public const string Text = "Text";
		public const string Data = "Data";
		public const string Note = "Note";
		public const string NoteFlag = "NoteFlag";
		/// <summary>
		/// FormalStandard and FormalStandardEnum follow the plain-name-then-Enum pattern and come
		/// just before the characteristic definitions.
		/// </summary>
		public const string FormalStandard = "FormalStandard";
		public const string FormalStandardEnum = "FormalStandardEnum";
		/// <summary>
		/// Each characteristic definition name here has a matching nominal name in the
		/// CharacteristicNominals run. There are twenty-one pairs in all, running from
		/// CircularityCharacteristicDefinition down to RadiusCharacteristicDefinition.
		/// </summary>
		public const string CharacteristicDefinitions = "CharacteristicDefinitions";
		public const string CircularityCharacteristicDefinition = "CircularityCharacteristicDefinition";
		public const string ToleranceValue = "ToleranceValue";
		public const string CylindricityCharacteristicDefinition = "CylindricityCharacteristicDefinition";
		public const string FlatnessCharacteristicDefinition = "FlatnessCharacteristicDefinition";
		/// <summary>
		/// The per-unit-area and per-unit-length names (ToleranceZonePerUnitArea, CircularUnitArea,
		/// RectangularUnitAreaLength, UnitLength and so on) appear with flatness and straightness,
		/// the first definitions that need them.
		/// </summary>
		public const string ToleranceZonePerUnitArea = "ToleranceZonePerUnitArea";
		public const string ToleranceValuePerUnit = "ToleranceValuePerUnit";
		public const string CircularUnitArea = "CircularUnitArea";
		public const string CircularUnitAreaDiameter = "CircularUnitAreaDiameter";
		public const string RectangularUnitArea = "RectangularUnitArea";
		public const string RectangularUnitAreaLength = "RectangularUnitAreaLength";
		public const string RectangularUnitAreaWidth = "RectangularUnitAreaWidth";
		public const string StraightnessCharacteristicDefinition = "StraightnessCharacteristicDefinition";
		public const string ToleranceZonePerUnitLength = "ToleranceZonePerUnitLength";
		public const string UnitLength = "UnitLength";
		public const string MaterialCondition = "MaterialCondition";
		public const string ZoneShape = "ZoneShape";
		public const string ConcentricityCharacteristicDefinition = "ConcentricityCharacteristicDefinition";
		public const string DatumReferenceFrameId = "DatumReferenceFrameId";
		public const string SymmetryCharacteristicDefinition = "SymmetryCharacteristicDefinition";
		/// <summary>
		/// Symmetry has only Second and Third composite segment names. Profile and Position below
		/// go on to a Fourth one.
		/// </summary>
		public const string SecondCompositeSegmentSymmetryDefinition = "SecondCompositeSegmentSymmetryDefinition";
		public const string ThirdCompositeSegmentSymmetryDefinition = "ThirdCompositeSegmentSymmetryDefinition";
		public const string TangentPlane = "TangentPlane";
		public const string ProjectedToleranceZoneValue = "ProjectedToleranceZoneValue";
		public const string AngularityCharacteristicDefinition = "AngularityCharacteristicDefinition";
		public const string ParallelismCharacteristicDefinition = "ParallelismCharacteristicDefinition";
		public const string PerpendicularityCharacteristicDefinition = "PerpendicularityCharacteristicDefinition";
		public const string UnequallyDisposedZone = "UnequallyDisposedZone";
		/// <summary>
		/// Profile has three composite segment names, Second, Third and Fourth, the same set as
		/// Position further down.
		/// </summary>
		public const string SecondCompositeSegmentProfileDefinition = "SecondCompositeSegmentProfileDefinition";
		public const string ThirdCompositeSegmentProfileDefinition = "ThirdCompositeSegmentProfileDefinition";
		public const string FourthCompositeSegmentProfileDefinition = "FourthCompositeSegmentProfileDefinition";
		public const string LineProfileCharacteristicDefinition = "LineProfileCharacteristicDefinition";
		public const string Extent = "Extent";
		public const string ExtentEnum = "ExtentEnum";
		public const string SurfaceProfileCharacteristicDefinition = "SurfaceProfileCharacteristicDefinition";
		public const string CircularRunoutCharacteristicDefinition = "CircularRunoutCharacteristicDefinition";
		public const string TotalRunoutCharacteristicDefinition = "TotalRunoutCharacteristicDefinition";
		public const string FreeState = "FreeState";
		public const string MedianFeature = "MedianFeature";
		public const string StatisticalCharacteristic = "StatisticalCharacteristic";
		public const string PositionCharacteristicDefinition = "PositionCharacteristicDefinition";
		/// <summary>
		/// Position's Second, Third and Fourth composite segment names follow the same pattern as
		/// the profile names above.
		/// </summary>
		public const string SecondCompositeSegmentPositionDefinition = "SecondCompositeSegmentPositionDefinition";
		public const string ThirdCompositeSegmentPositionDefinition = "ThirdCompositeSegmentPositionDefinition";
		public const string FourthCompositeSegmentPositionDefinition = "FourthCompositeSegmentPositionDefinition";
		/// <summary>
		/// The nominal names list the same twenty-one characteristic kinds as the definitions, in a
		/// different order. Position comes first here.
		/// </summary>
		public const string CharacteristicNominals = "CharacteristicNominals";
		public const string CharacteristicDefinitionId = "CharacteristicDefinitionId";
		public const string PositionCharacteristicNominal = "PositionCharacteristicNominal";
		public const string ConcentricityCharacteristicNominal = "ConcentricityCharacteristicNominal";
		public const string SymmetryCharacteristicNominal = "SymmetryCharacteristicNominal";
		public const string CircularityCharacteristicNominal = "CircularityCharacteristicNominal";
		public const string CylindricityCharacteristicNominal = "CylindricityCharacteristicNominal";
		public const string FlatnessCharacteristicNominal = "FlatnessCharacteristicNominal";
		public const string StraightnessCharacteristicNominal = "StraightnessCharacteristicNominal";
		public const string AngularityCharacteristicNominal = "AngularityCharacteristicNominal";
		public const string ParallelismCharacteristicNominal = "ParallelismCharacteristicNominal";
		public const string PerpendicularityCharacteristicNominal = "PerpendicularityCharacteristicNominal";
		public const string LineProfileCharacteristicNominal = "LineProfileCharacteristicNominal";
		public const string Vector = "Vector";
		public const string SurfaceProfileCharacteristicNominal = "SurfaceProfileCharacteristicNominal";
		public const string CircularRunoutCharacteristicNominal = "CircularRunoutCharacteristicNominal";
		public const string TotalRunoutCharacteristicNominal = "TotalRunoutCharacteristicNominal";
		/// <summary>
		/// MaxValue, MinValue and DefinedAsLimit, together with the lower-case decimalPlaces and
		/// significantFigures, are declared once here and shared by the characteristic names that
		/// follow.
		/// </summary>
		public const string MaxValue = "MaxValue";
		public const string MinValue = "MinValue";
		public const string DefinedAsLimit = "DefinedAsLimit";
		public const string decimalPlaces = "decimalPlaces";
		public const string significantFigures = "significantFigures";
		public const string DimensionType = "DimensionType";
		/// <summary>
		/// This capitalised Tolerance is separate from the lower-case tolerance among the topology
		/// names, and NonTolerance is a third, distinct name.
		/// </summary>
		public const string Tolerance = "Tolerance";
		public const string NonTolerance = "NonTolerance";
		/// <summary>
		/// The dimensional kinds follow: angle, angle between, length, curve length, diameter,
		/// distance between and radius. Each definition name here also has a nominal name listed
		/// after TargetValue.
		/// </summary>
		public const string AngleCharacteristicDefinition = "AngleCharacteristicDefinition";
		public const string AngleBetweenCharacteristicDefinition = "AngleBetweenCharacteristicDefinition";
		public const string LengthCharacteristicDefinition = "LengthCharacteristicDefinition";
		public const string CurveLengthCharacteristicDefinition = "CurveLengthCharacteristicDefinition";
		public const string DiameterCharacteristicDefinition = "DiameterCharacteristicDefinition";
		public const string DistanceBetweenCharacteristicDefinition = "DistanceBetweenCharacteristicDefinition";
		public const string RadiusCharacteristicDefinition = "RadiusCharacteristicDefinition";
		public const string TargetValue = "TargetValue";
		public const string AngleCharacteristicNominal = "AngleCharacteristicNominal";
		public const string AngleBetweenCharacteristicNominal = "AngleBetweenCharacteristicNominal";
		public const string AnalysisVector = "AnalysisVector";
		public const string AnalysisMode = "AnalysisMode";
		public const string LengthCharacteristicNominal = "LengthCharacteristicNominal";
		public const string CurveLengthCharacteristicNominal = "CurveLengthCharacteristicNominal";
		public const string DiameterCharacteristicNominal = "DiameterCharacteristicNominal";
		public const string DistanceBetweenCharacteristicNominal = "DistanceBetweenCharacteristicNominal";
		public const string RadiusCharacteristicNominal = "RadiusCharacteristicNominal";
	}
}
