/*
 * Presents an internal mesh-body-settings occurrence as the public IMeshBodySettings. The nested
 * Creator, tied to IAnalysisMeshBodySettingsOcc by its Extension attribute, builds the wrapper,
 * and the static Wrap and Unwrap overloads convert single objects and collections through
 * DocObjectGeneral. Every mesh setting, the two face and body collections, SetSweepSourceFaces,
 * Apply and LifetimeLease forward to Master, so reading or writing them on this wrapper goes
 * through the MeshBodySettings returned by the base class rather than through Subject.
 */
using System.Collections.Generic;
using OblaLio.Api.V17.Analysis;
using OblaLio.Api.V17.Geometry;
using OblaLio.Collections;
using Point = System.Windows.Point;
using Master = OblaLio.Api.V17.Analysis.MeshBodySettings;





namespace OblaLio.Api.V17.Analysis
{
	internal class MeshSettingsGeneral: DocObjectGeneral, IMeshBodySettings
	{
		internal MeshSettingsGeneral( IAnalysisMeshBodySettingsOcc subject ) : base( subject ) {}
		/// <summary>
		/// A direct cast, so it throws InvalidCastException if the base holds an object of another
		/// type.
		/// </summary>
		internal new IAnalysisMeshBodySettingsOcc RawSubject { get { return (IAnalysisMeshBodySettingsOcc)base.RawSubject; } }
		/// <summary>
		/// Unlike RawSubject, this goes through the static Unwrap, passing "this" as the argument
		/// name, and then casts to the occurrence interface; only Moniker reads it.
		/// </summary>
		IAnalysisMeshBodySettingsOcc Subject { get { return (IAnalysisMeshBodySettingsOcc)Unwrap("this", this); } }

		/// <summary>
		/// CreateWrapper casts its IEvaluation argument, so any subject that is not an
		/// IAnalysisMeshBodySettingsOcc throws InvalidCastException.
		/// </summary>
		[Extension( typeof( IAnalysisMeshBodySettingsOcc ) )]
		internal class Creator : WrapperCreator<IEvaluation, IDocObject>
		{
			public override IDocObject CreateWrapper(IEvaluation subject) { return new MeshSettingsGeneral((IAnalysisMeshBodySettingsOcc)subject); }
		}


		/// <summary>
		/// Hides the base Wrap and only narrows its result to IMeshBodySettings; the cast throws if
		/// the base returns another wrapper type.
		/// </summary>
		internal static new IMeshBodySettings Wrap( IAnalysisMeshBodySettings subject ) { return (IMeshBodySettings)DocObjectGeneral.Wrap( subject ); }
		/// <summary>
		/// Both collection overloads pass the single-object Wrap as a method group to ToArray, so
		/// each element is wrapped on its own.
		/// </summary>
		internal static ICollection<IMeshBodySettings> Wrap( ICollection<IAnalysisMeshBodySettings> subjects ) { return subjects.ToArray( Wrap ); }
		internal static IList<IMeshBodySettings> Wrap( IList<IAnalysisMeshBodySettings> subjects ) { return subjects.ToArray( Wrap ); }
		internal static new IAnalysisMeshBodySettings Unwrap( string argName, IMeshBodySettings wrapper ) { return (IAnalysisMeshBodySettings)DocObjectGeneral.Unwrap( argName, wrapper ); }
		/// <summary>
		/// The same argName is passed to Unwrap for every element of the collection.
		/// </summary>
		internal static ICollection<IAnalysisMeshBodySettings> Unwrap( string argName, ICollection<IMeshBodySettings> wrappers ) { return wrappers.ToArray( ( IMeshBodySettings wrapper ) => Unwrap( argName, wrapper ) ); }
		internal static IList<IAnalysisMeshBodySettings> Unwrap( string argName, IList<IMeshBodySettings> wrappers ) { return wrappers.ToArray( ( IMeshBodySettings wrapper ) => Unwrap( argName, wrapper ) ); }

