/*
 * Serves as the abstract base for monikers: each subclass supplies resolution, survivor resolution
 * and the inter-document relationship. The static helpers classify a moniker for a document.
 * TryResolveDefinition sends the work to explicit monikers. GetResolveStatus follows an occurrence
 * moniker to its instance's source document and checks the original moniker there. The protected
 * Base helpers let subclasses resolve through the document's survivor monikers, with the first
 * survivor taken as primary.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using OblaLio.Collections;
using OblaLio.Xml.Serialization;

namespace OblaLio
{
	[Serializable]
	[TypeConverter(typeof(MonikerConverter))]
	public abstract class Moniker : IMoniker
	{
		public abstract IEvaluation Resolve(IEvalContext context);
		public abstract ICollection<IEvaluation> ResolveSurvivors(IEvalContext context);
		public abstract bool IsDirectlyResolvable(IDocument doc, IDefinition def);
		public abstract bool ResolvesTo(IEvaluation eval);
		protected abstract bool HasInterDocRelationshipCore { get; }

		public abstract InterDocRelationship InterDocRelationship { get; }
		public abstract IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>() where TOtherEvaluation : class, IEvaluation;

		/// <summary>
		/// A null moniker gives NotFoundError and a moniker that isn't explicit gives
		/// NonExplicitMonikerError. In both cases def is set to null.
		/// </summary>
		public static ExplicitMonikerResolveStatus TryResolveDefinition(IMoniker moniker, IDocument doc, out IDefinition def)
		{
			if (moniker == null)
			{
				def = null;
				return ExplicitMonikerResolveStatus.NotFoundError;
			}

			IExplicitMoniker eMoniker = moniker as IExplicitMoniker;
			if (eMoniker == null)
			{
				def = null;
				return ExplicitMonikerResolveStatus.NonExplicitMonikerError;
			}

			return eMoniker.TryResolveDefinition(doc, out def);
		}

		/// <summary>
		/// Returns if the moniker can resolve a valid evaluation in the document
		/// </summary>
		public static MonikerResolveStatus GetResolveStatus<T>(IMoniker moniker, IDocument doc) where T : class, IEvaluation
		{
			while (true)
			{
				if (moniker == null)
					return MonikerResolveStatus.NotFound;

				// An occurrence moniker may have an instance moniker that can't be resolved, which means
				// that the evaluation that the moniker should point at isn't in this document.  This should
				// not be treated simply as "not found", because the trace moniker might be found by traversing
				// an IDR moniker.
				IOccurrenceMoniker<T> oMoniker = moniker as IOccurrenceMoniker<T>;
				if (oMoniker != null)
				{
					IMoniker instanceSourceMoniker;
					// The status from resolving the occurrence's instance moniker decides the
					// case: found, not explicit or not loaded, or not found.
					ExplicitMonikerResolveStatus instanceStatus = OccurrenceMonikerHelper.TryGetInstanceSourceMoniker(oMoniker.InstanceMoniker, doc, out instanceSourceMoniker);
					switch (instanceStatus)
					{
						case ExplicitMonikerResolveStatus.NoError:
							{
								InterDocRelationship relat = instanceSourceMoniker.InterDocRelationship;
								if (relat != null && relat.TargetDocument != null)
								{
									IDocument sourceDoc = relat.TargetDocument;
									// An incomplete or stub target gives Unknown here.
									// IsResolvable returns true for any StubDocument, so recursing
									// into a stub would wrongly report Found.
									if (!sourceDoc.IsComplete || sourceDoc is StubDocument)
										return MonikerResolveStatus.Unknown;
									// Check the original moniker in the target document.
									return GetResolveStatus<T>(oMoniker.OriginalMoniker, sourceDoc);
								}
								// With no target document the original moniker is checked in the
								// current document. The recursion handles an original moniker that
								// is itself an occurrence moniker.
								return GetResolveStatus<T>(oMoniker.OriginalMoniker, doc);
							}
						case ExplicitMonikerResolveStatus.NonExplicitMonikerError:
						case ExplicitMonikerResolveStatus.NotLoadedError:
							return MonikerResolveStatus.Unknown;
						case ExplicitMonikerResolveStatus.NotFoundError:
							return MonikerResolveStatus.NotFound;
						// Any other instance status falls through to the plain resolvability check
						// below.
						default:
							break;
					}
				}

				// Null is passed for the definition, so resolvability depends only on the
				// document.
				if (moniker.IsResolvable(doc, null))
					return MonikerResolveStatus.Found;

				// In an incomplete document a moniker that can't be resolved yet may still appear
				// later, so the answer is Unknown rather than NotFound.
				if (!doc.IsComplete)
					return MonikerResolveStatus.Unknown;

				return MonikerResolveStatus.NotFound;
			}
		}

		internal static T GetPrimarySurvivor<T>(IList<T> survivors)
		{
			// A null or empty list gives default(T), which is null for the reference types used
			// here. Otherwise the first entry wins, so [m1, m2] gives m1.
			if (survivors == null || survivors.Count < 1)
				return default(T);

			return survivors[0];
		}

		protected IList<IMoniker> GetSurvivorMonikers(IDocument doc)
		{
			return doc.GetSurvivors(this);
		}

		protected IMoniker GetSurvivorMoniker(IDocument doc)
		{
			return GetPrimarySurvivor(GetSurvivorMonikers(doc));
		}

		/// <summary>
		/// Resolution goes through the primary survivor only, and the result is null when the
		/// document has no survivor.
		/// </summary>
		protected IEvaluation BaseResolve(IEvalContext context)
		{
			IMoniker survivor = GetSurvivorMoniker(context.Document);
			if (survivor == null)
				return null;

			return survivor.Resolve(context);
		}

		protected ICollection<IEvaluation> BaseResolveSurvivors(IEvalContext context)
		{
			IList<IMoniker> survivors = GetSurvivorMonikers(context.Document);
			if (survivors.Count == 0)
				return EmptyCollection<IEvaluation>.Default;

			List<IEvaluation> results = new List<IEvaluation>(survivors.Count);
			foreach (IMoniker survivor in survivors)
			{
				IEvaluation eval = survivor.Resolve(context);
				// Null results are dropped and duplicates are removed: if two survivors both
				// resolve to the same evaluation E, the result holds E once.
				if (eval != null && !results.Contains(eval))
					results.Add(eval);
			}

			return results;
		}

		/// <summary>
		/// The survivors are looked up in the evaluation's own document rather than a caller-given
		/// one.
		/// </summary>
		protected bool BaseResolvesTo(IEvaluation eval)
		{
			IMoniker survivor = GetSurvivorMoniker(eval.Context.Document);
			if (survivor == null)
				return false;
			return survivor.ResolvesTo(eval);
		}

		public bool IsResolvable(IDocument doc, IDefinition def)
		{
			// A stub document counts as resolvable before any direct or survivor check is made.
			if (doc is StubDocument)
				return true;

			if (IsDirectlyResolvable(doc, def))
				return true;

			// Maybe through indirect resolvability?
			return doc.HasSurvivors(this);
		}

		public bool HasInterDocRelationship
		{
			get { return HasInterDocRelationshipCore; }
		}

		public virtual bool SupportsMonikerSurvivors
		{
			get { return false; }
		}

		public virtual bool IsCanonical
		{
			get { return true; }
		}

		public static readonly Flag BriefStringOutput = false;
	}
}
