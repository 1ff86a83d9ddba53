using System.Collections.Generic;
using System.Linq;
using System.Runtime.Remoting.Lifetime;
using OblaLio.Collections;
using OblaLio.Commands;

namespace OblaLio.Api.V17.Analysis
{
	/// <summary>
	/// The master mesh settings of design bodies (as V19's): each setting reads and writes the
	/// program's settings object, and a changed setting marks the bodies that use it for a mesh
	/// update. Occurrences (MeshSettingsGeneral) hand every setting on to this master.
	/// </summary>
	public class MeshBodySettings : DocObject, IMeshBodySettings
	{
		internal MeshBodySettings( IAnalysisMeshBodySettings subject ) : base( subject ) {}

		IAnalysisMeshBodySettings Subject { get { return (IAnalysisMeshBodySettings)Unwrap( "this", this ); } }

		/// <summary>
		/// This version's document wrappers are not marshalled by reference, so they have no lease.
		/// </summary>
		public ILease LifetimeLease { get { return null; } }

		public ElementShape? FaceElementShape
		{
			// FaceElementShape is the subject's ElementShape; SolidElementShape has its own field.
			get { return RemoteObject.Result( RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.ElementShape.ToExternal() ); }
			set { Change( () => Subject.ElementShape, value.ToInternal(), () => Subject.ElementShape = value.ToInternal() ); }
		}
		public ElementShape? SolidElementShape
		{
			get { return RemoteObject.Result( RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.SolidElementShape.ToExternal() ); }
			set { Change( () => Subject.SolidElementShape, value.ToInternal(), () => Subject.SolidElementShape = value.ToInternal() ); }
		}
		public double? ElementSize
		{
			// ElementSize is stored as the subject's MaximumSize.
			get { return RemoteObject.Result( RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.MaximumSize ); }
			set { Change( () => Subject.MaximumSize, value, () => Subject.MaximumSize = value ); }
		}
		public double? DefeaturingTolerance
		{
			get { return RemoteObject.Result( RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.DefeaturingTolerance ); }
			set
			{
				Change( () => Subject.DefeaturingTolerance, value, () =>
				{
					// The sign of the tolerance picks the defeaturing mode: below zero Off, zero
					// automatic, above zero (or null) user defined.
					if( value < 0 )
						Subject.MeshBasedDefeaturing = MeshBasedDefeaturingType.Off;
					else if( value == 0 )
						Subject.MeshBasedDefeaturing = MeshBasedDefeaturingType.AutomaticallyDetermined;
					else
						Subject.MeshBasedDefeaturing = MeshBasedDefeaturingType.UserDefined;
					Subject.DefeaturingTolerance = value;
				} );
			}
		}
		public double? GrowthRate
		{
			get { return RemoteObject.Result( RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.GrowthRate ); }
			set { Change( () => Subject.GrowthRate, value, () => Subject.GrowthRate = value ); }
		}
		public SizeFunction? SizeFunction
		{
			get { return RemoteObject.Result( RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.SizeFunction.ToExternal() ); }
			set { Change( () => Subject.SizeFunction, value.ToInternal(), () => Subject.SizeFunction = value.ToInternal() ); }
		}
		public double? CurvatureMinimumSize
		{
			// Stored as the subject's MinimumSize, apart from ProximityMinimumSize.
			get { return RemoteObject.Result( RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.MinimumSize ); }
			set { Change( () => Subject.MinimumSize, value, () => Subject.MinimumSize = value ); }
		}
		public double? CurvatureNormalAngle
		{
			get { return RemoteObject.Result( RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.CurvatureNormalAngle ); }
			set { Change( () => Subject.CurvatureNormalAngle, value, () => Subject.CurvatureNormalAngle = value ); }
		}
		public double? ProximityMinimumSize
		{
			get { return RemoteObject.Result( RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.ProximityMinimumSize ); }
			set { Change( () => Subject.ProximityMinimumSize, value, () => Subject.ProximityMinimumSize = value ); }
		}
		public bool? RemoveSmallHoles
		{
			get { return RemoteObject.Result( RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.RemoveSmallHoles ); }
			set { Change( () => Subject.RemoveSmallHoles, value, () => Subject.RemoveSmallHoles = value ); }
		}
		public double? HoleRemovalTolerance
		{
			get { return RemoteObject.Result( RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.HoleRemovalTolerance ); }
			set { Change( () => Subject.HoleRemovalTolerance, value, () => Subject.HoleRemovalTolerance = value ); }
		}
		public bool? ForceStraightEdgeSides
		{
			get { return RemoteObject.Result( RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.ForceStraightEdgeSides ); }
			set { Change( () => Subject.ForceStraightEdgeSides, value, () => Subject.ForceStraightEdgeSides = value ); }
		}
		public ProximitySizeFunctionSources ProximitySizeFunctionSources
		{
			get { return RemoteObject.Result( RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.ProximitySizeFunctionSources.ToExternal() ); }
			set { Change( () => Subject.ProximitySizeFunctionSources, value.ToInternal(), () => Subject.ProximitySizeFunctionSources = value.ToInternal() ); }
		}
		public ProximityDirection ProximityDirection
		{
			get { return RemoteObject.Result( RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.ProximityDirection.ToExternal() ); }
			set { Change( () => Subject.ProximityDirection, value.ToInternal(), () => Subject.ProximityDirection = value.ToInternal() ); }
		}
		public MeshBasedDefeaturing MeshBasedDefeaturing
		{
			get { return RemoteObject.Result( RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.MeshBasedDefeaturing.ToExternal() ); }
			set { Change( () => Subject.MeshBasedDefeaturing, value.ToInternal(), () => Subject.MeshBasedDefeaturing = value.ToInternal() ); }
		}
		public MidsideNodes MidsideNodes
		{
			get { return RemoteObject.Result( RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.MidsideNodes.ToExternal() ); }
			set { Change( () => Subject.MidsideNodes, value.ToInternal(), () => Subject.MidsideNodes = value.ToInternal() ); }
		}
		public PatchConformingTriangleSurfaceMesher PatchConformingTriangleSurfaceMesher
		{
			get { return RemoteObject.Result( RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.PatchConformingTriangleSurfaceMesher.ToExternal() ); }
			set { Change( () => Subject.PatchConformingTriangleSurfaceMesher, value.ToInternal(), () => Subject.PatchConformingTriangleSurfaceMesher = value.ToInternal() ); }
		}
		public BlockingDecomposition BlockingDecomposition
		{
			get { return RemoteObject.Result( RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.BlockingDecomposition.ToExternal() ); }
			set { Change( () => Subject.BlockingDecomposition, value.ToInternal(), () => Subject.BlockingDecomposition = value.ToInternal() ); }
		}
		public uint? NumberOfCellsAcrossGap
		{
			get { return RemoteObject.Result( RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.NumberOfCellsAcrossGap ); }
			set { Change( () => Subject.NumberOfCellsAcrossGap, value, () => Subject.NumberOfCellsAcrossGap = value ); }
		}

