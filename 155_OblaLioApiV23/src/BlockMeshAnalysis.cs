using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using OblaLio.Api.V23.Extensibility;
using OblaLio.Scripting;

namespace OblaLio.Api.V23
{
	/// <summary>Mesh analysis of a design body, giving the node and element counts of its mesh.</summary>
	public class BlockMeshAnalysis : DocObject, IBlockMeshAnalysis
	{
		/// <summary>
		/// Only the Creator and the static Wrap path build instances, so each subject is wrapped
		/// through the shared registry.
		/// </summary>
		internal BlockMeshAnalysis(OblaLio.IAnalysisMeshAspect subject) : base(subject) { }

		/// <summary>
		/// Resolved through Unwrap on every use, so a wrapper whose document object is gone fails
		/// here instead of acting on a stale reference.
		/// </summary>
		private OblaLio.IAnalysisMeshAspect Subject { get { return (OblaLio.IAnalysisMeshAspect)Unwrap("this", this); } }
		internal static new OblaLio.IAnalysisMeshAspect Unwrap(string argName, BlockMeshAnalysis wrapper)
		{
			return (OblaLio.IAnalysisMeshAspect)DocObject.Unwrap(argName, (DocObject)wrapper);
		}
		/// <summary>Creates a copy of the communication wrapper still pointing to the original document object</summary>
		public OblaLio.Api.V23.Moniker<OblaLio.Api.V23.BlockMeshAnalysis> Moniker
		{
			// Typed to the concrete class; the explicit Moniker below serves callers holding the
			// interface.
			get { return OblaLio.Api.V23.Moniker<OblaLio.Api.V23.BlockMeshAnalysis>.GetMoniker(Subject); }
		}
		OblaLio.Api.V23.Moniker<OblaLio.Api.V23.IBlockMeshAnalysis> OblaLio.Api.V23.IBlockMeshAnalysis.Moniker
		{
			get { return OblaLio.Api.V23.Moniker<OblaLio.Api.V23.IBlockMeshAnalysis>.GetMoniker(Subject); }
		}
		/// <summary>
		/// The master analysis is its own Master.
		/// </summary>
		OblaLio.Api.V23.BlockMeshAnalysis OblaLio.Api.V23.IBlockMeshAnalysis.Master { get { return this; } }
		/// <summary>
		/// Masters have no original, so Original is null.
		/// </summary>
		OblaLio.Api.V23.IBlockMeshAnalysis OblaLio.Api.V23.IBlockMeshAnalysis.Original { get { return null; } }
		/// <summary>Gets a wrapper instance pointing to the specified occurrence of the current object</summary>
		/// <param name="instancePath">A list of instances that identifies the occurrence to access</param>
		/// <returns>A wrapper instance pointing to the specified occurrence of the current object</returns>
		public OblaLio.Api.V23.IBlockMeshAnalysis GetOccurrence(System.Collections.Generic.IList<OblaLio.Api.V23.Instance> instancePath)
		{
			return (OblaLio.Api.V23.IBlockMeshAnalysis)base.GetOccurrence(instancePath);
		}
		/// <summary>Gets a wrapper instance pointing to the specified occurrence of the current object</summary>
		/// <param name="instance">The single instance that identifies the occurrence to access</param>
		/// <returns>A wrapper instance pointing to the specified occurrence of the current object</returns>
		public OblaLio.Api.V23.IBlockMeshAnalysis GetOccurrence(OblaLio.Api.V23.Instance instance)
		{
			return (OblaLio.Api.V23.IBlockMeshAnalysis)base.GetOccurrence(instance);
		}
		/// <summary>Gets a wrapper instance pointing to the occurrence in the same context as the specified object</summary>
		/// <param name="companionOcc">An object in the context to find the occurrence for</param>
		/// <returns>A wrapper instance pointing to the occurrence of the current object in the same context as the specified object, if there is one; Null otherwise</returns>
		public OblaLio.Api.V23.IBlockMeshAnalysis GetOccurrence(OblaLio.Api.V23.IDocObject companionOcc)
		{
			return (OblaLio.Api.V23.IBlockMeshAnalysis)base.GetOccurrence(companionOcc);
		}
		/// <summary>Returns the design body that is the parent of the mesh analysis</summary>
		public new OblaLio.Api.V23.DesignBody Parent { get { return (OblaLio.Api.V23.DesignBody)base.Parent; } }
		/// <summary>Returns the number of nodes in the mesh.</summary>
		public int NodeCount { get { return RemoteObject.Result<int>(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () => Subject.NodeCount); } }
		/// <summary>Returns the number of elements in the mesh.</summary>
		public int ElementCount { get { return RemoteObject.Result<int>(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () => Subject.ElementCount); } }
		/// <summary>
		/// Explicit interface form returns the same DesignBody, typed as IDesignBody.
		/// </summary>
		OblaLio.Api.V23.IDesignBody OblaLio.Api.V23.IBlockMeshAnalysis.Parent { get { return this.Parent; } }
		/// <summary>
		/// Registers this creator for master mesh analysis subjects; occurrences are wrapped by
		/// BlockMeshAnalysisGeneral.
		/// </summary>
		[Extension(typeof(OblaLio.IAnalysisMeshAspect))]
		internal class Creator : OblaLio.Api.V23.WrapperCreator<OblaLio.IEvaluation, OblaLio.Api.V23.IDocObject>
		{
			public override OblaLio.Api.V23.IDocObject CreateWrapper(OblaLio.IEvaluation subject)
			{
				return new BlockMeshAnalysis((OblaLio.IAnalysisMeshAspect)subject);
			}
		}
	}
}
