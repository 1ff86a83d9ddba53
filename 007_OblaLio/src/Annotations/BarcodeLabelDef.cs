/*
 * Defines a barcode label annotation whose size lives entirely in its IBarcode value. The Width
 * and Height overrides read from the barcode and write by replacing it with a resized copy after
 * Backup. Evaluations are created as BarcodeLabel objects and looked up through the document's
 * context by Id. Serialization stores the barcode under the key "barcode" and sets the type to
 * BarcodeLabelDef_v1, whose data is later handed back through SetObjectData.
 */
#nullable disable
using System;
using System.Runtime.Serialization;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Serialization;

namespace OblaLio.Annotations
{
    [Serializable]
    public class BarcodeLabelDef : AnnotationDef, IBarcodeLabelDef, IEvaluationProvider<IBarcodeLabel>, ISerializable
    {
        private IBarcode barcode;

        /// <summary>
        /// Without explicit sizes, the barcode is 15 by 5 times the default paragraph font size;
        /// for example, font size 10 gives 150 by 50. showText and checkDigitMethod only take
        /// effect when properties is null, because they feed only the fallback BarcodeProperties.
        /// </summary>
        public BarcodeLabelDef(IDefinition parent, IEvaluatedAnnotationFrame frame, BarcodeType type, bool showText,
            CheckDigitMethod checkDigitMethod, double? width = null, double? height = null, string data = null,
            IBarcodeProperties properties = null) : base(parent, frame, CosmeticSpaceType.TextSpace, null)
        {
            var defaultFontSize = TextParagraphProperties.DefaultParagraphProperties.TextProperties.FontSize;
            barcode = OblaLio.Annotations.Barcode.MakeBarcode(type, width ?? (defaultFontSize * 15), height ?? (defaultFontSize * 5), data,
                properties ?? new BarcodeProperties(showText: showText, checkDigitMethod: checkDigitMethod));
        }

        /// <summary>
        /// The clone holds the result of Copy() on the source barcode, not the source's reference.
        /// </summary>
        protected BarcodeLabelDef(BarcodeLabelDef other) : base(other) => barcode = other.barcode.Copy();

        public new IBarcodeLabel GetEvaluation(IEvalContext context) => (IBarcodeLabel)base.GetEvaluation(context);

        public override double Width
        {
            get => Barcode.Width;
            set
            {
                // A change within length accuracy returns early, so Backup is not called for it.
                if (Accuracy.EqualLengths(Barcode.Width, value))
                    return;
                Backup();
                Barcode = Barcode.Copy(width: value);
            }
        }

        public override double Height
        {
            get => Barcode.Height;
            set
            {
                if (Accuracy.EqualLengths(Barcode.Height, value))
                    return;
                Backup();
                Barcode = Barcode.Copy(height: value);
            }
        }

        public override void UpdateAnnotationLayout() => base.UpdateAnnotationLayout();

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
            => new BarcodeLabel(context, this);

        public sealed override IDefinition Clone() => new BarcodeLabelDef(this);

        public override bool Update()
        {
            if (!base.Update())
                return false;
            return true;
        }

        #region Deserializing and versioning

        protected internal BarcodeLabelDef(IDeserializationProxy proxy) : base(proxy) { }

        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("barcode", barcode);
            DeserializationProxy.SetType(info, typeof(BarcodeLabelDef_v1));
        }

        internal void SetObjectData(BarcodeLabelDef_v1 data) => barcode = data.barcode;

        public override void OnDeserialization(object sender)
        {
            base.OnDeserialization(sender);

            OblaLio.Document.TryGetSavedVersion(Document, out var version);
        }

        #endregion

        public IBarcode Barcode
        {
            get => barcode;
            set
            {
                Backup();
                barcode = value;
            }
        }

        /// <summary>
        /// Resizes in one step: when both sizes match within length accuracy nothing happens;
        /// otherwise Backup runs and Copy receives only the dimension or dimensions that differ.
        /// </summary>
        public void SetSize(double width, double height)
        {
            var widthEquals = Accuracy.EqualLengths(Barcode.Width, width);
            var heightEquals = Accuracy.EqualLengths(Barcode.Height, height);
            if (widthEquals && heightEquals)
                return;

            Backup();
            if (widthEquals)
                Barcode = Barcode.Copy(height: height);
            else if (heightEquals)
                Barcode = Barcode.Copy(width: width);
            else
                Barcode = Barcode.Copy(width, height);
        }

        #region IEvaluationProvider

        /// <summary>
        /// Yields null when the definition has no document, the document has no context, or the
        /// evaluation stored under Id is not a BarcodeLabel.
        /// </summary>
        private BarcodeLabel BarcodeLabelEvaluation
        {
            get
            {
                var document = Document;
                if (document == null)
                    return null;
                var context = DocManager.Instance.GetContext(document);
                if (context == null)
                    return null;
                return context.GetEvaluation(Id) as BarcodeLabel;
            }
        }

        IBarcodeLabel IEvaluationProvider<IBarcodeLabel>.Evaluation => BarcodeLabelEvaluation;

        IEvaluation IEvaluationProvider.Evaluation => BarcodeLabelEvaluation;

        ObjectId IHasLayerDef.LayerId { get => base.LayerId; set => base.LayerId = value; }

        #endregion
    }

    [Extension(typeof(BarcodeLabel))]
    public class BarcodeDefaultName : IDefaultName
    {
        /// <summary>
        /// Supplies BarcodeLabel.DefaultName for any IBarcodeLabel evaluation and otherwise fails
        /// with an empty name; description is always empty.
        /// </summary>
        public bool TryGetDefaultName(IEvaluation eval, out string name, out string description)
        {
            description = string.Empty;
            if (eval is IBarcodeLabel)
            {
                name = BarcodeLabel.DefaultName;
                return true;
            }

            name = string.Empty;
            return false;
        }
    }
}
