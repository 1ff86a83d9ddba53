using OblaLio.Collections;
using System;
using System.Collections.Generic;

namespace OblaLio.Api.V23
{
	/// <summary>
	/// Wrapper for a block face occurrence, registered for IBlockFaceOcc; the face's master is a
	/// BlockFace.
	/// </summary>
	internal class BlockFaceGeneral : DocObjectGeneral, IBlockFace, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
	{
		[Extension(typeof(IBlockFaceOcc))]
		internal class Creator : WrapperCreator<IEvaluation, IDocObject>
		{
			public override IDocObject CreateWrapper(IEvaluation subject)
			{
				return new BlockFaceGeneral((IBlockFaceOcc)subject);
			}
		}

		private IBlockFaceOcc Subject
		{
			get
			{
				// Going through Unwrap reports a deleted or invalid subject under the argument
				// name "this".
				return (IBlockFaceOcc)Unwrap("this", this);
			}
		}

		new internal static global::OblaLio.IBlockFace Unwrap(string argName, IBlockFace wrapper)
		{
			return (global::OblaLio.IBlockFace)DocObjectGeneral.Unwrap(argName, wrapper);
		}

		public Moniker<IBlockFace> Moniker
		{
			get
			{
				return Moniker<IBlockFace>.GetMoniker(this.Subject);
			}
		}

		new public BlockFace Master
		{
			get
			{
				// The master of a face occurrence is always the concrete BlockFace.
				return (BlockFace)base.Master;
			}
		}

		new public IBlockFace GetOccurrence(IList<Instance> instancePath)
		{
			return (IBlockFace)((IDocObject)this).GetOccurrence(instancePath);
		}

		new public IBlockFace GetOccurrence(Instance instance)
		{
			return (IBlockFace)((IDocObject)this).GetOccurrence(instance);
		}

		new public IBlockFace GetOccurrence(IDocObject companionOcc)
		{
			return (IBlockFace)((IDocObject)this).GetOccurrence(companionOcc);
		}

		new public IBlocking Parent
		{
			get
			{
				// The parent of a face is the blocking that holds it, cast to IBlocking.
				return (IBlocking)((IDocObject)this).Parent;
			}
		}

		internal BlockFaceGeneral(IBlockFaceOcc subject) : base(subject)
		{
		}
	}
}
