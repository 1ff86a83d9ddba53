/*
 * Holds the stored settings of a midsurface body: one body thickness and offset type, per-face
 * thickness overrides, source-face pairs for each midsurface face, a source component, and three
 * creation flags. Each setter calls Backup before it changes state, and several skip the backup
 * when nothing would change, so undo only records real edits. Update keeps the override map valid.
 * For closed bodies it drops all thickness data. For open bodies it moves overrides from deleted
 * faces onto their explicit survivors. Serialization writes the fields under a v1 type tag, and
 * SetObjectData reads them back from that v1 data. A static pass for documents whose release table
 * has no value of 410 or more turns the most common override into the body thickness.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Serialization;

namespace OblaLio
{
	/// <summary>
	/// Extends NominalBodyDef with midsurface data; the evaluation it produces is a
	/// NominalMidsurfaceBody.
	/// </summary>
	[Serializable]
	public class NominalMidsurfaceBodyDef : NominalBodyDef, INominalMidsurfaceBodyDef, INominalBodyDef, IHasLayerDef, IDefinition, ICloneable, IHasMasterColorDef, IHasFillStyleDef, IHasVisibilityDef, IHasMaterialDef, IDesignBodyDef, IHasModificationLock, ISerializable, IHasDefinitionId
	{
		/// <summary>
		/// Starts with zero body thickness, Middle offset, empty maps, no source component, and
		/// only extendSurfaces enabled.
		/// </summary>
		public NominalMidsurfaceBodyDef(IPartDef parent, ISolidBody body) : base(parent, body)
		{
			this.bodyThickness = 0.0;
			this.bodyOffsetType = MidSurfaceOffsetType.Middle;
			this.faceThicknessMap = new Dictionary<IMoniker<INominalFace>, double>();
			this.sourceFacePairs = new Dictionary<IMoniker<INominalFace>, Quadruple<IMoniker<INominalFace>, ObjectId, IMoniker<INominalFace>, ObjectId>>();
			this.sourceComponent = null;
			this.allowNonManifold = false;
			this.extendSurfaces = true;
			this.trimSurfaces = false;
		}

		/// <summary>
		/// Copy constructor shared by Clone (backup false) and CreateBackup (backup true); the two
		/// maps are copied through DictionaryHelper rather than shared by reference assignment.
		/// </summary>
		protected NominalMidsurfaceBodyDef(NominalMidsurfaceBodyDef other, bool backup) : base(other, backup)
		{
			this.bodyThickness = other.bodyThickness;
			this.bodyOffsetType = other.bodyOffsetType;
			DictionaryHelper.CopyDictionaryOnto<IMoniker<INominalFace>, double>(other.faceThicknessMap, ref this.faceThicknessMap);
			DictionaryHelper.CopyDictionaryOnto<IMoniker<INominalFace>, Quadruple<IMoniker<INominalFace>, ObjectId, IMoniker<INominalFace>, ObjectId>>(other.sourceFacePairs, ref this.sourceFacePairs);
			this.sourceComponent = other.sourceComponent;
			this.allowNonManifold = other.allowNonManifold;
			this.extendSurfaces = other.extendSurfaces;
			this.trimSurfaces = other.trimSurfaces;
		}

		/// <summary>
		/// Narrows the base evaluation to the midsurface interface; the cast holds because
		/// CreateEvaluation always builds a NominalMidsurfaceBody.
		/// </summary>
		public INominalMidsurfaceBody GetEvaluation(IEvalContext context)
		{
			return (INominalMidsurfaceBody)base.GetEvaluation(context);
		}

		public void GetCreationInfo(out bool allowNonMani, out bool extend, out bool trim)
		{
			allowNonMani = this.allowNonManifold;
			extend = this.extendSurfaces;
			trim = this.trimSurfaces;
		}

		/// <summary>
		/// Returns before Backup when all three flags already match, so an unchanged call leaves no
		/// undo state.
		/// </summary>
		public void SetCreationInfo(bool allowNonMani, bool extend, bool trim)
		{
			bool unchanged = this.allowNonManifold == allowNonMani && this.extendSurfaces == extend && this.trimSurfaces == trim;
			if (unchanged)
			{
				return;
			}
			base.Backup();
			this.allowNonManifold = allowNonMani;
			this.extendSurfaces = extend;
			this.trimSurfaces = trim;
		}

		public sealed override IEvaluation CreateEvaluation(IEvalContext context)
		{
			return new NominalMidsurfaceBody(context, this);
		}

		public sealed override IDefinition Clone()
		{
			return new NominalMidsurfaceBodyDef(this, false);
		}

		protected internal override Definition CreateBackup()
		{
			return new NominalMidsurfaceBodyDef(this, true);
		}

		/// <summary>
		/// Uses the default worker without a post-update step; UpdateWorkerKey returns the matching
		/// static key set in the static constructor.
		/// </summary>
		public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
		{
			return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
		}

		public override DefinitionUpdateWorkerKey UpdateWorkerKey
		{
			get
			{
				return NominalMidsurfaceBodyDef.definitionUpdateWorkerKey;
			}
		}

		/// <summary>
		/// Returns false without touching midsurface data if the base update fails; otherwise it
		/// always returns true, whether or not the map was rewritten.
		/// </summary>
		public override bool Update()
		{
			bool baseFailed = !base.Update();
			bool result;
			if (baseFailed)
			{
				result = false;
			}
			else
			{
				IDocument document = base.Document;
				Dictionary<IMoniker<INominalFace>, double> remappedThicknessMap = new Dictionary<IMoniker<INominalFace>, double>();
				bool changed = false;
				// A null Body is treated as open, so its overrides go through the remapping loop
				// below.
				bool isClosedBody = base.Body != null && base.Body.IsClosedBody;
				if (isClosedBody)
				{
					// A closed body must carry no midsurface thickness, so any body thickness
					// above LengthAccuracy or any override counts as a change to clear;
					// remappedThicknessMap stays empty here.
					changed = (this.bodyThickness > Accuracy.LengthAccuracy || !CollectionHelper.IsEmpty<KeyValuePair<IMoniker<INominalFace>, double>>(this.faceThicknessMap));
				}
				else
				{
					// Entries whose face definition still exists are copied unchanged; each
					// missing face hands its value to every survivor that still has a definition,
					// so one override can become several.
					foreach (KeyValuePair<IMoniker<INominalFace>, double> keyValuePair in this.faceThicknessMap)
					{
						IMoniker<INominalFace> key = keyValuePair.Key;
						// The key is assumed to be a BasicMoniker; its Id is resolved to the
						// face's ObjectId in this document.
						ObjectId objectId = document.GetObjectId(((BasicMoniker)(key as BasicMoniker<INominalFace>)).Id);
						bool faceExists = document.GetDefinition(objectId) != null;
						if (faceExists)
						{
							remappedThicknessMap[key] = keyValuePair.Value;
						}
						else
						{
							foreach (ObjectId survivorId in document.GetExplicitSurvivorsOnly(objectId))
							{
								IDefinition definition = document.GetDefinition(survivorId);
								bool hasDefinition = definition != null;
								if (hasDefinition)
								{
									remappedThicknessMap[new BasicMoniker<INominalFace>(definition)] = keyValuePair.Value;
								}
							}
							// Set even when no survivor was found, so a deleted face with no
							// successor still causes its override to be dropped.
							changed = true;
						}
					}
				}
				// The backup is taken only when something changed, so an Update with no effect
				// does not record an undo state. bodyThickness is reset to zero when the map
				// is replaced, but only for closed bodies.
				bool needsBackup = changed;
				if (needsBackup)
				{
					base.Backup();
					this.faceThicknessMap = remappedThicknessMap;
					if (isClosedBody)
					{
						this.bodyThickness = 0.0;
					}
				}
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Deserialization path; fields are filled later by SetObjectData from the v1 data.
		/// </summary>
		protected internal NominalMidsurfaceBodyDef(IDeserializationProxy proxy) : base(proxy)
		{
		}

		/// <summary>
		/// Dictionaries are flattened to key/value arrays for storage; sourceComponent is not among
		/// the written values.
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("bodyThickness", this.bodyThickness);
			info.AddValue("bodyOffsetType", this.bodyOffsetType);
			info.AddValue("faceThicknessMap", ArrayHelper.Create<KeyValuePair<IMoniker<INominalFace>, double>>(this.faceThicknessMap));
			info.AddValue("sourceFacePairs", ArrayHelper.Create<KeyValuePair<IMoniker<INominalFace>, Quadruple<IMoniker<INominalFace>, ObjectId, IMoniker<INominalFace>, ObjectId>>>(this.sourceFacePairs));
			info.AddValue("allowNonManifold", this.allowNonManifold);
			info.AddValue("extendSurfaces", this.extendSurfaces);
			info.AddValue("trimSurfaces", this.trimSurfaces);
			// Tags the stream with the v1 type, so reading goes through
			// NominalMidsurfaceBodyDef_v1 and then SetObjectData.
			DeserializationProxy.SetType(info, typeof(NominalMidsurfaceBodyDef_v1));
		}

		internal void SetObjectData(NominalMidsurfaceBodyDef_v1 data)
		{
			this.bodyThickness = data.bodyThickness;
			this.bodyOffsetType = data.bodyOffsetType;
			DictionaryHelper.CopyDictionaryOnto<IMoniker<INominalFace>, double>(data.faceThicknessMap, ref this.faceThicknessMap);
			DictionaryHelper.CopyDictionaryOnto<IMoniker<INominalFace>, Quadruple<IMoniker<INominalFace>, ObjectId, IMoniker<INominalFace>, ObjectId>>(data.sourceFacePairs, ref this.sourceFacePairs);
			this.allowNonManifold = data.allowNonManifold;
			this.extendSurfaces = data.extendSurfaces;
			this.trimSurfaces = data.trimSurfaces;
		}

		/// <summary>
		/// Turns per-face overrides into a body thickness. It runs only when body thickness is
		/// zero, the map is not empty, and the map has one entry per child face definition.
		/// </summary>
		internal void SetBodyThickness()
		{
			bool nothingToDo = !Accuracy.LengthIsZero(this.bodyThickness) || CollectionHelper.IsEmpty<KeyValuePair<IMoniker<INominalFace>, double>>(this.faceThicknessMap);
			if (!nothingToDo)
			{
				bool notAllFaces = base.GetChildren<INominalFaceDef>().Count != this.faceThicknessMap.Count;
				if (!notAllFaces)
				{
					// Sorted values put equal thicknesses next to each other. Neighbours within
					// fit tolerance join one run, so a run can drift across several small steps.
					List<double> list = new List<double>(this.faceThicknessMap.Values);
					list.Sort();
					int bestCount = 0;
					Interval bestRange = Interval.Empty;
					int runCount = 1;
					int count = list.Count;
					// Example: values 2, 2, 3 give a first run {2, 2} of count 2, then a run {3}
					// of count 1. The first run wins and body thickness becomes 2, leaving only
					// the 3 override. On a tie the earlier, smaller run wins because the test is
					// strictly greater.
					Interval runRange = Interval.Include(Interval.Empty, list[0]);
					for (int i = 1; i < count; i++)
					{
						double previous = list[i - 1];
						double current = list[i];
						bool sameThickness = UIAccuracy.BelowFitTolerance(previous - current);
						if (sameThickness)
						{
							runCount++;
							runRange = Interval.Include(runRange, current);
						}
						else
						{
							bool isLonger = runCount > bestCount;
							if (isLonger)
							{
								bestRange = runRange;
								bestCount = runCount;
							}
							runCount = 1;
							runRange = Interval.Include(Interval.Empty, current);
						}
					}
					// The final run is never followed by a differing value, so it is checked here
					// after the loop.
					bool lastIsLonger = runCount > bestCount;
					if (lastIsLonger)
					{
						bestRange = runRange;
						bestCount = runCount;
					}
					// Body thickness is the midpoint of the winning run's range, not any single
					// stored value.
					this.bodyThickness = (bestRange.Start + bestRange.End) / 2.0;
					// Removals go through the modifier while the dictionary itself is being
					// enumerated; every override inside the winning range is dropped, since the
					// body thickness now covers it.
					using (DictionaryModifier<IMoniker<INominalFace>, double> modifier = DictionaryHelper.GetModifier<IMoniker<INominalFace>, double>(this.faceThicknessMap))
					{
						foreach (KeyValuePair<IMoniker<INominalFace>, double> keyValuePair in this.faceThicknessMap)
						{
							bool inRange = keyValuePair.Value >= bestRange.Start && keyValuePair.Value <= bestRange.End;
							if (inRange)
							{
								modifier.Remove(keyValuePair.Key);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Does nothing for a null document or a null version table; the other parameters are not
		/// read here.
		/// </summary>
		public static void TryAssignBodyThicknessFromFaceThickness(IDictionary<Guid, int> highestSavedFromReleaseVersionTableOriginal, IDocument doc, DocumentObsoleteFields obsoleteFields, IDocPackage docPackage, bool isLightweight, BuildVersion.MajorReleaseVersions lastSavedVersion)
		{
			bool noDocument = doc == null;
			if (!noDocument)
			{
				bool noTable = highestSavedFromReleaseVersionTableOriginal == null;
				if (!noTable)
				{
					// Any single table value of 410 or more stops the whole pass; an empty table
					// lets it run.
					bool allOlderReleases = true;
					foreach (KeyValuePair<Guid, int> keyValuePair in highestSavedFromReleaseVersionTableOriginal)
					{
						bool isNewerRelease = keyValuePair.Value >= 410;
						if (isNewerRelease)
						{
							allOlderReleases = false;
							break;
						}
					}
					bool skip = !allOlderReleases;
					if (!skip)
					{
						// Applies SetBodyThickness to every midsurface body definition in the
						// document.
						foreach (NominalMidsurfaceBodyDef nominalMidsurfaceBodyDef in Walk.Filter<NominalMidsurfaceBodyDef>(doc.Definitions))
						{
							nominalMidsurfaceBodyDef.SetBodyThickness();
						}
					}
				}
			}
		}

		static NominalMidsurfaceBodyDef()
		{
			DefinitionUpdateWorkerKey staticKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;
			NominalMidsurfaceBodyDef.definitionUpdateWorkerKey = staticKey;
		}

		public Action RemapContents(DefinitionIdMapping mapping)
		{
			return base.RemapContents(mapping);
		}

		/// <summary>
		/// Used by CreateNewBodyDef; thickness stays zero and bodyOffsetType keeps the enum default
		/// rather than being set to Middle.
		/// </summary>
		protected NominalMidsurfaceBodyDef(IPartDef parent) : base(parent)
		{
			this.faceThicknessMap = new Dictionary<IMoniker<INominalFace>, double>();
			this.sourceFacePairs = new Dictionary<IMoniker<INominalFace>, Quadruple<IMoniker<INominalFace>, ObjectId, IMoniker<INominalFace>, ObjectId>>();
		}

		/// <summary>
		/// Looks up the face's override first, then falls back to a nonzero body thickness. With
		/// neither, it returns false and thickness is whatever TryGetValue left.
		/// </summary>
		public bool TryGetFaceThickness(IMoniker<INominalFace> face, out double thickness)
		{
			bool found = this.faceThicknessMap.TryGetValue(face, out thickness);
			bool result;
			if (found)
			{
				result = true;
			}
			else
			{
				bool hasBodyThickness = !Accuracy.LengthIsZero(this.bodyThickness);
				if (hasBodyThickness)
				{
					thickness = this.bodyThickness;
					result = true;
				}
				else
				{
					result = false;
				}
			}
			return result;
		}

		/// <summary>
		/// Reports only an explicit override, with no fallback to body thickness.
		/// </summary>
		public bool TryGetFaceOverrideThickness(IMoniker<INominalFace> face, out double thickness)
		{
			return this.faceThicknessMap.TryGetValue(face, out thickness);
		}

		/// <summary>
		/// Always takes a backup, even when the map ends up unchanged.
		/// </summary>
		public void SetFaceThickness(IMoniker<INominalFace> face, double thickness)
		{
			base.Backup();
			// A value equal to the body thickness is not stored. For example, with body thickness
			// 2.0, setting 2.0 removes any existing override, so the face falls back to the body
			// value.
			bool differsFromBody = !Accuracy.EqualLengths(this.bodyThickness, thickness);
			if (differsFromBody)
			{
				this.faceThicknessMap[face] = thickness;
			}
			else
			{
				bool hasOverride = this.faceThicknessMap.ContainsKey(face);
				if (hasOverride)
				{
					this.faceThicknessMap.Remove(face);
				}
			}
		}

		public void ClearFaceOverrideThickness()
		{
			base.Backup();
			this.faceThicknessMap.Clear();
		}

		public void CleareSourceFacePairs()
		{
			base.Backup();
			this.sourceFacePairs.Clear();
		}

		/// <summary>
		/// The setter backs up on every assignment, even of the same value, and does not prune
		/// overrides that now equal it.
		/// </summary>
		public double BodyThickness
		{
			get
			{
				return this.bodyThickness;
			}
			set
			{
				base.Backup();
				this.bodyThickness = value;
			}
		}

		/// <summary>
		/// Backs up only when the value actually changes.
		/// </summary>
		public MidSurfaceOffsetType BodyOffsetType
		{
			get
			{
				return this.bodyOffsetType;
			}
			set
			{
				bool changed = this.bodyOffsetType != value;
				if (changed)
				{
					base.Backup();
					this.bodyOffsetType = value;
				}
			}
		}

		/// <summary>
		/// A live, closed body gets a plain NominalBodyDef, because closed bodies carry no
		/// midsurface data; a null, deleted or open body gets a new midsurface definition.
		/// </summary>
		INominalBodyDef INominalBodyDef.CreateNewBodyDef(IPartDef parent)
		{
			bool isClosedBody = base.Body != null && !base.Body.IsDeleted && base.Body.IsClosedBody;
			INominalBodyDef result;
			if (isClosedBody)
			{
				result = new NominalBodyDef(parent);
			}
			else
			{
				result = new NominalMidsurfaceBodyDef(parent);
			}
			return result;
		}

		/// <summary>
		/// Splits the stored quadruple into two (face, ObjectId) pairs; on a miss both outputs are
		/// defaults and the result is false.
		/// </summary>
		public bool TryGetSourceFaces(IMoniker<INominalFace> midsurfaceFace, out Pair<IMoniker<INominalFace>, ObjectId> firstSourceFace, out Pair<IMoniker<INominalFace>, ObjectId> secondSourceFace)
		{
			firstSourceFace = default(Pair<IMoniker<INominalFace>, ObjectId>);
			secondSourceFace = default(Pair<IMoniker<INominalFace>, ObjectId>);
			Quadruple<IMoniker<INominalFace>, ObjectId, IMoniker<INominalFace>, ObjectId> quadruple;
			bool notFound = !this.sourceFacePairs.TryGetValue(midsurfaceFace, out quadruple);
			bool result;
			if (notFound)
			{
				result = false;
			}
			else
			{
				firstSourceFace.First = quadruple.First;
				firstSourceFace.Second = quadruple.Second;
				secondSourceFace.First = quadruple.Third;
				secondSourceFace.Second = quadruple.Fourth;
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Replaces any earlier pair stored for the same midsurface face.
		/// </summary>
		public void SetSourceFaces(IMoniker<INominalFace> face, IMoniker<INominalFace> face1, ObjectId updateState1, IMoniker<INominalFace> face2, ObjectId updateState2)
		{
			base.Backup();
			this.sourceFacePairs[face] = new Quadruple<IMoniker<INominalFace>, ObjectId, IMoniker<INominalFace>, ObjectId>(face1, updateState1, face2, updateState2);
		}

		public IMoniker<IComponent> TryGetSourceComponent()
		{
			return this.sourceComponent;
		}

		public void SetSourceComponent(IMoniker<IComponent> component)
		{
			base.Backup();
			this.sourceComponent = component;
		}

		public void SwapFaceLabels(IDictionary<INominalFace, INominalFace> faceMap)
		{
			// Overrides and source pairs move from each old moniker to the new one before the face
			// labels swap. Moved entries are written after the loop, so two faces may exchange
			// labels within one map.
			base.Backup();
			Dictionary<IMoniker<INominalFace>, double> movedThickness = new Dictionary<IMoniker<INominalFace>, double>();
			Dictionary<IMoniker<INominalFace>, Quadruple<IMoniker<INominalFace>, ObjectId, IMoniker<INominalFace>, ObjectId>> movedSourceFaces = new Dictionary<IMoniker<INominalFace>, Quadruple<IMoniker<INominalFace>, ObjectId, IMoniker<INominalFace>, ObjectId>>();
			foreach (KeyValuePair<INominalFace, INominalFace> keyValuePair in faceMap)
			{
				IMoniker<INominalFace> oldMoniker = keyValuePair.Key.Moniker;
				IMoniker<INominalFace> newMoniker = keyValuePair.Value.Moniker;
				double thickness;
				bool hasThickness = this.faceThicknessMap.TryGetValue(oldMoniker, out thickness);
				if (hasThickness)
				{
					this.faceThicknessMap.Remove(oldMoniker);
					movedThickness[newMoniker] = thickness;
				}
				Quadruple<IMoniker<INominalFace>, ObjectId, IMoniker<INominalFace>, ObjectId> sourceFaces;
				bool hasSourceFaces = this.sourceFacePairs.TryGetValue(oldMoniker, out sourceFaces);
				if (hasSourceFaces)
				{
					this.sourceFacePairs.Remove(oldMoniker);
					movedSourceFaces[newMoniker] = sourceFaces;
				}
				// The labels for this entry swap after its data was lifted off the old moniker;
				// the data is re-added under the new moniker after the loop.
				NominalFaceHelper.SwapFaceLabels(keyValuePair.Key, keyValuePair.Value);
			}
			foreach (KeyValuePair<IMoniker<INominalFace>, double> moved in movedThickness)
			{
				this.faceThicknessMap[moved.Key] = moved.Value;
			}
			foreach (KeyValuePair<IMoniker<INominalFace>, Quadruple<IMoniker<INominalFace>, ObjectId, IMoniker<INominalFace>, ObjectId>> moved in movedSourceFaces)
			{
				this.sourceFacePairs[moved.Key] = moved.Value;
			}
		}

		/// <summary>
		/// Zero means no body thickness; TryGetFaceThickness and SetBodyThickness both test it with
		/// LengthIsZero.
		/// </summary>
		private double bodyThickness;

		private MidSurfaceOffsetType bodyOffsetType;

		/// <summary>
		/// Per-face overrides keyed by face moniker; SetFaceThickness never stores a value equal to
		/// bodyThickness.
		/// </summary>
		private Dictionary<IMoniker<INominalFace>, double> faceThicknessMap;

		/// <summary>
		/// Midsurface face moniker mapped to its two source faces, each with an ObjectId.
		/// </summary>
		private Dictionary<IMoniker<INominalFace>, Quadruple<IMoniker<INominalFace>, ObjectId, IMoniker<INominalFace>, ObjectId>> sourceFacePairs;

		private IMoniker<IComponent> sourceComponent;

		/// <summary>
		/// Creation flags read and written as a group through GetCreationInfo and SetCreationInfo.
		/// </summary>
		private bool allowNonManifold = false;

		private bool extendSurfaces = true;

		private bool trimSurfaces = false;

		/// <summary>
		/// Shared by every instance; assigned once in the static constructor.
		/// </summary>
		private static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey;
	}
}
