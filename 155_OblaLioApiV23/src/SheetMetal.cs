using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V23.Geometry;
using OblaLio.Geometry;
using LineSegment = OblaLio.Api.V23.Geometry.LineSegment;

namespace OblaLio.Api.V23
{

    #region Corner Relief
    /// <summary>
    /// The base for every corner relief shape. Each subclass supplies the internal relief
    /// description that carries its type and the dimensions that apply to it.
    /// </summary>
    [Serializable]
    public abstract class CornerRelief
    {
        internal abstract OblaLio.SheetMetal.SheetMetalCornerReliefInfo ReliefInfo { get; }
    }

    [Serializable]
    public abstract class DiametricRelief : CornerRelief
    {
        /// <summary>
        /// The diameter is checked by Argument.LengthIsPositive, so a diametric relief never holds
        /// a non-positive diameter.
        /// </summary>
        protected DiametricRelief(double diameter)
        {
            Argument.LengthIsPositive("diameter", diameter);
            this.Diameter = diameter;
        }
        public double Diameter { get; private set; }
        internal abstract OblaLio.SheetMetal.SheetMetalCornerReliefType DiametricType { get; }
        /// <summary>
        /// All diametric shapes share this one description. Only the relief type supplied by the
        /// subclass differs, and the diameter is the only dimension passed.
        /// </summary>
        internal override OblaLio.SheetMetal.SheetMetalCornerReliefInfo ReliefInfo
        {
            get
            {
                return new OblaLio.SheetMetal.SheetMetalCornerReliefInfo(DiametricType, diameter: Diameter);
            }
        }
    }

    [Serializable]
    public class CircularRelief : DiametricRelief
    {
        /// <summary>
        /// Read by reflection in DefaultRelief. Keep the name, the static modifier and the
        /// non-public access.
        /// </summary>
        internal static OblaLio.SheetMetal.SheetMetalCornerReliefType ReliefType { get { return OblaLio.SheetMetal.SheetMetalCornerReliefType.Circular; } }
        /// <summary>
        /// The instance member returns the same value as the static ReliefType, so the explicit and
        /// default forms of this shape always agree on the type.
        /// </summary>
        internal override OblaLio.SheetMetal.SheetMetalCornerReliefType DiametricType { get { return ReliefType; } }

        public CircularRelief(double diameter)
            : base(diameter)
        {
        }
    }

    [Serializable]
    public class LaserEdgeRelief : DiametricRelief
    {
        internal static OblaLio.SheetMetal.SheetMetalCornerReliefType ReliefType { get { return OblaLio.SheetMetal.SheetMetalCornerReliefType.LaserEdge; } }
        internal override OblaLio.SheetMetal.SheetMetalCornerReliefType DiametricType { get { return ReliefType; } }

        public LaserEdgeRelief(double diameter)
            : base(diameter)
        {
        }
    }

    [Serializable]
    public class LaserSymmetricRelief : DiametricRelief
    {
        internal static OblaLio.SheetMetal.SheetMetalCornerReliefType ReliefType { get { return OblaLio.SheetMetal.SheetMetalCornerReliefType.LaserSymmetric; } }
        internal override OblaLio.SheetMetal.SheetMetalCornerReliefType DiametricType { get { return ReliefType; } }

        public LaserSymmetricRelief(double diameter)
            : base(diameter)
        {
        }
    }

    [Serializable]
    public class OblongRelief : DiametricRelief
    {
        internal static OblaLio.SheetMetal.SheetMetalCornerReliefType ReliefType { get { return OblaLio.SheetMetal.SheetMetalCornerReliefType.Oblong; } }
        internal override OblaLio.SheetMetal.SheetMetalCornerReliefType DiametricType { get { return ReliefType; } }

        public OblongRelief(double diameter)
            : base(diameter)
        {
        }
    }

    [Serializable]
    public class SmoothRelief : DiametricRelief
    {
        internal static OblaLio.SheetMetal.SheetMetalCornerReliefType ReliefType { get { return OblaLio.SheetMetal.SheetMetalCornerReliefType.Smooth; } }
        internal override OblaLio.SheetMetal.SheetMetalCornerReliefType DiametricType { get { return ReliefType; } }

        public SmoothRelief(double diameter)
            : base(diameter)
        {
        }
    }

    /// <summary>
    /// A square relief is described by a single width, which must be positive.
    /// </summary>
    [Serializable]
    public class SquareRelief : CornerRelief
    {

        public SquareRelief(double width)
        {
            Argument.LengthIsPositive("width", width);
            this.Width = width;
        }

