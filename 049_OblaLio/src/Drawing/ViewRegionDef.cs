/*
 * Defines a drawing view region that holds a cross-section info moniker, a boundary curve and
 * attachment point, an optional source view for detail regions, broken view cuts, broken-out
 * cross-section monikers and the last evaluated point or points. Property setters call Backup()
 * before changing a field, and any change to a referenced moniker is wrapped in
 * DecrementUsages/IncrementUsages so usage counts follow the stored references. Update copies
 * cross-section data from the master outer region reached through the source view chain, and drops
 * broken-out monikers that no longer resolve. GetObjectData writes the resolved cross-section
 * subject under the obsolete "crossSectionMoniker" key. SetObjectData puts that value into
 * DocumentObsoleteFields, and UpgradeToCrossSectionInfo later reads it there to build or retarget
 * CrossSectionInfoDef objects.
 */
namespace OblaLio.Drawing
{
	using System;
	using System.Collections.Generic;
	using System.Xml.Serialization;
	using System.Runtime.Serialization;

	using OblaLio.Collections;
	using OblaLio.Core;
	using OblaLio.Geometry;
	using OblaLio.Modeler;
	using OblaLio.Serialization;

	[Serializable]
	[Lightweight(false)]
	public class ViewRegionDef : ViewElementDef, IViewRegionDef, ISerializable, IDefinitionWithTrackedReferences
	{		
        /// <summary>
        /// Undo entry for LastEvaluatedPoints: it captures the definition's current array when
        /// constructed, and Apply writes that array back. GetRedoAction builds a fresh entry from
        /// the definition's state at that moment, so redo can restore what Apply replaces.
        /// </summary>
        private class UndoLastEvaluatedValidPoints : Definition.BackupDefinition<ViewRegionDef>
        {
            /// <summary>
            /// Holds the same array reference the definition held, not a copy of its elements.
            /// </summary>
            private Point3D?[] points = null;

            public UndoLastEvaluatedValidPoints(IDocument doc, ViewRegionDef def) : base(doc, def)
            {
                this.points = def.lastEvaluatedPoints;
            }

            public override IUndoAction GetRedoAction()
            {
                return new UndoLastEvaluatedValidPoints(this.Document, this.Definition);
            }

            public override void Apply()
            {
                this.Definition.lastEvaluatedPoints = this.points;
            }
        }

		/// <summary>
		/// Undo entry for the single LastEvaluatedPoint. It captures the value at construction and
		/// restores it in Apply, and it derives from the mergeable backup base.
		/// </summary>
		private class UndoLastEvaluatedMatrix : Definition.MergeableBackupDefinition<ViewRegionDef>
		{
			private Point3D? lastEvaluatedPoint = null;

			public UndoLastEvaluatedMatrix(ViewRegionDef def) : base(def)
			{
				this.lastEvaluatedPoint = def.lastEvaluatedPoint;
			}

			public override IUndoAction GetRedoAction()
			{
				return new UndoLastEvaluatedMatrix(this.DefinitionOrOriginalDefinition);
			}

			public override void Apply()
			{
                var def = this.Definition;
                // Apply does nothing when the base yields no definition.
                if (def != null)
				{
					def.lastEvaluatedPoint = this.lastEvaluatedPoint;
				}
			}
		}

		/// <summary>
		/// Broken-out cross sections used by this region. ChangeBrokenOutMonikersArray stores null
		/// instead of an empty array, but SetObjectData assigns the loaded value as it is.
		/// </summary>
		private IMoniker<ICrossSectionInfo>[] brokenOutCrossSectionsMonikers = null;

		/// <summary>
		/// Returns the stored array itself, so writing into it skips Backup and the usage counts.
		/// </summary>
		public IMoniker<ICrossSectionInfo>[] BrokenOutCrossSectionsMonikers
		{
			get
			{
				return this.brokenOutCrossSectionsMonikers;
			}
		}

		/// <summary>
		/// A null moniker is ignored. Copying the current array into a Set lets a duplicate be
		/// detected before anything changes: with [A, B], adding B returns with no backup, and
		/// adding C commits a three-element collection.
		/// </summary>
		public void AddBrokenOutSection(IMoniker<ICrossSectionInfo> xsec)
		{
			if (xsec == null)
			{
				return;
			}

			Set<IMoniker<ICrossSectionInfo>> newData = new Set<IMoniker<ICrossSectionInfo>>();
			if (this.brokenOutCrossSectionsMonikers != null)
			{
				newData.AddRange(this.brokenOutCrossSectionsMonikers);
				if (newData.Contains(xsec))
				{
					return;
				}
			}

			newData.Add(xsec);
			this.ChangeBrokenOutMonikersArray(newData);
		}

