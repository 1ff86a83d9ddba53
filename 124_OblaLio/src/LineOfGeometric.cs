/*
 * Exposes a line derived from another geometric object, which is held only through a moniker and
 * resolved again against an evaluation context on each request. TryCreate accepts a geometric
 * object only when LineFactory can already extract a line from it, and GetDerivedGeometry later
 * resolves the moniker and repeats that extraction. Freezing either bakes the current line into a
 * standalone FreeCurve or keeps the reference. The remapping methods rebuild the instance around a
 * moniker for the remapped target.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Xml.Serialization;

namespace OblaLio
{
    [Serializable]
    public class LineOfGeometric : DerivedGeometryBase, IDerivedAxisGeometry, IDerivedGeometry, IDerivedObject, IHasDeterminants, ICheckIsValid, ICopyRemappable<IDerivedObject>, IEquatable<IDerivedObject>, ICopyFreezeable<IDerivedObject>, ICopyReversible<IDerivedObject>, ICopyRemappable<IDerivedGeometry>, IEquatable<IDerivedGeometry>, IHasXmlUnknownData, IXmlUnknownDataEventProvider, ICopyFreezeable<IDerivedGeometry>, ICopyReversible<IDerivedGeometry>
	{
		/// <summary>
		/// The sole link to the source object; when it is null, IsValid is false and
		/// GetDerivedGeometry returns null.
		/// </summary>
		private readonly IMoniker<IGeometric> LineMoniker;

		public IDerivedGeometry GetReversedCopy()
		{
			// MemberwiseClone makes a shallow copy, so the clone shares the same moniker instance.
			return (IDerivedGeometry)this.MemberwiseClone();
		}

		IDerivedObject ICopyReversible<IDerivedObject>.GetReversedCopy()
		{
			return GetReversedCopy();
		}

        public IDerivedGeometry GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
		{
			IGeometric geometric = this.LineMoniker.Resolve(context);
            // If the source does not resolve in this context, no copy is produced at all.
            if (geometric == null)
            {
                return null;
            }
            // When the predicate selects the source, the line is evaluated now and wrapped in a
            // FreeCurve, so the copy no longer depends on the source; otherwise the copy keeps
            // following the same moniker.
            if (freezePredicate(geometric))
            {
                ILine line = GetDerivedGeometry(context, false);
                if (line == null)
                {
                    return null;
                }
                return new FreeCurve(TrimmedCurve.Create(line), null);
            }
            return new LineOfGeometric(this.LineMoniker);
        }

		IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
		{
			return GetFrozenCopy(context, freezePredicate);
		}

		/// <summary>
		/// Returns null for a null object or one LineFactory cannot read as a line, so each
		/// instance made here starts from an object that yielded a line when it was created.
		/// </summary>
		public static LineOfGeometric TryCreate(IGeometric geometric)
		{
			if (geometric == null)
			{
				return null;
			}
			if (LineFactory.GetLineFromObject(geometric) == null)
			{
				return null;
			}
			return new LineOfGeometric(geometric);
		}

		protected LineOfGeometric(IGeometric geometric)
		{
			// geometric must be non-null; TryCreate checks this before it calls this constructor.
			this.LineMoniker = geometric.Moniker;
		}

		protected LineOfGeometric(IMoniker<IGeometric> LineMoniker)
		{
			this.LineMoniker = LineMoniker;
		}

		protected LineOfGeometric(LineOfGeometric other) : base(other)
		{
			if (other != null)
			{
				this.LineMoniker = other.LineMoniker;
			}
		}

		/// <summary>
		/// Copies other first and then replaces the moniker only when a non-null one is given, so a
		/// null argument keeps other's moniker.
		/// </summary>
		protected LineOfGeometric(LineOfGeometric other, IMoniker<IGeometric> LineMoniker) : this(other)
		{
			if (LineMoniker != null)
			{
				this.LineMoniker = LineMoniker;
			}
		}

		protected LineOfGeometric()
		{
		}

		object IDerivedObject.DerivedObject(IEvalContext context, bool forcePaperSpace)
		{
			return GetDerivedGeometry(context, forcePaperSpace);
		}

		public ICollection<IEvaluation> Determinants(IEvalContext context)
		{
			return DerivedGeometryHelper.CreateSingleDeterminantCollection(context, this.LineMoniker);
		}

		public bool IsValid(IDocument doc)
		{
			return this.LineMoniker != null && this.LineMoniker.IsResolvable(doc, null);
		}

		public bool IsDependentOn(IEvaluation eval)
		{
			// Only IGeometric evaluations can be the source, so any other evaluation reports false
			// without consulting the moniker.
			IGeometric geometric = eval as IGeometric;
			return geometric != null && this.LineMoniker != null && this.LineMoniker.ResolvesTo(geometric);
		}

        IGeometry IDerivedGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            return GetDerivedGeometry(context, forcePaperSpace);
        }

        protected override bool EqualData(IDerivedGeometry other)
		{
			LineOfGeometric LineOfGeometric = other as LineOfGeometric;
			// Equality rests on the moniker alone; object.Equals treats two null monikers as
			// equal.
			return LineOfGeometric != null && object.Equals(this.LineMoniker, LineOfGeometric.LineMoniker);
		}

		/// <summary>
		/// Resolves again on every call, so the result follows later changes to the source. It
		/// returns null when the moniker is missing or unresolvable, or when LineFactory finds no
		/// line.
		/// </summary>
		public ILine GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
		{
			if (this.LineMoniker == null)
			{
				return null;
			}
			IGeometric geometric = this.LineMoniker.Resolve(context);
			if (geometric == null)
			{
				return null;
			}
			return LineFactory.GetLineFromObject(geometric);
		}

		public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedObject copy)
		{
			IDerivedGeometry derivedGeometry;
			bool result = this.TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out derivedGeometry);
			copy = derivedGeometry;
			return result;
		}

		public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedGeometry copy)
		{
			copy = null;
			if (this.LineMoniker == null)
			{
				return false;
			}
			IEvaluation evaluation;
			IGeometric geometric = this.LineMoniker.Resolve(myOldContext);
			if (geometric == null)
			{
				return false;
			}
			// The delegate maps the source resolved in the old context to its counterpart; a
			// result that is not IGeometric ends the attempt with false and a null copy.
			evaluation = remapDelegate(geometric);
			IGeometric remappedGeometric = evaluation as IGeometric;
			if (remappedGeometric == null)
			{
				return false;
			}
			// The new moniker is taken relative to myNewContext, and the copy constructor carries
			// over the rest of this instance's state.
			copy = new LineOfGeometric(this, remappedGeometric.GetTargetMoniker(myNewContext));
			return true;
		}

		public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedObject copy)
		{
			IDerivedGeometry derivedGeometry;
			bool result = TryCreateRemappedCopy(remapDelegate, out derivedGeometry);
			copy = derivedGeometry;
			return result;
		}

        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedGeometry copy)
		{
			copy = null;
			IMoniker moniker;
			// Works purely on monikers, with no context resolution; if the delegate returns a
			// moniker of the wrong type, the copy fails.
			moniker = remapDelegate(this.LineMoniker);
			IMoniker<IGeometric> TargetMoniker = moniker as IMoniker<IGeometric>;
			if (TargetMoniker == null)
			{
				return false;
			}
			copy = new LineOfGeometric(this, TargetMoniker);
			return true;
		}
    }
}