        public double Width { get; private set; }

        /// <summary>
        /// Read by reflection in DefaultRelief, and also used directly when building the
        /// description with a width.
        /// </summary>
        internal static OblaLio.SheetMetal.SheetMetalCornerReliefType ReliefType { get { return OblaLio.SheetMetal.SheetMetalCornerReliefType.Simple; } }
        internal override OblaLio.SheetMetal.SheetMetalCornerReliefInfo ReliefInfo
        {
            get
            {
                return new OblaLio.SheetMetal.SheetMetalCornerReliefInfo(ReliefType, width: Width);
            }
        }
    }

    [Serializable]
    public class TriangularRelief : CornerRelief
    {

        /// <summary>
        /// Both width and height are checked before either is stored, so a failed check leaves no
        /// partly set object.
        /// </summary>
        public TriangularRelief(double width, double height)
        {
            Argument.LengthIsPositive("width", width);
            Argument.LengthIsPositive("height", height);
            this.Width = width;
            this.Height = height;
        }

        public double Width { get; private set; }
        public double Height { get; private set; }

        internal static OblaLio.SheetMetal.SheetMetalCornerReliefType ReliefType { get { return OblaLio.SheetMetal.SheetMetalCornerReliefType.Triangular; } }
        internal override OblaLio.SheetMetal.SheetMetalCornerReliefInfo ReliefInfo
        {
            get
            {
                return new OblaLio.SheetMetal.SheetMetalCornerReliefInfo(ReliefType, width: Width, height: Height);
            }
        }
    }

    [Serializable]
    public class DiagonalRelief : CornerRelief
    {

        /// <summary>
        /// Both lengths must be positive. They are stored in the order they are given, as Length1
        /// and Length2.
        /// </summary>
        public DiagonalRelief(double length1, double length2)
        {
            Argument.LengthIsPositive("length1", length1);
            Argument.LengthIsPositive("length2", length2);
            this.Length1 = length1;
            this.Length2 = length2;
        }

        public double Length1 { get; private set; }
        public double Length2 { get; private set; }

        internal static OblaLio.SheetMetal.SheetMetalCornerReliefType ReliefType { get { return OblaLio.SheetMetal.SheetMetalCornerReliefType.Remainder; } }
        internal override OblaLio.SheetMetal.SheetMetalCornerReliefInfo ReliefInfo
        {
            get
            {
                return new OblaLio.SheetMetal.SheetMetalCornerReliefInfo(ReliefType,
                    length1: Length1, length2: Length2);
            }
        }
    }

    [Serializable]
    public class RectangularRelief : CornerRelief
    {

        /// <summary>
        /// Both lengths must be positive. They are passed on in the same order, as length1 and
        /// length2.
        /// </summary>
        public RectangularRelief(double length1, double length2)
        {
            Argument.LengthIsPositive("length1", length1);
            Argument.LengthIsPositive("length2", length2);
            this.Length1 = length1;
            this.Length2 = length2;
        }

        public double Length1 { get; private set; }
        public double Length2 { get; private set; }

        internal static OblaLio.SheetMetal.SheetMetalCornerReliefType ReliefType { get { return OblaLio.SheetMetal.SheetMetalCornerReliefType.Rectangular; } }
        internal override OblaLio.SheetMetal.SheetMetalCornerReliefInfo ReliefInfo
        {
            get
            {
                return new OblaLio.SheetMetal.SheetMetalCornerReliefInfo(ReliefType, length1: Length1, length2: Length2);
            }
        }
    }

    /// <summary>
    /// Pairs a reference position with an offset. The offset is not checked here, so zero and
    /// negative values are accepted as given.
    /// </summary>
    [Serializable]
    public class CornerReliefPlacement
    {
        public CornerReliefPlacement(CornerReliefPosition position, double offset)
        {
            this.Position = position;
            this.Offset = offset;
        }

        public CornerReliefPosition Position { get; private set; }
        public double Offset { get; private set; }
    }

    internal static class CornerReliefPositionHelper
    {
        /// <summary>
        /// Any value other than Corner, including undefined enum values, maps to FromMid.
        /// </summary>
        public static OblaLio.SheetMetal.SheetMetalReliefReferenceType ToInternal(this CornerReliefPosition position)
        {
            switch (position)
            {
                case CornerReliefPosition.Corner:
                    return OblaLio.SheetMetal.SheetMetalReliefReferenceType.FromCorner;
                default:
                case CornerReliefPosition.Middle:
                    return OblaLio.SheetMetal.SheetMetalReliefReferenceType.FromMid;
            }
        }

