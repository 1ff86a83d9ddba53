using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V20.Scripting;
using OblaLio.Collections;
using OblaLio.Commands.SheetMetal;
using OblaLio.Geometry;
using OblaLio.SheetMetal;
using System.Collections.Generic;
using System.Runtime.Remoting.Contexts;
using Frame = OblaLio.Api.V23.Geometry.Frame;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// A louver with arc corners.
    /// </summary>
    public class RoundedLouverForm : SheetMetalForm, IRoundedLouverForm
        , IDeletable
    {
        internal RoundedLouverForm(OblaLio.SheetMetal.ISheetMetalForm subject)
            : base(subject)
        {}

        #region Interface/implementation pairs

        OblaLio.SheetMetal.ISheetMetalForm Subject
        {
            get { return Unwrap("this", this); }
        }

        internal static new RoundedLouverForm Wrap(OblaLio.SheetMetal.ISheetMetalForm subject)
        {
            return (RoundedLouverForm)SheetMetalForm.Wrap(subject);
        }

        internal static new ICollection<RoundedLouverForm> Wrap(ICollection<OblaLio.SheetMetal.ISheetMetalForm> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static new IList<RoundedLouverForm> Wrap(IList<OblaLio.SheetMetal.ISheetMetalForm> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static new OblaLio.SheetMetal.ISheetMetalForm Unwrap(string argName, RoundedLouverForm wrapper)
        {
            return SheetMetalForm.Unwrap(argName, (SheetMetalForm)wrapper);
        }

        internal static new ICollection<OblaLio.SheetMetal.ISheetMetalForm> Unwrap(string argName, ICollection<RoundedLouverForm> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
        }

        internal static new IList<OblaLio.SheetMetal.ISheetMetalForm> Unwrap(string argName, IList<RoundedLouverForm> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
        }

        public Moniker<RoundedLouverForm> Moniker
        {
            get { return OblaLio.Api.V23.Moniker<RoundedLouverForm>.GetMoniker(Subject); }
        }

        Moniker<IRoundedLouverForm> IRoundedLouverForm.Moniker
        {
            get { return OblaLio.Api.V23.Moniker<IRoundedLouverForm>.GetMoniker(Subject); }
        }

        RoundedLouverForm IRoundedLouverForm.Master
        {
            get { return this; }
        }

        IRoundedLouverForm IRoundedLouverForm.Original
        {
            // A master form is not an occurrence, so it has no original.
            get { return null; }
        }

        public new IRoundedLouverForm GetOccurrence(IList<Instance> instancePath)
        {
            return (IRoundedLouverForm)base.GetOccurrence(instancePath);
        }

        public new IRoundedLouverForm GetOccurrence(Instance instance)
        {
            return (IRoundedLouverForm)base.GetOccurrence(instance);
        }

        public new IRoundedLouverForm GetOccurrence(IDocObject companionOcc)
        {
            return (IRoundedLouverForm)base.GetOccurrence(companionOcc);
        }

        #endregion

        #region Factory Methods


        /// <summary>
        /// Creates a rounded louver sheet metal form object.
        /// </summary>
        /// <param name="substrate">The substrate face.</param>
        /// <param name="frame">The specification of the location where this form is placed.
        /// <para> The first form edge is aligned with the <paramref name="frame"/> <see cref="Frame.DirX"/>-axis,
        /// the second edge is aligned with the <see cref="Frame.DirY"/>-axis, and <see cref="Frame.DirZ"/> defines the
        /// bending direction.</para></param>
        /// <param name="height">The height of the embossing.</param>
        /// <param name="length">The length of the louver at the base.</param>
        /// <param name="width">The width of the louver at the base.</param>
        /// <param name="topRadius">The inner corner radius of the louver.</param>
        /// <param name="bottomRadius">The outer corner radius of the louver, and at the points where
        /// the louver meets the material.</param>
        /// <returns>A new sheet metal form.</returns>
        /// <remarks>
        /// The normal direction of the <paramref name="substrate"/> face needs to be pointing outside of the sheet metal part.
        /// </remarks>
        public static RoundedLouverForm Create(DesignFace substrate, Frame frame, double height, double length, double width, double topRadius, double bottomRadius)
        {
            return Static.Create(substrate, frame, height, length, width, topRadius, bottomRadius);
        }

        /// <summary>
        /// Creates a rounded louver sheet metal form object.
        /// </summary>
        /// <param name="substrate">The substrate face.</param>
        /// <param name="frame">The specification of the location where this form is placed.
        /// <para> The first form edge is aligned with the <paramref name="frame"/> <see cref="Frame.DirX"/>-axis,
        /// the second edge is aligned with the <see cref="Frame.DirY"/>-axis, and <see cref="Frame.DirZ"/> defines the
        /// bending direction.</para></param>
        /// <param name="height">The height of the embossing.</param>
        /// <param name="length">The length of the louver at the base.</param>
        /// <param name="width">The width of the louver at the base.</param>
        /// <param name="topRadius">The inner corner radius of the louver.</param>
        /// <param name="bottomRadius">The outer corner radius of the louver, and at the points where
        /// the louver meets the material.</param>
        /// <returns>A new sheet metal form.</returns>
        /// <remarks>
        /// The normal direction of the <paramref name="substrate"/> face needs to be pointing outside of the sheet metal part.
        /// </remarks>
        public static IRoundedLouverForm Create(IDesignFace substrate, Frame frame, double height, double length, double width, double topRadius, double bottomRadius)
        {
            return Static.Create(substrate, frame, height, length, width, topRadius, bottomRadius);
        }

        static RoundedLouverFormStatic Static
        {
            // The factory is created on first use and then reused; a race may create it twice, and
            // the last assignment wins.
            get { return factory ?? (factory = SingleCall.Create<RoundedLouverFormStatic>()); }
        }

        static RoundedLouverFormStatic factory;

        #endregion



        IRoundedLouverForm IRoundedLouverForm.Copy(IDesignFace substrate, Frame frame)
        {
            // A face that is not a DesignFace, such as a face inside an occurrence, goes through
            // the occurrence-aware Create overload.
            var designFace = substrate as DesignFace;
            return designFace != null ? Copy(designFace, frame) : Create(substrate, frame, Height, Length, Width, TopRadius, BottomRadius);
        }


        /// <summary>
        /// Creates an independent, but identical, copy of this <see cref="RoundedLouverForm" />.
        /// </summary>
        /// <param name="substrate">The substrate face.</param>
        /// <param name="frame">The location where the copy is placed.
        /// <para> The first form edge is aligned with the <paramref name="frame"/> <see cref="Frame.DirX"/>-axis,
        /// the second edge is aligned with the <see cref="Frame.DirY"/>-axis, and <see cref="Frame.DirZ"/> defines the
        /// bending direction.</para>
        /// </param>
        public RoundedLouverForm Copy(DesignFace substrate, Frame frame)
        {
            // The copy is rebuilt from the stored parameters at the new frame, so all sizes go
            // through the same argument checks as a fresh form.
            return Create(
                substrate,
                frame,
                Height,
                Length,
                Width,
                TopRadius,
                BottomRadius);
        }

        /// <summary>
        /// Creates an independent, but identical, copy of this <see cref="RoundedLouverForm" />.
        /// </summary>
        /// <param name="substrate">The substrate face.</param>
        /// <param name="frame">The location where the copy is placed.
        /// <para> The first form edge is aligned with the <paramref name="frame"/> <see cref="Frame.DirX"/>-axis,
        /// the second edge is aligned with the <see cref="Frame.DirY"/>-axis, and <see cref="Frame.DirZ"/> defines the
        /// bending direction.</para>
        /// </param>
        protected override SheetMetalForm DoCopy(DesignFace substrate, Frame frame)
        {
            return Copy(substrate, frame);
        }
        
        /// <value>Returns embossing height.</value>
        public double Height
        {
            get
            {
                // Each size is read back from the stored form parameters, so it reports the
                // creation value rather than a value measured from the geometry.
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<double>) (() => FormHelper.GetLengthParameter(SheetMetalFormParameterType.H, Subject)));
            }
        }
        
        /// <value>Returns the length of the louver.</value>
        public double Length
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<double>) (() => FormHelper.GetLengthParameter(SheetMetalFormParameterType.L, Subject)));
            }
        }
        
        /// <value>Returns the width of the louver.</value>
        public double Width
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<double>) (() => FormHelper.GetLengthParameter(SheetMetalFormParameterType.Width, Subject)));
            }
        }
        
        /// <value>Returns the inner corner radius of the louver.</value>
        public double TopRadius
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<double>) (() => FormHelper.GetLengthParameter(SheetMetalFormParameterType.TopRadius, Subject)));
            }
        }
        
        /// <value>Returns the outer corner radius of the louver, and at the points where
        /// the louver meets the material</value>
        public double BottomRadius
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<double>) (() => FormHelper.GetLengthParameter(SheetMetalFormParameterType.BottomRadius, Subject)));
            }
        }

        [Extension(typeof(OblaLio.SheetMetal.ISheetMetalForm))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            /// <inheritdoc/>
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new RoundedLouverForm((OblaLio.SheetMetal.ISheetMetalForm)subject);
            }
        }

    }

    class RoundedLouverFormStatic : RemoteStatic
    {
        #region Factory Methods

        /// <summary>
        /// Creates a rounded louver sheet metal form object.
        /// </summary>
        /// <param name="substrate">The substrate face.</param>
        /// <param name="frame">The specification of the location where this form is placed.
        /// <para> The first form edge is aligned with the <paramref name="frame"/> <see cref="Frame.DirX"/>-axis,
        /// the second edge is aligned with the <see cref="Frame.DirY"/>-axis, and <see cref="Frame.DirZ"/> defines the
        /// bending direction.</para></param>
        /// <param name="height">The height of the embossing.</param>
        /// <param name="length">The length of the louver at the base.</param>
        /// <param name="width">The width of the louver at the base.</param>
        /// <param name="topRadius">The inner corner radius of the louver.</param>
        /// <param name="bottomRadius">The outer corner radius of the louver, and at the points where
        /// the louver meets the material.</param>
        /// <returns>A new sheet metal form.</returns>
        /// <remarks>
        /// The normal direction of the <paramref name="substrate"/> face needs to be pointing outside of the sheet metal part.
        /// </remarks>
        public RoundedLouverForm Create(DesignFace substrate, Frame frame, double height, double length, double width,
            double topRadius, double bottomRadius)
        {
            Argument.ObjectIsNotNull(nameof (substrate), substrate);
            Argument.LengthIsPositive(nameof (height), height);
            Argument.LengthIsPositive(nameof (length), length);
            Argument.LengthIsPositive(nameof (width), width);
            // The corner radii may be zero but not negative, while height, length and width must
            // be strictly positive.
            Argument.LengthIsNotNegative(nameof (topRadius), topRadius);
            Argument.LengthIsNotNegative(nameof (bottomRadius), bottomRadius);
            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Main, (GetValue<RoundedLouverForm>) (() =>
            {
                INominalFace subject = DesignFace.Unwrap(nameof (substrate), substrate);
                // The frame is unwrapped on the main thread inside the write, so an invalid frame
                // is reported only once the write has started.
                IFrame formFrame = Frame.Unwrap(nameof (frame), frame);
                SheetMetalObjectParameterList<SheetMetalFormParameterType> objectParameterList = new SheetMetalObjectParameterList<SheetMetalFormParameterType>();
                // Every value passed in is stored as a length parameter; the property getters read
                // these back, so each name stored here must match the one its getter reads.
                objectParameterList.SetValue(SheetMetalFormParameterType.H, (ISheetMetalObjectParameterValue) new SheetMetalObjectLengthParameterValue(height));
                objectParameterList.SetValue(SheetMetalFormParameterType.L, (ISheetMetalObjectParameterValue) new SheetMetalObjectLengthParameterValue(length));
                objectParameterList.SetValue(SheetMetalFormParameterType.Width, (ISheetMetalObjectParameterValue) new SheetMetalObjectLengthParameterValue(width));
                objectParameterList.SetValue(SheetMetalFormParameterType.BottomRadius, (ISheetMetalObjectParameterValue) new SheetMetalObjectLengthParameterValue(bottomRadius));
                objectParameterList.SetValue(SheetMetalFormParameterType.TopRadius, (ISheetMetalObjectParameterValue) new SheetMetalObjectLengthParameterValue(topRadius));
                ICollection<INominalFace> createdFaces;
                // The rounded louver geometry is built before the form object is recorded, so
                // failure throws before any form object exists.
                if (!EmbossSheetMetalCommand.CreateRoundedLouver(subject, formFrame, objectParameterList, out createdFaces))
                    throw Error.OperationFailed;
                // A command that reports success but produces no faces is still treated as a
                // failure, so no form object is recorded without geometry.
                if (createdFaces.Count == 0)
                    throw Error.OperationFailed;
                // Unlike the dimple, this form is typed as a cutout feature of the lanced shape,
                // and it stores the unwrapped frame as given rather than one derived from a
                // profile.
                OblaLio.SheetMetal.ISheetMetalForm malFormObject = SheetMetalFormHelper.CreateTypedFormObject(SheetMetalFormType.StaticCutoutFeature, SheetMetalFormShape.Lanced, objectParameterList.AsReadOnlyDictionary, formFrame, createdFaces);
                return RoundedLouverForm.Wrap(malFormObject);
            }));
        }
        
        /// <summary>
        /// Creates a rounded louver sheet metal form object.
        /// </summary>
        /// <param name="substrate">The substrate face.</param>
        /// <param name="frame">The specification of the location where this form is placed.
        /// <para> The first form edge is aligned with the <paramref name="frame"/> <see cref="Frame.DirX"/>-axis,
        /// the second edge is aligned with the <see cref="Frame.DirY"/>-axis, and <see cref="Frame.DirZ"/> defines the
        /// bending direction.</para></param>
        /// <param name="height">The height of the embossing.</param>
        /// <param name="length">The length of the louver at the base.</param>
        /// <param name="width">The width of the louver at the base.</param>
        /// <param name="topRadius">The inner corner radius of the louver.</param>
        /// <param name="bottomRadius">The outer corner radius of the louver, and at the points where
        /// the louver meets the material.</param>
        /// <returns>A new sheet metal form.</returns>
        /// <remarks>
        /// The normal direction of the <paramref name="substrate"/> face needs to be pointing outside of the sheet metal part.
        /// </remarks>
        public IRoundedLouverForm Create(IDesignFace substrate, Frame frame, double height, double length, double width, double topRadius, double bottomRadius)
        {
            Argument.ObjectIsNotNull(nameof (substrate), substrate);
            Argument.LengthIsPositive(nameof (height), height);
            Argument.LengthIsPositive(nameof (length), length);
            Argument.LengthIsPositive(nameof (width), width);
            // The parent body is read before creation so the master form can be returned as the
            // occurrence under that same parent.
            IDesignBody parent = substrate.Parent;
            // Only the frame is moved into master coordinates; lengths and radii are passed
            // through unchanged. The radii are not checked here, because the master Create checks
            // them.
            return Create(substrate.Master, substrate.TransformToMaster * frame, height, length, width, topRadius, bottomRadius).GetOccurrence(parent);
        }

        #endregion
    }
}
