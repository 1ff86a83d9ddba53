/*
 * Identifies a default material only through the moniker of the document settings that own it, so
 * it holds no state of its own beyond that one reference. Resolving goes through the settings: the
 * settings moniker is resolved in the given context and that object's DefaultMaterial is returned,
 * and survivors are mapped the same way. Inter-document information, equality and hashing are all
 * taken from the held settings moniker, so two instances of the same type over equal settings
 * monikers are interchangeable.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio
{
    public class DefaultMaterialMoniker<TEvaluation> : Moniker<TEvaluation> where TEvaluation : class, IEvaluation
    {
        private IMoniker<IDocumentSettings> documentSettingsMoniker;

        public DefaultMaterialMoniker(IMoniker<IDocumentSettings> documentSettingsMoniker)
        {
            this.documentSettingsMoniker = documentSettingsMoniker;
        }

        public override Boolean IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            return true;
        }

        public override bool ResolvesTo(IEvaluation eval)
        {
            // Resolves in the evaluation's own context; == on the interface type is a reference
            // comparison, so only the very object the settings hand out matches.
            return this.Resolve(eval.Context) == eval;
        }

        sealed protected override Boolean HasInterDocRelationshipCore
        {
            get
            {
                // A null settings moniker counts as having no inter-document relationship.
                return documentSettingsMoniker != null && documentSettingsMoniker.HasInterDocRelationship;
            }
        }

        sealed public override InterDocRelationship InterDocRelationship
        {
            get
            {
                return documentSettingsMoniker.InterDocRelationship;
            }
        }

        public override IEvaluation Resolve(IEvalContext context)
        {
            // Two steps: settings first, then their DefaultMaterial property.
            return documentSettingsMoniker.Resolve(context).DefaultMaterial;
        }

        public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
        {
            ICollection<IDocumentSettings> documentSettings = documentSettingsMoniker.ResolveSurvivors(context);
            // Each surviving settings object yields its own default material, one result per
            // survivor.
            return CollectionHelper.ConvertAll<IDocumentSettings, IEvaluation>(documentSettings, value => value.DefaultMaterial);
        }

        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            // Only the type parameter changes; the same settings moniker is shared, so the result
            // resolves to the same material.
            return new DefaultMaterialMoniker<TOtherEvaluation>(documentSettingsMoniker);
        }

        sealed public override Boolean IsCanonical
        {
            get { return true; }
        }

        public override bool Equals(object obj)
        {
            if (this == obj)
                return true;

            // The as-cast targets this exact closed generic type, so monikers with different type
            // arguments never compare equal, even over the same settings moniker.
            DefaultMaterialMoniker<TEvaluation> other = obj as DefaultMaterialMoniker<TEvaluation>;
            if (other == null)
            {
                return false;
            }

            return Object.Equals(this.documentSettingsMoniker, other.documentSettingsMoniker);
        }

        public override int GetHashCode()
        {
            // Returning 0 for a null settings moniker matches Equals, where Object.Equals treats
            // two nulls as equal.
            if (this.documentSettingsMoniker == null)
                return 0;

            return this.documentSettingsMoniker.GetHashCode();
        }
    }
}
