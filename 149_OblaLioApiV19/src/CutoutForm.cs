using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V19;
using OblaLio.Api.V19.Geometry;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.SheetMetal;
using Matrix = OblaLio.Geometry.Matrix;

namespace OblaLio.Api.V19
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

        /// <exclude/>
        internal static ICollection<OblaLio.SheetMetal.ISheetMetalForm> Unwrap(string argName,
            ICollection<CutoutForm> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, delegate(CutoutForm wrapper) { return Unwrap(argName, wrapper); });
        }

        /// <exclude/>
        internal static IList<OblaLio.SheetMetal.ISheetMetalForm> Unwrap(string argName,
            IList<CutoutForm> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, delegate(CutoutForm wrapper) { return Unwrap(argName, wrapper); });
        }

        /// <summary>
        /// Gets a <see cref="Moniker{CutoutForm}"/> representing this <see cref="ICutoutForm"/>.
        /// </summary>
        public Moniker<CutoutForm> Moniker
        {
            get { return global::OblaLio.Api.V19.Moniker<CutoutForm>.GetMoniker(Subject); }
        }

        /// <summary>
        /// The explicit implementation returns the interface-typed moniker, while the public
        /// property returns the concrete one; both are built from the same subject.
        /// </summary>
        Moniker<ICutoutForm> ICutoutForm.Moniker
        {
            get { return global::OblaLio.Api.V19.Moniker<ICutoutForm>.GetMoniker(Subject); }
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
        public static ICutoutForm Create(IDesignFace substrate, Profile profile)
        {
            return Static.Create(substrate, profile);
        }

        ICutoutForm ICutoutForm.Copy(IDesignFace substrate, Frame frame)
        {
            // The cast requires the substrate to be a concrete DesignFace; an occurrence face
            // passed here throws InvalidCastException.
            return Copy((DesignFace) substrate, frame);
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
        
        /// <summary>
        /// Creates a <see cref="LightweightFormPattern"/> of the Cutout form, including this cutout.
        /// </summary>
        /// <param name="otherMembers">
        /// The additional members to create in the pattern.
        /// </param>
        /// <remarks>
        /// The new pattern will be in the context of the master component. Caller should check for a
        /// conflicting pattern by Position and/or use the GetOccurence() to get the component-based
        /// pattern.
        /// </remarks>
        public LightweightFormPattern CreatePattern(ICollection<PlacementUV> otherMembers)
        {
            Argument.ObjectIsNotNull("otherMembers", otherMembers);
            // An empty list is rejected, so a pattern always has at least two members: this cutout
            // plus one or more others.
            Argument.CollectionIsNotEmpty("otherMembers", otherMembers);

            // A cutout belongs to at most one pattern; this check runs before the write access is
            // taken.
            if (Pattern != null)
                throw new InvalidOperationException("Cutout is already in a pattern.");

            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
            {
                var form = Subject;
                var substrateNominalFace = SheetMetalFormHelper.GetSubstrateFace(form);
                var substratePlane = ((OblaLio.Geometry.IHasGeometry) ((OblaLio.IDesignFace) substrateNominalFace).ModelerFace).GetGeometry<OblaLio.Geometry.IPlane>();
                // Maps from the substrate plane's frame into 3D; its inverse maps model space onto
                // the plane.
                var transTo3D = Matrix.CreateTransformToFrame(substratePlane.Frame);
                var transTo2D = transTo3D.Inverse;

                // This is the template's placement expressed in plane coordinates; its inverse
                // brings the template back to the identity so each member transform becomes a
                // relative move.
                var patternMatrix = Matrix.CreateTransformToFrame(form.Frame) * transTo2D;
                var templateInverse = patternMatrix.Inverse;
                // Each member placement is taken into 3D through the plane frame, then made
                // relative to the template. For example, a member placed 10 units along U of the
                // plane becomes a 10-unit translation of the template's faces.
                var transforms =
                    otherMembers.Select(member => transTo3D * member.Transform * transTo2D)
                        .Select(trans => trans * templateInverse).ToList();
                // The identity at index 0 stands for the template itself, so member i of the
                // pattern lines up with transforms[i].
                transforms.Insert(0, Matrix.Identity);
                var generator = new TransformCommand.JumbledPatternGenerator(transforms);

                // Patterns the form's faces with the member transforms; the returned evaluation
                // pattern is the subject of the new wrapper.
                var newSelections =
                    PatternCommand.CreateEvaluationPattern(
                        CollectionHelper.ToArray<INominalFace>(form.Faces),
                        generator,
                        Matrix.Identity,
                        true,
                        0);

                return new LightweightFormPattern(form, newSelections);
            });
        }

        /// <summary>
        /// Gets the pattern associated with this Cutout form, or <c>null</c> if it has no pattern.
        /// </summary>
        public CutoutFormPattern Pattern
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                    {
                        var form = Subject;
                        // Lightweight patterns are checked first; the heavyweight lookup runs only
                        // when no lightweight pattern holds this form.
                        CutoutFormPattern pattern = LightweightFormPattern.GetPattern(form);
                        if (pattern == null)
                            pattern =
                                HeavyweightFormPattern.GetPattern(form);
                        return pattern;
                    });
            }
        }

        /// <summary>
        /// Gets the placement, in <c>this</c> components space, that this <see cref="CutoutForm"/>
        /// will appear at as a pattern component.
        /// </summary>
        /// <remarks>
        /// If this <see cref="CutoutForm"/> is not in a pattern, this property will return the
        /// same value as <see cref="Position"/>.
        /// </remarks>
        public PlacementUV Placement
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                    {
                        var form = Subject;
                        var substrateNominalFace = SheetMetalFormHelper.GetSubstrateFace(form);
                        var substratePlane = ((OblaLio.Geometry.IHasGeometry) ((OblaLio.IDesignFace) substrateNominalFace).ModelerFace).GetGeometry<OblaLio.Geometry.IPlane>();
                        // Despite its name, this holds the inverse, which maps model space onto
                        // the substrate plane, so the result is the form frame in plane
                        // coordinates.
                        var transTo3D = Matrix.CreateTransformToFrame(substratePlane.Frame).Inverse;

                        return new PlacementUV(
                            transTo3D * Matrix.CreateTransformToFrame(form.Frame));
                    });
            }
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
