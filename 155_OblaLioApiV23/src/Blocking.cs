using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using OblaLio.Api.V23.Extensibility;
using OblaLio.Scripting;

namespace OblaLio.Api.V23
{
	/// <summary>
	/// A set of block objects belonging to a part.
	/// </summary>
	public class Blocking : DocObject, IBlocking, IHasLayer
	{
		/// <summary>
		/// Only the Creator and the static Wrap path build instances, so each subject is wrapped
		/// through the shared registry.
		/// </summary>
		internal Blocking(OblaLio.IBlocking subject) : base(subject) { }

		/// <summary>
		/// Resolved through Unwrap on every use, so a wrapper whose document object is gone fails
		/// here instead of acting on a stale reference.
		/// </summary>
		private OblaLio.IBlocking Subject { get { return (OblaLio.IBlocking)Unwrap("this", this); } }
		internal static new OblaLio.IBlocking Unwrap(string argName, Blocking wrapper)
		{
			// argName is passed on so an unwrap failure can report the parameter at fault.
			return (OblaLio.IBlocking)DocObject.Unwrap(argName, (DocObject)wrapper);
		}
		/// <summary>Creates a copy of the communication wrapper still pointing to the original document object</summary>
		public OblaLio.Api.V23.Moniker<OblaLio.Api.V23.Blocking> Moniker
		{
			// The public Moniker is typed to the concrete class; the explicit one below serves
			// callers holding IBlocking.
			get { return OblaLio.Api.V23.Moniker<OblaLio.Api.V23.Blocking>.GetMoniker(Subject); }
		}
		OblaLio.Api.V23.Moniker<OblaLio.Api.V23.IBlocking> OblaLio.Api.V23.IBlocking.Moniker
		{
			get { return OblaLio.Api.V23.Moniker<OblaLio.Api.V23.IBlocking>.GetMoniker(Subject); }
		}
		/// <summary>
		/// A Blocking is its own master, so the interface Master returns this wrapper.
		/// </summary>
		OblaLio.Api.V23.Blocking OblaLio.Api.V23.IBlocking.Master { get { return this; } }
		/// <summary>
		/// Masters have no original; only occurrence wrappers return a non-null Original.
		/// </summary>
		OblaLio.Api.V23.IBlocking OblaLio.Api.V23.IBlocking.Original { get { return null; } }
		/// <summary>Gets a wrapper instance pointing to the specified occurrence of the current object</summary>
		/// <param name="instancePath">A list of instances that identifies the occurrence to access</param>
		/// <returns>A wrapper instance pointing to the specified occurrence of the current object</returns>
		public OblaLio.Api.V23.IBlocking GetOccurrence(System.Collections.Generic.IList<OblaLio.Api.V23.Instance> instancePath)
		{
			return (OblaLio.Api.V23.IBlocking)base.GetOccurrence(instancePath);
		}
		/// <summary>Gets a wrapper instance pointing to the specified occurrence of the current object</summary>
		/// <param name="instance">The single instance that identifies the occurrence to access</param>
		/// <returns>A wrapper instance pointing to the specified occurrence of the current object</returns>
		public OblaLio.Api.V23.IBlocking GetOccurrence(OblaLio.Api.V23.Instance instance)
		{
			return (OblaLio.Api.V23.IBlocking)base.GetOccurrence(instance);
		}
		/// <summary>Gets a wrapper instance pointing to the occurrence in the same context as the specified object</summary>
		/// <param name="companionOcc">An object in the context to find the occurrence for</param>
		/// <returns>A wrapper instance pointing to the occurrence of the current object in the same context as the specified object, if there is one; Null otherwise</returns>
		public OblaLio.Api.V23.IBlocking GetOccurrence(OblaLio.Api.V23.IDocObject companionOcc)
		{
			return (OblaLio.Api.V23.IBlocking)base.GetOccurrence(companionOcc);
		}
		/// <summary>The parent part that owns this blocking</summary>
		public new OblaLio.Api.V23.Part Parent { get { return (OblaLio.Api.V23.Part)base.Parent; } }
		/// <summary>
		/// Explicit interface form returns the same Part, typed as IPart.
		/// </summary>
		OblaLio.Api.V23.IPart OblaLio.Api.V23.IBlocking.Parent { get { return this.Parent; } }
		/// <summary>Collection of BlockVertex objects</summary>
		public System.Collections.Generic.ICollection<OblaLio.Api.V23.BlockVertex> BlockVertices
		{
			// The concrete getter wraps items as BlockVertex; the interface getter below uses
			// BlockVertexGeneral, so the two can return different wrapper types for the same
			// vertices.
			get { return RemoteObject.Result<System.Collections.Generic.ICollection<OblaLio.Api.V23.BlockVertex>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => BlockVertex.Wrap(this.Subject.BlockVertices)); }
		}
		System.Collections.Generic.ICollection<OblaLio.Api.V23.IBlockVertex> OblaLio.Api.V23.IBlocking.BlockVertices
		{
			// Interface callers get general wrappers, so master and occurrence blockings give the
			// same element type through IBlocking.
			get { return RemoteObject.Result<System.Collections.Generic.ICollection<OblaLio.Api.V23.IBlockVertex>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => OblaLio.Api.V23.BlockVertexGeneral.Wrap(this.Subject.BlockVertices)); }
		}
		/// <summary>Collection of BlockEdge objects</summary>
		public System.Collections.Generic.ICollection<OblaLio.Api.V23.BlockEdge> BlockEdges
		{
			// Same split as for vertices: concrete BlockEdge here, general wrappers through the
			// interface.
			get { return RemoteObject.Result<System.Collections.Generic.ICollection<OblaLio.Api.V23.BlockEdge>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => BlockEdge.Wrap(this.Subject.BlockEdges)); }
		}
		System.Collections.Generic.ICollection<OblaLio.Api.V23.IBlockEdge> OblaLio.Api.V23.IBlocking.BlockEdges
		{
			get { return RemoteObject.Result<System.Collections.Generic.ICollection<OblaLio.Api.V23.IBlockEdge>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => OblaLio.Api.V23.BlockEdgeGeneral.Wrap(this.Subject.BlockEdges)); }
		}
		System.Collections.Generic.ICollection<OblaLio.Api.V23.IBlockMaterial> OblaLio.Api.V23.IBlocking.BlockMaterials
		{
			get { return RemoteObject.Result<System.Collections.Generic.ICollection<OblaLio.Api.V23.IBlockMaterial>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => OblaLio.Api.V23.BlockMaterialGeneral.Wrap(this.Subject.BlockMaterials)); }
		}
		System.Collections.Generic.ICollection<OblaLio.Api.V23.IBlockVolume> OblaLio.Api.V23.IBlocking.BlockVolumes
		{
			get { return RemoteObject.Result<System.Collections.Generic.ICollection<OblaLio.Api.V23.IBlockVolume>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => OblaLio.Api.V23.BlockVolumeGeneral.Wrap(this.Subject.BlockVolumes)); }
		}
		/// <summary>
		/// A master blocking is its own visibility master, so Default settles against itself.
		/// </summary>
		OblaLio.Api.V23.IHasLayer OblaLio.Api.V23.IHasVisibility.Master { get { return this; } }
		/// <summary>Returns a value to indicate the visibility status of the object for a given context.  Can have value Yes / No / Default.  Default means a value will be inherited from the master</summary>
		/// <param name="context">The context object to evaluate.</param>
		public System.Nullable<bool> GetVisibility(OblaLio.Api.V23.IAppearanceContext context)
		{
			// A null result means Default, so the value is inherited and not set on this object.
			return RemoteObject.Result<System.Nullable<bool>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => OblaLio.Api.V23.VisibilityHelper.GetVisible(Subject, context));
		}
		/// <summary>Specifies the visibility status for the current object under the input context.  Visibility status can have a value of Yes / No / Default.  Default means visibility will be inherited from the master</summary>
		/// <param name="context">The context of the object.</param>
		/// <param name="visible">The new state of visibility for the object under the given context.  Valid values are true = Yes / false = No / NULL = Default</param>
		public void SetVisibility(OblaLio.Api.V23.IAppearanceContext context, System.Nullable<bool> visible)
		{
			// Runs with write access; passing null resets the state to Default.
			RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => OblaLio.Api.V23.VisibilityHelper.SetVisible(Subject, context, visible));
		}
		/// <summary>Retrieves if the current object is visible</summary>
		/// <param name="context">The context of the object.</param>
		/// <returns>True if the current object is visible in the context object, False otherwise</returns>
		public bool IsVisible(OblaLio.Api.V23.IAppearanceContext context)
		{
			return RemoteObject.Result<bool>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => OblaLio.Api.V23.VisibilityHelper.IsVisible(Subject, context));
		}
		/// <summary>The layer that this object belongs to.</summary>
		public OblaLio.Api.V23.Layer Layer
		{
			// Layer reads and writes go through LayerHelper under read and write access, on any
			// thread.
			get { return RemoteObject.Result<OblaLio.Api.V23.Layer>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => OblaLio.Api.V23.LayerHelper.GetLayer(Subject)); }
			// The setter takes write access; the value is captured by the lambda and passed to
			// LayerHelper unchanged.
			set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => OblaLio.Api.V23.LayerHelper.SetLayer(Subject, value)); }
		}
		/// <summary>Represents the default visibility value; always null for a blocking.</summary>
		public System.Nullable<bool> DefaultVisibility { get { return null; } }
		/// <summary>
		/// Registers this creator for master IBlocking subjects; occurrences use BlockingGeneral's.
		/// </summary>
		[Extension(typeof(OblaLio.IBlocking))]
		internal class Creator : OblaLio.Api.V23.WrapperCreator<OblaLio.IEvaluation, OblaLio.Api.V23.IDocObject>
		{
			public override OblaLio.Api.V23.IDocObject CreateWrapper(OblaLio.IEvaluation subject)
			{
				return new Blocking((OblaLio.IBlocking)subject);
			}
		}
	}
}