		public void ReplaceBrokenOutSections(
			System.Collections.Generic.ICollection<IMoniker<ICrossSectionInfo>> xsec)
		{
			// An empty or null input clears the list instead of storing an empty array.
			if ((xsec == null) || (xsec.Count == 0))
			{
				this.ClearBrokenOutSections();
				return;
			}

			// The Set collapses duplicates in the input before the array is rebuilt.
			Set<IMoniker<ICrossSectionInfo>> newData = new Set<IMoniker<ICrossSectionInfo>>();
			newData.AddRange(xsec);
			this.ChangeBrokenOutMonikersArray(newData);
		}

		/// <summary>
		/// Returns false when the list was already null, because ChangeBrokenOutMonikersArray
		/// treats null to null as no change.
		/// </summary>
		private bool ClearBrokenOutSections()
		{
			return this.ChangeBrokenOutMonikersArray(null);
		}

		public void RemoveBrokenOutSectionRange(
			System.Collections.Generic.ICollection<IMoniker<ICrossSectionInfo>> xsec)
		{
			// Nothing happens when the input is null, when no sections are stored, or when none of
			// the given monikers are stored, so no backup is recorded in these cases.
			if (xsec == null)
			{
				return;
			}

			Set<IMoniker<ICrossSectionInfo>> newData = null;
			if (this.brokenOutCrossSectionsMonikers != null)
			{
				newData = new Set<IMoniker<ICrossSectionInfo>>();
				newData.AddRange(this.brokenOutCrossSectionsMonikers);
				if (!CollectionHelper.ContainsAny<IMoniker<ICrossSectionInfo>>(newData, xsec))
				{
					return;
				}
			}
			else
			{
				return;
			}

			// Removing every stored moniker leaves an empty set, which
			// ChangeBrokenOutMonikersArray turns into null.
			foreach (IMoniker<ICrossSectionInfo> mon in xsec)
			{
				newData.Remove(mon);
			}

			this.ChangeBrokenOutMonikersArray(newData);
		}

		/// <summary>
		/// Single commit point for the broken-out list. It returns false without a backup when the
		/// data is unchanged. Otherwise it backs up, releases the usages of the old references,
		/// stores the new array (or null when empty) and takes usages for the new references.
		/// </summary>
		private bool ChangeBrokenOutMonikersArray(System.Collections.Generic.ICollection<IMoniker<ICrossSectionInfo>> newData)
		{
            // The cast forces a reference comparison between the collection and the stored array,
            // and it also covers the case where both are null.
            if ((object)newData == this.brokenOutCrossSectionsMonikers)
            {
                return false;
            }

            // CollectionHelper.Equals decides content equality. Only when both sides are non-null
            // is it consulted.
            if (newData != null && this.brokenOutCrossSectionsMonikers != null &&
                CollectionHelper.Equals<IMoniker<ICrossSectionInfo>>(newData, this.brokenOutCrossSectionsMonikers))
            {
                return false;
            }

			// Backup must come before the field changes so undo holds the old list.
			this.Backup();
			// DecrementUsages also releases crossSectionInfo and the base references.
			// IncrementUsages below takes them back, so only the broken-out monikers change count
			// in the end.
			this.DecrementUsages();
			if ((newData == null) || (newData.Count < 1))
			{
				this.brokenOutCrossSectionsMonikers = null;
			}
			else
			{
				this.brokenOutCrossSectionsMonikers = CollectionHelper.ToArray<IMoniker<ICrossSectionInfo>>(newData);
			}
			this.IncrementUsages();

			return true;
		}

		/// <summary>
		/// The most recent evaluated points. Changes go through a dedicated undo entry rather than
		/// Backup().
		/// </summary>
		private Point3D?[] lastEvaluatedPoints = null;

		public Point3D?[] LastEvaluatedPoints
		{
			get
            {
				return this.lastEvaluatedPoints;
			}

			set
            {
				// The first assignment, while the field is null, is not recorded for undo. A null
				// value is ignored, so this setter cannot clear the array once it is set.
				if (this.lastEvaluatedPoints == null)
				{
					this.lastEvaluatedPoints = value;
					return;
				}
				else if (value == null)
				{
					return;
				}

                // Equal contents are skipped: assigning a new array with the same points as the
                // stored one adds no undo entry.
                if (this.lastEvaluatedPoints == value ||
                    ArrayHelper.Equals<Point3D?>(this.lastEvaluatedPoints, value))
                {
                    return;
                }

                // The undo entry is created before the assignment so it captures the old array.
                UndoManagerBase.Instance.AddUndoAction(new ViewRegionDef.UndoLastEvaluatedValidPoints(this.Document, this), UndoActionType.Backup);
                this.lastEvaluatedPoints = value;
			}
		}

		private IBrokenViewCut[] brokenViewCuts = null;

		public IBrokenViewCut[] BrokenViewCuts
        {
			get
            {
                return this.brokenViewCuts;
            }
			set
            {
                // Backs up on every set, including when the value is unchanged.
                this.Backup();
                this.brokenViewCuts = value;
            }
        }

