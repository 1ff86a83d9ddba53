using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using OblaLio.Api.V23.Extensibility;
using OblaLio.Scripting;

namespace OblaLio.Api.V23
{
	/// <summary>
	/// Occurrence wrapper for a mesh analysis; the master is BlockMeshAnalysis.
	/// </summary>
	internal class BlockMeshAnalysisGeneral : OblaLio.Api.V23.DocObjectGeneral, OblaLio.Api.V23.IBlockMeshAnalysis
	{
		/// <summary>
		/// Resolved through Unwrap on every use, so the same check applied to arguments runs before
		/// each access.
		/// </summary>
		private OblaLio.AnalysisMeshAspectOcc Subject { get { return (OblaLio.AnalysisMeshAspectOcc)Unwrap("this", this); } }

		internal BlockMeshAnalysisGeneral(OblaLio.AnalysisMeshAspectOcc subject) : base(subject) { }
		internal static new OblaLio.IAnalysisMeshAspect Unwrap(string argName, OblaLio.Api.V23.IBlockMeshAnalysis wrapper)
		{
			return (OblaLio.IAnalysisMeshAspect)DocObjectGeneral.Unwrap(argName, (OblaLio.Api.V23.IDocObject)wrapper);
		}
		/// <summary>Creates a copy of the communication wrapper still pointing to the original document object</summary>
		public OblaLio.Api.V23.Moniker<OblaLio.Api.V23.IBlockMeshAnalysis> Moniker
		{
			get { return OblaLio.Api.V23.Moniker<OblaLio.Api.V23.IBlockMeshAnalysis>.GetMoniker(Subject); }
		}
		public new OblaLio.Api.V23.IBlockMeshAnalysis Original { get { return (OblaLio.Api.V23.IBlockMeshAnalysis)base.Original; } }
		/// <summary>Gets a wrapper instance pointing to the master context object for the current object</summary>
		/// <returns>A wrapper instance pointing to master context object for the current object</returns>
		public new OblaLio.Api.V23.BlockMeshAnalysis Master { get { return (OblaLio.Api.V23.BlockMeshAnalysis)base.Master; } }
		/// <summary>Gets a wrapper instance pointing to the specified occurrence of the current object</summary>
		/// <param name="instancePath">A list of instances that identifies the occurrence to access</param>
		/// <returns>A wrapper instance pointing to the specified occurrence of the current object</returns>
		public new OblaLio.Api.V23.IBlockMeshAnalysis GetOccurrence(System.Collections.Generic.IList<OblaLio.Api.V23.Instance> instancePath)
		{
			return (OblaLio.Api.V23.IBlockMeshAnalysis)base.GetOccurrence(instancePath);
		}
		/// <summary>Gets a wrapper instance pointing to the specified occurrence of the current object</summary>
		/// <param name="instance">The single instance that identifies the occurrence to access</param>
		/// <returns>A wrapper instance pointing to the specified occurrence of the current object</returns>
		public new OblaLio.Api.V23.IBlockMeshAnalysis GetOccurrence(OblaLio.Api.V23.Instance instance)
		{
			return (OblaLio.Api.V23.IBlockMeshAnalysis)base.GetOccurrence(instance);
		}
		/// <summary>Gets a wrapper instance pointing to the occurrence in the same context as the specified object</summary>
		/// <param name="companionOcc">An object in the context to find the occurrence for</param>
		/// <returns>A wrapper instance pointing to the occurrence of the current object in the same context as the specified object, if there is one; Null otherwise</returns>
		public new OblaLio.Api.V23.IBlockMeshAnalysis GetOccurrence(OblaLio.Api.V23.IDocObject companionOcc)
		{
			return (OblaLio.Api.V23.IBlockMeshAnalysis)base.GetOccurrence(companionOcc);
		}
		/// <summary>Returns the design body that is the parent of the mesh analysis</summary>
		public new OblaLio.Api.V23.IDesignBody Parent { get { return (OblaLio.Api.V23.IDesignBody)base.Parent; } }
		/// <summary>Returns the number of nodes in the mesh.</summary>
		public int NodeCount { get { return RemoteObject.Result<int>(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () => Subject.NodeCount); } }
		/// <summary>Returns the number of elements in the mesh.</summary>
		public int ElementCount { get { return RemoteObject.Result<int>(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () => Subject.ElementCount); } }
		/// <summary>
		/// Registered for AnalysisMeshAspectOcc, a class rather than an interface; the master
		/// wrapper registers for IAnalysisMeshAspect.
		/// </summary>
		[Extension(typeof(OblaLio.AnalysisMeshAspectOcc))]
		internal class Creator : OblaLio.Api.V23.WrapperCreator<OblaLio.IEvaluation, OblaLio.Api.V23.IDocObject>
		{
			public override OblaLio.Api.V23.IDocObject CreateWrapper(OblaLio.IEvaluation subject)
			{
				return new BlockMeshAnalysisGeneral((OblaLio.AnalysisMeshAspectOcc)subject);
			}
		}
	}
}