		/// <summary>
		/// Built from Subject, the unwrapped occurrence, not from Master as the settings are.
		/// </summary>
		public Moniker<IMeshBodySettings> Moniker { get { return Moniker<IMeshBodySettings>.GetMoniker( Subject ); } }
		public new IMeshBodySettings Original { get { return (IMeshBodySettings)base.Original; } }
		/// <summary>
		/// Casts base.Master to the concrete MeshBodySettings; every setting and method below
		/// depends on this object.
		/// </summary>
		public new MeshBodySettings Master { get { return (MeshBodySettings)base.Master; } }
		/// <summary>
		/// All three GetOccurrence overloads only cast what the base returns, so it must be an
		/// IMeshBodySettings.
		/// </summary>
		public new IMeshBodySettings GetOccurrence( IList<Instance> instancePath ) { return (IMeshBodySettings)base.GetOccurrence( instancePath ); }
		public new IMeshBodySettings GetOccurrence( Instance instance ) { return (IMeshBodySettings)base.GetOccurrence( instance ); }
		public new IMeshBodySettings GetOccurrence( IDocObject companionOcc ) { return (IMeshBodySettings)base.GetOccurrence( companionOcc ); }
		public new IPart Parent { get { return (IPart)base.Parent; } }
		/// <summary>
		/// Nullable settings pass values, including null, straight through to Master in both
		/// directions.
		/// </summary>
		public ElementShape? FaceElementShape { get { return Master.FaceElementShape; } set { Master.FaceElementShape = value; } }
		public ElementShape? SolidElementShape { get { return Master.SolidElementShape; } set { Master.SolidElementShape = value; } }
		public double? ElementSize { get { return Master.ElementSize; } set { Master.ElementSize = value; } }
		public double? DefeaturingTolerance { get { return Master.DefeaturingTolerance; } set { Master.DefeaturingTolerance = value; } }
		public double? GrowthRate { get { return Master.GrowthRate; } set { Master.GrowthRate = value; } }
		public SizeFunction? SizeFunction { get { return Master.SizeFunction; } set { Master.SizeFunction = value; } }
		public double? CurvatureMinimumSize { get { return Master.CurvatureMinimumSize; } set { Master.CurvatureMinimumSize = value; } }
		public double? CurvatureNormalAngle { get { return Master.CurvatureNormalAngle; } set { Master.CurvatureNormalAngle = value; } }
		public double? ProximityMinimumSize { get { return Master.ProximityMinimumSize; } set { Master.ProximityMinimumSize = value; } }
		public bool? RemoveSmallHoles { get { return Master.RemoveSmallHoles; } set { Master.RemoveSmallHoles = value; } }
		public double? HoleRemovalTolerance { get { return Master.HoleRemovalTolerance; } set { Master.HoleRemovalTolerance = value; } }
		public bool? ForceStraightEdgeSides { get { return Master.ForceStraightEdgeSides; } set { Master.ForceStraightEdgeSides = value; } }
		/// <summary>
		/// These settings are non-nullable enums and are forwarded the same way.
		/// </summary>
		public ProximitySizeFunctionSources ProximitySizeFunctionSources { get { return Master.ProximitySizeFunctionSources; } set { Master.ProximitySizeFunctionSources = value; } }
		public ProximityDirection ProximityDirection { get { return Master.ProximityDirection; } set { Master.ProximityDirection = value; } }
		public MeshBasedDefeaturing MeshBasedDefeaturing { get { return Master.MeshBasedDefeaturing; } set { Master.MeshBasedDefeaturing = value; } }
		public MidsideNodes MidsideNodes { get { return Master.MidsideNodes; } set { Master.MidsideNodes = value; } }
		public PatchConformingTriangleSurfaceMesher PatchConformingTriangleSurfaceMesher { get { return Master.PatchConformingTriangleSurfaceMesher; } set { Master.PatchConformingTriangleSurfaceMesher = value; } }
		public BlockingDecomposition BlockingDecomposition { get { return Master.BlockingDecomposition; } set { Master.BlockingDecomposition = value; } }
		public uint? NumberOfCellsAcrossGap { get { return Master.NumberOfCellsAcrossGap; } set { Master.NumberOfCellsAcrossGap = value; } }
		/// <summary>
		/// Bodies and SweepSourceFaces have no setters; the faces are changed only through
		/// SetSweepSourceFaces, which takes general IDocObject items.
		/// </summary>
		public ICollection<IDesignBody> Bodies { get { return Master.Bodies; } }
		public ICollection<IDesignFace> SweepSourceFaces { get { return Master.SweepSourceFaces; } }
		public void SetSweepSourceFaces( ICollection<IDocObject> selectedFaces ) { Master.SetSweepSourceFaces( selectedFaces ); }
		public void Apply( ) { Master.Apply( ); }
		/// <summary>
		/// The System.Runtime.Remoting lease is taken from Master, not from this wrapper.
		/// </summary>
		public System.Runtime.Remoting.Lifetime.ILease LifetimeLease { get { return Master.LifetimeLease; } }
	}
}