		/// <summary>
		/// Upgrade pass that turns the obsolete "crossSectionMoniker" stored for each region into
		/// CrossSectionInfoDef objects. It does nothing when doc or obsoleteFields is null or when
		/// the document is lightweight. Regions with no info or an unresolvable info get a new info
		/// def. Unresolved detail regions whose info points at a different subject are retargeted.
		/// Resolvable detail regions and regions already pointing at the same subject are left
		/// alone.
		/// </summary>
		public new static void UpgradeToCrossSectionInfo(IDictionary<Guid, int> highestSavedFromReleaseVersionTableOriginal, IDocument doc, DocumentObsoleteFields obsoleteFields, IDocPackage docPackage, bool isLightweight, BuildVersion.MajorReleaseVersions lastSavedVersion)
        {
            if (doc == null || obsoleteFields == null)
            {
                return;
            }

            if (isLightweight)
			{
                return;
			}

            LazyList<Pair<IViewRegionDef, BasicMoniker<ICrossSection>>> newRegionCrossSectionInfos = new LazyList<Pair<IViewRegionDef, BasicMoniker<ICrossSection>>>();
            LazyList<Pair<IViewRegionDef, BasicMoniker<ICrossSection>>> newDetailRegionCrossSectionInfos = new LazyList<Pair<IViewRegionDef, BasicMoniker<ICrossSection>>>();

			bool hasAtLeastOneDetachedDetailRegion = false;
			bool hasAtLeastOneRegion = false;
			foreach (IViewRegionDef regionDef in Walk.Filter<IViewRegionDef>(doc.Definitions))
            {
				// This flag is set for any region with a source view moniker, whether or not that
				// view resolves.
				if (regionDef.SourceViewMoniker != null)
				{
					hasAtLeastOneDetachedDetailRegion = true;
				}

                // The flag below is set for any non-null obsolete value, even one that is not a
                // BasicMoniker and is therefore skipped.
                object obsoleteData = obsoleteFields.Get(regionDef, "crossSectionMoniker");
				if (obsoleteData != null)
				{
					hasAtLeastOneRegion = true;
				}
				BasicMoniker<ICrossSection> cxMon = obsoleteData as BasicMoniker<ICrossSection>;
				if (cxMon == null)
                {
                    continue;
                }
                if (regionDef.CrossSectionInfo == null)
                {
                    newRegionCrossSectionInfos.Add(new Pair<IViewRegionDef, BasicMoniker<ICrossSection>>(regionDef, cxMon));
                    continue;
                }
                ICrossSectionInfoDef cxInfoDef;
                // TryGetCrossSectionInfoDef may resolve through the master outer region of a
                // resolvable source view, not the region's own info.
                if (!TryGetCrossSectionInfoDef(doc, regionDef, out cxInfoDef))
                {
                    newRegionCrossSectionInfos.Add(new Pair<IViewRegionDef, BasicMoniker<ICrossSection>>(regionDef, cxMon));
                    continue;
                }
                else if (cxInfoDef.Subject != null && Definition.TryGetDefinition(doc, cxInfoDef.Subject, out ICrossSectionDef cxSubjectDef) && cxMon.Id == doc.GetPersistentId(cxSubjectDef.Id))
                {
                    continue;
                }
                else if (IsValidDetailRegion(doc, regionDef))
                {
                    continue;
                }

                newDetailRegionCrossSectionInfos.Add(new Pair<IViewRegionDef, BasicMoniker<ICrossSection>>(regionDef, cxMon));
            }

            // Each region with no usable info gets a new info def under its parent drawing, with
            // DefaultHatchAlgorithmVersion set to 1. A region with no parent drawing is left
            // unchanged.
            foreach (var pair in newRegionCrossSectionInfos)
            {
                IViewRegionDef regionDef = pair.First;
                BasicMoniker<ICrossSection> cxMon = pair.Second;

                IDrawingDef drawingDef = regionDef.GetParent<IDrawingDef>();
                if (drawingDef != null)
                {
                    ICrossSectionInfoDef cxInfoDef = new CrossSectionInfoDef(drawingDef, cxMon);
                    cxInfoDef.DefaultHatchAlgorithmVersion = 1;
                    regionDef.CrossSectionInfo = new BasicMoniker<ICrossSectionInfo>(cxInfoDef);
                }
            }

            if (newDetailRegionCrossSectionInfos.Count < 1)
            {
                return;
            }

            // map records which regions resolve to each info def, so a shared info def can be
            // detected. targetCrossSectionMap groups the regions still to be retargeted by their
            // obsolete moniker.
            MultiValueDictionary<ICrossSectionInfoDef, IViewRegionDef> map = new MultiValueDictionary<ICrossSectionInfoDef, IViewRegionDef>();
            MultiValueDictionary<BasicMoniker<ICrossSection>, IViewRegionDef> targetCrossSectionMap = new MultiValueDictionary<BasicMoniker<ICrossSection>, IViewRegionDef>();

            foreach (IViewRegionDef regionDef in Walk.Filter<IViewRegionDef>(doc.Definitions))
            {
                ICrossSectionInfoDef cxInfoDef;
                // Resolvable detail regions are excluded, so the counts in map cover only regions
                // using their own info.
                if (IsValidDetailRegion(doc, regionDef))
                {
                    continue;
                }
                else if (!TryGetCrossSectionInfoDef(doc, regionDef, out cxInfoDef))
                {
                    continue;
                }

                map.Add(cxInfoDef, regionDef);
            }

            foreach (var pair in newDetailRegionCrossSectionInfos)
            {
                IViewRegionDef regionDef = pair.First;
                BasicMoniker<ICrossSection> cxMon = pair.Second;

                if (IsValidDetailRegion(doc, regionDef))
                {
                    continue;
                }
                else
                {
                    targetCrossSectionMap.Add(cxMon, regionDef);
                }
            }

            foreach (var kvp in targetCrossSectionMap)
            {
                BasicMoniker<ICrossSection> cxMon = kvp.Key;
                foreach (IViewRegionDef regionDef in kvp.Value)
                {
                    ICrossSectionInfoDef cxInfoDef;
                    if (!TryGetCrossSectionInfoDef(doc, regionDef, out cxInfoDef))
                    {
                        continue;
                    }

                    // With exactly one user, the info def is retargeted in place. With any other
                    // count, such as two regions sharing it, a new info def is built from the old
                    // one plus the new subject so the other regions keep theirs.
                    if (map.GetValues(cxInfoDef).Count == 1)
                    {
                        cxInfoDef.Subject = cxMon;
                    }
                    else
                    {
                        IDrawingDef parentDef = regionDef.GetParent<IDrawingDef>();
                        if (parentDef != null)
                        {
                            ICrossSectionInfoDef newCxInfoDef = new CrossSectionInfoDef(parentDef, cxMon, cxInfoDef);
                            regionDef.CrossSectionInfo = new BasicMoniker<ICrossSectionInfo>(newCxInfoDef);
                            // map is updated so later iterations see the old info def with one
                            // fewer user.
                            map.Remove(cxInfoDef, regionDef);
                            map.Add(newCxInfoDef, regionDef);
                        }
                    }
                }
            }

			// Calling Update on regions that have a source view makes them copy cross-section data
			// again from their master region after the upgrade.
			if (hasAtLeastOneDetachedDetailRegion && hasAtLeastOneRegion)
			{
				foreach (IViewRegionDef regionDef in Walk.Filter<IViewRegionDef>(doc.Definitions))
                {
                    if (regionDef.SourceViewMoniker != null)
                    {
                        regionDef.Update();
                    }
                }
            }
		}

