/*
 * Holds the stored state of a datum plane: its plane, type, cover-curves flag, fill style, pin
 * reference monikers and pinned flag. CreateEvaluation builds Datum evaluations from this state.
 * Every mutation calls Backup first; the Type, CoverCurves and Pinned setters skip unchanged
 * values, and Transform and Scale skip identity inputs. Update re-derives the plane of a pinned
 * datum from its resolved references, unpins it when they no longer resolve, and, under the
 * UniqueDatum option, flags or drops unique datums. GetObjectData writes the fields under the
 * DatumDef_v1 type, and SetObjectData restores them through a type conversion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Serialization;

namespace OblaLio
{
    [Serializable]
    public class DatumDef : LayeredUsageCountedDefinition, IDatumDef, IDefinition, ICloneable, ITransformable, IScalable, IUsageCounted, IHasLayerDef, IHasVisibilityDef, ISerializable, IHasDefinitionId
    {
        /// <summary>
        /// The datum plane in the owning part's coordinates; constructors store plane.Clone()
        /// rather than the caller's object.
        /// </summary>
        private IPlane surface;
        private IMoniker<IEvaluation>[] pinReferenceMonikers;
        private bool pinned;
        /// <summary>
        /// Defaults to Reference until a constructor or SetObjectData assigns the type.
        /// </summary>
        private ExtensibleEnum<DatumType> type = DatumType.Reference;

        /// <summary>
        /// Update states of the pin references seen by the last Update. They are not serialized and
        /// are reset to null on clone, so the next Update treats the references as changed.
        /// </summary>
        [NonSerialized]
        private IList<IUpdateState> pinReferenceUpdateStates;
        /// <summary>
        /// Set by SetUnique, or by Update once the children match the unique-datum structure. While
        /// it is set and no children remain, Update returns false.
        /// </summary>
        private bool uniqueDatam;
        private bool coverCurves;
        /// <summary>
        /// Optional fill style, carried through cloning and serialization.
        /// </summary>
        private Nullable<ExtensibleEnum<FillStyle>> fillStyle;

        public DatumDef(IPartDef parent, IPlane plane, DatumType type, bool coverCurves) : base(parent)
        {
            this.surface = plane.Clone();
            this.type = type;

            this.coverCurves = coverCurves;

            this.pinReferenceMonikers = EmptyArray<IMoniker<IEvaluation>>.Default;
        }

        /// <summary>
        /// pinReferences must be non-null. ToArray copies it, so later edits to the caller's
        /// collection do not reach the definition.
        /// </summary>
        public DatumDef(IPartDef parent, IPlane plane, ICollection<IMoniker<IEvaluation>> pinReferences, DatumType type, bool coverCurves)
            : base(parent)
        {
            this.surface = plane.Clone();
            this.type = type;

            this.coverCurves = coverCurves;
            this.pinReferenceMonikers = pinReferences.ToArray();
        }

        protected IDatumDef IDatumDef
        {
            get { return this; }
        }

        /// <summary>
        /// Used by Clone. Pin monikers are copied through ArrayHelper, and the cached update states
        /// start null so the clone checks its references again on its first Update.
        /// </summary>
        protected DatumDef(DatumDef other) : base(other)
        {
            this.surface = other.surface.Clone();
            this.type = other.type;
            this.coverCurves = other.coverCurves;
            this.fillStyle = other.fillStyle;

            this.pinReferenceMonikers = ArrayHelper.Copy(other.pinReferenceMonikers);
            this.pinned = other.pinned;
            this.pinReferenceUpdateStates = null;
        }

        public sealed override IDefinition Clone()
        {
            return new DatumDef(this);
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new Datum(context, this);
        }

        IDatum IDatumDef.GetEvaluation(IEvalContext context)
        {
            // Casts the base evaluation to IDatum; CreateEvaluation always builds a Datum, so the
            // cast matches what this definition creates.
            return (IDatum)base.IDefinition.GetEvaluation(context);
        }

        IPlane IDatumDef.Plane
        {
            get { return surface; }
            // Records a backup on every assignment, even of the same plane, and stores the value
            // as given.
            set
            {
                Backup();
                this.surface = value;
            }
        }

        void ITransformable.Transform(Matrix trans)
        {
            // An identity matrix returns before Backup, so a no-op records no backup.
            if (trans.IsIdentity) return;

            Backup();
            surface = surface.CreateTransformedCopy(trans);
        }

        public void Scale(NonUniformScale scale)
        {
            if (scale.IsIdentity) return;

            // The scaled copy is built before Backup, so a failed scale throws a CommandException
            // without recording a backup or changing the plane.
            IPlane newSurface = surface.CreateScaledCopy(scale);
            if (newSurface == null) throw CommandException.Create(Properties.Resources.FailedToReplaceFaceGeometryException);

            Backup();
            surface = newSurface;
        }

        DatumType IDatumDef.Type
        {
            get { return type; }
            set
            {
                if (value == type) return;
                Backup();
                this.type = value;
            }
        }

        bool IDatumDef.CoverCurves
        {
            get { return this.coverCurves; }
            set
            {
                if (value == this.coverCurves) return;
                Backup();
                this.coverCurves = value;
            }
        }

        public void SetUnique()
        {
            uniqueDatam = true;
        }

        ICollection<IMoniker<IEvaluation>> IDatumDef.PinReferences
        {
            // Callers get a read-only wrapper over the current moniker array.
            get { return Array.AsReadOnly(pinReferenceMonikers); }
        }

        bool IDatumDef.Pinned
        {
            get { return pinned; }
            set
            {
                if (value == pinned) return;
                Backup();
                this.pinned = value;
            }
        }

        /// <summary>
        /// Returns true to keep the definition. Apart from the Mirror path, which returns the base
        /// result, false is returned only for a flagged unique datum with no children.
        /// </summary>
        public override bool Update()
        {
            if (type == DatumType.Dispose)
                return true; // no subelements for type = Dispose

            if (type == DatumType.Mirror)
                return base.Update(); // only needs to run the IHasDatum inner update now (no subelements)

            // if pinned update the Surface
            if (pinned)
            {
                IDocument doc = Document;
                IEvalContext context = DocManager.Instance.GetContext(doc);

                bool failedToResolve = false;
                List<IEvaluation> resolveds = new List<IEvaluation>();
                // Stops at the first moniker that cannot be resolved in the document's context.
                foreach (IMoniker<IEvaluation> moniker in pinReferenceMonikers)
                {
                    IEvaluation resolved = moniker.Resolve(context);
                    if (resolved == null)
                    {
                        failedToResolve = true;
                        break;
                    }
                    resolveds.Add(resolved);
                }
                // A single unresolved reference clears all pin references and unpins the datum,
                // leaving its plane where it was.
                if (failedToResolve)
                {
                    Backup();
                    this.pinReferenceMonikers = EmptyArray<IMoniker<IEvaluation>>.Default;
                    this.pinned = false;
                    return true;
                }

                IPlane newPlane = Datum.GetPlaneFromReferences(resolveds);
                // A null derived plane never counts as a change.
                bool planeChanged = newPlane != null &&
                    !GeometryComparisonHelper.CoincidentForms(newPlane, this.surface);

                IList<IUpdateState> updateStates = GetPinReferenceUpdateStates(resolveds);
                // Continues when no states were recorded yet, when the references' update states
                // differ from the recorded ones, or when the derived plane no longer coincides
                // with the stored plane.
                if ((pinReferenceUpdateStates == null || !ListHelper.Equals(updateStates, pinReferenceUpdateStates, null)) ||
                    planeChanged)
                {
                    // The new states are stored even when the plane is unchanged, so the next
                    // Update compares against them.
                    pinReferenceUpdateStates = updateStates;

                    // may be null if the references can't be found anymore
                    if (newPlane != null)
                    {
                        if (planeChanged)
                        {
                            // first try to match the tesselations surface to the references transformation
                            // if this fails we simply replace the geometry
                            IDatum datum = null;
                            try
                            {
                                datum = IDatumDef.GetEvaluation(context);
                                if (NominalHelper.IsAlive(datum))
                                {
                                    IPlane currentPlane = this.surface;
                                    // The default moves the datum's frame onto the new frame. For
                                    // parallel planes the translation replaces it and keeps only
                                    // the offset along the normal: current plane z=0 and new
                                    // origin (3,4,5) project to (3,4,0), giving a translation of
                                    // (0,0,5).
                                    Matrix transform = Matrix.CreateTransformFromFrameToFrame(currentPlane.Frame, newPlane.Frame);
                                    if (currentPlane.Direction.IsParallelTo(newPlane.Direction))
                                    {
                                        transform = Matrix.CreateTranslation(newPlane.Origin - currentPlane.ProjectPoint(newPlane.Origin).Point);
                                    }
                                    // Datum.Transform moves this definition's surface and, for
                                    // Reference and Blend datums, the children too, so the plane
                                    // is updated through the evaluation.
                                    datum.Transform(transform);
                                }
                            }
                            catch
                            {
                                // error in GetEvaluation() will be propagated down from EvalContext.GetEvaluation()
                                // and will result in the datums evaluation being NULL 
                                datum = null;
                            }
                            finally
                            {
                                // If the datum could not be evaluated or is no longer alive, the
                                // derived plane is stored directly instead.
                                if (datum == null || !NominalHelper.IsAlive(datum))
                                {
                                    Backup();
                                    this.surface = newPlane;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Reached only when the update states changed, because planeChanged is
                        // false whenever the derived plane is null.
                        Backup();
                        //The anchor planeholder does not exist anymore or any references does not exist
                        this.pinned = false;
                    }
                }
            }

            if (IncubatorOptions.UniqueDatum && uniqueDatam && !this.AnyChildren)
            {
                // delete this datum if flagged unique and all children are dead
                return false;
            }

            // update flag to uniqueDatam if the children structure is proper for a unique datum
            if (IncubatorOptions.UniqueDatum && !uniqueDatam)
            {
                // unique datum consists of one unique datum annotation and a number of ParentModifiers
                IDocument doc = Document;
                IEvalContext context = DocManager.Instance.GetContext(doc);
                // Needs exactly one IUniqueDatumAnnotation child on the evaluation and exactly one
                // child id on the definition. Once the flag is set it is not cleared here; later
                // changes matter only through the AnyChildren check above.
                if (this.GetEvaluation(context).GetChildren<IUniqueDatumAnnotation>().Count == 1
                    && this.ChildIds.Count == 1)
                {
                    uniqueDatam = true;
                }
            }

            return true;
        }

        private static List<IUpdateState> GetPinReferenceUpdateStates(ICollection<IEvaluation> evals)
        {
            // One update state per evaluation, in the order of the resolved references.
            return evals.Select(eval => eval.UpdateState).ToList();
        }

        #region IHasLayerDef Members

        /// <summary>
        /// Lock, line style and line weight are not stored per datum: the getters return null or
        /// None and the setters discard their input.
        /// </summary>
        bool? IHasLayerDef.IsLocked
        {
            get { return null; }
            set { return; }
        }

        LineStyleId IHasLayerDef.LineStyleId
        {
            get { return null; }
            set { return; }
        }

        LineWeight IHasLayerDef.LineWeight
        {
            get { return LineWeight.None; }
            set { return; }
        }
        #endregion

        #region Deserialization Compatibility

        /// <summary>
        /// Builds a definition from the deserialization proxy without datum fields; SetObjectData
        /// supplies them from a DatumDef_v1 record.
        /// </summary>
        protected internal DatumDef(IDeserializationProxy proxy) : base(proxy)
        {
        }

        /// <summary>
        /// Writes the plane, type, fill style, pin monikers and pinned flag under fixed keys, then
        /// tags the record with DatumDef_v1, the type that SetObjectData reads.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("surface", this.surface);

            info.AddValue("type", type);
            info.AddValue("fillStyle", this.fillStyle);

            info.AddValue("pinReferenceMonikers", pinReferenceMonikers);
            info.AddValue("pinned", pinned);

            DeserializationProxy.SetType(info, typeof(DatumDef_v1));
        }

        internal void SetObjectData(DatumDef_v1 data)
        {
            this.surface = data.surface;

            // The stored type goes through Convert, because the record holds a DatumTypeProxy
            // value rather than a DatumType.
            this.type = Convert(data.type);
            this.fillStyle = data.fillStyle;
            this.pinReferenceMonikers = data.pinReferenceMonikers;
            this.pinned = data.pinned;
        }

        /// <summary>
        /// Typeless and Section become Dispose, and Layout becomes Reference; the other listed
        /// values map to the DatumType of the same name. A value unknown to the proxy enum is
        /// carried over by its serialized form. A known proxy value missing from the switch is
        /// reinterpreted as DatumType by its serialized form, and falls back to Reference when
        /// DatumType does not recognise it.
        /// </summary>
        private ExtensibleEnum<DatumType> Convert(ExtensibleEnum<DatumTypeProxy> typeProxy)
        {
            if (typeProxy.HasUnknownValue)
            {
                return ExtensibleEnum<DatumType>.Deserialize(typeProxy.Serialize());
            }

            switch (typeProxy.Value)
            {
                case DatumTypeProxy.Typeless:
                case DatumTypeProxy.Section:
                    return DatumType.Dispose;
                case DatumTypeProxy.Reference:
                case DatumTypeProxy.Layout:
                    return DatumType.Reference;
                case DatumTypeProxy.Mirror:
                    return DatumType.Mirror;
                case DatumTypeProxy.Blend:
                    return DatumType.Blend;
                case DatumTypeProxy.Dispose:
                    return DatumType.Dispose;
                case DatumTypeProxy.Transparent:
                    return DatumType.Transparent;
                case DatumTypeProxy.Analysis:
                    return DatumType.Analysis;
            }

            ExtensibleEnum<DatumType> result = ExtensibleEnum<DatumType>.Deserialize(typeProxy.Serialize());
            if (!result.HasUnknownValue)
            {
                return result;
            }

            return DatumType.Reference;
        }
        #endregion

        #region remap definition ids
        /// <summary>
        /// Delegates all id remapping to the base definition.
        /// </summary>
        public Action RemapContents(DefinitionIdMapping mapping)
        {
            return base.RemapContents(mapping);
        }
        #endregion

        /// <summary>
        /// Forwards the layer id to the base LayeredUsageCountedDefinition storage.
        /// </summary>
        ObjectId IHasLayerDef.LayerId
        {
            get
            {
                return base.LayerId;
            }
            set
            {
                base.LayerId = value;
            }
        }
    }
}
