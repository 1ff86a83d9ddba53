/*
 * Supplies a plane derived from a datum, held only as a moniker and resolved against an evaluation
 * context whenever the plane, the determinants or the validity are requested. The plane returned
 * is the resolved datum's own Plane. Freezing replaces the datum reference with a FreePlane built
 * from the current plane when the predicate selects the datum. Remapping builds a new instance
 * around a moniker obtained from the mapped datum in the new context, or returned directly by a
 * moniker remapper.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using OblaLio.Collections;

namespace OblaLio.Drawing
{
    [Serializable]
    public class DatumPlaneGeometry : DerivedGeometryBase, IDerivedPlanarGeometry
    {
        /// <summary>
        /// The only state of this type; equality, dependency checks and remapping all work on this
        /// moniker.
        /// </summary>
        private IMoniker<IDatum> datumMoniker;
        public IDerivedGeometry GetReversedCopy()
        {
            return (IDerivedGeometry)MemberwiseClone();
        }

        IDerivedObject ICopyReversible<IDerivedObject>.GetReversedCopy()
        {
            return GetReversedCopy();
        }

        /// <summary>
        /// Returns null when the datum does not resolve. When freezePredicate accepts the datum,
        /// the current plane is captured in a FreePlane that no longer follows the datum. Otherwise
        /// the result is a new instance sharing the same moniker.
        /// </summary>
        public IDerivedGeometry GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            var datum = datumMoniker.Resolve(context);
            if (datum == null)
                return null;

            if (freezePredicate(datum))
            {
                var plane = GetDerivedGeometry(context, false);
                if (plane == null) return null;
                return new FreePlane(plane);
            }

            return new DatumPlaneGeometry(datumMoniker);
        }

        IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            return GetFrozenCopy(context, freezePredicate);
        }

        public DatumPlaneGeometry(IDatum datum)
        {
            Argument.IsNotNull("null datum", datum);
            datumMoniker = datum.Moniker;
        }

        internal DatumPlaneGeometry(IMoniker<IDatum> datumMoniker)
        {
            Argument.IsNotNull("datumMoniker", datumMoniker);
            this.datumMoniker = datumMoniker;
        }

        protected DatumPlaneGeometry()
        {
        }

        /// <summary>
        /// Returns the resolved datum's Plane; a null context gives null, and an unresolved datum
        /// also gives null after writing a trace line.
        /// </summary>
        public OblaLio.Geometry.IPlane GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            if (context == null)
                return null;

            var datum = datumMoniker.Resolve(context);
            if (datum == null)
            {
                Trace.WriteLine("null datum in " + Debug.GetMethodName());
                return null;
            }

            return datum.Plane;
        }

        object IDerivedObject.DerivedObject(IEvalContext context, bool forcePaperSpace)
        {
            return GetDerivedGeometry(context, forcePaperSpace);
        }

        /// <summary>
        /// Returns a one-element list holding the resolved datum, or the shared empty collection
        /// when the datum does not resolve.
        /// </summary>
        public ICollection<IEvaluation> Determinants(IEvalContext context)
        {
            var datum = datumMoniker.Resolve(context);
            return datum == null ? (ICollection<IEvaluation>)EmptyCollection<IEvaluation>.Default : new List<IEvaluation> { datum };
        }

        /// <summary>
        /// The geometry is valid when the datum moniker is resolvable in the given document.
        /// </summary>
        public bool IsValid(IDocument doc)
        {
            return datumMoniker.IsResolvable(doc, null);
        }

        /// <summary>
        /// True only for an IDatum that the moniker resolves to; any other evaluation, including
        /// null, gives false.
        /// </summary>
        public bool IsDependentOn(IEvaluation eval)
        {
            var datum = eval as IDatum;
            if (datum != null && datumMoniker.ResolvesTo(datum))
            {
                return true;
            }
            return false;
        }

        Geometry.IGeometry IDerivedGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            return GetDerivedGeometry(context, forcePaperSpace);
        }

        /// <summary>
        /// Two instances hold equal data when their datum monikers are equal; any other geometry
        /// type never matches.
        /// </summary>
        protected override bool EqualData(IDerivedGeometry other)
        {
            var pO = other as DatumPlaneGeometry;
            if (pO == null)
                return false;

            return datumMoniker.Equals(pO.datumMoniker);
        }

        public bool TryCreateRemappedCopy( IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedObject copy )
        {
            IDerivedGeometry copyOut;
            bool retVal = TryCreateRemappedCopy( myOldContext, myNewContext, remapDelegate, out copyOut );
            copy = copyOut;
            return retVal;
        }

        /// <summary>
        /// Resolves the datum in the old context, maps it through remapDelegate, and asks the
        /// mapped datum for its moniker in the new context. It returns false with copy null when
        /// the moniker is null, the datum does not resolve, the mapped object is not an IDatum, or
        /// no target moniker comes back.
        /// </summary>
        public bool TryCreateRemappedCopy( IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedGeometry copy )
        {
            copy = null;

            if ( this.datumMoniker == null )
                return false;

            IDatum oldDatum = this.datumMoniker.Resolve( myOldContext );
            if ( oldDatum == null )
                return false;

            IDatum newDatum = remapDelegate( oldDatum ) as IDatum;
            if ( newDatum == null )
                return false;

            IMoniker<IDatum> newDatumMoniker = newDatum.GetTargetMoniker( myNewContext );
            if ( newDatumMoniker == null )
                return false;

            copy = new DatumPlaneGeometry( newDatumMoniker );
            return true;
        }

        public bool TryCreateRemappedCopy( RemapMoniker remapDelegate, out IDerivedObject copy )
        {
            IDerivedGeometry copyOut;
            bool retVal = TryCreateRemappedCopy( remapDelegate, out copyOut );
            copy = copyOut;
            return retVal;
        }

        /// <summary>
        /// Maps the moniker itself; a result that is null or not an IMoniker&lt;IDatum&gt; fails
        /// and leaves copy null.
        /// </summary>
        public bool TryCreateRemappedCopy( RemapMoniker remapDelegate, out IDerivedGeometry copy )
        {
            copy = null;

            IMoniker<IDatum> newDatumMoniker = remapDelegate( this.datumMoniker ) as IMoniker<IDatum>;
            if ( newDatumMoniker == null )
                return false;

            copy = new DatumPlaneGeometry( newDatumMoniker );
            return true;
        }
    }
}
