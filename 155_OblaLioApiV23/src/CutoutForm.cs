using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.SheetMetal;
using Matrix = OblaLio.Geometry.Matrix;

namespace OblaLio.Api.V23
{
    public partial class CutoutForm : SheetMetalForm, ICutoutForm
    {
        /// <exclude/>
        internal CutoutForm(OblaLio.SheetMetal.ISheetMetalForm subject) : base(subject)
        {
        }

        private OblaLio.SheetMetal.ISheetMetalForm Subject
        {
            // Goes through Unwrap so that the usual argument checks on "this" run before the
            // subject is used.
            get { return (OblaLio.SheetMetal.ISheetMetalForm) Unwrap("this", this); }
        }

        /// <exclude/>
        internal new static CutoutForm Wrap(OblaLio.SheetMetal.ISheetMetalForm subject)
        {
            return (CutoutForm) SheetMetalForm.Wrap(subject);
        }

        /// <exclude/>
        internal static ICollection<CutoutForm> Wrap(ICollection<OblaLio.SheetMetal.ISheetMetalForm> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        /// <exclude/>
        internal static IList<CutoutForm> Wrap(IList<OblaLio.SheetMetal.ISheetMetalForm> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        /// <exclude/>
        internal new static OblaLio.SheetMetal.ISheetMetalForm Unwrap(string argName, CutoutForm wrapper)
        {
            return SheetMetalForm.Unwrap(argName, wrapper);
        }

        /// <summary>
        /// Gets a <see cref="Moniker{CutoutForm}"/> representing this <see cref="ICutoutForm"/>.
        /// </summary>
        public Moniker<CutoutForm> Moniker
        {
            get { return global::OblaLio.Api.V23.Moniker<CutoutForm>.GetMoniker(Subject); }
        }

        /// <summary>
        /// The explicit implementation returns the interface-typed moniker, while the public
        /// property returns the concrete one; both are built from the same subject.
        /// </summary>
        Moniker<ICutoutForm> ICutoutForm.Moniker
        {
            get { return global::OblaLio.Api.V23.Moniker<ICutoutForm>.GetMoniker(Subject); }
        }

        /// <summary>
        /// Gets the object in the document that contains only this object without any geometry.  If
        /// the object is already the master, the master object will return itself.
        /// </summary>
        /// <seealso cref="IDocObject.GetOccurrence(Instance)"/>
        CutoutForm ICutoutForm.Master
        {
            // A CutoutForm is itself the master, so it returns itself.
            get { return this; }
        }

        /// <summary>
        /// Gets the corresponding master object for this <see cref="ICutoutForm"/> (for components)
        /// </summary>
        /// <seealso cref="DocObjectGeneral.GetOccurrence(Instance)"/>
        ICutoutForm ICutoutForm.Original
        {
            // A master has no original; null marks this as not being an occurrence.
            get { return null; }
        }

        public new ICutoutForm GetOccurrence(IList<Instance> instancePath)
        {
            return (ICutoutForm) base.GetOccurrence(instancePath);
        }

        public new ICutoutForm GetOccurrence(Instance instance)
        {
            return (ICutoutForm) base.GetOccurrence(instance);
        }

        public new ICutoutForm GetOccurrence(IDocObject companionOcc)
        {
            return (ICutoutForm) base.GetOccurrence(companionOcc);
        }

        /// <summary>
        /// Created on first use and cached; the check is not locked, so two threads can each create
        /// an instance.
        /// </summary>
        private static CutoutFormStatic factory;

        private static CutoutFormStatic Static
        {
            get { return factory ?? (factory = SingleCall.Create<CutoutFormStatic>()); }
        }

        /// <summary>
        /// Creates a <see cref="CutoutForm"/> in the same part as the substrate.
        /// </summary>
        /// <param name="substrate">
        /// The substrate face to which the new <see cref="CutoutForm"/> will be connected when it is
        /// created.
        /// </param>
        /// <param name="profile">
        /// The profile from which to create the new <see cref="CutoutForm"/>.  The substrate
        /// must be planar.
        /// </param>
        /// <returns>
        /// The new <see cref="CutoutForm"/>.
        /// </returns>
        public static CutoutForm Create(DesignFace substrate, Profile profile)
        {
            return Static.Create(substrate, profile);
        }

        /// <summary>
        /// Creates a copy of this <see cref="ICutoutForm"/> attached to the specified substrate face.  The frame passed is used
        /// to calculate the transform applied to this <see cref="ICutoutForm"/>.
        /// </summary>
        /// <param name="substrate">
        /// The substrate face to which the copy of this <see cref="ICutoutForm"/> will be attached.
        /// </param>
        /// <param name="frame">
        /// The frame about which the transform for the new copy should be calculated.
        /// </param>
        /// <returns>
        /// A copy of this <see cref="ICutoutForm"/>.
        /// </returns>
        public new CutoutForm Copy(DesignFace substrate, Frame frame)
        {
            // Moves the profile by the transform into the given frame and builds a new cutout from
            // it, so the copy keeps this cutout's shape relative to that frame.
            return Create(substrate, GetTransToFrame(frame) * Profile);
        }

        /// <exclude/>
        protected override SheetMetalForm DoCopy(DesignFace substrate, Frame frame)
        {
            // Makes the base Copy route to the cutout-specific copy.
            return Copy(substrate, frame);
        }

        /// <exclude/>
        [Extension(typeof(OblaLio.SheetMetal.ISheetMetalForm))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new CutoutForm((OblaLio.SheetMetal.ISheetMetalForm) subject);
            }
        }
    }

