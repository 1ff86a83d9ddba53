/*
 * Holds up to three ordered datum references (primary, secondary, tertiary) for a feature control
 * frame and ties them to a datum reference frame through a moniker. The constructors either check
 * an existing frame against the given references or copy another system; when a new parent frame
 * is given, the copy gets rebuilt features bound to that parent. The DatumReferenceFrame getter
 * resolves the moniker lazily against the parent's context, caches the result, and falls back to
 * the empty frame when the result is not alive. Setting FeatureControlFrame pushes the parent to
 * every feature and clears the cache, and SetDatumReferenceFrameMoniker finds or creates a frame
 * definition when no moniker is set yet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Serialization;

namespace OblaLio
{
    /// <summary>
    /// The datum system indicates the datum reference frame and the corresponding datum features.
    /// </summary>
    [Serializable]
    public class DatumSystem : IDatumSystem
    {
        /// <summary>
        /// Persisted link to the frame; it stays null when the constructor's match check fails,
        /// until SetDatumReferenceFrameMoniker fills it.
        /// </summary>
        private IMoniker<IDatumReferenceFrameEval> datumReferenceFrameMoniker;
        /// <summary>
        /// Index 0 is primary, 1 secondary and 2 tertiary, so the length is 0 to 3.
        /// </summary>
        private readonly IDatumReference[] datumReferences;
        /// <summary>
        /// Not serialized, so after deserialization the parent must be set again before the getter
        /// can resolve the frame.
        /// </summary>
        [NonSerialized]
        private IFeatureControlFrame featureControlFrame;
        [NonSerialized]
        private IDatumReferenceFrame datumReferenceFrame;

        /// <summary>
        /// Creates a new instance of a DatumSystem
        /// </summary>
        public DatumSystem()
        {
            // An empty array rather than null, so the indexer and the enumerator need no null
            // checks.
            datumReferences = new IDatumReference[0];
        }

        /// <summary>
        /// Creates a new instance of a DatumSystem.
        /// </summary>
        /// <param name="primary">The primary datum feature(s).</param>
        /// <param name="secondary">The secondary datum feature(s).</param>
        /// <param name="tertiary">The tertiary datum feature(s).</param>
        /// <param name="drf">The datum reference frame.</param>
        public DatumSystem(IDatumReference primary = null, IDatumReference secondary = null,
            IDatumReference tertiary = null, IDatumReferenceFrameEval drf = null)
        {
            // Only a contiguous prefix is kept. For example, a primary and a tertiary with a null
            // secondary give a one-element array, and a null primary gives an empty one.
            if (primary != null && secondary != null && tertiary != null) datumReferences = new IDatumReference[] { primary, secondary, tertiary };
            else if (primary != null && secondary != null) datumReferences = new IDatumReference[] { primary, secondary };
            else if (primary != null) datumReferences = new IDatumReference[] { primary };
            else datumReferences = new IDatumReference[0];
            // With no live frame the moniker stays null.
            if (!NominalHelper.IsAlive(drf))
                return;
            // Work on the master so that its feature monikers can be compared with the references'
            // monikers.
            drf = Occurrence.GetMaster(drf);
            // Tiers are built the same way as the references: the primary tier is always added,
            // and a tertiary tier counts only when a secondary tier exists.
            var list = new List<List<IDatumFeature>>();
            list.Add(new List<IDatumFeature>(drf.Primary));
            if (drf.Secondary.Count() > 0)
            {
                list.Add(new List<IDatumFeature>(drf.Secondary));
                if (drf.Tertiary.Count() > 0)
                {
                    list.Add(new List<IDatumFeature>(drf.Tertiary));
                }
            }
            // The frame is adopted only if it matches the references tier by tier and feature by
            // feature, in the same order. Any mismatch returns with the moniker left null; for
            // example, references sized [1, 2] against frame tiers sized [1, 2, 1] fail here on
            // the tier count.
            if (list.Count != datumReferences.Length)
                return;
            for (int i = 0; i < datumReferences.Length; i++)
            {
                if (datumReferences[i].Count() != list[i].Count)
                    return;
                for (int j = 0; j < list[i].Count; j++)
                {
                    if (!(datumReferences[i][j] as DatumFeatureWithModifier).DatumFeatureMoniker.Equals(list[i][j].Moniker))
                        return;
                }
            }
            // Reached only after every feature moniker has matched its counterpart in the frame.
            datumReferenceFrameMoniker = drf.Moniker;
        }

        /// <summary>
        /// Creates a new instance of a DatumSystem.
        /// </summary>
        /// <param name="other">The DatumSystem to clone the object from.</param>
        /// <param name="featureControlFrame">The parent of the cloned DatumSystem.</param>
        public DatumSystem(IDatumSystem other, IFeatureControlFrame featureControlFrame = null)
        {
            Argument.IsNotNull("other", other);
            DatumSystem system = other as DatumSystem;
            // The moniker is shared, while the cached frame starts null, so the getter resolves it
            // afresh against this copy's parent.
            datumReferenceFrameMoniker = system.datumReferenceFrameMoniker;
            datumReferences = new IDatumReference[system.datumReferences.Length];
            // With a new parent, each feature is rebuilt from the source feature's datum feature,
            // modifier, free state and translation modifier and bound to that parent, so the
            // source's features keep their own parent.
            if (featureControlFrame != null)
            {
                for (int i = 0; i < system.datumReferences.Length; i++)
                {
                    var featureReferences = new List<IDatumFeatureWithModifier>();
                    foreach (var featureReference in system.datumReferences[i])
                    {
                        DatumFeatureWithModifier item = new DatumFeatureWithModifier(
                            featureReference.DatumFeature,
                            featureReference.Modifier,
                            featureReference.FreeState,
                            featureReference.TranslationModifier);
                        item.FeatureControlFrame = featureControlFrame;
                        featureReferences.Add(item);
                    }
                    datumReferences[i] = new DatumFeatureReference(featureReferences);
                }
                this.featureControlFrame = featureControlFrame;
            }
            else
            {
                // Without a new parent, the reference objects and the parent itself are shared
                // with the source.
                for (int i = 0; i < system.datumReferences.Length; i++)
                {
                    datumReferences[i] = system.datumReferences[i];
                }
                this.featureControlFrame = system.featureControlFrame;
            }
        }

        /// <summary>
        /// Datum reference frame of the current DatumSystem evaluation.
        /// </summary>
        public IDatumReferenceFrame DatumReferenceFrame
        {
            get
            {
                // Resolution is tried only when nothing usable is cached; a failed resolve keeps
                // whatever value was there before.
                if (datumReferenceFrame == null || datumReferenceFrame is EmptyDatumReferenceFrame)
                {
                    if (datumReferenceFrameMoniker != null && featureControlFrame != null)
                    {
                        IDatumReferenceFrameEval frame = datumReferenceFrameMoniker.Resolve(featureControlFrame.Context);
                        if (frame != null)
                            datumReferenceFrame = frame;
                    }
                }
                // A cached frame that fails the liveness check is replaced by the shared empty
                // frame, and the check at the top then retries resolution on the next call.
                if (!(datumReferenceFrame is EmptyDatumReferenceFrame) && !NominalHelper.IsAlive((datumReferenceFrame as IDatumReferenceFrameEval)))
                    datumReferenceFrame = EmptyDatumReferenceFrame.DatumReferenceFrame;
                return datumReferenceFrame;
            }
        }

        /// <summary>
        /// The primary datums.
        /// </summary>
        public IDatumReference Primary { get { return this[0]; } }

        /// <summary>
        /// The secondary datums.
        /// </summary>
        public IDatumReference Secondary { get { return this[1]; } }

        /// <summary>
        /// The tertiary datums.
        /// </summary>
        public IDatumReference Tertiary { get { return this[2]; } }

        /// <summary>
        /// Gets the datum reference at a specified index.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public IDatumReference this[int index]
        {
            get
            {
                // Out-of-range indexes, such as the tertiary of a two-tier system, return the
                // empty reference instead of throwing, and Primary, Secondary and Tertiary rely on
                // this.
                if (index < 0 || index >= datumReferences.Length)
                    return DatumFeatureReference.Empty;
                return datumReferences[index];
            }
        }

        /// <summary>
        /// Enumerates the datum references.
        /// </summary>
        public IEnumerable<IDatumReference> DatumReferences
        {
            get
            {
                // Yields the references in primary, secondary, tertiary order without handing out
                // the array, so callers cannot replace its slots.
                foreach (var reference in datumReferences)
                {
                    yield return reference;
                }
            }
        }

        internal IFeatureControlFrame FeatureControlFrame
        {
            get
            {
                return featureControlFrame;
            }
            set
            {
                // Assigning the same parent does nothing, so the cached frame survives it.
                if (featureControlFrame != value)
                {
                    featureControlFrame = value;
                    // Update the datum features feature control frame member.
                    foreach (var references in datumReferences)
                    {
                        foreach (var feature in references)
                        {
                            (feature as DatumFeatureWithModifier).FeatureControlFrame = featureControlFrame;
                        }
                    }
                    // Dropping the cache makes the getter resolve the moniker against the new
                    // parent's context.
                    datumReferenceFrame = null;
                }
            }
        }

        internal IMoniker<IDatumReferenceFrameEval> DatumReferenceFrameMoniker
        {
            get
            {
                return datumReferenceFrameMoniker;
            }
        }

        /// <summary>
        /// Acts at most once per system: nothing happens when a moniker already exists or there is
        /// no primary reference.
        /// </summary>
        internal void SetDatumReferenceFrameMoniker(IPartDef parent)
        {
            if (datumReferenceFrameMoniker == null && !Primary.IsEmpty)
            {
                List<IMoniker<IDatumFeature>> primaryMonikers = new List<IMoniker<IDatumFeature>>(),
                    secondaryMonikers = new List<IMoniker<IDatumFeature>>(),
                    tertiaryMonikers = new List<IMoniker<IDatumFeature>>();
                IDatumReferenceFrameDef drf;
                foreach (DatumFeatureWithModifier feature in Primary)
                {
                    primaryMonikers.Add(feature.DatumFeatureMoniker);
                }
                foreach (DatumFeatureWithModifier feature in Secondary)
                {
                    secondaryMonikers.Add(feature.DatumFeatureMoniker);
                }
                foreach (DatumFeatureWithModifier feature in Tertiary)
                {
                    tertiaryMonikers.Add(feature.DatumFeatureMoniker);
                }
                // Check if drf already exist
                if (!DatumReferenceFrameDef.TryFind(parent, primaryMonikers, secondaryMonikers, tertiaryMonikers, out drf))
                {
                    // Only a newly created definition gets a caption; a definition found by
                    // TryFind is reused as it is.
                    drf = new DatumReferenceFrameDef(parent, primaryMonikers, secondaryMonikers, tertiaryMonikers);
                    new CaptionDef(Presentation.GetPresentationDef(parent.Document), drf, " ", CaptionType.Informative);
                }
                // Whether the definition was found or created, the moniker points at its
                // persistent id.
                datumReferenceFrameMoniker = new BasicMoniker<IDatumReferenceFrameEval>(drf.PersistentId);
            }
        }
    }
}
