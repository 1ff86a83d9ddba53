namespace OblaLio.Api.V19 {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Debug = System.Diagnostics.Debug;
    using OblaLio.Api.V19.Extensibility;
    using OblaLio.Api.V19.Geometry;
    using OblaLio.Api.V19.Modeler;
    using OblaLio.Collections;
    using OblaLio.Api.V19;
    using OblaLio.Api.V20.Scripting;

    /// <summary>
    /// Script wrapper for a louver form held on a master design. Its dimensions are read from the
    /// form parameters stored when it was created.
    /// </summary>
    public class LouverForm : SheetMetalForm, ILouverForm, ISheetMetalForm, ISheetMetalFeature, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {

        #region Wrapper
        /// <summary>
        /// Filled lazily by Static, so no static object is built until a louver is first created.
        /// </summary>
        private static LouverFormStatic factory;

        internal LouverForm(OblaLio.SheetMetal.ISheetMetalForm subject) : base(subject)
        {
        }

        /// <summary>
        /// Hides the base Subject with the form type, going through Unwrap so that the argument
        /// name "this" appears in any error it raises.
        /// </summary>
        private new OblaLio.SheetMetal.ISheetMetalForm Subject
        {
            get
            {
                return Unwrap("this", this);
            }
        }
        #endregion

        #region Wrap/Unwrap overloads
        internal static LouverForm Wrap(OblaLio.SheetMetal.ISheetMetalForm subject)
        {
            return (LouverForm)SheetMetalForm.Wrap(subject);
        }

        internal static ICollection<LouverForm> Wrap(ICollection<OblaLio.SheetMetal.ISheetMetalForm> subjects)
        {
            // Wraps each element in order. The result is an array, so its count matches the input.
            return subjects.ToArray(Wrap);
        }

        internal static IList<LouverForm> Wrap(IList<OblaLio.SheetMetal.ISheetMetalForm> subjects)
        {
            return subjects.ToArray(Wrap);
        }

        internal static OblaLio.SheetMetal.ISheetMetalForm Unwrap(string argName, LouverForm wrapper)
        {
            return SheetMetalForm.Unwrap(argName, wrapper);
        }

        internal static ICollection<OblaLio.SheetMetal.ISheetMetalForm> Unwrap(string argName, ICollection<LouverForm> wrappers)
        {
            return wrappers.ToArray((LouverForm wrapper) => Unwrap(argName, wrapper));
        }

        internal static IList<OblaLio.SheetMetal.ISheetMetalForm> Unwrap(string argName, IList<LouverForm> wrappers)
        {
            return wrappers.ToArray((LouverForm wrapper) => Unwrap(argName, wrapper));
        }
        #endregion

        public new Moniker<LouverForm> Moniker
        {
            get
            {
                return Moniker<LouverForm>.GetMoniker(Subject);
            }
        }

        Moniker<ILouverForm> ILouverForm.Moniker
        {
            get
            {
                return Moniker<ILouverForm>.GetMoniker(Subject);
            }
        }

        /// <summary>
        /// This wrapper stands for the master form itself, so the master is this object.
        /// </summary>
        LouverForm ILouverForm.Master
        {
            get
            {
                return this;
            }
        }

        ILouverForm ILouverForm.Original
        {
            get
            {
                // A master form is not an occurrence of another form, so it has no original.
                return null;
            }
        }

        /// <summary>
        /// Narrows the base result to ILouverForm. The cast holds only while the base returns an
        /// occurrence of this louver.
        /// </summary>
        public new ILouverForm GetOccurrence(IList<Instance> instancePath)
        {
            return (ILouverForm)base.GetOccurrence(instancePath);
        }

        public new ILouverForm GetOccurrence(Instance instance)
        {
            return (ILouverForm)base.GetOccurrence(instance);
        }

        public new ILouverForm GetOccurrence(IDocObject companionOcc)
        {
            return (ILouverForm)base.GetOccurrence(companionOcc);
        }
        #region Statics

        private static LouverFormStatic Static
        {
            get
            {
                // Not locked. Two threads racing here could each create a static object, and the
                // last one assigned is kept.
                return factory ?? (factory = SingleCall.Create<LouverFormStatic>());
            }
        }

        /// <summary>Create a new louver form.</summary>
        /// <param name="substrate">Face where the feature is going to be placed.</param>
        /// <param name="frame">Frame of the feature.
        ///  The origin is where the feature is placed.
        ///  The y-axis is the direction along the height of the louver.
        ///  The x-axis is the direction along the length of the louver.
        ///  The third axis is ignored.</param>
        /// <param name="height">Height of the louver. The dimension is along the y-axis of the frame.</param>
        /// <param name="length">Length of the louver. The dimension is along the x-axis of the frame.</param>
        /// <param name="width">Width of the louver. The dimension is along the direction perpendicular to the plane defined by the x,y-plane of the frame.</param>
        public static LouverForm Create(DesignFace substrate, Frame frame, double height, double length, double width)
        {
            return Static.Create(substrate, frame, height, length, width);
        }

        /// <summary>Create a new louver form.</summary>
        /// <param name="substrate">Face where the feature is going to be placed.</param>
        /// <param name="frame">Frame of the feature.
        ///  The origin is where the feature is placed.
        ///  The y-axis is the direction along the height of the louver.
        ///  The x-axis is the direction along the length of the louver.
        ///  The third axis is ignored.</param>
        /// <param name="height">Height of the louver. The dimension is along the y-axis of the frame.</param>
        /// <param name="length">Length of the louver. The dimension is along the x-axis of the frame.</param>
        /// <param name="width">Width of the louver. The dimension is along the direction perpendicular to the plane defined by the x,y-plane of the frame.</param>
        public static ILouverForm Create(IDesignFace substrate, Frame frame, double height, double length, double width)
        {
            return Static.Create(substrate, frame, height, length, width);
        }
        #endregion

        ILouverForm ILouverForm.Copy(IDesignFace substrate, Frame frame)
        {
            // A face that is not a DesignFace, such as a face inside an occurrence, goes through
            // the occurrence-aware Create overload.
            var designFace = substrate as DesignFace;
            return designFace != null ? Copy(designFace, frame) : Create(substrate, frame, Height, Length, Width);
        }

        #region Copy
        /// <summary>Create a copy of this louver form.</summary>
        /// <param name="substrate">Face where the feature is going to be placed.</param>
        /// <param name="frame">Frame of the feature.
        ///  The origin is where the feature is placed.
        ///  The y-axis is the direction along the height of the louver.
        ///  The x-axis is the direction along the length of the louver.
        ///  The third axis is ignored.</param>
        public LouverForm Copy(DesignFace substrate, Frame frame)
        {
            // Reads Height, Length and Width from this form before creating the new one, so the
            // copy gets the same dimensions at the new frame.
            return Create(substrate, frame, Height, Length, Width);
        }

        /// <summary>
        /// Called through the base class Copy, so copies made from a general form reference also
        /// end up here.
        /// </summary>
        protected override SheetMetalForm DoCopy(DesignFace substrate, Frame frame)
        {
            return Copy(substrate, frame);
        }
        #endregion

        public double Height
        {
            get
            {
                // A read-only access that may run on any thread. The value is the stored Height
                // parameter, not a value measured from the geometry.
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => FormHelper.GetLengthParameter(OblaLio.SheetMetal.SheetMetalFormParameterType.H, this.Subject));
            }
        }

        public double Length
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => FormHelper.GetLengthParameter(OblaLio.SheetMetal.SheetMetalFormParameterType.L, this.Subject));
            }
        }

        public double Width
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => FormHelper.GetLengthParameter(OblaLio.SheetMetal.SheetMetalFormParameterType.Width, this.Subject));
            }
        }

        [Extension(typeof(OblaLio.SheetMetal.ISheetMetalForm))]
        new internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new LouverForm((OblaLio.SheetMetal.ISheetMetalForm)subject);
            }
        }
    }

    /// <summary />
    internal class LouverFormStatic : RemoteStatic
    {
        /// <summary>Create a new louver form.</summary>
        /// <param name="substrate">Face where the feature is going to be placed.</param>
        /// <param name="frame">Frame of the feature.
        ///  The origin is where the feature is placed.
        ///  The y-axis is the direction along the height of the louver.
        ///  The x-axis is the direction along the length of the louver.
        ///  The third axis is ignored.</param>
        /// <param name="height">Height of the louver. The dimension is along the y-axis of the frame.</param>
        /// <param name="length">Length of the louver. The dimension is along the x-axis of the frame.</param>
        /// <param name="width">Width of the louver. The dimension is along the direction perpendicular to the plane defined by the x,y-plane of the frame.</param>
        public LouverForm Create(DesignFace substrate, Frame frame, double height, double length, double width)
        {
            // All arguments are checked before the write is queued. A zero or negative dimension
            // fails here, and nothing is changed in the model.
            Argument.ObjectIsNotNull("substrate", substrate);
            Argument.LengthIsPositive("height", height);
            Argument.LengthIsPositive("length", length);
            Argument.LengthIsPositive("width", width);

            // The model is changed only on the main thread and inside write access.
            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Main,
                () =>
                {
                    var substrateTemp = OblaLio.Api.V19.DesignFace.Unwrap("substrate", substrate);
                    var frameTemp = OblaLio.Api.V19.Geometry.Frame.Unwrap("frame", frame);

                    // Turns the chosen point on the face and the frame into a placement, which is
                    // later used to transform the outline curves.
                    var formLocation = FormHelper.GetFormLocation(substrateTemp, frameTemp);
                    var formParameterList = new OblaLio.SheetMetal.SheetMetalObjectParameterList<OblaLio.SheetMetal.SheetMetalFormParameterType>();
                    formParameterList.SetValue(OblaLio.SheetMetal.SheetMetalFormParameterType.H, new OblaLio.SheetMetal.SheetMetalObjectLengthParameterValue(height));
                    formParameterList.SetValue(OblaLio.SheetMetal.SheetMetalFormParameterType.L, new OblaLio.SheetMetal.SheetMetalObjectLengthParameterValue(length));
                    formParameterList.SetValue(OblaLio.SheetMetal.SheetMetalFormParameterType.Width, new OblaLio.SheetMetal.SheetMetalObjectLengthParameterValue(width));

                    var curves = OblaLio.Commands.SheetMetal.CreateFormCommand.CreateTransformedTrimmedCurves(formLocation,
                        () => OblaLio.Commands.SheetMetal.FormShapeFactory.CreateIsoscelesTrapezoidForLouver(formParameterList, 1d));

                    // Each outline curve is tagged. The curve at index 2 becomes the feature axis
                    // and every other curve is Normal, so the order of curves from the factory
                    // matters. If that order changes, a different edge becomes the axis.
                    var curveAttributes = new Dictionary<OblaLio.Geometry.ITrimmedCurve, OblaLio.Commands.SheetMetal.EmbossSheetMetalCommand.TrimmedCurveType>(curves.Count);
                    for (int i = 0; i < curves.Count; i++)
                    {
                        curveAttributes[curves[i]] = (i == 2)
                            ? OblaLio.Commands.SheetMetal.EmbossSheetMetalCommand.TrimmedCurveType.FeatureAxis
                            : OblaLio.Commands.SheetMetal.EmbossSheetMetalCommand.TrimmedCurveType.Normal;
                    }

                    // Only height and width go into the emboss options. Length reaches the feature
                    // only through the outline curves.
                    var options = OblaLio.Commands.SheetMetal.CreateFormCommandBase.CreateLouverOptions(height, width);
                    // Uses the active window and its design context, so this needs an open
                    // interactive window.
                    var window = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
                    var context = window.GetActiveContext<OblaLio.UserInterface.IDesignContext>();

                    // A false result and an empty feature list both raise OperationFailed, so no
                    // form object is ever made without faces.
                    if (!OblaLio.Commands.SheetMetal.EmbossSheetMetalCommand.Emboss(window, context, substrateTemp, curveAttributes, options, out ICollection<INominalFace> features))
                    {
                        throw Error.OperationFailed;
                    }

                    if (features.Count == 0)
                    {
                        throw Error.OperationFailed;
                    }

                    // The same parameter list used to build the outline is stored on the form,
                    // which is why Height, Length and Width read back the values given here.
                    return LouverForm.Wrap(OblaLio.SheetMetal.SheetMetalFormHelper.CreateTypedFormObject(OblaLio.SheetMetal.SheetMetalFormType.Louver, OblaLio.SheetMetal.SheetMetalFormShape.Trapezoid, formParameterList.AsReadOnlyDictionary, frameTemp, features));
                });
        }

        /// <summary>Create a new louver form.</summary>
        /// <param name="substrate">Face where the feature is going to be placed.</param>
        /// <param name="frame">Frame of the feature.
        ///  The origin is where the feature is placed.
        ///  The y-axis is the direction along the height of the louver.
        ///  The x-axis is the direction along the length of the louver.
        ///  The third axis is ignored.</param>
        /// <param name="height">Height of the louver. The dimension is along the y-axis of the frame.</param>
        /// <param name="length">Length of the louver. The dimension is along the x-axis of the frame.</param>
        /// <param name="width">Width of the louver. The dimension is along the direction perpendicular to the plane defined by the x,y-plane of the frame.</param>
        public ILouverForm Create(IDesignFace substrate, Frame frame, double height, double length, double width)
        {
            // These checks repeat the ones in the master overload so the error names the argument
            // before any transform is worked out.
            Argument.ObjectIsNotNull("substrate", substrate);
            Argument.LengthIsPositive("height", height);
            Argument.LengthIsPositive("length", length);
            Argument.LengthIsPositive("width", width);

            var body = substrate.Parent;
            // The form is built on the master face, with the frame moved into master coordinates.
            // The result is then mapped back to the occurrence under the original body. For
            // example, if the face's occurrence is shifted by 10 along x, a frame at x = 10
            // becomes x = 0 on the master.
            return Create((DesignFace)substrate.Master, substrate.TransformToMaster * frame, height, length, width).GetOccurrence(body);
        }
    }
}
