/*
 * Locates a part's implicit coordinate system through the part's moniker alone. Resolving it
 * resolves the part and returns the part's WorldOrigin. Equality, hashing, inter-document
 * relationship and resolvability all defer to that part moniker. When the part moniker is null,
 * resolving yields null or an empty survivor collection, and the resolvability and relationship
 * checks report false or null. ConvertToTypedMoniker rebuilds the moniker around the same part
 * moniker for another evaluation type.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace OblaLio
{
    [Serializable]
    [XmlType("ImplicitCoordinateSystemMoniker")]
    [AllowInStoredSelection(false)]
    internal class ImplicitCoordinateSystemMoniker<TEvaluation> : Moniker<TEvaluation>
                                                         where TEvaluation : class, IEvaluation
    {
        /// <summary>
        /// The only identifying state; ImplicitCoordinateSystem.GetMoniker passes its parent part's
        /// moniker here.
        /// </summary>
        readonly IMoniker<IPart> partMoniker;

        public ImplicitCoordinateSystemMoniker(IMoniker<IPart> partMoniker)
        {
            this.partMoniker = partMoniker;
        }
        
        // Must have protected parameterless constructor for serialization.
        protected ImplicitCoordinateSystemMoniker() : base() { }

        #region Object Members
        public override string ToString()
        {
            return String.Format("{0}, partMoniker={1}", base.ToString(), this.partMoniker);
        }
        #endregion

        #region IEquatable<Locator> Members

        public bool Equals(ImplicitCoordinateSystemMoniker<TEvaluation> other)
        {
            if (other == null)
                return false;
            if (ReferenceEquals(this, other))
                return true;
            // The exact type check keeps this moniker from equaling an instance of a derived type
            // that wraps the same part moniker.
            if (GetType() != other.GetType())
                return false;
            // Object.Equals counts two null part monikers as equal, which is why GetHashCode gives
            // them one fixed value.
            return Object.Equals(this.partMoniker, other.partMoniker);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ImplicitCoordinateSystemMoniker<TEvaluation>);
        }

        public override int GetHashCode()
        {
            if (partMoniker is null)
            {
                return 157120;
            }

            return partMoniker.GetHashCode();
        }
        #endregion

        public override IEvaluation Resolve(IEvalContext context)
        {
            if (this.partMoniker is null)
                return null;
            IPart part = this.partMoniker.Resolve(context);
            if (part == null)
                return null;
            // No other data is stored, so every moniker over the same part resolves to whatever
            // that part's WorldOrigin is.
            return part.WorldOrigin;
        }

        public override bool ResolvesTo(IEvaluation eval)
        {
            ICoordinateSystem csys = eval as ICoordinateSystem;
            // Cannot resolve if we have no part or no coordinate system.
            if (csys == null || this.partMoniker == null)
                return false;
            // Matches on the coordinate system's Parent, so any ICoordinateSystem whose parent the
            // part moniker resolves to is accepted, not only WorldOrigin.
            return this.partMoniker.ResolvesTo(csys.Parent);
        }

        public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
        {         
            var value = Resolve(context);
            if(value == null)
                return OblaLio.Collections.EmptyCollection<IEvaluation>.Default;
            // At most one survivor: the single resolved coordinate system.
            return new IEvaluation[1]{value};
        }

        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            if (this.partMoniker == null)
                return false;
            // Defers to the part moniker's general IsResolvable check rather than its direct one.
            return this.partMoniker.IsResolvable(doc, def);
        }

        protected sealed override bool HasInterDocRelationshipCore
        {
            get
            {
                return this.partMoniker != null && this.partMoniker.HasInterDocRelationship;
            }
        }

        public sealed override InterDocRelationship InterDocRelationship
        {
            get
            {
                if (partMoniker == null)
                    return null;
                return partMoniker.InterDocRelationship;
            }
        }
        
        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            return new ImplicitCoordinateSystemMoniker<TOtherEvaluation>(partMoniker);
        }
    }
}