		/// <summary>
		/// True only when the region has a source view moniker that resolves to a drawing view
		/// definition.
		/// </summary>
		private static bool IsValidDetailRegion(IDocument doc, IViewRegionDef regionDef)
		{
			if (regionDef == null)
			{
                return false;
			}

			IDrawingViewDef drawingView;
            if (regionDef.SourceViewMoniker != null &&
                Definition.TryGetDefinition(doc, regionDef.SourceViewMoniker, out drawingView))
            {
                return true;
            }

            return false;
		}

		/// <summary>
		/// Uses the master outer region's info when the source view chain resolves to a region
		/// other than this one. If the source view has no outer region, the master is null and the
		/// recursive call fails, so the region's own CrossSectionInfo is not consulted in that
		/// case.
		/// </summary>
		private static bool TryGetCrossSectionInfoDef(IDocument doc, IViewRegionDef regionDef, out ICrossSectionInfoDef infoDef)
        {
            if (doc == null || regionDef == null)
			{
                return TryGetHelper.Failed(out infoDef);
			}

			IViewRegionDef masterOuterRegion;
			if (regionDef.SourceViewMoniker != null && TryGetMasterOuterRegionDef(doc, regionDef.SourceViewMoniker, out masterOuterRegion) && 
				masterOuterRegion != regionDef)
			{
                return TryGetCrossSectionInfoDef(doc, masterOuterRegion, out infoDef);
			}

            // Reached when the region has no source view, the chain does not resolve, or the
            // region is its own master.
            return Definition.TryGetDefinition(doc, regionDef.CrossSectionInfo, out infoDef);
        }
		
