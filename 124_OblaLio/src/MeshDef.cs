/*
 * Holds the stored definition of a mesh: its placement matrix, appearance overrides, per-facet
 * colours and material reference, from which Mesh evaluations are created. The property setters,
 * Transform and CopyContents call Backup before writing a field, and most setters return early
 * when the value is unchanged. Copies are made by the copy constructor (through Clone) or by
 * CopyContents. Id handling runs through WalkObjectIds, AdjustObjectIds and PrepareForMerge.
 * GetObjectData writes the fields tagged with MeshDef_v1, and SetObjectData reads them back.
 * Colour fields hold ARGB integers in which 0 means no colour.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Drawing;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Serialization;

namespace OblaLio
{
    [Serializable]
    public class MeshDef : LayeredDefinition, IMeshDef, IDefinitionWithCopyContents, IHasLayerDef, IHasMasterColorDef, IHasFillStyleDef, IHasVisibilityDef, IHasMaterialDef, ITransformable, ISerializable
    {
        /// <summary>
        /// Per-facet colour entries; null until assigned, and the copy constructor gives a clone
        /// its own array.
        /// </summary>
        Pair<int, ColorValue>[] colors;
        /// <summary>
        /// ARGB value of the master override colour; 0 stands for no override, so the nullable
        /// property maps 0 to null and null to 0.
        /// </summary>
        int overrideColor;
        /// <summary>
        /// Edge colour as a raw ARGB int; GetObjectData writes 0 as a null colour.
        /// </summary>
        int edgeColor;
        ExtensibleEnum<RenderingStyle> renderingStyle = RenderingStyle.Shaded;
        /// <summary>
        /// Null means no fill-style override.
        /// </summary>
        ExtensibleEnum<FillStyle>? overrideFillStyle;
        /// <summary>
        /// Placement matrix; Transform composes new matrices onto it and MasterTransform exposes it
        /// read-only.
        /// </summary>
        Matrix transform = Matrix.Identity;
        ExtensibleEnum<FinishStyle> finishStyle = FinishStyle.Transparent;
        /// <summary>
        /// Material reference; may be empty, in which case PrepareForMerge leaves it alone.
        /// </summary>
        ObjectId materialId;

        public static event DocumentChangedHandler OnDocumentChanged;

        public MeshDef(IDefinition parent, Matrix transform)
            : base(parent)
        {
            this.transform = transform;
        }

        /// <summary>
        /// Copies every field of other; colors is array-cloned so replacing a slot in one
        /// definition's array does not show in the other.
        /// </summary>
        protected MeshDef(MeshDef other) : base(other)
        {
            transform = other.transform;
            overrideColor = other.overrideColor;
            overrideFillStyle = other.overrideFillStyle;
            edgeColor = other.edgeColor;
            renderingStyle = other.renderingStyle;
            finishStyle = other.finishStyle;
            materialId = other.materialId;

            if (other.colors != null)
            {
                colors = (Pair<int, ColorValue>[])other.colors.Clone();
            }
        }

        /// <summary>
        /// Before moving into newDoc, re-points materialId at the material in newDoc that has the
        /// same name as the current one; when newDoc has no such material, the old id is kept.
        /// </summary>
        protected internal override void PrepareForMerge(IDocument newDoc)
        {
            base.PrepareForMerge(newDoc);

            if (!materialId.IsEmpty)
            {
                var oldMaterialDef = (IMaterialDef)Document.GetDefinition(materialId);
                var newMaterialDef = MaterialDef.GetMaterial(newDoc, oldMaterialDef.Name);
                if (newMaterialDef != null)
                    materialId = newMaterialDef.Id;
            }
        }

        /// <summary>
        /// Narrows the base evaluation to IMesh; the cast throws InvalidCastException if the base
        /// returns another kind.
        /// </summary>
        public IMesh GetEvaluation(IEvalContext context)
        {
            return (IMesh)base.GetEvaluation(context);
        }

        /// <summary>
        /// Exposes the stored array itself, so writes into its slots bypass Backup; only replacing
        /// the whole array calls Backup, and no equality check is made.
        /// </summary>
        public Pair<int, ColorValue>[] FacetColor
        {
            get { return colors; }
            set
            {
                Backup();
                colors = value;
            }
        }

        /// <summary>
        /// Composes trans on the left of the stored matrix; since points are transformed as matrix
        /// * point, the existing transform acts first and trans after it, and repeated calls
        /// accumulate.
        /// </summary>
        void ITransformable.Transform(Matrix trans)
        {
            Backup();
            transform = trans * transform;
        }

        /// <summary>
        /// Copies only the appearance overrides and the material id from another MeshDef; transform
        /// and facet colours stay as they are, and any other kind of definition is ignored without
        /// calling Backup.
        /// </summary>
        public void CopyContents(IDefinitionWithCopyContents other)
        {
            MeshDef meshDef = other as MeshDef;
            if (meshDef == null)
                return;
            Backup();
            overrideColor = meshDef.overrideColor;
            overrideFillStyle = meshDef.overrideFillStyle;
            edgeColor = meshDef.edgeColor;
            renderingStyle = meshDef.renderingStyle;
            finishStyle = meshDef.finishStyle;
            materialId = meshDef.materialId;
        }

        /// <summary>
        /// Each call builds a new Mesh bound to this definition and the given context.
        /// </summary>
        public override IEvaluation
            CreateEvaluation(IEvalContext context)
        {
            return new Mesh(context, this);
        }

        /// <summary>
        /// Returns a separate definition built by the copy constructor.
        /// </summary>
        public override IDefinition Clone()
        {
            return new MeshDef(this);
        }

        protected override void DocumentChanged(IDocument oldDoc, IDocument newDoc)
        {
            base.DocumentChanged(oldDoc, newDoc);
            // Raises the static event only when at least one handler is subscribed.
            var handler = OnDocumentChanged;
            if (handler != null)
                handler(this, new OnDocumentChangedEventArgs(oldDoc, newDoc));
        }

        /// <summary>
        /// Reports materialId to the walker in addition to the base ids, even when it is empty.
        /// </summary>
        protected internal override void WalkObjectIds(Action<ObjectId> action)
        {
            base.WalkObjectIds(action);

            action(materialId);
        }

        /// <summary>
        /// Passes materialId through the converter, empty or not, so remapping ids also updates the
        /// material reference; no Backup is taken here.
        /// </summary>
        protected internal override void AdjustObjectIds(
            Converter<ObjectId, ObjectId> convertOldIdToNewId)
        {
            base.AdjustObjectIds(convertOldIdToNewId);

            materialId = convertOldIdToNewId(materialId);
        }

        public ObjectId MaterialId
        {
            get
            {
                return materialId;
            }
            // Like the appearance setters, this assignment calls Backup before changing state.
            set
            {
                // Assigning the same id returns without calling Backup.
                if (value == materialId)
                    return;
                Backup();
                materialId = value;
            }
        }

        #region IHasLayerDef Members

        /// <summary>
        /// Lock state, line style and line weight are not stored for meshes: the getters return
        /// null or None and the setters discard their value.
        /// </summary>
        bool? IHasLayerDef.IsLocked
        {
            get { return null; }
            set { }
        }

        LineStyleId IHasLayerDef.LineStyleId
        {
            get { return null; }
            set { }
        }

        LineWeight IHasLayerDef.LineWeight
        {
            get { return LineWeight.None; }
            set { }
        }

        #endregion

        #region IHasMasterColorDef Members

        Color? IHasMasterColorDef.MasterOverrideColor
        {
            get
            {
                // Example: Color.Red has a non-zero ARGB value and round-trips; any colour whose
                // ToArgb is 0 reads back as null.
                return overrideColor == 0 ? null : (Color?)Color.FromArgb(overrideColor);
            }
            set
            {
                int rgb = value == null ? 0 : value.Value.ToArgb();
                if (rgb == overrideColor)
                    return;
                BackupAppearance();
                overrideColor = rgb;
            }
        }

        #endregion

        #region IHasFillStyleDef Members

        /// <summary>
        /// Translates between the public nullable FillStyle and the stored nullable ExtensibleEnum,
        /// comparing in the stored form so an unchanged value skips BackupAppearance.
        /// </summary>
        FillStyle? IHasFillStyleDef.OverrideFillStyle
        {
            get
            {
                ExtensibleEnum<FillStyle>? fillStyle = overrideFillStyle;
                return fillStyle == null ? (FillStyle?)null : (FillStyle)fillStyle.GetValueOrDefault();
            }
            set
            {
                ExtensibleEnum<FillStyle>? newFillStyle = value == null ? (ExtensibleEnum<FillStyle>?)null : (ExtensibleEnum<FillStyle>)value.GetValueOrDefault();
                if (newFillStyle == overrideFillStyle)
                    return;
                BackupAppearance();
                overrideFillStyle = value == null ? (ExtensibleEnum<FillStyle>?)null : (ExtensibleEnum<FillStyle>)value.GetValueOrDefault();
            }
        }
        #endregion

        /// <summary>
        /// Single point through which the appearance setters take their backup; it does nothing
        /// beyond Backup.
        /// </summary>
        void BackupAppearance()
        {
            Backup();
        }

        public int EdgeColor
        {
            get
            {
                return edgeColor;
            }
            set
            {
                if (edgeColor != value)
                {
                    BackupAppearance();
                    edgeColor = value;
                }
            }
        }

        public RenderingStyle RenderingStyle
        {
            get
            {
                return renderingStyle;
            }
            set
            {
                // The value is cast to ExtensibleEnum so the comparison uses the stored type.
                if ((ExtensibleEnum<RenderingStyle>)value != renderingStyle)
                {
                    BackupAppearance();
                    renderingStyle = value;
                }
            }
        }

        public FinishStyle FinishStyle
        {
            get
            {
                return finishStyle;
            }
            set
            {
                if (finishStyle != value)
                {
                    BackupAppearance();
                    finishStyle = value;
                }
            }
        }

        /// <summary>
        /// Gives the caption whose subject is meshDef the name Mesh.DefaultName, or creates a
        /// CaptionDef with that name under the presentation definition when none exists; null or
        /// deleted meshes are skipped.
        /// </summary>
        private static void CreatePresentation(IMeshDef meshDef)
        {
            if (meshDef == null || meshDef.IsDeleted)
                return;

            var name = Mesh.DefaultName;
            var presDef = Presentation.GetPresentationDef(meshDef.Document);
            foreach (var caption in presDef.GetChildren<ICaptionDef>())
            {
                // Stops at the first matching caption, so only one caption is renamed.
                if (caption.Subject == meshDef)
                {
                    caption.Name = name;
                    return;
                }
            }
            var def = new CaptionDef(presDef, meshDef, name);
        }


        #region ISerializable Members

        /// <summary>
        /// Fields here keep their initializer values (identity transform, Shaded, Transparent);
        /// SetObjectData is what assigns the stored ones.
        /// </summary>
        protected internal MeshDef(IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        /// <summary>
        /// Writes both colours as nullable Color, with 0 written as null, alongside the other
        /// fields, then tags the data with MeshDef_v1, the type SetObjectData reads from.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            Color? color = this.overrideColor == 0 ? null :
                (Color?)Color.FromArgb(this.overrideColor);
            info.AddValue("color", color);

            color = this.edgeColor == 0 ? null : (Color?)Color.FromArgb(this.edgeColor);
            info.AddValue("edgecolor", color);

            info.AddValue("renderingStyle", this.renderingStyle);
            info.AddValue("fillStyle", this.overrideFillStyle);
            info.AddValue("transform", transform);
            info.AddValue("finishStyle", this.finishStyle);

            info.AddValue("colors", this.colors);
            info.AddValue("materialId", this.materialId);

            DeserializationProxy.SetType(info, typeof(MeshDef_v1));
        }

        /// <summary>
        /// Maps null colours back to 0; a null transform, or a null or empty colors array, leaves
        /// the current value in place instead of overwriting it.
        /// </summary>
        internal void SetObjectData(MeshDef_v1 data)
        {
            if (data.color.HasValue)
                overrideColor = data.color.Value.ToArgb();
            else
                overrideColor = 0;
            if (data.edgecolor.HasValue)
                edgeColor = data.edgecolor.Value.ToArgb();
            else
                edgeColor = 0;
            if (data.transform != null)
                transform = data.transform;
            renderingStyle = data.renderingStyle;
            overrideFillStyle = data.fillStyle;
            finishStyle = data.finishStyle;
            materialId = data.materialId;
            if (data.colors != null && data.colors.Length > 0)
                colors = data.colors;

        }
        #endregion
        /// <summary>
        /// Read-only view of the stored placement; it changes only through
        /// ITransformable.Transform, the copy paths and SetObjectData.
        /// </summary>
        public Matrix MasterTransform
        {
            get { return transform; }
        }

        #region IHasLayerDef Members

        /// <summary>
        /// Forwards both directions to the LayerId inherited from the base class.
        /// </summary>
        ObjectId IHasLayerDef.LayerId
        {
            get
            {
                return LayerId;
            }
            set
            {
                LayerId = value;
            }
        }

        #endregion
    }
}
