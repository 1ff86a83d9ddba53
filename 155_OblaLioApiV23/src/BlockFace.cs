using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using OblaLio.Api.V23.Extensibility;
using OblaLio.Scripting;

namespace OblaLio.Api.V23
{
	/// <summary>
	/// A face that is found on a decomposition of a blocking
	/// </summary>
	public class BlockFace : DocObject, IBlockFace
	{
		/// <summary>
		/// Every access goes through Unwrap with the name "this", so a wrapper whose document
		/// object can no longer be reached fails here instead of handing back a stale subject.
		/// </summary>
		private OblaLio.IBlockFace Subject { get { return (OblaLio.IBlockFace)Unwrap("this", this); } }

		/// <summary>
		/// Only the Creator below and the static Wrap path build instances; callers outside the
		/// assembly always receive wrappers, never construct them.
		/// </summary>
		internal BlockFace(OblaLio.IBlockFace subject) : base(subject) { }
		internal static new OblaLio.IBlockFace Unwrap(string argName, BlockFace wrapper)
		{
			// The argument name is passed on so a failure to unwrap can report which parameter was
			// at fault.
			return (OblaLio.IBlockFace)DocObject.Unwrap(argName, (DocObject)wrapper);
		}
		/// <summary>Creates a copy of the communication wrapper still pointing to the original document object</summary>
		public OblaLio.Api.V23.Moniker<OblaLio.Api.V23.BlockFace> Moniker
		{
			get { return OblaLio.Api.V23.Moniker<OblaLio.Api.V23.BlockFace>.GetMoniker(Subject); }
		}
		OblaLio.Api.V23.Moniker<OblaLio.Api.V23.IBlockFace> OblaLio.Api.V23.IBlockFace.Moniker
		{
			get { return OblaLio.Api.V23.Moniker<OblaLio.Api.V23.IBlockFace>.GetMoniker(Subject); }
		}
		/// <summary>
		/// A BlockFace is already the master object, so the interface's Master is the wrapper
		/// itself.
		/// </summary>
		OblaLio.Api.V23.BlockFace OblaLio.Api.V23.IBlockFace.Master { get { return this; } }
		/// <summary>Gets a wrapper instance pointing to the specified occurrence of the current object</summary>
		/// <param name="instancePath">A list of instances that identifies the occurrence to access</param>
		/// <returns>A wrapper instance pointing to the specified occurrence of the current object</returns>
		public OblaLio.Api.V23.IBlockFace GetOccurrence(System.Collections.Generic.IList<OblaLio.Api.V23.Instance> instancePath)
		{
			return (OblaLio.Api.V23.IBlockFace)base.GetOccurrence(instancePath);
		}
		/// <summary>Gets a wrapper instance pointing to the specified occurrence of the current object</summary>
		/// <param name="instance">The single instance that identifies the occurrence to access</param>
		/// <returns>A wrapper instance pointing to the specified occurrence of the current object</returns>
		public OblaLio.Api.V23.IBlockFace GetOccurrence(OblaLio.Api.V23.Instance instance)
		{
			return (OblaLio.Api.V23.IBlockFace)base.GetOccurrence(instance);
		}
		/// <summary>Gets a wrapper instance pointing to the occurrence in the same context as the specified object</summary>
		/// <param name="companionOcc">An object in the context to find the occurrence for</param>
		/// <returns>A wrapper instance pointing to the occurrence of the current object in the same context as the specified object, if there is one; Null otherwise</returns>
		public OblaLio.Api.V23.IBlockFace GetOccurrence(OblaLio.Api.V23.IDocObject companionOcc)
		{
			return (OblaLio.Api.V23.IBlockFace)base.GetOccurrence(companionOcc);
		}
		/// <summary>Returns the parent of the block face, which is the blocking it belongs to</summary>
		public new OblaLio.Api.V23.Blocking Parent
		{
			get { return (OblaLio.Api.V23.Blocking)base.Parent; }
		}
		OblaLio.Api.V23.IBlocking OblaLio.Api.V23.IBlockFace.Parent { get { return this.Parent; } }
		/// <summary>
		/// Registers this creator for IBlockFace subjects; the cast in CreateWrapper relies on the
		/// framework calling it only for that type.
		/// </summary>
		[Extension(typeof(OblaLio.IBlockFace))]
		internal class Creator : OblaLio.Api.V23.WrapperCreator<OblaLio.IEvaluation, OblaLio.Api.V23.IDocObject>
		{
			public override OblaLio.Api.V23.IDocObject CreateWrapper(OblaLio.IEvaluation subject)
			{
				return new BlockFace((OblaLio.IBlockFace)subject);
			}
		}
	}
}