        /// <summary>
        /// The inverse mapping also falls back to Middle. Corner and Middle survive a round trip
        /// through both methods unchanged, and any other value comes back as Middle.
        /// </summary>
        public static CornerReliefPosition ToExternal(this OblaLio.SheetMetal.SheetMetalReliefReferenceType type)
        {
            switch (type)
            {
                default:
                case OblaLio.SheetMetal.SheetMetalReliefReferenceType.FromMid:
                    return CornerReliefPosition.Middle;
                case OblaLio.SheetMetal.SheetMetalReliefReferenceType.FromCorner:
                    return CornerReliefPosition.Corner;
            }
        }
    }
    #endregion

    #region Cross Break
    /// <summary>
    /// The occurrence-side wrapper for a cross break. Its geometry is taken from the master and
    /// moved into this occurrence's space.
    /// </summary>
    internal class CrossBreakGeneral : DocObjectGeneral, ICrossBreak
    {
        internal CrossBreakGeneral(OblaLio.SheetMetal.ISheetMetalCrossBreakOcc subject) : base(subject) { }
        /// <summary>
        /// Unwraps through the ICrossBreak path, so the argument checks in Unwrap apply to this
        /// wrapper itself.
        /// </summary>
        OblaLio.SheetMetal.ISheetMetalCrossBreakOcc Subject { get { return (OblaLio.SheetMetal.ISheetMetalCrossBreakOcc)Unwrap("this", (ICrossBreak)this); } }
        [Extension(typeof(OblaLio.SheetMetal.ISheetMetalCrossBreakOcc))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new CrossBreakGeneral((OblaLio.SheetMetal.ISheetMetalCrossBreakOcc)subject);
            }
        }

        #region Static Methods

