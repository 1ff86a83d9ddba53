/*
 * Keeps a two-way mapping between topology labels and topology references, plus a third index from
 * each label's master moniker label to the labels that share it. Every public change goes through
 * the private Add or RemoveTopoReferenceAndEntityLabel, which keep all three dictionaries in step
 * and append PairAdded or PairRemoved entries to the current delta. ApplyDelta replays those
 * entries with recording turned off, so undoing or redoing a change adds nothing new to the delta.
 * Save and Load write and read the label-to-reference pairs as a binary stream; the other two
 * indexes are rebuilt from those pairs as each one is added.
 */
using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.ElroNia.SupplementalDataReferences;
using OblaLio.CyroTra.ComponentReferences.TopologyLabels;
using OblaLio.Collections;
using System;
using System.Collections.Generic;
using System.IO;

namespace OblaLio.CyroTra.ComponentReferences
{
  public class MelmedexTopologyReferenceDictionary : 
    IMelmedexTopologyReferenceDictionary,
    ICyroTraDeltaProvider
  {
    /// <summary>
    /// Master moniker label to every added label whose GetMasterMonikerLabel returns it. Keys stay
    /// in place after their labels are removed, so a set can become empty.
    /// </summary>
    private readonly Dictionary<MelmedexTopologyLabel, HashSet<MelmedexTopologyLabel>> _dictBasicMonikerToOccMoniker;
    /// <summary>
    /// Each label maps to exactly one reference. A label already present keeps its first reference.
    /// </summary>
    private readonly Dictionary<MelmedexTopologyLabel, MelmedexTopologyReference> _dictEntityLabelsToTopoRef;
    /// <summary>
    /// Each reference maps to a pair: the master label (the first label added for it) and a set
    /// holding the other labels. A reference with no labels left is removed.
    /// </summary>
    private readonly Dictionary<MelmedexTopologyReference, KeyValuePair<MelmedexTopologyLabel, HashSet<MelmedexTopologyLabel>>> _dictTopoRefToEntityLabels;
    /// <summary>
    /// Changes recorded since the last ResetDelta, in the order they happened.
    /// </summary>
    private MelmedexTopologyReferenceDictionary.MelmedexTopologyModelManagerDelta _topoRefDictDelta;
    /// <summary>
    /// Save writes the literal 1 as its version, and Load reads that value without checking it.
    /// </summary>
    private const int CURRENTVERSION = 1;

    public MelmedexTopologyReferenceDictionary()
    {
      MelmedexTopologyLabelEqualityComparer labelComparer = new MelmedexTopologyLabelEqualityComparer();
      this._dictEntityLabelsToTopoRef = new Dictionary<MelmedexTopologyLabel, MelmedexTopologyReference>((IEqualityComparer<MelmedexTopologyLabel>) labelComparer);
      // References are keyed with the comparer from MelmedexModelerReference rather than their own
      // equality, so equivalent reference objects share one entry.
      this._dictTopoRefToEntityLabels = new Dictionary<MelmedexTopologyReference, KeyValuePair<MelmedexTopologyLabel, HashSet<MelmedexTopologyLabel>>>((IEqualityComparer<MelmedexTopologyReference>) new MelmedexModelerReference.MelmedexModelerReferenceComparator());
      this._topoRefDictDelta = new MelmedexTopologyReferenceDictionary.MelmedexTopologyModelManagerDelta();
      this._dictBasicMonikerToOccMoniker = new Dictionary<MelmedexTopologyLabel, HashSet<MelmedexTopologyLabel>>((IEqualityComparer<MelmedexTopologyLabel>) new MelmedexTopologyLabelEqualityComparer());
    }

    /// <summary>
    /// Records a PairRemoved entry for every label before the maps are emptied, so applying the
    /// delta in reverse re-adds each pair.
    /// </summary>
    public void Clear()
    {
      foreach (KeyValuePair<MelmedexTopologyLabel, MelmedexTopologyReference> keyValuePair in this._dictEntityLabelsToTopoRef)
      {
        MelmedexTopologyReferenceDictionary.TopoRefDictDelta topoRefDictDelta = new MelmedexTopologyReferenceDictionary.TopoRefDictDelta();
        topoRefDictDelta.TopoLabel = keyValuePair.Key;
        topoRefDictDelta.TopoRef = keyValuePair.Value;
        topoRefDictDelta.Type = MelmedexTopologyReferenceDictionary.DeltaType.PairRemoved;
        this._topoRefDictDelta.TopoRefDictDeltas.Add(topoRefDictDelta);
      }
      // Only the label and reference maps are emptied here; the master-moniker index is left as it
      // is.
      this._dictEntityLabelsToTopoRef.Clear();
      this._dictTopoRefToEntityLabels.Clear();
    }

    public void Add(
      IMelmedexTopologyLabel entityLabel,
      IMelmedexTopologyReference topologyReference)
    {
      // Only the concrete label and reference types are accepted, and any other type throws. The
      // recorded delta gets an entry only when the label is new.
      if (!(topologyReference is MelmedexTopologyReference melmedexTopologyReference))
        throw new Exception("Not a valid Topology Reference");
      if (!(entityLabel is MelmedexTopologyLabel melmedexEntityLabel))
        throw new Exception("Not a valid Entity Label");
      this.Add(melmedexEntityLabel, melmedexTopologyReference, true);
    }

    public IMelmedexTopologyReference GetTopologyReferenceByEntity(IMelmedexTopologyLabel entityLabel)
    {
      if (!(entityLabel is MelmedexTopologyLabel key))
        throw new Exception("Not a valid Entity Label");
      MelmedexTopologyReference topologyReference;
      // Returns null for a label that has no mapping.
      return !this._dictEntityLabelsToTopoRef.TryGetValue(key, out topologyReference) ? (IMelmedexTopologyReference) null : (IMelmedexTopologyReference) topologyReference;
    }

    /// <summary>
    /// Returns the master label first, followed by the other labels for the reference. An unknown
    /// reference yields an empty list, never null.
    /// </summary>
    public ICollection<IMelmedexTopologyLabel> GetEntitiesByTopologyReference(
      IMelmedexTopologyReference topologyReference)
    {
      if (!(topologyReference is MelmedexTopologyReference key))
        throw new Exception("Not a valid Topology Reference");
      ICollection<IMelmedexTopologyLabel> entitiesByTopologyReference = (ICollection<IMelmedexTopologyLabel>) new List<IMelmedexTopologyLabel>();
      KeyValuePair<MelmedexTopologyLabel, HashSet<MelmedexTopologyLabel>> keyValuePair;
      if (this._dictTopoRefToEntityLabels.TryGetValue(key, out keyValuePair))
      {
        entitiesByTopologyReference.Add((IMelmedexTopologyLabel) keyValuePair.Key);
        CollectionHelper.AddUnique<IMelmedexTopologyLabel>(entitiesByTopologyReference, (IEnumerable<IMelmedexTopologyLabel>) keyValuePair.Value);
      }
      return entitiesByTopologyReference;
    }

    public IMelmedexTopologyLabel GetMasterEntityByTopologyReference(
      IMelmedexTopologyReference topologyReference)
    {
      if (!(topologyReference is MelmedexTopologyReference key))
        throw new Exception("Not a valid Topology Reference");
      KeyValuePair<MelmedexTopologyLabel, HashSet<MelmedexTopologyLabel>> keyValuePair;
      // When the lookup fails, keyValuePair stays default, so its Key is null and null is
      // returned.
      this._dictTopoRefToEntityLabels.TryGetValue(key, out keyValuePair);
      return (IMelmedexTopologyLabel) keyValuePair.Key;
    }

    /// <summary>
    /// Linear scan over every reference, matching its PartId against the part's Id.
    /// </summary>
    public List<IMelmedexTopologyReference> GetTopologyReferencesByPartReference(
      IMelmedexPartReference partReference)
    {
      List<IMelmedexTopologyReference> topologyReferences = new List<IMelmedexTopologyReference>();
      foreach (MelmedexTopologyReference key in this._dictTopoRefToEntityLabels.Keys)
      {
        if (key.PartId == partReference.Id)
          topologyReferences.Add((IMelmedexTopologyReference) key);
      }
      return topologyReferences;
    }

    public void ClearEntityFromNonMatchingPart(
      IMelmedexTopologyLabel entityLabel,
      IMelmedexPartReference partReference)
    {
      if (!(entityLabel is MelmedexTopologyLabel topoLabel))
        throw new Exception("Not a valid Entity Label");
      // Nothing happens when the label has no reference or when its reference already belongs to
      // the given part. Otherwise only this label is detached, and the reference stays if other
      // labels still use it.
      if (!(this.GetTopologyReferenceByEntity(entityLabel) is MelmedexTopologyReference topologyReference) || topologyReference.PartId == partReference.Id)
        return;
      this.RemoveTopoReferenceAndEntityLabel(new List<MelmedexTopologyLabel>()
      {
        topoLabel
      }, topologyReference, true);
    }

    /// <summary>
    /// A reference appears once for each of its labels that reports itself deleted, so a shared
    /// reference can be listed more than once.
    /// </summary>
    public ICollection<IMelmedexTopologyReference> GetDeletedTopologyReferences(
      ICyroTra modelManager)
    {
      List<IMelmedexTopologyReference> deletedTopologyReferences = new List<IMelmedexTopologyReference>();
      foreach (KeyValuePair<MelmedexTopologyLabel, MelmedexTopologyReference> keyValuePair in this._dictEntityLabelsToTopoRef)
      {
        if (keyValuePair.Key.IsEntityDeleted(modelManager))
          deletedTopologyReferences.Add((IMelmedexTopologyReference) keyValuePair.Value);
      }
      return deletedTopologyReferences;
    }

    public ICollection<IMelmedexTopologyLabel> RemoveByTopologyReference(
      IMelmedexTopologyReference topologyReference)
    {
      if (!(topologyReference is MelmedexTopologyReference melmedexTopologyReference))
        throw new Exception("Not a valid Topology Reference");
      // Removes the reference together with all of its labels, and returns those labels as a new
      // list with the master label first.
      return (ICollection<IMelmedexTopologyLabel>) new List<IMelmedexTopologyLabel>((IEnumerable<IMelmedexTopologyLabel>) this.RemoveTopoReference(melmedexTopologyReference, true));
    }

    public void RemoveByEntityLable(IMelmedexTopologyLabel entityLabel)
    {
      if (!(entityLabel is MelmedexTopologyLabel melmedexTopologyLabel))
        throw new Exception("Not a valid Topology Reference");
      MelmedexTopologyReference topologyReference;
      // An unmapped label is a no-op and records no delta.
      if (!this._dictEntityLabelsToTopoRef.TryGetValue(melmedexTopologyLabel, out topologyReference))
        return;
      this.RemoveTopoReferenceAndEntityLabel(new List<MelmedexTopologyLabel>()
      {
        melmedexTopologyLabel
      }, topologyReference, true);
    }

    public void RemoveByPartReference(IMelmedexPartReference partReference)
    {
      List<MelmedexTopologyReference> topologyReferenceList = new List<MelmedexTopologyReference>();
      // Matching references are collected first because removing entries while enumerating Keys
      // would throw InvalidOperationException.
      foreach (MelmedexTopologyReference key in this._dictTopoRefToEntityLabels.Keys)
      {
        if (key.PartId == partReference.Id)
          topologyReferenceList.Add(key);
      }
      foreach (MelmedexTopologyReference topologyReference in topologyReferenceList)
        this.RemoveTopoReference(topologyReference, true);
    }

    /// <summary>
    /// Counts distinct references, not labels.
    /// </summary>
    public uint Count => (uint) this._dictTopoRefToEntityLabels.Count;

    public ICollection<IMelmedexTopologyReference> GetTopologyReferencesFromMasterLabel(
      IMelmedexTopologyLabel masterLabel)
    {
      if (!(masterLabel is MelmedexTopologyLabel key))
        throw new Exception("Not a valid Topology Reference");
      HashSet<MelmedexTopologyLabel> source;
      this._dictBasicMonikerToOccMoniker.TryGetValue(key, out source);
      // Returns null only for a master label never seen. A master label whose labels were all
      // removed still has its (empty) set, and yields an empty list.
      if (source == null)
        return (ICollection<IMelmedexTopologyReference>) null;
      List<IMelmedexTopologyReference> topologyReferencesFromMasterLabel = new List<IMelmedexTopologyReference>();
      foreach (MelmedexTopologyLabel entity in source)
        topologyReferencesFromMasterLabel.Add(this.GetTopologyReferenceByEntity((IMelmedexTopologyLabel) entity));
      return (ICollection<IMelmedexTopologyReference>) topologyReferencesFromMasterLabel;
    }

    /// <summary>
    /// Exposes the live delta object. It keeps collecting entries until ResetDelta swaps in a new
    /// one.
    /// </summary>
    public ICyroTraDelta Delta => (ICyroTraDelta) this._topoRefDictDelta;

    public void ResetDelta()
    {
      // Replaces the delta instead of clearing it, so a delta taken earlier through Delta keeps
      // its entries.
      this._topoRefDictDelta = new MelmedexTopologyReferenceDictionary.MelmedexTopologyModelManagerDelta();
    }

    public void ApplyDelta(ICyroTraDelta delta)
    {
      // Deltas from other providers are ignored.
      if (!(delta is MelmedexTopologyReferenceDictionary.MelmedexTopologyModelManagerDelta modelManagerDelta))
        return;
      // A freshly recorded delta has DoApplyInReverse set, so applying it directly undoes it. For
      // example, after Add(L1,R) and then Add(L2,R), the entries are walked last to first,
      // removing L2 and then L1, and R disappears once both are gone.
      if (modelManagerDelta.DoApplyInReverse)
      {
        foreach (MelmedexTopologyReferenceDictionary.TopoRefDictDelta referenceDictDelta in Walk.InReverse<MelmedexTopologyReferenceDictionary.TopoRefDictDelta>((IList<MelmedexTopologyReferenceDictionary.TopoRefDictDelta>) modelManagerDelta.TopoRefDictDeltas))
        {
          if (referenceDictDelta.Type == MelmedexTopologyReferenceDictionary.DeltaType.PairAdded)
            this.RemoveTopoReferenceAndEntityLabel(new List<MelmedexTopologyLabel>()
            {
              referenceDictDelta.TopoLabel
            }, referenceDictDelta.TopoRef, false);
          else
            this.Add(referenceDictDelta.TopoLabel, referenceDictDelta.TopoRef, false);
        }
      }
      else
      {
        // The forward direction, reached through GetReverseDelta, replays entries in their
        // recorded order to redo the changes.
        foreach (MelmedexTopologyReferenceDictionary.TopoRefDictDelta referenceDictDelta in modelManagerDelta.TopoRefDictDeltas)
        {
          if (referenceDictDelta.Type == MelmedexTopologyReferenceDictionary.DeltaType.PairAdded)
            this.Add(referenceDictDelta.TopoLabel, referenceDictDelta.TopoRef, false);
          else
            this.RemoveTopoReferenceAndEntityLabel(new List<MelmedexTopologyLabel>()
            {
              referenceDictDelta.TopoLabel
            }, referenceDictDelta.TopoRef, false);
        }
      }
    }

    public void Save(BinaryWriter writer)
    {
      // Layout: version int, pair count, then for each pair the label type as an int, the label
      // data and the reference data. A reference shared by several labels is written once per
      // label.
      writer.Write(1);
      writer.Write(this._dictEntityLabelsToTopoRef.Count);
      foreach (KeyValuePair<MelmedexTopologyLabel, MelmedexTopologyReference> keyValuePair in this._dictEntityLabelsToTopoRef)
      {
        writer.Write((int) keyValuePair.Key.TopologyLabelType);
        keyValuePair.Key.Save(writer);
        keyValuePair.Value.Save(writer);
      }
    }

    public void Load(BinaryReader reader, CyroTra modelManager)
    {
      reader.ReadInt32();
      int count = reader.ReadInt32();
      for (int index = 0; index != count; ++index)
      {
        // The label type is read first so that CreateTopologyLabel can build the matching label
        // subclass before its data is loaded.
        MelmedexTopologyLabel topologyLabel = MelmedexTopologyLabel.CreateTopologyLabel((eTopologyLabelType) reader.ReadInt32());
        topologyLabel.Load(modelManager, reader);
        MelmedexTopologyReference topologyReference = new MelmedexTopologyReference();
        // If loading a reference or adding the pair throws, that entry is skipped and reading
        // continues. A failure while loading a label is not caught.
        try
        {
          topologyReference.Load(reader, modelManager);
          // This goes through the public Add, so every loaded pair is also recorded in the current
          // delta. Existing entries are not cleared before loading.
          this.Add((IMelmedexTopologyLabel) topologyLabel, (IMelmedexTopologyReference) topologyReference);
        }
        catch
        {
        }
      }
    }

    private void Add(
      MelmedexTopologyLabel entityLabel,
      MelmedexTopologyReference topologyReference,
      bool createDelta)
    {
      // Only a label not yet present is mapped. A label already mapped keeps its original
      // reference, and that decides whether a delta entry is written.
      bool labelAdded = !this._dictEntityLabelsToTopoRef.ContainsKey(entityLabel);
      if (labelAdded)
        this._dictEntityLabelsToTopoRef.Add(entityLabel, topologyReference);
      KeyValuePair<MelmedexTopologyLabel, HashSet<MelmedexTopologyLabel>> keyValuePair;
      // The first label added for a reference becomes its master. Later labels go into the set,
      // unless a label equals the master, which is not added again.
      if (this._dictTopoRefToEntityLabels.TryGetValue(topologyReference, out keyValuePair))
      {
        if (!keyValuePair.Key.Equals((IMelmedexTopologyLabel) entityLabel))
          keyValuePair.Value.Add(entityLabel);
      }
      else
        this._dictTopoRefToEntityLabels.Add(topologyReference, new KeyValuePair<MelmedexTopologyLabel, HashSet<MelmedexTopologyLabel>>(entityLabel, new HashSet<MelmedexTopologyLabel>()));
      // The master-moniker index is updated on every call, including when the label was already
      // present.
      this.AddToOccDictionary(entityLabel);
      // A repeated Add of the same label records nothing, so undo removes a pair only once.
      if (!createDelta || !labelAdded)
        return;
      MelmedexTopologyReferenceDictionary.TopoRefDictDelta topoRefDictDelta = new MelmedexTopologyReferenceDictionary.TopoRefDictDelta();
      topoRefDictDelta.TopoLabel = entityLabel;
      topoRefDictDelta.TopoRef = topologyReference;
      topoRefDictDelta.Type = MelmedexTopologyReferenceDictionary.DeltaType.PairAdded;
      this._topoRefDictDelta.TopoRefDictDeltas.Add(topoRefDictDelta);
    }

    private ICollection<MelmedexTopologyLabel> RemoveTopoReference(
      MelmedexTopologyReference topologyReference,
      bool createDelta)
    {
      ICollection<MelmedexTopologyLabel> entityLabels = (ICollection<MelmedexTopologyLabel>) new List<MelmedexTopologyLabel>();
      KeyValuePair<MelmedexTopologyLabel, HashSet<MelmedexTopologyLabel>> keyValuePair;
      if (this._dictTopoRefToEntityLabels.TryGetValue(topologyReference, out keyValuePair))
      {
        entityLabels.Add(keyValuePair.Key);
        CollectionHelper.AddUnique<MelmedexTopologyLabel>(entityLabels, (IEnumerable<MelmedexTopologyLabel>) keyValuePair.Value);
      }
      // All of the reference's labels are passed in, so the reference entry is dropped entirely.
      this.RemoveTopoReferenceAndEntityLabel(entityLabels, topologyReference, createDelta);
      return entityLabels;
    }

    /// <summary>
    /// Detaches the given labels and, when given, the reference. If other labels remain on the
    /// reference, the first of them becomes the new master.
    /// </summary>
    public void RemoveTopoReferenceAndEntityLabel(
      ICollection<MelmedexTopologyLabel> entityLabels,
      MelmedexTopologyReference topologyReference,
      bool createDelta)
    {
      if (entityLabels != null)
      {
        foreach (MelmedexTopologyLabel entityLabel in (IEnumerable<MelmedexTopologyLabel>) entityLabels)
          this._dictEntityLabelsToTopoRef.Remove(entityLabel);
      }
      KeyValuePair<MelmedexTopologyLabel, HashSet<MelmedexTopologyLabel>> keyValuePair;
      if (topologyReference != null && this._dictTopoRefToEntityLabels.TryGetValue(topologyReference, out keyValuePair))
      {
        // Flattens the reference entry into one list, master first, so the given labels can be
        // removed from it whichever position they held.
        IList<MelmedexTopologyLabel> melmedexTopologyLabelList = (IList<MelmedexTopologyLabel>) new List<MelmedexTopologyLabel>()
        {
          keyValuePair.Key
        };
        CollectionHelper.AddUnique<MelmedexTopologyLabel>((ICollection<MelmedexTopologyLabel>) melmedexTopologyLabelList, (IEnumerable<MelmedexTopologyLabel>) keyValuePair.Value);
        foreach (MelmedexTopologyLabel entityLabel in (IEnumerable<MelmedexTopologyLabel>) entityLabels)
          melmedexTopologyLabelList.Remove(entityLabel);
        if (CollectionHelper.IsEmpty<MelmedexTopologyLabel>((ICollection<MelmedexTopologyLabel>) melmedexTopologyLabelList))
        {
          this._dictTopoRefToEntityLabels.Remove(topologyReference);
        }
        else
        {
          // The master is chosen again from what remains. For example, R→(A,{B,C}) with A removed
          // leaves [B,C], giving R→(B,{C}). The order of the set's enumeration decides which label
          // is promoted.
          KeyValuePair<MelmedexTopologyLabel, HashSet<MelmedexTopologyLabel>> newEntry = new KeyValuePair<MelmedexTopologyLabel, HashSet<MelmedexTopologyLabel>>(melmedexTopologyLabelList[0], new HashSet<MelmedexTopologyLabel>());
          melmedexTopologyLabelList.RemoveAt(0);
          CollectionHelper.AddRange<MelmedexTopologyLabel>((ICollection<MelmedexTopologyLabel>) newEntry.Value, (IEnumerable<MelmedexTopologyLabel>) melmedexTopologyLabelList);
          this._dictTopoRefToEntityLabels[topologyReference] = newEntry;
        }
      }
      // Each given label is also taken out of its master moniker's set.
      foreach (MelmedexTopologyLabel entityLabel in (IEnumerable<MelmedexTopologyLabel>) entityLabels)
        this.RemoveFromOccDictionary(entityLabel);
      if (!createDelta)
        return;
      // A PairRemoved entry is written for each label passed in, all paired with the same
      // reference. This is how Clear-style undo and ApplyDelta's re-add know what to restore.
      foreach (MelmedexTopologyLabel melmedexTopologyLabel in (IEnumerable<MelmedexTopologyLabel>) entityLabels)
      {
        MelmedexTopologyReferenceDictionary.TopoRefDictDelta topoRefDictDelta = new MelmedexTopologyReferenceDictionary.TopoRefDictDelta();
        topoRefDictDelta.TopoLabel = melmedexTopologyLabel;
        topoRefDictDelta.TopoRef = topologyReference;
        topoRefDictDelta.Type = MelmedexTopologyReferenceDictionary.DeltaType.PairRemoved;
        this._topoRefDictDelta.TopoRefDictDeltas.Add(topoRefDictDelta);
      }
    }

    private void AddToOccDictionary(MelmedexTopologyLabel entityLabel)
    {
      MelmedexTopologyLabel masterMonikerLabel = entityLabel.GetMasterMonikerLabel();
      // Labels with no master moniker are never indexed.
      if (masterMonikerLabel == null)
        return;
      HashSet<MelmedexTopologyLabel> entityLabelSet;
      if (this._dictBasicMonikerToOccMoniker.TryGetValue(masterMonikerLabel, out entityLabelSet))
        entityLabelSet.Add(entityLabel);
      else
        this._dictBasicMonikerToOccMoniker.Add(masterMonikerLabel, new HashSet<MelmedexTopologyLabel>((IEqualityComparer<MelmedexTopologyLabel>) new MelmedexTopologyLabelEqualityComparer())
        {
          entityLabel
        });
    }

    private void RemoveFromOccDictionary(MelmedexTopologyLabel entityLabel)
    {
      MelmedexTopologyLabel masterMonikerLabel = entityLabel.GetMasterMonikerLabel();
      if (masterMonikerLabel == null)
        return;
      // The indexer expects the set to exist, which AddToOccDictionary ensures for any label it
      // indexed when the label was added.
      this._dictBasicMonikerToOccMoniker[masterMonikerLabel].Remove(entityLabel);
    }

    private enum DeltaType
    {
      PairAdded = 0,
      PairRemoved = 1,
    }

    /// <summary>
    /// One recorded change: a label and reference pair that was either added or removed.
    /// </summary>
    private struct TopoRefDictDelta
    {
      public MelmedexTopologyLabel TopoLabel { get; set; }

      public MelmedexTopologyReference TopoRef { get; set; }

      public MelmedexTopologyReferenceDictionary.DeltaType Type { get; set; }
    }

    private class MelmedexTopologyModelManagerDelta : ICyroTraDelta
    {
      public List<MelmedexTopologyReferenceDictionary.TopoRefDictDelta> TopoRefDictDeltas = new List<MelmedexTopologyReferenceDictionary.TopoRefDictDelta>();

      /// <summary>
      /// A recorded delta defaults to reverse application, meaning that applying it undoes the
      /// changes.
      /// </summary>
      public MelmedexTopologyModelManagerDelta() => this.DoApplyInReverse = true;

      public bool DoApplyInReverse { get; private set; }

      /// <summary>
      /// The reverse shares the same entry list rather than copying it, and only flips the
      /// direction, so entries added to one show up in the other.
      /// </summary>
      public ICyroTraDelta GetReverseDelta()
      {
        return (ICyroTraDelta) new MelmedexTopologyReferenceDictionary.MelmedexTopologyModelManagerDelta()
        {
          TopoRefDictDeltas = this.TopoRefDictDeltas,
          DoApplyInReverse = !this.DoApplyInReverse
        };
      }

      public bool IsEmpty()
      {
        // True when no changes have been recorded.
        return CollectionHelper.IsEmpty<MelmedexTopologyReferenceDictionary.TopoRefDictDelta>((ICollection<MelmedexTopologyReferenceDictionary.TopoRefDictDelta>) this.TopoRefDictDeltas);
      }
    }
  }
}