    /// <exclude/>
    internal class CutoutFormStatic : RemoteStatic
    {
        /// <summary>
        /// Creates a <see cref="CutoutForm"/> in the same part as the substrate.
        /// </summary>
        /// <param name="substrate">
        /// The substrate face to which the new <see cref="CutoutForm"/> will be connected when it is
        /// created.
        /// </param>
        /// <param name="profile">
        /// The profile from which to create the new <see cref="CutoutForm"/>.  The substrate
        /// must be planar.
        /// </param>
        /// <returns>
        /// The new <see cref="CutoutForm"/>.
        /// </returns>
        public CutoutForm Create(DesignFace substrate, Profile profile)
        {
            Argument.ObjectIsNotNull("substrate", substrate);
            Argument.ObjectIsNotNull("profile", profile);

            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Main, delegate
            {
                // Punch profiles go through the punch command and are wrapped from the faces it
                // produces; any other profile goes through the generic form creation below.
                if (FormHelper.GetInternalType(profile) == SheetMetalFormShape.Punch)
                {
                    INominalFace nominalSubstrate = DesignFace.Unwrap("substrate", substrate);
                    OblaLio.Geometry.IFrame frame;
                    IList<OblaLio.Geometry.ITrimmedCurve> trimCurves;
                    // The frame taken from the profile becomes the frame of the new form object.
                    if (!FormHelper.TryGetFrameAndCurvesFromProfile(nominalSubstrate, profile, out frame, out trimCurves))  
                        throw Error.UnexpectedCase("Unable to extract information from the profile.");

                    ICollection<INominalFace> nomFaces;
                    bool success = OblaLio.Commands.SheetMetal.PunchSheetMetalCommand.Punch(nominalSubstrate,
                        TrimmedCurve.Unwrap("profile.Boundary", profile.Boundary), true, 0, null, null, out nomFaces);

                    if (!success)
                        throw Error.OperationFailed;

                    // A punch that reports success but makes no faces is still treated as a
                    // failure, because a form needs faces.
                    if (nomFaces.Count == 0)
                        throw Error.OperationFailed;

                    return CutoutForm.Wrap(SheetMetalFormHelper.CreateTypedFormObject(SheetMetalFormType.Cutout,
                        EmptyDictionary<SheetMetalFormParameterType, ISheetMetalObjectParameterValue>.Default,
                        frame, 
                        nomFaces));
                }
               
                // The null passes no extra parameters for the generic cutout creation.
                return CutoutForm.Wrap(FormHelper.CreateForm(SheetMetalFormType.Cutout, substrate, profile, null));
            });
        }

        /// <summary>
        /// Creates a new <see cref="CutoutForm"/> in the same coordinate space as the substrate.
        /// </summary>
        /// <param name="substrate">
        /// The substrate face to which the new <see cref="CutoutForm"/> will be connected when it is
        /// created.
        /// </param>
        /// <param name="profile">
        /// The profile from which to create the new <see cref="CutoutForm"/>.  The substrate
        /// must be planar.
        /// </param>
        /// <returns>
        /// The new <see cref="CutoutForm"/>.
        /// </returns>
        public ICutoutForm Create(IDesignFace substrate, Profile profile)
        {
            Argument.ObjectIsNotNull("substrate", substrate);
            Argument.ObjectIsNotNull("profile", profile);
            // The parent is read before creating, so that the occurrence of the new master can be
            // resolved in the same body context.
            IDesignBody parent = substrate.Parent;
            // The master is created on the master face with the profile moved into master space,
            // then mapped back to the caller's occurrence.
            return Create(substrate.Master, substrate.TransformToMaster*profile).GetOccurrence(parent);
        }
        
    }
}
