#pragma warning disable 1591

using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Analysis;
using OblaLio.Api.V23.Extensibility;
using OblaLio.Geometry;

namespace OblaLio.Api.V23.Analysis
{
	/// <summary>
	/// Occurrence-level wrapper over mesh body settings. Every setting reads and writes the master
	/// MeshBodySettings, so a change made through one occurrence is seen by every occurrence of the
	/// same settings.
	/// </summary>
	internal class MeshSettingsGeneral : DocObjectGeneral, IMeshBodySettings, IKeepAliveObject
	{
		internal MeshSettingsGeneral(IAnalysisMeshBodySettingsOcc subject) : base(subject)
		{
		}

		#region General
		/// <summary>
		/// Goes through Unwrap rather than RawSubject, so access is validated under the argument
		/// name "this" before the cast. RawSubject only casts the stored subject.
		/// </summary>
		private IAnalysisMeshBodySettingsOcc Subject
		{
			[DebuggerStepThrough]
			get { return (IAnalysisMeshBodySettingsOcc) Unwrap("this", this); }
		}

		#endregion
		#region Wrap/Unwrap

		/// <summary>
		/// Unwraps to the plain IAnalysisMeshBodySettings interface, not the Occ subtype. Callers
		/// that need occurrence members must cast themselves.
		/// </summary>
		internal new static IAnalysisMeshBodySettings Unwrap(string argName, IMeshBodySettings wrapper)
		{
			return (IAnalysisMeshBodySettings) DocObjectGeneral.Unwrap(argName, wrapper);
		}
		#endregion
		
		#region IMeshBodySettings Members

		public new Moniker<IMeshBodySettings> Moniker
		{
			// The moniker is built from the occurrence subject, not from Master, so it identifies
			// this occurrence.
			get { return OblaLio.Api.V23.Moniker<IMeshBodySettings>.GetMoniker(Subject); }
		}

		public new IMeshBodySettings Original
		{
			get { return (IMeshBodySettings) base.Original; }
		}

		/// <summary>
		/// Cast of the base master. Every setting property below depends on this cast succeeding.
		/// </summary>
		public new MeshBodySettings Master
		{
			get { return (MeshBodySettings) base.Master; }
		}

		public new IMeshBodySettings GetOccurrence(IList<Instance> instancePath)
		{
			return (IMeshBodySettings) base.GetOccurrence(instancePath);
		}

		public new IMeshBodySettings GetOccurrence(Instance instance)
		{
			return (IMeshBodySettings) base.GetOccurrence(instance);
		}

		public new IMeshBodySettings GetOccurrence(IDocObject companionOcc)
		{
			return (IMeshBodySettings) base.GetOccurrence(companionOcc);
		}

		public new IPart Parent
		{
			[DebuggerStepThrough]
			get { return (IPart) base.Parent; }
		}

		/// <summary>
		/// Registered against IAnalysisMeshBodySettingsOcc. The cast in CreateWrapper assumes the
		/// registry only hands it subjects of that type.
		/// </summary>
		[Extension(typeof(IAnalysisMeshBodySettingsOcc))]
		internal class Creator : WrapperCreator<IEvaluation, IDocObject>
		{
			public override IDocObject CreateWrapper(IEvaluation subject)
			{
				return new MeshSettingsGeneral((IAnalysisMeshBodySettingsOcc) subject);
			}
		}
		#endregion

		#region IMeshBodySettings Members

		/// <summary>
		/// Setters pass the value straight to Master with no checks here. Null on a nullable
		/// property is forwarded as is, and any range rules belong to the master.
		/// </summary>
		public ElementShape? FaceElementShape
		{
			get { return Master.FaceElementShape; }
			set { Master.FaceElementShape = value; }
		}

		public ElementShape? SolidElementShape
		{
			get { return Master.SolidElementShape; }
			set { Master.SolidElementShape = value; }
		}

		public double? ElementSize
		{
			get { return Master.ElementSize; }
			set { Master.ElementSize = value; }
		}

		public double? DefeaturingTolerance
		{
			get { return Master.DefeaturingTolerance; }
			set { Master.DefeaturingTolerance = value; }
		}

		public double? GrowthRate
		{
			get { return Master.GrowthRate; }
			set { Master.GrowthRate = value; }
		}

		public SizeFunction? SizeFunction
		{
			get { return Master.SizeFunction; }
			set { Master.SizeFunction = value; }
		}

		public double? CurvatureMinimumSize
		{
			get { return Master.CurvatureMinimumSize; }
			set { Master.CurvatureMinimumSize = value; }
		}

		public double? CurvatureNormalAngle
		{
			get { return Master.CurvatureNormalAngle; }
			set { Master.CurvatureNormalAngle = value; }
		}

		public double? ProximityMinimumSize
		{
			get { return Master.ProximityMinimumSize; }
			set
			{
				Master.ProximityMinimumSize = value;
			}
		}

		public bool? RemoveSmallHoles
		{
			get { return Master.RemoveSmallHoles; }
			set { Master.RemoveSmallHoles = value; }
		}

		public double? HoleRemovalTolerance
		{
			get { return Master.HoleRemovalTolerance; }
			set { Master.HoleRemovalTolerance = value; }
		}

		public bool? ForceStraightEdgeSides
		{
			get { return Master.ForceStraightEdgeSides; }
			set { Master.ForceStraightEdgeSides = value; }
		}

		public ProximitySizeFunctionSources ProximitySizeFunctionSources
		{
			get { return Master.ProximitySizeFunctionSources; }
			set { Master.ProximitySizeFunctionSources = value; }
		}

		public ProximityDirection ProximityDirection
		{
			get { return Master.ProximityDirection; }
			set { Master.ProximityDirection = value; }
		}

		public MeshBasedDefeaturing MeshBasedDefeaturing
		{
			get { return Master.MeshBasedDefeaturing; }
			set { Master.MeshBasedDefeaturing = value; }
		}

		public MidsideNodes MidsideNodes
		{
			get { return Master.MidsideNodes; }
			set { Master.MidsideNodes = value; }
		}

		public PatchConformingTriangleSurfaceMesher PatchConformingTriangleSurfaceMesher
		{
			get { return Master.PatchConformingTriangleSurfaceMesher; }
			set { Master.PatchConformingTriangleSurfaceMesher = value; }
		}

		public BlockingDecomposition BlockingDecomposition
		{
			get { return Master.BlockingDecomposition; }
			set { Master.BlockingDecomposition = value; }
		}

		public uint? NumberOfCellsAcrossGap
		{
			get { return Master.NumberOfCellsAcrossGap; }
			set { Master.NumberOfCellsAcrossGap = value; }
		}

		public double? ConnectTolerance
		{
			get
			{
				return Master.ConnectTolerance;
			}
			set
			{
				Master.ConnectTolerance = value;
			}
		}

		/// <summary>
		/// Returns the master's collection directly, with no wrapping or copying here.
		/// </summary>
		public ICollection<IDesignBody> Bodies
		{
			get
			{
				return Master.Bodies;
			}
		}

		public ICollection<IDesignFace> SweepSourceFaces
		{
			get { return Master.SweepSourceFaces; }
		}

		/// <summary>
		/// Forwards the selection unchanged. Checking that the objects are faces is left to the
		/// master.
		/// </summary>
		public void SetSweepSourceFaces(ICollection<IDocObject> selectedFaces)
		{
			Master.SetSweepSourceFaces(selectedFaces);
		}

		/// <summary>
		/// Delegates to the master, so the settings are applied once for the master, not per
		/// occurrence.
		/// </summary>
		public void Apply()
		{
			Master.Apply();
		}

		#endregion
	}
}
