/*
 * Provides two derived geometries of a typed geometry. FreeGeometry holds a fixed geometry
 * instance; GeometryOfGeometric refers to a geometric through a moniker and extracts its TGeometry
 * on each evaluation. Freezing a GeometryOfGeometric resolves it now and wraps the result in a
 * FreeGeometry, which has no determinants and copies itself shallowly for freeze, reverse and
 * remap. Remapping a GeometryOfGeometric either resolves in the old context and re-targets the
 * remapped geometric in the new context, or remaps the moniker directly; either way only the
 * moniker changes in the copy. Explicit interface members forward to the typed public methods.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using System;
using Serialization = OblaLio.Xml.Serialization;
using Seri = System.Xml.Serialization;
using Seri2 = System.Runtime.Serialization;

namespace OblaLio
{
    /// <summary>
    /// Its value does not depend on any evaluation context: the context and paper-space flag passed
    /// to its methods are ignored.
    /// </summary>
    [Serializable]
    public class FreeGeometry<TGeometry> : DerivedGeometryBase, IDerivedGeometry<TGeometry>, ICopyRemappable<IDerivedObject>, ICopyFreezeable<IDerivedObject>, ICopyReversible<IDerivedObject> where TGeometry : class, IGeometry
    {
        /// <summary>
        /// MemberwiseClone is shallow, so every copy made by freeze, reverse or remap shares this
        /// same geometry instance.
        /// </summary>
        private readonly TGeometry geometry;

        /// <summary>
        /// Reversal returns a shallow clone, so the held geometry and its orientation stay
        /// unchanged.
        /// </summary>
        public IDerivedGeometry GetReversedCopy()
        {
            return (IDerivedGeometry)this.MemberwiseClone();
        }

        IDerivedObject ICopyReversible<IDerivedObject>.GetReversedCopy()
        {
            return this.GetReversedCopy();
        }

        /// <summary>
        /// The geometry is already fixed, so freezing yields a shallow clone.
        /// </summary>
        public IDerivedGeometry GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            return (IDerivedGeometry)this.MemberwiseClone();
        }

        IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            return this.GetFrozenCopy(context, freezePredicate);
        }

        public FreeGeometry(TGeometry geometry)
        {
            this.geometry = geometry;
        }

        /// <summary>
        /// Leaves geometry null; GetDerivedGeometry then returns null.
        /// </summary>
        protected FreeGeometry()
        {
        }

        #region IDerivedObject

        object IDerivedObject.DerivedObject(IEvalContext context, bool forcePaperSpace)
        {
            return this.GetDerivedGeometry(context, forcePaperSpace);
        }

        public ICollection<IEvaluation> Determinants(IEvalContext context)
        {
            // Nothing is resolved from the document, so there are no determinants, and IsValid and
            // IsDependentOn answer accordingly.
            return EmptyCollection<IEvaluation>.Default;
        }

        public bool IsValid(IDocument doc)
        {
            return true;
        }


        #endregion
        #region IHasDeterminants

        public bool IsDependentOn(IEvaluation eval)
        {
            return false;
        }

        #endregion
        #region IDerivedGeometry

        IGeometry IDerivedGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            return this.GetDerivedGeometry(context, forcePaperSpace);
        }

        #endregion
        #region DerivedGeometryBase

        protected override bool EqualData(IDerivedGeometry other)
        {
            if (!(other is FreeGeometry<TGeometry> castedOther))
            {
                return false;
            }

            // Compares the held geometries by form through the helper, not by reference; a
            // FreeGeometry with a different TGeometry argument fails the type test and is never
            // equal.
            return GeometryComparisonHelper.EqualForms(this.geometry, castedOther.geometry);
        }
        #endregion

        #region IDerivedGeometry<TGeometry>
        public TGeometry GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            return this.geometry;
        }
        #endregion

        #region ICopyRemappable<IDerivedObject>

        bool ICopyRemappable<IDerivedObject>.TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedObject copy)
        {
            bool retbool = this.TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out IDerivedGeometry outcopy);
            copy = outcopy;
            return retbool;
        }

        bool ICopyRemappable<IDerivedObject>.TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedObject copy)
        {
            bool retbool = this.TryCreateRemappedCopy(remapDelegate, out IDerivedGeometry outcopy);
            copy = outcopy;
            return retbool;
        }

        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedGeometry copy)
        {
            // There is nothing to remap, so the delegate is never called and the copy always
            // succeeds.
            copy = (IDerivedGeometry)this.MemberwiseClone();
            return true;
        }

        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedGeometry copy)
        {
            copy = (IDerivedGeometry)this.MemberwiseClone();
            return true;
        }
        #endregion
    }

    /// <summary>
    /// Holds only a moniker to a geometric; its geometry is looked up in the given context on every
    /// evaluation.
    /// </summary>
    [Serializable]
    public class GeometryOfGeometric<TGeometry> : DerivedGeometryBase, IDerivedGeometry<TGeometry>, ICopyRemappable<IDerivedObject>, ICopyFreezeable<IDerivedObject>, ICopyReversible<IDerivedObject> where TGeometry : class, IGeometry
    {
        /// <summary>
        /// Null only after the parameterless constructor, a null moniker argument or copying a null
        /// other; every member treats a null moniker as invalid, unresolvable or not dependent.
        /// </summary>
        private readonly IMoniker<IGeometric> geometryMoniker;

        public IDerivedGeometry GetReversedCopy()
        {
            return (IDerivedGeometry)this.MemberwiseClone();
        }

        IDerivedObject ICopyReversible<IDerivedObject>.GetReversedCopy()
        {
            return this.GetReversedCopy();
        }

        public IDerivedGeometry GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            // Evaluated with the paper-space flag off, whatever the caller of a later evaluation
            // would pass.
            TGeometry geom = this.GetDerivedGeometry(context, false);
            if (geom is null)
            {
                return null;
            }
            // The free copy holds the geometry as it is now, so later changes to the geometric no
            // longer reach it.
            return new FreeGeometry<TGeometry>(geom);
        }

        IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            return this.GetFrozenCopy(context, freezePredicate);
        }

        /// <summary>
        /// Creates a new <see cref="GeometryOfGeometric"/> for the specified <see cref="IGeometric"/> if the the geometry <typeparamref name="TGeometry"/> can be obtained from it. Otherwise <see langword="null"/> is returned.
        /// </summary>
        /// <param name="geometric"> The <see cref="IGeometric"/> to construct this <see cref="GeometryOfGeometric"/> from. </param>
        /// <returns> A new <see cref="GeometryOfGeometric"/> based on the specified <see cref="IGeometric"/> or <see langword="null"/>. </returns>
        public static GeometryOfGeometric<TGeometry> Create(IGeometric geometric)
        {
            // Null when the geometric is missing or has no geometry of TGeometry at this moment;
            // this is the only place where that is checked before construction.
            if (geometric is null)
            {
                return null;
            }

            if (NominalHelper.GetHasGeometry<TGeometry>(geometric) is null)
            {
                return null;
            }

            return new GeometryOfGeometric<TGeometry>(geometric);
        }

        //Un-createable
        protected GeometryOfGeometric(IGeometric geometric)
        {
            //must not be null
            this.geometryMoniker = geometric.Moniker;
            //we do not have any exact match for the given type TGeometry... only able to check if its null
            //however we are creating the geometryOfGeometric to extract the Geometry not the geometric and if this geometric has no geometries - then this derivedgeometry is doomed
        }

        /// <summary>
        /// The moniker is stored as given and may be null.
        /// </summary>
        protected GeometryOfGeometric(IMoniker<IGeometric> planeMoniker)
        {
            this.geometryMoniker = planeMoniker;
        }

        #region Serialization

        protected GeometryOfGeometric(GeometryOfGeometric<TGeometry> other)
            : base(other)
        {
            // A null other leaves the moniker null.
            if (other != null)
            {
                this.geometryMoniker = other.geometryMoniker;
            }
        }
        /// <summary>
        /// A null geometryMoniker keeps the moniker copied from other, so remapping never replaces
        /// a moniker with null.
        /// </summary>
        protected GeometryOfGeometric(GeometryOfGeometric<TGeometry> other, IMoniker<IGeometric> geometryMoniker)
            : this(other)
        {
            if (geometryMoniker != null)
            {
                this.geometryMoniker = geometryMoniker;
            }
        }

        protected GeometryOfGeometric()
        {
        }

        #endregion

        #region IDerivedObject

        object IDerivedObject.DerivedObject(IEvalContext context, bool forcePaperSpace)
        {
            return this.GetDerivedGeometry(context, forcePaperSpace);
        }

        public ICollection<IEvaluation> Determinants(IEvalContext context)
        {
            // The single determinant is whatever the moniker designates in the context.
            return DerivedGeometryHelper.CreateSingleDeterminantCollection(context, this.geometryMoniker);
        }

        public bool IsValid(IDocument doc)
        {
            if (this.geometryMoniker is null)
            {
                return false;
            }

            // Valid only when the moniker can be resolved in the document.
            return this.geometryMoniker.IsResolvable(doc, null);
        }
        #endregion
        #region IHasDeterminants

        public bool IsDependentOn(IEvaluation eval)
        {
            // Evaluations that are not geometrics can never be the referenced item.
            IGeometric geometric = eval as IGeometric;
            if (geometric is null)
            {
                return false;
            }

            if (this.geometryMoniker is null)
            {
                return false;
            }

            return this.geometryMoniker.ResolvesTo(geometric);
        }

        #endregion

        #region IDerivedGeometry

        IGeometry IDerivedGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            return this.GetDerivedGeometry(context, forcePaperSpace);
        }

        #endregion

        #region DerivedGeometryBase

        protected override bool EqualData(IDerivedGeometry other)
        {
            if (!(other is GeometryOfGeometric<TGeometry> castedOther))
            {
                return false;
            }

            // The static Equals handles nulls, so two instances with null monikers compare equal.
            return Equals(this.geometryMoniker, castedOther.geometryMoniker);
        }
        #endregion

        #region IDerivedGeometry<TGeometry>

        public TGeometry GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            if (this.geometryMoniker is null)
            {
                return null;
            }
            // Resolved anew on each call, so the result follows the current state of the geometric
            // in this context; an unresolvable moniker gives null.
            IGeometric geometric = this.geometryMoniker.Resolve(context);

            if (geometric is null)
            {
                return null;
            }

            return NominalHelper.GetHasGeometry<TGeometry>(geometric).GetGeometry<TGeometry>();
        }
        #endregion

        #region ICopyRemappable<IDerivedObject>

        bool ICopyRemappable<IDerivedObject>.TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedObject copy)
        {
            bool retbool = this.TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out IDerivedGeometry outcopy);
            copy = outcopy;
            return retbool;
        }

        bool ICopyRemappable<IDerivedObject>.TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedObject copy)
        {
            bool retbool = this.TryCreateRemappedCopy(remapDelegate, out IDerivedGeometry outcopy);
            copy = outcopy;
            return retbool;
        }

        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedGeometry copy)
        {
            // The copy stays null on every failure path.
            copy = null;

            if (this.geometryMoniker is null)
            {
                return false;
            }

            // The delegate receives the geometric resolved in the old context, not the moniker.
            IGeometric geometric = this.geometryMoniker.Resolve(myOldContext);
            if (geometric is null)
            {
                return false;
            }
            // A remapped result that is not a geometric makes the copy fail.
            IGeometric mappedGeometric = remapDelegate(geometric) as IGeometric;
            if (mappedGeometric is null)
            {
                return false;
            }

            // The moniker we have is used to resolve for the evaluation context of the moniker. When we copy to a new document, the previous moniker is no longer relevant, and we need to create a new one.
            copy = new GeometryOfGeometric<TGeometry>(this, mappedGeometric.GetTargetMoniker(myNewContext));

            return true;
        }

        /// <summary>
        /// Remaps the moniker itself without resolving it, so a null moniker is still passed to the
        /// delegate.
        /// </summary>
        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedGeometry copy)
        {
            copy = null;
            // Fails unless the delegate returns a moniker typed for geometrics.
            if (!(remapDelegate(this.geometryMoniker) is IMoniker<IGeometric> mappedGeometricMoniker))
            {
                return false;
            }

            // Base data comes from this instance; only the moniker is replaced.
            copy = new GeometryOfGeometric<TGeometry>(this, mappedGeometricMoniker);

            return true;
        }
        #endregion
    }
}
