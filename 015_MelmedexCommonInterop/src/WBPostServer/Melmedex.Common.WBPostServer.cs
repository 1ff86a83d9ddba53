/*
 * Groups integer constants into seven enums, each numbered from 1 upward with no gaps. None of the
 * enums declares a zero member, so default(T) or an uninitialised field gives 0, which matches no
 * named value and makes Enum.IsDefined return false.
 */
namespace Melmedex.Common.Interop.WBPostServer
{
	/// <summary>
	/// Each value is assigned explicitly, so reordering or inserting lines leaves existing numbers
	/// unchanged, but a new member here needs an unused number such as 8.
	/// </summary>
	public enum kDispId_WBPostResultBuilder
	{
		DISPID_WBPostResultBuilderStoreField = 1,
		DISPID_WBPostResultBuilderSpecifyIDs = 2,
		DISPID_WBPostResultBuilderSpecifyAttributes = 3,
		DISPID_WBPostResultBuilderSpecifyReplicates = 4,
		DISPID_WBPostResultBuilderSpecifyDimension = 5,
		DISPID_WBPostResultBuilderSpecifyDomain = 6,
		DISPID_WBPostResultBuilderComplete = 7
	}

	public enum kDispId_WBPostResultEvaluator
	{
		DISPID_WBPostResultEvaluatorNumEntries = 1,
		DISPID_WBPostResultEvaluatorNumComponents = 2,
		DISPID_WBPostResultEvaluatorNumReplicates = 3,
		DISPID_WBPostResultEvaluatorDomain = 4,
		DISPID_WBPostResultEvaluatorDimension = 5,
		DISPID_WBPostResultEvaluatorSetUnits = 6,
		DISPID_WBPostResultEvaluatorSetReplicate = 7,
		DISPID_WBPostResultEvaluatorGetResult = 8
	}

	/// <summary>
	/// This is the largest set, running from 1 to 15. There is no [Flags] attribute, so the values
	/// are distinct ids and not bits to combine. For example, CoordinateSystemMode |
	/// CoordinateSystem is 3 | 4 = 7, which reads back as TimeFrequency.
	/// </summary>
	public enum kDispId_WBPostResultQuery
	{
		DISPID_WBPostResultQueryFilename = 1,
		DISPID_WBPostResultQueryExpression = 2,
		DISPID_WBPostResultQueryCoordinateSystemMode = 3,
		DISPID_WBPostResultQueryCoordinateSystem = 4,
		DISPID_WBPostResultQueryDriver = 5,
		DISPID_WBPostResultQueryDataSet = 6,
		DISPID_WBPostResultQueryTimeFrequency = 7,
		DISPID_WBPostResultQueryPhaseAngle = 8,
		DISPID_WBPostResultQueryIntegrationOptions = 9,
		DISPID_WBPostResultQueryShellFace = 10,
		DISPID_WBPostResultQueryShellLayer = 11,
		DISPID_WBPostResultQueryCrackID = 12,
		DISPID_WBPostResultQueryStartContour = 13,
		DISPID_WBPostResultQueryEndContour = 14,
		DISPID_WBPostResultQueryActiveContour = 15
	}

	public enum kDispId_WBPostResultQueryComposite
	{
		DISPID_WBPostResultQueryCompositeName = 1,
		DISPID_WBPostResultQueryCompositeNumChildren = 2,
		DISPID_WBPostResultQueryCompositeChildName = 3,
		DISPID_WBPostResultQueryCompositeChild = 4,
		DISPID_WBPostResultQueryCompositeAddChild = 5,
		DISPID_WBPostResultQueryCompositeRemoveChild = 6
	}

	/// <summary>
	/// The enum names only 1 and 2, but casting any other int, such as 0 or 3, still compiles and
	/// yields an unnamed value.
	/// </summary>
	public enum kDispId_WBPostSubdomain
	{
		DISPID_WBPostSubdomainMesh = 1,
		DISPID_WBPostSubdomainGeometry = 2
	}

	public enum kDispId_WBPostSubdomainData
	{
		DISPID_WBPostSubdomainDataID = 1,
		DISPID_WBPostSubdomainDataName = 2,
		DISPID_WBPostSubdomainDataInternals = 3
	}

	public enum kDispId_WBPostUnits
	{
		DISPID_WBPostUnitsUnitCategory = 1,
		DISPID_WBPostUnitsUnitSystem = 2,
		DISPID_WBPostUnitsTemperatureUnits = 3,
		DISPID_WBPostUnitsAngleUnits = 4
	}
}
