/*
 * Pairs a datum feature with its material condition modifier, free-state flag and translation
 * modifier, keeping only a moniker to the feature as persistent state. The resolved feature and
 * the owning feature control frame are not serialized. The owner is set through
 * FeatureControlFrame, and DatumFeature then resolves the moniker lazily against the owner's
 * context and caches the result until the owner changes.
 */
using System;

namespace OblaLio
{
    [Serializable]
    public class DatumFeatureWithModifier : IDatumFeatureWithModifier
    {
        readonly IMoniker<IDatumFeature> datumFeatureMoniker;
        readonly ExtensibleEnum<MaterialConditionModifier> modifier;
        readonly bool freeState;
        readonly bool translationModifier;

        /// <summary>
        /// Both fields are runtime-only: after deserialization they start null, so the owner has to
        /// be assigned again before DatumFeature can resolve anything.
        /// </summary>
        [NonSerialized]
        IFeatureControlFrame featureControlFrame;
        [NonSerialized]
        IDatumFeature datumFeature;

        public DatumFeatureWithModifier()
        {
            // evel constructors
        }

        public DatumFeatureWithModifier(IDatumFeature datumFeature, MaterialConditionModifier modifier, bool? freeState = null, bool? translationModifier = null)
        {
            Argument.IsNotNull("datumFeature", datumFeature);
            // The moniker is taken from the master of the given feature, so it refers to the
            // master rather than to the occurrence passed in.
            this.datumFeatureMoniker = Occurrence.GetMaster(datumFeature).Moniker;
            this.modifier = modifier;
            // A null freeState counts as false.
            this.freeState = freeState == true;
            // The translation modifier is kept only for features under the ASME standard; for any
            // other standard it is stored as false whatever was passed.
            this.translationModifier = datumFeature.Standard == GDTStandard.ASME ? translationModifier == true : false;
        }

        public DatumFeatureWithModifier(IDatumFeatureWithModifier other)
        {
            Argument.IsNotNull("other", other);
            var thisOther = other as DatumFeatureWithModifier;
            // The copy also takes over the cached feature and the owner, so it yields the same
            // feature without a new lookup.
            this.datumFeature = thisOther.datumFeature;
            this.datumFeatureMoniker = thisOther.datumFeatureMoniker;
            this.modifier = thisOther.modifier;
            this.freeState = thisOther.freeState;
            this.translationModifier = thisOther.translationModifier;
            this.featureControlFrame = thisOther.featureControlFrame; // the owner
        }

        public IDatumFeature DatumFeature
        {
            get
            {
                // Resolution runs only when nothing is cached and an owner is set; with no owner,
                // the cached value or null is returned.
                if (datumFeature == null && featureControlFrame != null)
                {
                    IOccurrence featureControlFrameOccurrence = featureControlFrame as IOccurrence;
                    if (featureControlFrameOccurrence != null)
                    {
                        // For an owner that is an occurrence, the moniker is resolved in its
                        // master's context, and a found feature is then mapped to the equivalent
                        // occurrence on the owner's side.
                        datumFeature = datumFeatureMoniker.Resolve(featureControlFrameOccurrence.Master.Context);
                        if (datumFeature == null)
                        {
                            // When the owner's own context does not resolve the moniker, each part
                            // master from the owner's parent is tried in turn until one yields a
                            // live feature.
                            foreach (IPart part in featureControlFrame.Parent.WalkPartMasters)
                            {
                                datumFeature = datumFeatureMoniker.Resolve(part.Context);
                                if (datumFeature.IsAlive())
                                    break;
                            }
                        }
                        else
                            datumFeature = featureControlFrameOccurrence.GetEquivalentOccurrence(datumFeature);
                    }
                    else
                    {
                        datumFeature = datumFeatureMoniker.Resolve(featureControlFrame.Context);
                        if (datumFeature == null)
                        {
                            foreach (IPart part in featureControlFrame.Parent.WalkPartMasters)
                            {
                                datumFeature = datumFeatureMoniker.Resolve(part.Context);
                                if (datumFeature.IsAlive())
                                    break;
                            }
                        }
                    }
                }

                // A cached feature that is no longer alive is reported as null.
                return datumFeature.IsAlive() ? datumFeature : null;
            }
        }

        public MaterialConditionModifier Modifier
        {
            get { return modifier; }
        }

        public bool FreeState
        {
            get { return freeState; }
        }

        public bool TranslationModifier
        {
            get { return translationModifier; }
        }

        internal IFeatureControlFrame FeatureControlFrame
        {
            get { return featureControlFrame; }
            set
            {
                if (featureControlFrame != value)
                {
                    featureControlFrame = value;
                    // Clearing the cache makes the next DatumFeature read resolve again against
                    // the new owner.
                    datumFeature = null;
                }
            }
        }

        internal IMoniker<IDatumFeature> DatumFeatureMoniker
        {
            get { return datumFeatureMoniker; }
        }
    }
}
