/*
 * Identifies a block volume by the moniker of its blocking and an integer super-block number.
 * Resolving first resolves the blocking, then returns the first volume in it whose SuperBlock
 * equals the stored number. The result is null if either the blocking or the volume is gone.
 * Survivors use the same lookup for each surviving blocking. Equality and hashing combine both
 * fields and retyping keeps them, so monikers for the same volume compare equal within one
 * evaluation type.
 */
using System;
using Base;
using OblaLio;
using OblaLio.Geometry;
using OblaLio.BlockModeler;
using System.Collections.Generic;
using OblaLio.Collections;
using System.Collections;

namespace OblaLio
{
	#region Moniker

	[Serializable]
	public class BlockVolumeMoniker<TEvaluation> : IMoniker<TEvaluation>
							   where TEvaluation : class, IEvaluation
	{
		private readonly IMoniker<IBlocking> blockingMoniker;
		private readonly int superBlock;

		public BlockVolumeMoniker(IMoniker<IBlocking> blockingMoniker, int superBlock)
		{
			this.blockingMoniker = blockingMoniker;
			this.superBlock = superBlock;
		}
		protected BlockVolumeMoniker()
		{
		}

		public override string ToString()
		{
			return String.Format("BlockVolumeMoniker: blockingMoniker {{{0}}}, SuperBlock {{{1}}}", this.blockingMoniker, this.superBlock);
		}

		public override bool Equals(object obj)
		{
			BlockVolumeMoniker<TEvaluation> other = obj as BlockVolumeMoniker<TEvaluation>;
			if (other == null)
				return false;

			// Equal only when the evaluation type matches, the blocking monikers are equal and the
			// super-block numbers are the same.
			return other.blockingMoniker.Equals(this.blockingMoniker) &&
				other.superBlock == this.superBlock;
		}

		public override int GetHashCode()
		{
			// Both parts feed the hash, and Equals compares exactly these two, so equal monikers
			// always hash alike.
			return this.blockingMoniker.GetHashCode() ^
				this.superBlock.GetHashCode();
		}

		public TEvaluation Resolve(IEvalContext context)
		{
			IBlocking blocking = this.blockingMoniker.Resolve(context);
			// A blocking that can't be resolved yields null instead of throwing.
			if (blocking == null)
				return default(TEvaluation);

			return this.GetBlockVolumeForBlocking(blocking);
		}

		private TEvaluation GetBlockVolumeForBlocking(IBlocking blocking)
		{
			// If several volumes carried the same number, the first in enumeration order would
			// win. The as cast yields null when the volume isn't a TEvaluation.
			foreach (IBlockVolume vol in blocking.BlockVolumes)
			{
				if (vol.SuperBlock == this.superBlock)
				{
					return vol as TEvaluation;
				}
			}
			return default(TEvaluation);
		}

		public ICollection<TEvaluation> ResolveSurvivors(IEvalContext context)
		{
			// Each surviving blocking is searched with the same lookup as Resolve.
			return CollectionHelper.ConvertAll(this.blockingMoniker.ResolveSurvivors(context), new Converter<IBlocking, TEvaluation>(this.GetBlockVolumeForBlocking));
		}

		IEvaluation IMoniker.Resolve(IEvalContext context)
		{
			throw new NotImplementedException();
		}

		ICollection<IEvaluation> IMoniker.ResolveSurvivors(IEvalContext context)
		{
			throw new NotImplementedException();
		}

		public bool IsDirectlyResolvable(IDocument doc, IDefinition def)
		{
			throw new NotImplementedException();
		}

		public bool ResolvesTo(IEvaluation eval)
		{
			throw new NotImplementedException();
		}

		public bool HasInterDocRelationship
		{
			get { throw new NotImplementedException(); }
		}

		public InterDocRelationship InterDocRelationship
		{
			get { throw new NotImplementedException(); }
		}

		public bool SupportsMonikerSurvivors
		{
			get { throw new NotImplementedException(); }
		}

		public bool IsResolvable(IDocument doc, IDefinition def)
		{
			// Only the blocking is checked, so a true answer doesn't guarantee the volume still
			// exists when Resolve runs.
			return this.blockingMoniker.IsResolvable(doc, def);
		}

		public IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
			where TOtherEvaluation : class, IEvaluation
		{
			// Keeps both fields, so the result names the same volume under the other evaluation
			// type.
			return new BlockVolumeMoniker<TOtherEvaluation>(this.blockingMoniker, this.superBlock);
		}

		public bool IsCanonical
		{
			get { return true; }
		}
	}

	#endregion
}
