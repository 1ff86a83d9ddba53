using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.Api.V23.Unsupported.RuledCutting;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using ITrimmedCurve = OblaLio.Api.V23.Geometry.ITrimmedCurve;
using Plane = OblaLio.Api.V23.Geometry.Plane;
using Point = OblaLio.Api.V23.Geometry.Point;
using PointUV = OblaLio.Api.V23.Geometry.PointUV;
using RectangleProfile = OblaLio.Api.V23.Geometry.RectangleProfile;
using TrimmedCurve = OblaLio.Api.V23.Geometry.TrimmedCurve;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// This is the API wrapper around an internal barcode label. Every read and write is routed
    /// through RemoteObject with the access mode it declares.
    /// </summary>
    public class Barcode : DocObject, IBarcode, IHasLayer, IHasColor
    {

        internal Barcode(IBarcodeLabel subject) : base(subject)
        {
        }

        private IBarcodeLabel Subject
        {
            // Unwrap resolves the internal label each time it is used. The name "this" appears in
            // any argument error it raises.
            get { return Unwrap("this", this); }
        }

        internal static new Barcode Wrap(IBarcodeLabel subject)
        {
            return (Barcode)DocObject.Wrap(subject);
        }

        internal static new ICollection<Barcode> Wrap(ICollection<IBarcodeLabel> subjects)
        {
            return subjects.ToArray(Wrap);
        }

        internal static new IList<Barcode> Wrap(IList<IBarcodeLabel> subjects)
        {
            return subjects.ToArray(Wrap);
        }

        internal static new IBarcodeLabel Unwrap(string argName, Barcode wrapper)
        {
            return (IBarcodeLabel) DocObject.Unwrap(argName, wrapper);
        }

        /// <inheritdoc />
        public new Moniker<Barcode> Moniker
        {
            get { return Moniker<Barcode>.GetMoniker(Subject); }
        }

        /// <inheritdoc />
        Moniker<IBarcode> IBarcode.Moniker
        {
            get { return Moniker<IBarcode>.GetMoniker(Subject); }
        }

        /// <inheritdoc />
        Barcode IBarcode.Master
        {
            get { return this; }
        }

        /// <inheritdoc />
        IBarcode IBarcode.Original
        {
            // A master barcode is not an occurrence, so it has no original.
            get { return null; }
        }

        /// <inheritdoc />
        public new IBarcode GetOccurrence(IList<Instance> instancePath)
        {
            return (IBarcode)base.GetOccurrence(instancePath);
        }

        /// <inheritdoc />
        public new IBarcode GetOccurrence(Instance instance)
        {
            return (IBarcode)base.GetOccurrence(instance);
        }

        /// <inheritdoc />
        public new IBarcode GetOccurrence(IDocObject companionOcc)
        {
            return (IBarcode)base.GetOccurrence(companionOcc);
        }

        /// <summary>
        /// Gets the parent of this barcode annotation.
        /// </summary>
        public new IAnnotationParentMaster Parent
        {
            get { return (IAnnotationParentMaster) base.Parent; }
        }

        /// <inheritdoc />
        IAnnotationParent IBarcode.Parent
        {
            get { return Parent; }
        }

        /// <summary>
        /// Gets and Sets the AnnotationSpace associated with this barcode.
        /// </summary>
        public AnnotationSpace AnnotationSpace
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                    () => AnnotationSpaceHelper.ToExternal(Subject.CosmeticSpace));
            }

            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any,
                    () => Subject.CosmeticSpace = AnnotationSpaceHelper.ToInternal(value));
            }
        }

        /// <summary>
        /// Gets and sets the type of barcode.
        /// </summary>
        public BarcodeType Type
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                    () => BarcodeTypeHelper.ToExternal(Subject.Barcode.Type));
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
                {
                    var subject = Subject;
                    var barcode = subject.Barcode;
                    var newValue = BarcodeTypeHelper.ToInternal(value);
                    // The barcode is rebuilt only when the type actually changes, which avoids
                    // replacing an unchanged barcode value. The new barcode is made from the old
                    // one, so its content carries over to the new type.
                    if (newValue != barcode.Type)
                        subject.Barcode = OblaLio.Annotations.Barcode.MakeBarcode(newValue, subject.Barcode);
                });
            }
        }

        /// <summary>
        /// Gets and sets the data content of the barcode.
        /// </summary>
        public string Data
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.Barcode.Data);
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
                {
                    var subject = Subject;
                    var barcode = subject.Barcode;
                    // The barcode value is replaced by a copy rather than changed in place. Equal
                    // data leaves it untouched.
                    if (value != barcode.Data)
                        subject.Barcode = barcode.Copy(data: value);
                });
            }
        }

        /// <summary>
        /// Gets and sets a value indicating if barcode data is displayed.
        /// </summary>
        public bool ShowText
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                    () => Subject.Barcode.Properties.ShowText);
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
                {
                    var subject = Subject;
                    var barcode = subject.Barcode;
                    // The properties are immutable copies, so changing one flag means copying both
                    // the properties and the barcode.
                    if (value != barcode.Properties.ShowText)
                        subject.Barcode = barcode.Copy(barcodeProperties: barcode.Properties.Copy(showText: value));
                });
            }
        }

        /// <summary>
        /// Returns a value indicting if the barcode data is valid for the current
        /// barcode type.
        /// </summary>
        public bool IsValid
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                    () => Subject.Barcode.Error == ErrorCode.NoError);
            }
        }

        /// <summary>
        /// Gets a collection of regions that represent the bars of the barcode.
        /// </summary>
        public ICollection<RectangleProfile> Bars
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                    () =>
                    {
                        var subject = Subject;
                        var barcode = subject.Barcode;
                        var bars = barcode.Bars.Cache();
                        if (0 == bars.Count)
                            return EmptyCollection<RectangleProfile>.Default;
                        // The minimum X and Y are subtracted so the lowest-left bar lands at the
                        // plane origin. Only the max Y matters because the scale is taken from the
                        // vertical extent alone.
                        double minX = bars.Min(bar => bar.X);
                        double minY = bars.Min(bar => bar.Y);
                        double maxY = bars.Max(bar => bar.Y + bar.Height);
                        double shiftX = -minX;
                        double shiftY = -minY;
                        double bottomY = maxY - minY;
                        // Bar heights are normalized so that the full stack of bars spans the
                        // annotation height. For example, bars from Y=2 to Y=12 give bottomY 10,
                        // and a Height of 5 gives scale 0.5. If every bar has zero height, bottomY
                        // is zero and the scale is not finite.
                        double scale = subject.Height / bottomY;
                        IFrame frame = subject.Frame;
                        var plane = Plane.Wrap(new OblaLio.Geometry.Plane(frame.Origin,
                            frame.DirX, frame.DirY));
                        return bars.Select(bar => GetProfile(plane, shiftX, shiftY, scale, bar)).ToArray();
                    });

            }
        }

        /// <summary>
        /// Gets the properties of the barcode.
        /// </summary>
        public BarcodeProperties Properties
        {
            get
            {
                return RemoteObject.Result<BarcodeProperties>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                {
                    // Only the DataMatrix and QRCode types have a properties object. Every other
                    // type returns null.
                    switch (Type)
                    {
                        case BarcodeType.DataMatrix:
                            return new DataMatrixBarcodeProperties(Subject);
                        case BarcodeType.QRCode:
                            return new QRCodeBarcodeProperties(Subject);
                        default:
                            return null;
                    }
                });
            }
        }

        private static RectangleProfile GetProfile(global::OblaLio.Api.V23.Geometry.Plane plane, double shiftX, double shiftY, double scale, BarcodeBar bar)
        {
            double width = scale*bar.Width;
            double height = scale*bar.Height;
            // RectangleProfile is placed by its center, so half the scaled size is added to the
            // shifted corner. For example, a bar at X=3 with shiftX -1, scale 2 and width 1 gives
            // width 2 and centerX 2*(3-1)+1 = 5.
            double centerX = scale*(bar.X + shiftX) + width/2;
            double centerY = scale*(bar.Y + shiftY) + height/2;
            return new RectangleProfile(plane, width, height, PointUV.Create(centerX, centerY));
        }

        /// <summary>
        /// Returns a new barcode with the same content.
        /// </summary>
        public Barcode Copy()
        {
            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any,
                () => Wrap(BarcodeHelper.Copy(Subject)));
        }

        /// <inheritdoc />
        IBarcode IBarcode.Copy()
        {
            return Copy();
        }

        /// <summary>
        /// Gets a position on the annotation.
        /// </summary>
        /// <param name="locationPoint">The anchor point on this annotation. The return value will be referenced
        /// relative to the location of this anchor.</param>
        /// <remarks>This property is not valid until the barcode has been added to a parent.</remarks>
        public PointUV GetLocation(LocationPoint locationPoint)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                () =>
                {
                    var note = (OblaLio.Annotations.Annotation) Subject;
                    IPlane plane;
                    // The location is measured in the plane of the parent. Without a parent plane
                    // there is no UV space, so the call fails.
                    if (!global::OblaLio.DimensionHelper.TryGetParentPlane(note, out plane))
                        throw Error.OperationFailed;
                    var point3d = note.GetAnchorPoint(locationPoint.ToNoteAnchor());
                    return PointUV.Wrap(plane.ProjectPoint(point3d).Param);
                });
        }

        /// <summary>
        /// Sets a position on the annotation.
        /// </summary>
        /// <param name="anchorLocation"></param>
        /// <param name="anchorPoint"></param>
        /// <remarks>This method is not valid until the barcode has been added to a parent.</remarks>
        public void SetLocation(PointUV anchorLocation, LocationPoint anchorPoint)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
            {
                var note = (OblaLio.Annotations.Annotation) Subject;
                IPlane plane;
                if (!global::OblaLio.DimensionHelper.TryGetParentPlane(note, out plane))
                    throw Error.OperationFailed;
                // The anchor is switched before the old position is measured. The translation then
                // moves the chosen anchor, not the previous one, onto the requested plane point.
                note.AnchorPosition = anchorPoint.ToNoteAnchor();
                Point3D oldPosition = note.GetAnchorPoint(note.AnchorPosition);
                Point3D newPosition = plane.Evaluate(PointUV.Unwrap("anchorLocation", anchorLocation)).Point;
                // Only the origin moves. The direction of the frame, and so the angle, is kept by
                // translating the existing frame.
                note.Frame = new Frame(note.Frame, Matrix.CreateTranslation(newPosition - oldPosition));
            });
        }

        /// <summary>
        /// Gets and sets the anchor point used for the Width and Height of this barcode.
        /// </summary>
        public LocationPoint AnchorPoint
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.AnchorPosition.ToExternal()); }
            set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => Subject.AnchorPosition = value.ToNoteAnchor()); }
        }

        /// <summary>
        /// Gets or sets the module (bar width) of the barcode.
        /// <remarks>When the module grows (or shrinks), so do the sizes of the ink blocks.</remarks>
        /// </summary>
        public double ModuleWidth
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                    () => Subject.Barcode.ModuleWidth);
            }
            set
            {
                Argument.LengthIsPositive("value", value);
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any,
                    () =>
                    {
                        var ann = Subject;
                        // The factor is taken from the module width before the change, and the
                        // annotation width is scaled by it. For example, going from module 0.5 to
                        // 1.0 doubles the width, so the bars grow with it.
                        var factor = value/Subject.Barcode.ModuleWidth;
                        double newWidth = ann.Width*factor;
                        // The error code is read before the width is changed. The exception
                        // therefore reflects the barcode state before this call, not after it.
                        var errorCode = Subject.Barcode.Error;
                        // This inner write is nested inside the outer write of this setter.
                        RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any,
                            // worst case: we nest two RemoteObject.Executes
                            () => { Subject.Width = newWidth; });
                        if (ErrorCode.NoError != errorCode)
                            throw new ArgumentException("An error occurred while setting the module width.");
                    });
            }
        }

        /// <summary>
        /// Gets or sets the type of check digit used on the barcode, if any.
        /// </summary>
        public CheckDigitType CheckDigitType
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                    () => CheckDigitMethodHelper.ToExternal(Subject.Barcode.Properties.CheckDigitMethod));
            }
            set
            {

                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
                {
                    var subject = Subject;
                    var newValue = CheckDigitMethodHelper.ToInternal(value);
                    var barcode = subject.Barcode;
                    // As with the other properties, the barcode is replaced only when the check
                    // digit method differs.
                    if (newValue != barcode.Properties.CheckDigitMethod)
                        subject.Barcode = barcode.Copy(barcodeProperties: barcode.Properties.Copy(checkDigitMethod: newValue));
                });
            }
        }

        /// <inheritdoc />
        public double Width
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.Width);
            }
            set
            {
                Argument.LengthIsPositive("value", value);
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => Subject.Width = value);
            }
        }

        /// <inheritdoc />
        public double Height
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.Height);
            }
            set
            {
                Argument.LengthIsPositive("value", value);
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
                {
                    Subject.Height = value;
                    // The new height is applied first and then validated. If the barcode reports
                    // an error, the exception carries its message, and the height already set is
                    // not rolled back here.
                    if (ErrorCode.NoError != Subject.Barcode.Error)
                        throw new InvalidOperationException(Subject.Barcode.ErrorMessage);
                });
            }
        }

        /// <inheritdoc />
        public double Angle
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                {
                    var note = Subject;
                    IFrame parentFrame;
                    // A barcode without a parent frame reports an angle of zero rather than
                    // failing.
                    if (!global::OblaLio.DimensionHelper.TryGetParentFrame(note, out parentFrame))
                        return 0.0;
                    var noteVec = note.Frame.DirX;
                    // The angle is measured in radians from the X axis of the parent toward its Y
                    // axis, within the range -pi to pi.
                    return Math.Atan2(Vector.Dot(noteVec, parentFrame.DirY), Vector.Dot(noteVec, parentFrame.DirX));
                });
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
                {
                    var note = Subject;
                    IFrame parentFrame;
                    // Without a parent frame, the setter does nothing and raises no error.
                    if (!global::OblaLio.DimensionHelper.TryGetParentFrame(note, out parentFrame))
                        return;
                    var noteFrame = note.Frame;
                    Direction dirX, dirY;
                    // Both axes are rebuilt from the parent axes, so the angle is absolute and
                    // does not add to the current rotation. The origin of the barcode is kept.
                    dirX = parentFrame.DirZ.RotateVector(parentFrame.DirX.UnitVector, value).Direction;
                    dirY = parentFrame.DirZ.RotateVector(parentFrame.DirY.UnitVector, value).Direction;
                    Subject.Frame = new Frame(noteFrame.Origin, dirX, dirY);
                });
            }
        }


        /// <inheritdoc />
        public string Text
        {
            // When the text is hidden, this returns an empty string rather than the data.
            get { return ShowText ? Data : string.Empty; }
        }

        /// <inheritdoc/>
        public Plane Plane
        {
            get { return Parent.AnnotationPlane; }
        }

        /// <inheritdoc/>
        public ICollection<ITrimmedCurve> TextOutline
        {
            // Text outlines are built on the main thread, unlike the other reads, which can run on
            // any thread.
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () => GetTextOutline(Subject)); }
        }

        internal static ICollection<ITrimmedCurve> GetTextOutline(IBarcodeLabel subject)
        {
            // The text sequence is cached once, so counting it and iterating over it do not
            // enumerate it twice.
            var internalTexts = subject.Barcode.Texts.Cache();
            if (0 == internalTexts.Count)
                return EmptyCollection<ITrimmedCurve>.Default;
            var transformToModel = subject.TransformToModel;
            var handler = new NoteOutlineHandler();
            foreach (var text in internalTexts)
                RenderTextHelper.GetTextOutline(text, transformToModel, handler);
            // The curves are collected in model space through TransformToModel, so they are not in
            // sheet UV coordinates.
            return TrimmedCurve.Wrap(handler);
        }

        /// <inheritdoc />
        public ICollection<Point[]> GetTextPolylines(double curveDeviation, double angleDeviation)
        {
            Argument.ValueIsNotNegative("curveDeviation", curveDeviation);
            // These clamps apply only if the argument check lets a negative value through. Either
            // way, the values passed on are never negative.
            if (curveDeviation < 0)
                curveDeviation = 0;
            Argument.ValueIsNotNegative("angleDeviation", angleDeviation);
            if (angleDeviation < 0)
                angleDeviation = 0;
            return GetTextPolyline(Subject, curveDeviation, angleDeviation);
        }

        internal static ICollection<Point[]> GetTextPolyline(IBarcodeLabel subject, double curveDeviation, double angleDeviation)
        {
            var texts = subject.Barcode.Texts.Cache();
            if (0 == texts.Count)
                return EmptyCollection<Point[]>.Default;
            var transformToModel = subject.TransformToModel;
            // All text runs feed one handler, so the polylines of every text are returned together
            // in a single collection.
            var handler = new PolylineHandler(false);
            foreach (var text in texts)
                RenderTextHelper.GetTextPolyline(text, transformToModel, curveDeviation, angleDeviation, handler);
            return handler.Polylines;
        }

        /// <inheritdoc />
        public Layer Layer
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                () => LayerHelper.GetLayer(Subject)); }
            set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any,
                () => LayerHelper.SetLayer(Subject, value)); }
        }

        /// <inheritdoc />
        public bool? DefaultVisibility
        {
            // There is no default visibility for barcodes, so this is always null.
            get { return null; }
        }

        /// <inheritdoc />
        public string Name
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                () => NameHelper.GetName(Subject)); }
            set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any,
                () => CaptionHelper.SetName(Subject, value, allowWhitespace: false)); }
        }

        /// <inheritdoc />
        public Color? GetColor(IAppearanceContext context)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                () => ColorHelper.GetColor(Subject, context));
        }

        /// <inheritdoc />
        public void SetColor(IAppearanceContext context, Color? color)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any,
                () => ColorHelper.SetColor(Subject, context, color));
        }

        /// <inheritdoc />
        IHasLayer IHasVisibility.Master
        {
            get { return this; }
        }

        /// <inheritdoc />
        public bool? GetVisibility(IAppearanceContext context)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                () => VisibilityHelper.GetVisible(Subject, context));
        }

        /// <inheritdoc />
        public void SetVisibility(IAppearanceContext context, bool? visible)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any,
                () => VisibilityHelper.SetVisible(Subject, context, visible));
        }

        /// <inheritdoc />
        public bool IsVisible(IAppearanceContext context)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => VisibilityHelper.IsVisible(Subject, context));
        }

        /// <summary>
        /// Gets and sets a value indicating if this barcode has Bold style.
        /// </summary>
        public bool Bold
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                {
                    IFontProperties fontProperties;
                    // When no font properties are available, the value reads as false. An unset
                    // Bold counts as false as well.
                    return Subject.TryGetFontProperties(out fontProperties) && true == fontProperties.Bold;
                });
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any,
                    () => Subject.SetFontProperties(new FontProperties { Bold = value }));
            }
        }

        /// <summary>
        /// Gets and sets a value indicating if this barcode has Italic style.
        /// </summary>
        public bool Italic
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                    () =>
                    {
                        IFontProperties fontProperties;
                        return Subject.TryGetFontProperties(out fontProperties) && true == fontProperties.Italic;
                    });
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any,
                    () => Subject.SetFontProperties(new FontProperties { Italic = value }));
            }
        }

        /// <summary>
        /// Gets and sets a value indicating if this barcode should be Underlined.
        /// </summary>
        public bool Underline
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                    () =>
                    {
                        IFontProperties fontProperties;
                        return Subject.TryGetFontProperties(out fontProperties) && true == fontProperties.Underline;
                    });
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any,
                    () => Subject.SetFontProperties(new FontProperties { Underline = value }));
            }
        }

        /// <summary>
        /// Gets and sets a value indicating if this barcode has Strikethrough style.
        /// </summary>
        public bool Strikethrough
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                    () =>
                    {
                        IFontProperties fontProperties;
                        return Subject.TryGetFontProperties(out fontProperties) && true == fontProperties.Strikethrough;
                    });
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any,
                    () => Subject.SetFontProperties(new FontProperties { Strikethrough = value }));
            }
        }

        /// <summary>
        /// Gets and sets the name of the font to display this barcode.
        /// </summary>
        public string FontName
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                    () =>
                    {
                        IFontProperties fontProperties;
                        // A missing font or font name reads as an empty string and never as null.
                        return Subject.TryGetFontProperties(out fontProperties) ? fontProperties.FontName ?? string.Empty : string.Empty;
                    });
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any,
                    () => Subject.SetFontProperties(new FontProperties { FontName = value }));
            }
        }

        /// <summary>
        /// Gets and sets the size of the font to display this barcode.
        /// </summary>
        public double FontSize
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                    () =>
                    {
                        IFontProperties fontProperties;
                        // A missing font or font size reads as zero.
                        return Subject.TryGetFontProperties(out fontProperties) ? fontProperties.FontSize ?? 0 : 0;
                    });
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any,
                    () => Subject.SetFontProperties(new FontProperties { FontSize = value }));
            }
        }

        [Extension(typeof(IBarcodeLabel))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                // The registered wrapper creator makes the Wrap casts to Barcode valid for
                // IBarcodeLabel subjects.
                return new Barcode((IBarcodeLabel)subject);
            }
        }
    }
}