		/// <summary>
		/// Deserialization constructor; fields are filled in by SetObjectData.
		/// </summary>
		protected internal ViewRegionDef(IDeserializationProxy proxy) : base(proxy)
		{
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            ICrossSectionInfoDef cxInfoDef;
            // Writes the resolved cross-section subject, possibly the master region's, under the
            // obsolete key. It is written only when an info def with a subject resolves.
            if (TryGetCrossSectionInfoDef(this.Document, this, out cxInfoDef) && cxInfoDef.Subject != null) 
            {
                info.AddValue("crossSectionMoniker", cxInfoDef.Subject);
            }
            info.AddValue("crossSectionInfo", this.crossSectionInfo);
            info.AddValue("boundaryAttachmentPoint", this.boundaryAttachmentPoint);
            info.AddValue("boundaryCurve", this.boundaryCurve);
            info.AddValue("lastEvaluatedPoint", this.lastEvaluatedPoint);
            info.AddValue("sourceViewMoniker", this.sourceViewMoniker);
            info.AddValue("alignedSectionIndex", this.alignedSectionIndex);
            info.AddValue("brokenViewCuts", this.brokenViewCuts);
            info.AddValue("lastEvaluatedPoints", this.lastEvaluatedPoints);
            if (this.brokenOutCrossSectionsMonikers != null) 
            {
                info.AddValue("brokenOutCrossSectionsMonikers", this.brokenOutCrossSectionsMonikers);
            }

			// Directs deserialization to ViewRegionDef_v1, whose data SetObjectData then reads.
			DeserializationProxy.SetType(info, typeof(OblaLio.Serialization.ViewRegionDef_v1));
        }

        /// <summary>
        /// Copies loaded data straight into the fields, without Backup or usage counting. The
        /// obsolete cross-section moniker goes to DocumentObsoleteFields for
        /// UpgradeToCrossSectionInfo.
        /// </summary>
        internal void SetObjectData(OblaLio.Serialization.ViewRegionDef_v1 data)
        {
            if (data.crossSectionMoniker != null)
            {
                DocumentObsoleteFields.Current.Set(this, "crossSectionMoniker", data.crossSectionMoniker);
            }
            this.crossSectionInfo = data.crossSectionInfo;
            this.boundaryAttachmentPoint = data.boundaryAttachmentPoint;
            this.boundaryCurve = data.boundaryCurve;
            this.sourceViewMoniker = data.sourceViewMoniker;
            this.alignedSectionIndex = data.alignedSectionIndex;
            // An empty broken-view-cut array is stored as null.
            if (data.brokenViewCuts != null && data.brokenViewCuts.Length != 0)
            {
                this.brokenViewCuts = data.brokenViewCuts;
            }
            else
            {
                this.brokenViewCuts = null;
            }
            this.lastEvaluatedPoints = data.lastEvaluatedPoints;
            // An evaluated attachment point takes precedence over the plain one. If it is present
            // but not an EvaluatedViewRegionAttachmentPoint, the value assigned above stays.
            if (data.evaluatedViewRegionAttachmentPoint != null)
            {
                EvaluatedViewRegionAttachmentPoint pointGeom = data.evaluatedViewRegionAttachmentPoint as EvaluatedViewRegionAttachmentPoint;
                if (pointGeom != null)
                {
                    this.boundaryAttachmentPoint = pointGeom.PointGeometry;
                }
            }
            else
            {
                this.boundaryAttachmentPoint = data.boundaryAttachmentPoint;
            }

            if (data.lastEvaluatedMatrix != null)
            {
                // A stored matrix is reduced to the point it maps the origin to: a translation by
                // (10, 5, 0) gives (10, 5, 0).
                this.lastEvaluatedPoint = data.lastEvaluatedMatrix * Point3D.Origin;
            }
            else
            {
                this.lastEvaluatedPoint = data.lastEvaluatedPoint;
            }
            this.brokenOutCrossSectionsMonikers = data.brokenOutCrossSectionsMonikers;
        }

		/// <summary>
		/// Reports the source view as a tracked reference only when it is a BasicMoniker; otherwise
		/// the list is empty.
		/// </summary>
		public ICollection<TrackedReference> GetTrackedReferences()
        {
			var references = new LazyList<TrackedReference>();

			if (SourceViewMoniker is BasicMoniker basicMoniker)
			{
				references.Add(TrackedReference.Create<ViewRegionToDrawingViewReferenceType>(basicMoniker));
			}

            return references.List;
        }

		public ViewRegionDef(IDrawingViewDef parent) : base(parent)
		{
			crossSectionInfo = null;
			// Registers the new definition with the back-reference bookkeeping.
			// backReferenceLoggingInitiated is updated by reference.
			DefinitionBackReferenceManagerHelper.HandleCreated(this, ref backReferenceLoggingInitiated);
		}

		/// <summary>
		/// Releases usage counts before the base deletes the definition. Because this method is
		/// declared with new, a call through a base-type reference does not reach it.
		/// </summary>
		public new void Delete()
		{
			this.DecrementUsages();
			base.Delete();
		}

