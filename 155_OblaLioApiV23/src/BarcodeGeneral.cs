using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V23.Geometry;
using OblaLio.Annotations;
using OblaLio.Collections;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Wraps a barcode label occurrence so the API can read and edit it. Most members forward to
    /// Master, so they act on the master barcode that every occurrence shares.
    /// </summary>
    internal class BarcodeGeneral : DocObjectGeneral, IBarcode
    {
        #region Private definitions

        internal BarcodeGeneral(IBarcodeLabelOcc subject)
            : base(subject)
        {
        }

        /// <summary>
        /// Goes through Unwrap with this wrapper, so any check Unwrap makes runs before the label
        /// is used. RawSubject only casts the stored base value.
        /// </summary>
        IBarcodeLabelOcc Subject => (IBarcodeLabelOcc)Unwrap("this", this);

        internal new static IBarcode Wrap(IBarcodeLabel subject)
        {
            return (IBarcode)DocObjectGeneral.Wrap(subject);
        }

        internal static ICollection<IBarcode> Wrap(ICollection<IBarcodeLabel> subjects)
        {
            // Converts the items one by one into a new array. The caller's collection is not
            // changed.
            return CollectionHelper.ToArray(subjects, (Converter<IBarcodeLabel, IBarcode>)Wrap);
        }

        internal static IList<IBarcode> Wrap(IList<IBarcodeLabel> subjects)
        {
            return CollectionHelper.ToArray(subjects, (Converter<IBarcodeLabel, IBarcode>)Wrap);
        }

        internal static IBarcodeLabel Unwrap(string argName, IBarcode wrapper)
        {
            return (IBarcodeLabel)DocObjectGeneral.Unwrap(argName, wrapper);
        }

        [Extension(typeof(IBarcodeLabelOcc))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            /// <summary>
            /// Found by the Extension attribute for IBarcodeLabelOcc. The subject must really be an
            /// IBarcodeLabelOcc or the cast throws InvalidCastException.
            /// </summary>
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new BarcodeGeneral((IBarcodeLabelOcc)subject);
            }
        }

        #endregion

        #region IDocObject overrides

        public new Moniker<IBarcode> Moniker
        {
            // The moniker is taken from the unwrapped Subject, not from the master.
            get { return Moniker<IBarcode>.GetMoniker(Subject); }
        }

        public new IBarcode Original
        {
            get { return (IBarcode)base.Original; }
        }

        public new Barcode Master
        {
            get { return (Barcode)base.Master; }
        }

        public new IBarcode GetOccurrence(IList<Instance> instancePath)
        {
            return (IBarcode)base.GetOccurrence(instancePath);
        }

        public new IBarcode GetOccurrence(Instance instance)
        {
            return (IBarcode)base.GetOccurrence(instance);
        }

        public new IBarcode GetOccurrence(IDocObject companionOcc)
        {
            return (IBarcode)base.GetOccurrence(companionOcc);
        }

        #endregion

        #region IBlockAnnotation Members

        public new IAnnotationParent Parent
        {
            get { return (IAnnotationParent)base.Parent; }
        }

        public AnnotationSpace AnnotationSpace
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => AnnotationSpaceHelper.ToExternal(((OblaLio.Annotations.IAnnotation)Subject).CosmeticSpace));
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => ((OblaLio.Annotations.IAnnotation)Subject).CosmeticSpace = AnnotationSpaceHelper.ToInternal(value));
            }
        }

        #endregion

        #region IBarcode Members

        public BarcodeType Type
        {
            get
            {
                return Master.Type;
            }
            set
            {
                Master.Type = value;
            }
        }

        public string Data
        {
            get
            {
                return Master.Data;
            }
            set
            {
                Master.Data = value;
            }
        }

        public bool ShowText
        {
            get
            {
                return Master.ShowText;
            }
            set
            {
                Master.ShowText = value;
            }
        }

        public bool IsValid
        {
            get
            {
                return Master.IsValid;
            }
        }

        public ICollection<RectangleProfile> Bars
        {
            get
            {
                // Bar rectangles come from the master, so they are mapped back into this
                // occurrence's space.
                var bars = Master.Bars;
                // Returns the shared empty instance so there is no inverse transform to work out
                // and no First() call that would throw on an empty list.
                if (bars.Count == 0)
                {
                    return EmptyCollection<RectangleProfile>.Default;
                }
                // One plane, taken from the first bar, is used for every bar. This assumes all
                // bars lie in the same plane.
                var plane = TransformToMaster.Inverse * bars.First().Plane;
                return bars
                    .Select(bar => new RectangleProfile(plane, bar, bar))
                    .ToArray();
            }
        }

        public IBarcode Copy()
        {
            // Asks for write access because copying adds a new label to the document.
            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => Wrap(BarcodeHelper.Copy(Subject)));
        }

        public PointUV GetLocation(LocationPoint locationPoint)
        {
            return Master.GetLocation(locationPoint);
        }

        public void SetLocation(PointUV anchorLocation, LocationPoint anchorPoint)
        {
            Master.SetLocation(anchorLocation, anchorPoint);
        }

        public LocationPoint AnchorPoint
        {
            get
            {
                return Master.AnchorPoint;
            }
            set
            {
                Master.AnchorPoint = value;
            }
        }

        public double ModuleWidth
        {
            get
            {
                // Lengths are kept in master space. Reads apply the inverse transform and writes
                // apply the forward one, so a value read and then written back comes out the same.
                return TransformToMaster.Inverse * Master.ModuleWidth;
            }
            set
            {
                Master.ModuleWidth = TransformToMaster * value;
            }
        }

        public CheckDigitType CheckDigitType
        {
            get
            {
                return Master.CheckDigitType;
            }
            set
            {
                Master.CheckDigitType = value;
            }
        }

        public double Width
        {
            get
            {
                return TransformToMaster.Inverse * Master.Width;
            }
            set
            {
                Master.Width = TransformToMaster * value;
            }
        }

        public double Height
        {
            get
            {
                return TransformToMaster.Inverse * Master.Height;
            }
            set
            {
                Master.Height = TransformToMaster * value;
            }
        }

        public double Angle
        {
            get
            {
                // Angle is passed through with no transform, unlike the lengths.
                return Master.Angle;
            }
            set
            {
                Master.Angle = value;
            }
        }

        public string Text
        {
            get
            {
                return Master.Text;
            }
        }

        public Plane Plane
        {
            get
            {
                // The plane comes from the parent annotation, not from the barcode.
                return Parent.AnnotationPlane;
            }
        }

        public ICollection<ITrimmedCurve> TextOutline
        {
            get
            {
                // Outline curves must be built on the main thread. Most other reads here can run
                // on any thread.
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () => Barcode.GetTextOutline(Subject));
            }
        }

        public ICollection<Point[]> GetTextPolylines(double curveDeviation, double angleDeviation)
        {
            // The clamp that follows only has an effect if this check returns instead of throwing.
            // In that case a negative tolerance is treated as zero.
            Argument.ValueIsNotNegative("curveDeviation", curveDeviation);
            if (curveDeviation < 0.0) { curveDeviation = 0.0; }
            Argument.ValueIsNotNegative("angleDeviation", angleDeviation);
            if (angleDeviation < 0.0) { angleDeviation = 0.0; }// clamp to 0
            return Barcode.GetTextPolyline(Subject, curveDeviation, angleDeviation);
        }

        #endregion

        #region IHasVisibility Members

        /// <summary>
        /// Explicit implementation so that layer lookup for visibility uses the master barcode.
        /// </summary>
        IHasLayer IHasVisibility.Master
        {
            get { return Master; }
        }

        public bool? GetVisibility(IAppearanceContext context)
        {
            // Visibility is read and written on the unwrapped Subject for the given context.
            // Because it is not done through Master, it can differ from one occurrence to another.
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => VisibilityHelper.GetVisible(Subject, context));
        }

        public void SetVisibility(IAppearanceContext context, bool? visible)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => VisibilityHelper.SetVisible(Subject, context, visible));
        }

        public bool IsVisible(IAppearanceContext context)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => VisibilityHelper.IsVisible(Subject, context));
        }

        #endregion

        public bool Bold
        {
            get
            {
                return Master.Bold;
            }
            set
            {
                Master.Bold = value;
            }
        }

        public bool Italic
        {
            get
            {
                return Master.Italic;
            }
            set
            {
                Master.Italic = value;
            }
        }

        public bool Strikethrough
        {
            get
            {
                return Master.Strikethrough;
            }
            set
            {
                Master.Strikethrough = value;
            }
        }

        public bool Underline
        {
            get
            {
                return Master.Underline;
            }
            set
            {
                Master.Underline = value;
            }
        }

        public double FontSize
        {
            get
            {
                return Master.FontSize;
            }
            set
            {
                Master.FontSize = value;
            }
        }

        public string FontName
        {
            get
            {
                return Master.FontName;
            }
            set
            {
                Master.FontName = value;
            }
        }

    }
}
