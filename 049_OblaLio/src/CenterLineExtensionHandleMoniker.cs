/*
 * Names a center-line extension handle by the moniker of its center line plus an offset type, so
 * the handle can be rebuilt in a context rather than stored. Resolve and ResolveSurvivors resolve
 * the center-line moniker and wrap each center line found in a new CenterLineExtensionHandle with
 * the stored offset type. Equals, GetHashCode and ResolvesTo all rest on that same pair of values.
 * The inter-document properties hand their questions to the center-line moniker.
 */
using OblaLio.Collections;

namespace OblaLio
{
	/// <summary>
	/// This moniker is specifically for use by the CenterLineExtensionHandle object.
	/// </summary>
	[System.Serializable]
	public class CenterLineExtensionHandleMoniker<TEvaluation> : Moniker<TEvaluation> where TEvaluation : class, IEvaluation
	{
		/// <summary>
		/// Names the parent center line; together with offsetType it makes up this moniker's whole
		/// identity.
		/// </summary>
		private IMoniker<ICenterLine> centerLineMoniker;
		private CenterLineOffsetType offsetType;

		public CenterLineExtensionHandleMoniker(IMoniker<ICenterLine> centerLineMoniker, CenterLineOffsetType offsetType)
		{
			this.centerLineMoniker = centerLineMoniker;
			this.offsetType = offsetType;
		}

		protected CenterLineExtensionHandleMoniker()
		{
		}

		public override bool Equals(object obj)
		{
			CenterLineExtensionHandleMoniker<TEvaluation> other = obj as CenterLineExtensionHandleMoniker<TEvaluation>;
			if (other == null)
				return false;
			return centerLineMoniker.Equals(other.centerLineMoniker)
				&& offsetType == other.offsetType;
		}

		public override int GetHashCode()
		{
			// XOR of both parts' hashes, so monikers that are Equal, with equal center-line
			// monikers and the same offset type, get the same hash.
			return centerLineMoniker.GetHashCode() ^ offsetType.GetHashCode();
		}

		public override IEvaluation Resolve(IEvalContext context)
		{
			ICenterLine centerLine = centerLineMoniker.Resolve(context);
			if (centerLine == null)
				return null;
			// Each call builds a new handle object, so two resolutions of the same moniker give
			// distinct instances.
			return new CenterLineExtensionHandle(centerLine, offsetType);
		}

		public override System.Collections.Generic.ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
		{
			// Every surviving center line becomes its own handle, all carrying this moniker's
			// offset type.
			return CollectionHelper.ConvertAll<ICenterLine, IEvaluation>(centerLineMoniker.ResolveSurvivors(context),
				delegate(ICenterLine centerLine)
				{
					return new CenterLineExtensionHandle(centerLine, offsetType);
				});
		}

		public override bool ResolvesTo(IEvaluation eval)
		{
			ICenterLineExtensionHandle handle = eval as ICenterLineExtensionHandle;
			if (handle == null)
				return false;
			// This compares monikers by value, so an equal but separate moniker instance also
			// matches, and the offset type as Equals does.
			return centerLineMoniker.Equals(handle.Parent.Moniker) && handle.OffsetType == offsetType;
		}

		public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
		{
			return centerLineMoniker.IsResolvable(doc, def);
		}

		protected override bool HasInterDocRelationshipCore
		{
			get
			{
				return centerLineMoniker != null && centerLineMoniker.HasInterDocRelationship;
			}
		}

		public override InterDocRelationship InterDocRelationship
		{
			get
			{
				return centerLineMoniker.InterDocRelationship;
			}
		}

		public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
		{
			// Only the type parameter changes; the center-line moniker and offset type carry over,
			// so the new moniker names the same handle.
			return new CenterLineExtensionHandleMoniker<TOtherEvaluation>(centerLineMoniker, offsetType);
		}
	}
}