		/// <summary>
		/// Shared constructor for Clone and CreateBackup. The arrays and the boundary curve are
		/// duplicated. The monikers and the attachment point are shared by reference. The backup
		/// flag tells the back-reference helper which case this is.
		/// </summary>
		protected ViewRegionDef(ViewRegionDef other, bool backup) : base(other)
		{
			this.crossSectionInfo = other.crossSectionInfo;
			this.boundaryAttachmentPoint = other.boundaryAttachmentPoint;
			this.lastEvaluatedPoint = other.lastEvaluatedPoint;
			this.alignedSectionIndex = other.alignedSectionIndex;
			if (other.brokenViewCuts != null)
			{
                this.brokenViewCuts = ArrayHelper.Copy(other.brokenViewCuts);
			}
			else
			{
				this.brokenViewCuts = null;
			}
			if (other.lastEvaluatedPoints != null)
			{
				this.lastEvaluatedPoints = ArrayHelper.Copy(other.lastEvaluatedPoints);
			}
			else
			{
				this.lastEvaluatedPoints = null;
			}
			if (other.boundaryCurve == null)
			{
				this.boundaryCurve = null;
			}
			else
			{
				this.boundaryCurve = new CompositeCurve(other.boundaryCurve);
			}
			if (other.sourceViewMoniker == null)
			{
				this.sourceViewMoniker = null;
			}
			else
			{
				this.sourceViewMoniker = other.sourceViewMoniker;
			}
            if (other.brokenOutCrossSectionsMonikers != null)
            {
                this.brokenOutCrossSectionsMonikers = ArrayHelper.Copy(other.brokenOutCrossSectionsMonikers);
            }
            else
            {
                this.brokenOutCrossSectionsMonikers = null;
            }
			DefinitionBackReferenceManagerHelper.HandleCloneOrBackup(other.backReferenceLoggingInitiated, backup, out backReferenceLoggingInitiated);
		}

		/// <summary>
		/// Narrows the base evaluation to IViewRegion by cast.
		/// </summary>
		public new IViewRegion GetEvaluation(IEvalContext context)
		{
			return (IViewRegion)base.GetEvaluation(context);
		}

		/// <summary>
		/// The evaluation object for this definition is a ViewRegion.
		/// </summary>
		public sealed override IEvaluation CreateEvaluation(IEvalContext context)
		{
			return new ViewRegion(context,this);
		}

		/// <summary>
		/// Clone and CreateBackup differ only in the backup flag passed to the copy constructor.
		/// </summary>
		public sealed override IDefinition Clone()
		{
			return new ViewRegionDef(this,false);
		}

		protected internal override Definition CreateBackup()
		{
			return new ViewRegionDef(this,true);
		}
		/// <summary>
		/// Stops back-reference tracking for this definition's Id once its unmanaged data is
		/// deleted.
		/// </summary>
		protected internal override void DeleteUnmanagedData()
		{
			base.DeleteUnmanagedData();
			DefinitionBackReferenceManager.StopTrackingReferences(this.Document, this.Id);
		}

		/// <summary>
		/// Keeps the back-reference bookkeeping in step when the definition moves between
		/// documents.
		/// </summary>
		protected override void DocumentChanged(IDocument oldDoc, IDocument newDoc)
		{
			base.DocumentChanged(oldDoc, newDoc);
			DefinitionBackReferenceManagerHelper.HandleDocumentChanged(this, oldDoc, newDoc, ref backReferenceLoggingInitiated);
		}

		/// <summary>
		/// Keeps the back-reference bookkeeping in step when the definition's Id changes.
		/// </summary>
		protected override void IdChanged(ObjectId oldId, ObjectId newId)
		{
			base.IdChanged(oldId, newId);
			DefinitionBackReferenceManagerHelper.HandleIdChanged(this, oldId, newId, ref backReferenceLoggingInitiated);
		}

		protected internal override void AdjustObjectIds(Converter<ObjectId, ObjectId> convertOldIdToNewId)
		{
			// The back-reference helper runs before the base remaps the ids.
			DefinitionBackReferenceManagerHelper.HandleAdjustObjectIds(this, ref backReferenceLoggingInitiated);
			base.AdjustObjectIds(convertOldIdToNewId);
		}

		/// <summary>
		/// Follows the source view chain to its root region. For example, region R has source view
		/// V1. V1's outer region O1 has source view V2, and V2's outer region O2 has no source
		/// view, so O2 is returned. It fails when a moniker is null or a view does not resolve, and
		/// succeeds with null when a view has no outer region.
		/// </summary>
		private static bool TryGetMasterOuterRegionDef(IDocument doc, IMoniker sourceViewMoniker, out IViewRegionDef masterRegionDef)
		{
            if (sourceViewMoniker == null)
            {
                return TryGetHelper.Failed(out masterRegionDef);
            }
            
            IDrawingViewDef viewDef;
            if (!Definition.TryGetDefinition(doc, sourceViewMoniker, out viewDef))
            {
                return TryGetHelper.Failed(out masterRegionDef);
            }

			IViewRegionDef outerRegion;
			if (!viewDef.TryGetOuterRegionDef(out outerRegion))
			{
				masterRegionDef = null;
				return true;
			}
			if (outerRegion.SourceViewMoniker != null)
			{
				return TryGetMasterOuterRegionDef(doc, outerRegion.SourceViewMoniker, out masterRegionDef);
			}
			else
			{
				masterRegionDef = outerRegion;
				return true;
			}
		}
        