        internal static OblaLio.SheetMetal.ISheetMetalCrossBreak Unwrap(string argName, ICrossBreak wrapper)
        {
            return (OblaLio.SheetMetal.ISheetMetalCrossBreak)DocObjectGeneral.Unwrap(argName, wrapper);
        }
        #endregion
        #region ICrossBreak Implementation
        public Moniker<ICrossBreak> Moniker { get { return OblaLio.Api.V23.Moniker<ICrossBreak>.GetMoniker(this.Subject); } }
        public ICrossBreak Original { get { return (ICrossBreak)base.Original; } }
        new public CrossBreak Master { get { return (CrossBreak)base.Master; } }
        new public ICrossBreak GetOccurrence(IList<Instance> instancePath) { return (ICrossBreak)base.GetOccurrence(instancePath); }
        new public ICrossBreak GetOccurrence(Instance instance) { return (ICrossBreak)base.GetOccurrence(instance); }
        new public ICrossBreak GetOccurrence(IDocObject companionOcc) { return (ICrossBreak)base.GetOccurrence(companionOcc); }
        /// <summary>
        /// The substrate face is found on the master and then mapped to the occurrence that matches
        /// this object.
        /// </summary>
        public IDesignFace Substrate { get { return this.Master.Substrate.GetOccurrence(this); } }
        /// <summary>
        /// The master's crease is in master coordinates. Applying the inverse of TransformToMaster
        /// expresses it in this occurrence's coordinates.
        /// </summary>
        public LineSegment CreaseA { get { return this.TransformToMaster.Inverse * this.Master.CreaseA; } }
        public LineSegment CreaseB { get { return this.TransformToMaster.Inverse * this.Master.CreaseB; } }
        #endregion
    }
    /// <summary>
    /// The master-side wrapper for a cross break. It reads its face and creases directly from the
    /// subject.
    /// </summary>
    public class CrossBreak : DocObject, ICrossBreak
    {
        internal CrossBreak(OblaLio.SheetMetal.ISheetMetalCrossBreak subject) : base(subject) { }
        OblaLio.SheetMetal.ISheetMetalCrossBreak Subject { get { return Unwrap("this", this); } }
        [Extension(typeof(OblaLio.SheetMetal.ISheetMetalCrossBreak))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new CrossBreak((OblaLio.SheetMetal.ISheetMetalCrossBreak)subject);
            }
        }

        #region Static Methods

        internal static OblaLio.SheetMetal.ISheetMetalCrossBreak Unwrap(string argName, CrossBreak wrapper)
        {
            return (OblaLio.SheetMetal.ISheetMetalCrossBreak)DocObject.Unwrap(argName, wrapper);
        }
        #endregion
        #region ICrossBreak Implementation
        public Moniker<CrossBreak> Moniker { get { return OblaLio.Api.V23.Moniker<CrossBreak>.GetMoniker(this.Subject); } }
        Moniker<ICrossBreak> ICrossBreak.Moniker { get { return OblaLio.Api.V23.Moniker<ICrossBreak>.GetMoniker(this.Subject); } }
        /// <summary>
        /// A master is its own master and has no original, so Master returns this and Original
        /// returns null.
        /// </summary>
        CrossBreak ICrossBreak.Master { get { return this; } }
        ICrossBreak ICrossBreak.Original { get { return null; } }
        new public ICrossBreak GetOccurrence(IList<Instance> instancePath) { return (ICrossBreak)base.GetOccurrence(instancePath); }
        new public ICrossBreak GetOccurrence(Instance instance) { return (ICrossBreak)base.GetOccurrence(instance); }
        new public ICrossBreak GetOccurrence(IDocObject companionOcc) { return (ICrossBreak)base.GetOccurrence(companionOcc); }
        IDesignFace ICrossBreak.Substrate { get { return this.Substrate; } }
        /// <summary>
        /// Read access runs on any thread. The subject is read as a marker to reach the face it
        /// sits on.
        /// </summary>
        public DesignFace Substrate { get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => DesignFace.Wrap(((OblaLio.SheetMetal.ISheetMetalMarkerBase)this.Subject).Face)); } }
        /// <summary>
        /// CreaseA is always the first crease, so at least one crease must exist or the indexing
        /// throws. The array is rebuilt on every read.
        /// </summary>
        public LineSegment CreaseA { get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => { var creases = this.Subject.Creases.ToArray(); return new LineSegment(Geometry.Point.Wrap(creases[0].StartPoint), Geometry.Point.Wrap(creases[0].EndPoint)); }); } }
        /// <summary>
        /// CreaseB is always the second crease, so the subject must have at least two creases.
        /// </summary>
        public LineSegment CreaseB { get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => { var creases = this.Subject.Creases.ToArray(); return new LineSegment(Geometry.Point.Wrap(creases[1].StartPoint), Geometry.Point.Wrap(creases[1].EndPoint)); }); } }
        #endregion
    }
    #endregion

    #region BridgeForm
    /// <summary>
    /// The occurrence-side wrapper for a bridge form. Casts on Master and Wrap assume that the
    /// underlying form is a bridge form.
    /// </summary>
    internal class BridgeFormGeneral : SheetMetalFormGeneral, IBridgeForm
    {
        internal BridgeFormGeneral(OblaLio.SheetMetal.ISheetMetalFormOcc subject) : base(subject) { }
        OblaLio.SheetMetal.ISheetMetalFormOcc Subject { get { return (OblaLio.SheetMetal.ISheetMetalFormOcc)Unwrap("this", (IBridgeForm)this); } }
        [Extension(typeof(OblaLio.SheetMetal.ISheetMetalFormOcc))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new BridgeFormGeneral((OblaLio.SheetMetal.ISheetMetalFormOcc)subject);
            }
        }

        #region Static Methods

        internal static OblaLio.SheetMetal.ISheetMetalForm Unwrap(string argName, IBridgeForm wrapper)
        {
            return (OblaLio.SheetMetal.ISheetMetalForm)SheetMetalFormGeneral.Unwrap(argName, wrapper);
        }
        #endregion
        #region IBridgeForm Implementation
        public Moniker<IBridgeForm> Moniker { get { return OblaLio.Api.V23.Moniker<IBridgeForm>.GetMoniker(this.Subject); } }
        public IBridgeForm Original { get { return (IBridgeForm)base.Original; } }
        new public BridgeForm Master { get { return (BridgeForm)base.Master; } }
        new public IBridgeForm GetOccurrence(IList<Instance> instancePath) { return (IBridgeForm)base.GetOccurrence(instancePath); }
        new public IBridgeForm GetOccurrence(Instance instance) { return (IBridgeForm)base.GetOccurrence(instance); }
        new public IBridgeForm GetOccurrence(IDocObject companionOcc) { return (IBridgeForm)base.GetOccurrence(companionOcc); }
        /// <summary>
        /// Height, taper angle and both radii are read from the master with no transform applied.
        /// They are the same for every occurrence of that master.
        /// </summary>
        public double Height { get { return Master.Height; } }
        public double TaperAngle { get { return Master.TaperAngle; } }
        public double TopRadius { get { return Master.TopRadius; } }
        public double BottomRadius { get { return Master.BottomRadius; } }
        #endregion
    }
    #endregion
}