		/// <summary>
		/// The bodies that use these settings, wrapped again on each read.
		/// </summary>
		public ICollection<IDesignBody> Bodies
		{
			get { return RemoteObject.Result( RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => DesignBodyGeneral.Wrap( Subject.Bodies ) ); }
		}

		/// <summary>
		/// The faces used as sweep sources for hexahedral mesh edges, wrapped again on each read.
		/// </summary>
		public ICollection<IDesignFace> SweepSourceFaces
		{
			get { return RemoteObject.Result( RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => DesignFaceGeneral.Wrap( Subject.SweepSourceFaces ) ); }
		}

		/// <summary>
		/// Items that are not faces are dropped without an error.
		/// </summary>
		public void SetSweepSourceFaces( ICollection<IDocObject> selectedFaces )
		{
			var nominalFaces = DocObjectGeneral.Unwrap( "selectedFaces", selectedFaces ).OfType<INominalFace>().ToList();
			Subject.AddSweepSourceFaces( nominalFaces );
		}

		/// <summary>
		/// Marks the bodies that use these settings for a mesh update; with no mesh modeler for the
		/// part, or no bodies, nothing is marked.
		/// </summary>
		public void Apply()
		{
			var meshModeler = AmiMeshHelper.GetMeshModeler( Subject.Parent );
			if( meshModeler == null ) return;
			var modelManager = meshModeler.ModelManager;
			var nominalBodies = new List<ElroNia.ComponentReferences.IMelmedexTopologyReference>();
			foreach( var nominalBody in Subject.Bodies )
				nominalBodies.AddUnique( modelManager.QueryHelper.GetTopologyReferenceFromEvaluation( nominalBody ) );
			if( nominalBodies.Any() )
				meshModeler.Results.AddBodiesForSettingsChange( nominalBodies );
		}

		/// <summary>
		/// A write that gives a setting the value it already holds (null over null too) changes
		/// nothing and queues no mesh update.
		/// </summary>
		void Change( System.Func<object> current, object value, System.Action set )
		{
			RemoteObject.Execute( RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
			{
				if( object.Equals( current(), value ) ) return;
				set();
				Apply();
			} );
		}
	}
}