        /// <summary>
        /// Resolves the chain from info moniker to info def, then from its subject to the
        /// cross-section def. It fails when any link is null or unresolvable.
        /// </summary>
        private static bool TryGetCrossSectionDef(IDocument doc, IMoniker xsecInfoMoniker, out ICrossSectionDef xsecDef)
        {
            if (xsecInfoMoniker == null)
            {
                return TryGetHelper.Failed(out xsecDef);
            }
            
            ICrossSectionInfoDef xsecInfoDef;
            if (!Definition.TryGetDefinition(doc, xsecInfoMoniker, out xsecInfoDef))
            {
                return TryGetHelper.Failed(out xsecDef);
            }

            if (xsecInfoDef.Subject == null)
            {
                return TryGetHelper.Failed(out xsecDef);
            }
            else
            {
                return Definition.TryGetDefinition(doc, xsecInfoDef.Subject, out xsecDef);
            }
        }
        
        /// <summary>
        /// Clears the broken-out sections when this region's cross section is an aligned composite.
        /// It returns true in that case even if the list was already empty, and false when any
        /// lookup fails.
        /// </summary>
        private bool CheckRemoveBrokenOutSections()
        {
            IMoniker<ICrossSectionInfo> cxInfoMon = this.CrossSectionInfo;
            if (cxInfoMon == null)
            {
                return false;
            }

            ICrossSectionDef cxDef;
            if (!TryGetCrossSectionDef(this.Document, cxInfoMon, out cxDef))
            {
                return false;
            }

            ICompositeCrossSectionDef xsec = cxDef as ICompositeCrossSectionDef;
            if (xsec == null)
            {
                return false;
            }

            if (!xsec.IsAligned)
            {
                return false;
            }

            this.ClearBrokenOutSections();
            return true;
        }

		/// <summary>
		/// Returns false when the base update fails, and true otherwise.
		/// </summary>
		public override bool Update()
		{
			if (!base.Update())
			{
                return false;
			}

            bool sectionsCleared = false;
			
			if (this.SourceViewMoniker != null)
			{
				IViewRegionDef masterOuterRegion;
				// When the source view chain does not resolve, this block is skipped entirely,
				// including the aligned check, and only the pruning below runs.
				if (TryGetMasterOuterRegionDef(this.Document, this.SourceViewMoniker, out masterOuterRegion))
				{
                    // A region that is its own master keeps its own cross-section info and
                    // broken-out list.
                    if (masterOuterRegion != this) 
                    { 
                        if (masterOuterRegion == null)
                        {
                            this.CrossSectionInfo = null;
                        }
                        else
                        {
                            this.CrossSectionInfo = masterOuterRegion.CrossSectionInfo;
                        }
                    }

                    sectionsCleared = this.CheckRemoveBrokenOutSections();

                    if (!sectionsCleared &&
                        masterOuterRegion != this)
					{
						if (masterOuterRegion == null)
						{
							this.ClearBrokenOutSections();
						}
						else
						{
							// Mirroring the master's list goes through ReplaceBrokenOutSections,
							// so a null or empty master list clears this one.
							this.ReplaceBrokenOutSections(masterOuterRegion.BrokenOutCrossSectionsMonikers);
						}
					}
				}
			}
            else
            {
                sectionsCleared = this.CheckRemoveBrokenOutSections();
            }
            
			if (!sectionsCleared &&
				this.brokenOutCrossSectionsMonikers != null)
			{
				// Monikers that no longer resolve are collected first and removed afterwards,
				// because RemoveBrokenOutSectionRange replaces the array being iterated.
				LazyList<IMoniker<ICrossSectionInfo>> removes = new LazyList<IMoniker<ICrossSectionInfo>>();
				foreach (IMoniker<ICrossSectionInfo> mon in this.brokenOutCrossSectionsMonikers)
				{
					if (mon != null &&
						!mon.IsResolvable(this.Document, this))
					{
						removes.Add(mon);
					}
				}
				if (removes.Count > 0)
				{
					this.RemoveBrokenOutSectionRange(removes.List);
				}
			}

            return true;
		}

		/// <summary>
		/// Covers the base references, the cross-section info and each broken-out moniker. Every
		/// change to these fields must sit between a matching DecrementUsages and IncrementUsages.
		/// </summary>
		public override void IncrementUsages()
		{
			base.IncrementUsages();
			Definition.IncrementUsage(this.Document, this.crossSectionInfo);
			if (this.brokenOutCrossSectionsMonikers != null)
			{
				foreach (IMoniker<ICrossSectionInfo> mon in this.brokenOutCrossSectionsMonikers)
				{
					Definition.IncrementUsage(this.Document, mon);
				}
			}
		}

		public override void DecrementUsages()
		{
			base.DecrementUsages();
			Definition.DecrementUsage(this.Document, this.crossSectionInfo);
            if (this.brokenOutCrossSectionsMonikers != null)
            {
                foreach (IMoniker<ICrossSectionInfo> mon in this.brokenOutCrossSectionsMonikers)
                {
                    Definition.DecrementUsage(this.Document, mon);
                }
            }
		}
		
