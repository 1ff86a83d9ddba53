using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using OblaLio.Api.V23.Extensibility;
using OblaLio.Scripting;

namespace OblaLio.Api.V23
{
	/// <summary>
	/// Occurrence form of a blocking; Blocking covers the master itself, so members that return
	/// concrete types here go through Master.
	/// </summary>
	internal class BlockingGeneral : OblaLio.Api.V23.DocObjectGeneral, OblaLio.Api.V23.IBlocking
	{
		/// <summary>
		/// Unlike RawSubject, this goes through Unwrap, so the check applied to arguments also runs
		/// before each use of the wrapper itself.
		/// </summary>
		private OblaLio.IBlockingOcc Subject { get { return (OblaLio.IBlockingOcc)Unwrap("this", this); } }

		internal BlockingGeneral(OblaLio.IBlockingOcc subject) : base(subject) { }
		internal static new OblaLio.IBlocking Unwrap(string argName, OblaLio.Api.V23.IBlocking wrapper)
		{
			return (OblaLio.IBlocking)DocObjectGeneral.Unwrap(argName, (OblaLio.Api.V23.IDocObject)wrapper);
		}
		/// <summary>Creates a copy of the communication wrapper still pointing to the original document object</summary>
		public OblaLio.Api.V23.Moniker<OblaLio.Api.V23.IBlocking> Moniker
		{
			get { return OblaLio.Api.V23.Moniker<OblaLio.Api.V23.IBlocking>.GetMoniker(Subject); }
		}
		/// <summary>
		/// For an occurrence the base class supplies the original; the master Blocking returns null
		/// here instead.
		/// </summary>
		public new OblaLio.Api.V23.IBlocking Original { get { return (OblaLio.Api.V23.IBlocking)base.Original; } }
		/// <summary>Gets a wrapper instance pointing to the master context object for the current object</summary>
		/// <returns>A wrapper instance pointing to master context object for the current object</returns>
		public OblaLio.Api.V23.Blocking Master { get { return (OblaLio.Api.V23.Blocking)base.Master; } }
		/// <summary>Gets a wrapper instance pointing to the specified occurrence of the current object</summary>
		/// <param name="instancePath">A list of instances that identifies the occurrence to access</param>
		/// <returns>A wrapper instance pointing to the specified occurrence of the current object</returns>
		public new OblaLio.Api.V23.IBlocking GetOccurrence(System.Collections.Generic.IList<OblaLio.Api.V23.Instance> instancePath)
		{
			return (OblaLio.Api.V23.IBlocking)base.GetOccurrence(instancePath);
		}
		/// <summary>Gets a wrapper instance pointing to the specified occurrence of the current object</summary>
		/// <param name="instance">The single instance that identifies the occurrence to access</param>
		/// <returns>A wrapper instance pointing to the specified occurrence of the current object</returns>
		public new OblaLio.Api.V23.IBlocking GetOccurrence(OblaLio.Api.V23.Instance instance)
		{
			return (OblaLio.Api.V23.IBlocking)base.GetOccurrence(instance);
		}
		/// <summary>Gets a wrapper instance pointing to the occurrence in the same context as the specified object</summary>
		/// <param name="companionOcc">An object in the context to find the occurrence for</param>
		/// <returns>A wrapper instance pointing to the occurrence of the current object in the same context as the specified object, if there is one; Null otherwise</returns>
		public new OblaLio.Api.V23.IBlocking GetOccurrence(OblaLio.Api.V23.IDocObject companionOcc)
		{
			return (OblaLio.Api.V23.IBlocking)base.GetOccurrence(companionOcc);
		}
		/// <summary>The parent part that owns this blocking</summary>
		public new OblaLio.Api.V23.IPart Parent { get { return (OblaLio.Api.V23.IPart)base.Parent; } }
		/// <summary>Collection of BlockVertex objects</summary>
		public System.Collections.Generic.ICollection<OblaLio.Api.V23.IBlockVertex> BlockVertices
		{
			// Reads run through RemoteObject with read access on any thread; the subject is
			// resolved inside the lambda, so document access happens under that guard.
			get { return RemoteObject.Result<System.Collections.Generic.ICollection<OblaLio.Api.V23.IBlockVertex>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => OblaLio.Api.V23.BlockVertexGeneral.Wrap(Subject.BlockVertices)); }
		}
		/// <summary>Collection of BlockEdge objects</summary>
		public System.Collections.Generic.ICollection<OblaLio.Api.V23.IBlockEdge> BlockEdges
		{
			get { return RemoteObject.Result<System.Collections.Generic.ICollection<OblaLio.Api.V23.IBlockEdge>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => OblaLio.Api.V23.BlockEdgeGeneral.Wrap(Subject.BlockEdges)); }
		}
		/// <summary>Collection of BlockMaterial objects</summary>
		public System.Collections.Generic.ICollection<OblaLio.Api.V23.IBlockMaterial> BlockMaterials
		{
			get { return RemoteObject.Result<System.Collections.Generic.ICollection<OblaLio.Api.V23.IBlockMaterial>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => OblaLio.Api.V23.BlockMaterialGeneral.Wrap(Subject.BlockMaterials)); }
		}
		/// <summary>Collection of BlockVolume objects</summary>
		public System.Collections.Generic.ICollection<OblaLio.Api.V23.IBlockVolume> BlockVolumes
		{
			get { return RemoteObject.Result<System.Collections.Generic.ICollection<OblaLio.Api.V23.IBlockVolume>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => OblaLio.Api.V23.BlockVolumeGeneral.Wrap(Subject.BlockVolumes)); }
		}
		/// <summary>
		/// Visibility inherits from the master, so IHasVisibility's Master points at the master
		/// Blocking, not at this occurrence.
		/// </summary>
		OblaLio.Api.V23.IHasLayer OblaLio.Api.V23.IHasVisibility.Master { get { return this.Master; } }
		/// <summary>Returns a value to indicate the visibility status of the object for a given context.  Can have value Yes / No / Default.  Default means a value will be inherited from the master</summary>
		/// <param name="context">The context object to evaluate.</param>
		public System.Nullable<bool> GetVisibility(OblaLio.Api.V23.IAppearanceContext context)
		{
			// A null result means Default, so the value is inherited from the master and not set
			// here.
			return RemoteObject.Result<System.Nullable<bool>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => OblaLio.Api.V23.VisibilityHelper.GetVisible(Subject, context));
		}
		/// <summary>Specifies the visibility status for the current object under the input context.  Visibility status can have a value of Yes / No / Default.  Default means visibility will be inherited from the master</summary>
		/// <param name="context">The context of the object.</param>
		/// <param name="visible">The new state of visibility for the object under the given context.  Valid values are true = Yes / false = No / NULL = Default</param>
		public void SetVisibility(OblaLio.Api.V23.IAppearanceContext context, System.Nullable<bool> visible)
		{
			// Writes take write access; passing null for visible resets the occurrence to inherit
			// from the master.
			RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => OblaLio.Api.V23.VisibilityHelper.SetVisible(Subject, context, visible));
		}
		/// <summary>Retrieves if the current object is visible</summary>
		/// <param name="context">The context of the object.</param>
		/// <returns>True if the current object is visible in the context object, False otherwise</returns>
		public bool IsVisible(OblaLio.Api.V23.IAppearanceContext context)
		{
			// Unlike GetVisibility this resolves to a plain bool, with Default already settled by
			// inheritance.
			return RemoteObject.Result<bool>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => OblaLio.Api.V23.VisibilityHelper.IsVisible(Subject, context));
		}
		/// <summary>
		/// Registered for IBlockingOcc, so occurrences get this wrapper while masters get Blocking.
		/// </summary>
		[Extension(typeof(OblaLio.IBlockingOcc))]
		internal class Creator : OblaLio.Api.V23.WrapperCreator<OblaLio.IEvaluation, OblaLio.Api.V23.IDocObject>
		{
			public override OblaLio.Api.V23.IDocObject CreateWrapper(OblaLio.IEvaluation subject)
			{
				return new BlockingGeneral((OblaLio.IBlockingOcc)subject);
			}
		}
	}
}
