/*
 * Identifies an implicit cross-section info by two monikers: one for a drawing view and one for a
 * cross-section info. Resolving finds both, takes the section the info refers to, and returns
 * whatever entry the view's CrossSectionInfoTable holds for that section. ResolvesTo checks the
 * reverse direction against an ImplicitCrossSectionInfo's Parent and Source. Equality and hashing
 * use only the two monikers.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using OblaLio.Collections;
using OblaLio.Xml.Serialization;

namespace OblaLio.Drawing
{
    [Serializable]
    public class ImplicitCrossSectionInfoMoniker<TEvaluation> : Moniker<TEvaluation> where TEvaluation : class, IEvaluation
    {
        /// <summary>
        /// Leaves both monikers null; such an instance resolves to null, is never directly
        /// resolvable and matches no evaluation.
        /// </summary>
        protected ImplicitCrossSectionInfoMoniker()
        {
        }

        public ImplicitCrossSectionInfoMoniker(IMoniker<IDrawingView> viewMoniker, IMoniker<ICrossSectionInfo> crossSectionInfoMoniker)
        {
            this.viewMoniker = viewMoniker;
            this.crossSectionInfoMoniker = crossSectionInfoMoniker;
        }

        /// <summary>
        /// Returns null at the first missing piece: a null context, an absent moniker, an
        /// unresolved view or info, or an info with no Subject.
        /// </summary>
        public override IEvaluation Resolve(IEvalContext context)
        {
            if (context == null)
                return null;

            // if we are missing a required moniker, don't even try, just return null
            if (viewMoniker == null || crossSectionInfoMoniker == null)
                return null;

            IDrawingView view = viewMoniker.Resolve(context);
            if (view == null)
                return null;

            ICrossSectionInfo report = crossSectionInfoMoniker.Resolve(context);
            if (report == null)
                return null;

            ICrossSection section = report.Subject;
            if (section == null)
                return null;

            // The resolved info only serves to find its section; the object returned comes from
            // the view's table. An entry that is not an IEvaluation yields null.
            if (view.CrossSectionInfoTable.ContainsKey(section))
                return view.CrossSectionInfoTable[section] as IEvaluation;

            return null;
        }

        /// <summary>
        /// The result is at most one object: the resolved one, or an empty collection.
        /// </summary>
        public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
        {
            var result = Resolve(context) as IEvaluation;
            return result != null ? new[] { result } : EmptyCollection<IEvaluation>.Default;
        }

        /// <summary>
        /// Checks that both monikers are present and resolvable in the given document.
        /// </summary>
        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            if (viewMoniker == null)        // we are missing a moniker
                return false;
            if (viewMoniker.IsResolvable(doc, def) == false)        // we are not resolvable in the doc
                return false;

            if (crossSectionInfoMoniker == null)        // we are missing a moniker
                return false;
            if (crossSectionInfoMoniker.IsResolvable(doc, def) == false)        // we are not resolvable in the doc
                return false;

            return true;
        }

        /// <summary>
        /// Only ImplicitCrossSectionInfo instances can match, and both checks must agree: the view
        /// moniker against its Parent and the info moniker against its Source.
        /// </summary>
        public override bool ResolvesTo(IEvaluation eval)
        {
            ImplicitCrossSectionInfo crossSECtionInfo = eval as ImplicitCrossSectionInfo;
            if (crossSECtionInfo == null)
                return false;

            // if we are missing a required moniker, don't even try, just return false
            if (viewMoniker == null || crossSectionInfoMoniker == null)
                return false;

            return viewMoniker.ResolvesTo(crossSECtionInfo.Parent) && crossSectionInfoMoniker.ResolvesTo(crossSECtionInfo.Source);
        }

        /// <summary>
        /// The view moniker decides whenever it is present; the info moniker is consulted only when
        /// the view moniker is null.
        /// </summary>
        protected sealed override bool HasInterDocRelationshipCore
        {
            get
            {
                if (viewMoniker != null)
                    return viewMoniker.HasInterDocRelationship;

                if (crossSectionInfoMoniker != null)
                    return crossSectionInfoMoniker.HasInterDocRelationship;

                return false;
            }
        }

        public sealed override InterDocRelationship InterDocRelationship
        {
            get
            {
                if (viewMoniker != null)
                    return viewMoniker.InterDocRelationship;

                if (crossSectionInfoMoniker != null)
                    return crossSectionInfoMoniker.InterDocRelationship;

                return null;
            }
        }

        /// <summary>
        /// The new moniker shares the same two moniker references under another evaluation type.
        /// </summary>
        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            return new ImplicitCrossSectionInfoMoniker<TOtherEvaluation>(viewMoniker, crossSectionInfoMoniker);
        }


        #region Equals & GetHashCode

        private bool Equals(ImplicitCrossSectionInfoMoniker<TEvaluation> other)
        {
            if (other == null)
                return false;

            if (!object.Equals(viewMoniker, other.viewMoniker))
                return false;

            if (!object.Equals(crossSectionInfoMoniker, other.crossSectionInfoMoniker))
                return false;

            return true;
        }

        /// <summary>
        /// Monikers are compared with object.Equals, so two nulls in the same slot count as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as ImplicitCrossSectionInfoMoniker<TEvaluation>;

            return other != null && Equals(other);
        }

        /// <summary>
        /// XOR of the hashes of the monikers that are present, with a null contributing nothing.
        /// This keeps the hash consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 0;

            if (viewMoniker != null)
                hash ^= viewMoniker.GetHashCode();
            if (crossSectionInfoMoniker != null)
                hash ^= crossSectionInfoMoniker.GetHashCode();

            return hash;
        }

        #endregion


        #region Serialiazed Members

        private IMoniker<IDrawingView> viewMoniker;
        private IMoniker<ICrossSectionInfo> crossSectionInfoMoniker;

        #endregion
    }
}