		/// <summary>
		/// Passed by reference to DefinitionBackReferenceManagerHelper. It is excluded from XML
		/// serialization and is not written by GetObjectData.
		/// </summary>
		[XmlIgnore]
		private bool backReferenceLoggingInitiated = false;

		private int? alignedSectionIndex = null;

		public int? AlignedSectionIndex
		{
			get
			{
				return this.alignedSectionIndex;
			}
			set
			{
				// Backs up on every set, including when the value is unchanged.
				this.Backup();
				this.alignedSectionIndex = value;
			}
		}

		/// <summary>
		/// The getter always reports Unbounded, and setting the value throws.
		/// </summary>
		public RegionBoundaryType BoundaryType
		{
			get
			{
				return RegionBoundaryType.Unbounded;
			}
			set
			{
				throw Error.NotImplementedException(this);
			}
		}

		public RegionInteriorType InteriorType
		{
			get
			{
				// Derived only from whether a cross-section info moniker is set. Setting it
				// throws.
				if (this.crossSectionInfo != null)
				{
					return RegionInteriorType.Sectional;
				}
				else
				{
					return RegionInteriorType.Normal;
				}
			}
			set
			{
				throw Error.NotImplementedException(this);
			}
		}

		public IMoniker<ICrossSectionInfo> CrossSectionInfo
		{
			get
			{
				return this.crossSectionInfo;
			}
			set
			{
				// Equal values return early, so no backup or usage change is made.
				if (object.Equals(crossSectionInfo, value))
				{
					return;
				}
				this.Backup();
				this.DecrementUsages();
				// The finally block makes IncrementUsages follow DecrementUsages, so counts are
				// taken again for the new value.
				try
				{
					this.crossSectionInfo = value;
				}
				finally
				{
					this.IncrementUsages();
				}
			}
		}

		public IDerivedPointGeometry RegionAttachmentPoint
		{
			get
			{
				return boundaryAttachmentPoint;
			}
			set
			{
				if (object.Equals(boundaryAttachmentPoint, value))
				{
					return;
				}
				this.Backup();
				this.boundaryAttachmentPoint = value;
			}
		}

		public IMoniker<IDrawingView> SourceViewMoniker
		{
			get
			{
				return sourceViewMoniker;
			}
			set
			{
				if (object.Equals(sourceViewMoniker, value))
				{
					return;
				}
				this.Backup();
				sourceViewMoniker = value;
				// Refreshes the tracked references, which GetTrackedReferences builds from this
				// moniker.
				DefinitionBackReferenceManager.TrackReferences(this);
			}
		}

		public CompositeCurve BoundaryCurve
		{
			get
			{
				return boundaryCurve;
			}
			set
			{
				if (object.Equals(boundaryCurve, value))
				{
					return;
				}
				this.Backup();
				boundaryCurve = value;
			}
		}

		private Point3D? lastEvaluatedPoint = null;

		/// <summary>
		/// Same rules as LastEvaluatedPoints: the first set is not recorded for undo, null is
		/// ignored, and equal values are skipped.
		/// </summary>
		public Point3D? LastEvaluatedPoint
		{
			get
            {
				return this.lastEvaluatedPoint;
			}

			set
            {
				if (this.lastEvaluatedPoint == null)
				{
					this.lastEvaluatedPoint = value;
					return;
				}
				else if (value == null)
				{
					return;
				}

                if (this.lastEvaluatedPoint.Equals(value))
                {
                    return;
                }

                UndoManagerBase.Instance.AddUndoAction(new UndoLastEvaluatedMatrix(this), UndoActionType.Backup);
                this.lastEvaluatedPoint = value;
			}
		}

		private IMoniker<ICrossSectionInfo> crossSectionInfo;

		private IDerivedPointGeometry boundaryAttachmentPoint = null;
		private CompositeCurve boundaryCurve = null;
		private IMoniker<IDrawingView> sourceViewMoniker = null;

		/// <summary>
		/// True only when the region has no cross-section info, boundary curve, broken view cuts,
		/// broken-out sections, children or unknown XML data.
		/// </summary>
		public bool IsEmpty
		{
			get
			{
				if (this.CrossSectionInfo != null)
				{
					return false;
				}
				if (this.BoundaryCurve != null)
				{
					return false;
				}
				if (this.BrokenViewCuts != null &&
					this.BrokenViewCuts.Length != 0)
				{
					return false;
				}
                if (this.BrokenOutCrossSectionsMonikers != null &&
                    this.BrokenOutCrossSectionsMonikers.Length != 0)
                {
                    return false;
                }
				IList<ObjectId> childIds = IDefinition.ChildIds;
				if (childIds != null &&
					childIds.Count > 0)
				{
					return false;
				}
				if (this.XmlUnknownData != null &&
					this.XmlUnknownData.Count > 0)
				{
					return false;
				}
				return true;
			}
		}
    }
}
