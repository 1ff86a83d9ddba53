using System.Collections.Generic;
using System.Runtime.Remoting.Contexts;
using OblaLio.Api.V19.Geometry;
using OblaLio.Api.V20.Scripting;
using OblaLio.Collections;
using OblaLio.Commands.SheetMetal;
using OblaLio.Geometry;
using OblaLio.SheetMetal;
using Frame = OblaLio.Api.V19.Geometry.Frame;

namespace OblaLio.Api.V19
{
    /// <summary>
    /// An extruded conical feature.
    /// </summary>
    public class DimpleForm : SheetMetalForm, IDimpleForm
        , IDeletable
    {
        internal DimpleForm(OblaLio.SheetMetal.ISheetMetalForm subject)
            : base(subject)
        {}

        #region Interface/implementation pairs

        OblaLio.SheetMetal.ISheetMetalForm Subject
        {
            get { return Unwrap("this", this); }
        }

        internal static new DimpleForm Wrap(OblaLio.SheetMetal.ISheetMetalForm subject)
        {
            return (DimpleForm)SheetMetalForm.Wrap(subject);
        }

        internal static new ICollection<DimpleForm> Wrap(ICollection<OblaLio.SheetMetal.ISheetMetalForm> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static new IList<DimpleForm> Wrap(IList<OblaLio.SheetMetal.ISheetMetalForm> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static new OblaLio.SheetMetal.ISheetMetalForm Unwrap(string argName, DimpleForm wrapper)
        {
            return SheetMetalForm.Unwrap(argName, (SheetMetalForm)wrapper);
        }

        internal static new ICollection<OblaLio.SheetMetal.ISheetMetalForm> Unwrap(string argName, ICollection<DimpleForm> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
        }

        internal static new IList<OblaLio.SheetMetal.ISheetMetalForm> Unwrap(string argName, IList<DimpleForm> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
        }

        public Moniker<DimpleForm> Moniker
        {
            get { return OblaLio.Api.V19.Moniker<DimpleForm>.GetMoniker(Subject); }
        }

        Moniker<IDimpleForm> IDimpleForm.Moniker
        {
            get { return OblaLio.Api.V19.Moniker<IDimpleForm>.GetMoniker(Subject); }
        }

        DimpleForm IDimpleForm.Master
        {
            // This type is itself the master, so the master is this object.
            get { return this; }
        }

        IDimpleForm IDimpleForm.Original
        {
            // A master form is not an occurrence, so it has no original to point back to.
            get { return null; }
        }

        public new IDimpleForm GetOccurrence(IList<Instance> instancePath)
        {
            return (IDimpleForm)base.GetOccurrence(instancePath);
        }

        public new IDimpleForm GetOccurrence(Instance instance)
        {
            return (IDimpleForm)base.GetOccurrence(instance);
        }

        public new IDimpleForm GetOccurrence(IDocObject companionOcc)
        {
            return (IDimpleForm)base.GetOccurrence(companionOcc);
        }

        #endregion

        #region Factory Methods


        /// <summary>
        /// Creates a dimple sheet metal form object.
        /// </summary>
        /// <param name="substrate">The substrate face.</param>
        /// <param name="profile">The profile of the embossing.</param>
        /// <param name="height">The height of the embossing.</param>
        /// <returns>A new sheet metal form.</returns>
        /// <remarks>
        /// The normal direction of the <paramref name="substrate"/> face needs to be pointing outside of the sheet metal part.
        /// The profile can contain arc trim curves. The profile needs to be in the same plane as the given edges.
        /// </remarks>
        public static DimpleForm Create(DesignFace substrate, CircleProfile profile, double height)
        {
            return Static.Create(substrate, profile, height);
        }
        
        /// <summary>
        /// Creates a dimple sheet metal form object.
        /// </summary>
        /// <param name="substrate">The substrate face.</param>
        /// <param name="profile">The profile of the embossing.</param>
        /// <param name="height">The height of the embossing.</param>
        /// <returns>A new sheet metal form.</returns>
        /// <remarks>
        /// The normal direction of the <paramref name="substrate"/> face needs to be pointing outside of the sheet metal part.
        /// The profile can contain arc trim curves. The profile needs to be in the same plane as the given edges.
        /// </remarks>
        public static IDimpleForm Create(IDesignFace substrate, CircleProfile profile, double height)
        {
            return Static.Create(substrate, profile, height);
        }

        static DimpleFormStatic Static
        {
            // The factory is created on first use and then reused; two threads arriving at once
            // may each create one, and the last assignment wins.
            get { return factory ?? (factory = SingleCall.Create<DimpleFormStatic>()); }
        }

        static DimpleFormStatic factory;

        #endregion



        IDimpleForm IDimpleForm.Copy(IDesignFace substrate, Frame frame)
        {
            return Copy((DesignFace)substrate, frame);
        }


        /// <summary>
        /// Creates an independent, but identical, copy of this <see cref="DimpleForm"/>.
        /// </summary>
        /// <param name="substrate">The substrate face.</param>
        /// <param name="frame">
        /// The location of the copy.
        /// <para> The <see cref="Frame.Origin"/> of this form is located at
        /// <paramref name="frame"/>.<see cref="Frame.Origin">Origin</see> and the
        /// <see cref="Frame.DirX"/> and <see cref="Frame.DirY"/> define the direction of
        /// width and height, respectively. The <see cref="Frame.DirZ"/> is the embossing
        /// direction.</para>
        /// </param>
        /// <returns>A copy of this dimple form.</returns>
        public DimpleForm Copy(DesignFace substrate, Frame frame)
        {
            return Create(
                substrate,
                GetTransToFrame(frame) * Profile,
                Height);
        }

        /// <summary>
        /// Creates an independent, but identical, copy of this <see cref="DimpleForm"/>.
        /// </summary>
        /// <param name="substrate">The substrate face.</param>
        /// <param name="frame">
        /// The location of the copy.
        /// <para> The <see cref="Frame.Origin"/> of this form is located at
        /// <paramref name="frame"/>.<see cref="Frame.Origin">Origin</see> and the
        /// <see cref="Frame.DirX"/> and <see cref="Frame.DirY"/> define the direction of
        /// width and height, respectively. The <see cref="Frame.DirZ"/> is the embossing
        /// direction.</para>
        /// </param>
        /// <returns>A copy of this dimple form.</returns>
        protected override SheetMetalForm DoCopy(DesignFace substrate, Frame frame)
        {
            return Copy(substrate, frame);
        }
        
        /// <value>Returns the circular form profile.</value>
        public new CircleProfile Profile
        {
            get { return (CircleProfile)base.Profile; }
        }
        
        /// <value>Returns embossing height.</value>
        public double Height
        {
            get
            {
                // Height is read back from the stored form parameters, not from the geometry, so
                // it reports the value given at creation.
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<double>) (() => FormHelper.GetLengthParameter(SheetMetalFormParameterType.H, Subject)));
            }
        }

        [Extension(typeof(OblaLio.SheetMetal.ISheetMetalForm))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            /// <inheritdoc/>
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                // Any sheet metal form subject is wrapped as a dimple here; the cast assumes the
                // registered extension only hands over form subjects.
                return new DimpleForm((OblaLio.SheetMetal.ISheetMetalForm)subject);
            }
        }

    }

    class DimpleFormStatic : RemoteStatic
    {
        #region Factory Methods

        /// <summary>
        /// Creates a dimple sheet metal form object.
        /// </summary>
        /// <param name="substrate">The substrate face.</param>
        /// <param name="profile">The profile of the embossing.</param>
        /// <param name="height">The height of the embossing.</param>
        /// <returns>A new sheet metal form.</returns>
        /// <remarks>
        /// The normal direction of the <paramref name="substrate"/> face needs to be pointing outside of the sheet metal part.
        /// The profile can contain arc trim curves. The profile needs to be in the same plane as the given edges.
        /// </remarks>
        public DimpleForm Create(DesignFace substrate, CircleProfile profile, double height)
        {
            Argument.ObjectIsNotNull(nameof (substrate), substrate);
            Argument.ObjectIsNotNull(nameof (profile), profile);
            // Height must be strictly positive; zero or a negative height is rejected before any
            // geometry is built.
            Argument.LengthIsPositive(nameof (height), height);
            // Argument checks run on the calling thread before the write is queued to the main
            // thread, so a bad argument fails fast without touching the document.
            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Main, (GetValue<DimpleForm>) (() =>
            {
                INominalFace subject = DesignFace.Unwrap(nameof (substrate), substrate);
                // The frame and trim curves come from the profile relative to the substrate face;
                // if they cannot be extracted, nothing has been written to the document yet, so
                // failing here leaves the model unchanged.
                if (!FormHelper.TryGetFrameAndCurvesFromProfile(subject, profile, out var frame, out var sketchTrimCurves))
                    throw Error.UnexpectedCase("Unable to extract information from the profile.");
                SheetMetalObjectParameterList<SheetMetalFormParameterType> objectParameterList = new SheetMetalObjectParameterList<SheetMetalFormParameterType>();
                // The stored Radius parameter holds twice the profile radius, so it is a diameter:
                // a profile of radius 1.5 is stored as 3.0. Readers of this parameter must halve
                // it to get the radius back.
                objectParameterList.SetValue(SheetMetalFormParameterType.Radius, new SheetMetalObjectLengthParameterValue(2.0 * profile.Radius));
                objectParameterList.SetValue(SheetMetalFormParameterType.H, new SheetMetalObjectLengthParameterValue(height));
                ICollection<INominalFace> createdFaces;
                // The dimple geometry is built before the form object is recorded, so a failed
                // command throws without leaving a form object that points at no faces.
                if (!EmbossSheetMetalCommand.CreateDimple(subject, frame, objectParameterList, out createdFaces))
                    throw Error.OperationFailed;
                // The form object is typed as a force feature of the louver-dimple shape and keeps
                // a read-only view of the same parameter list, which is where Height is later read
                // back from.
                OblaLio.SheetMetal.ISheetMetalForm malFormObject = SheetMetalFormHelper.CreateTypedFormObject(SheetMetalFormType.StaticForceFeature, SheetMetalFormShape.LouverDimple, objectParameterList.AsReadOnlyDictionary, frame, createdFaces);
                return DimpleForm.Wrap(malFormObject);
            }));
        }
        
        /// <summary>
        /// Creates a dimple sheet metal form object.
        /// </summary>
        /// <param name="substrate">The substrate face.</param>
        /// <param name="profile">The profile of the embossing.</param>
        /// <param name="height">The height of the embossing.</param>
        /// <returns>A new sheet metal form.</returns>
        /// <remarks>
        /// The normal direction of the <paramref name="substrate"/> face needs to be pointing outside of the sheet metal part.
        /// The profile can contain arc trim curves. The profile needs to be in the same plane as the given edges.
        /// </remarks>
        public IDimpleForm Create(IDesignFace substrate, CircleProfile profile, double height)
        {
            Argument.ObjectIsNotNull(nameof (substrate), substrate);
            Argument.ObjectIsNotNull(nameof (profile), profile);
            Argument.LengthIsPositive(nameof (height), height);
            // The parent body is read before creation so the new master form can be mapped back to
            // the same occurrence the caller passed in.
            IDesignBody parent = substrate.Parent;
            // The profile is moved into the master's coordinate space before the form is built on
            // the master face, and the result is then returned as the occurrence under the
            // original parent rather than as the master itself.
            return Create(substrate.Master, substrate.TransformToMaster * profile, height).GetOccurrence(parent);
        }

        #endregion
    }
}
