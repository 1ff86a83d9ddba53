using System;
using OblaLio.Collections;
using OblaLio.Api.V9.Geometry;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// General sheet metal axial bend.
    /// </summary>
    internal class AxialBendGeneral : BendGeneral, IAxialBend
    {
        internal AxialBendGeneral(OblaLio.SheetMetal.ISheetMetalJunctionOcc subject) : base(subject) { }

        internal new OblaLio.SheetMetal.ISheetMetalJunctionOcc RawSubject { get { return (OblaLio.SheetMetal.ISheetMetalJunctionOcc)base.RawSubject; } }
        /// <summary>
        /// Goes through Unwrap so the subject is checked the same way as any argument, with "this"
        /// as the reported name.
        /// </summary>
        OblaLio.SheetMetal.ISheetMetalJunctionOcc Subject { get { return (OblaLio.SheetMetal.ISheetMetalJunctionOcc)Unwrap("this", this); } }

        internal static new IAxialBend Wrap(OblaLio.SheetMetal.ISheetMetalJunction subject)
        { return (IAxialBend)BendGeneral.Wrap(subject); }
        internal static new System.Collections.Generic.ICollection<IAxialBend> Wrap(System.Collections.Generic.ICollection<OblaLio.SheetMetal.ISheetMetalJunction> subjects)
        { return subjects.ToArray(Wrap); }
        internal static new System.Collections.Generic.IList<IAxialBend> Wrap(System.Collections.Generic.IList<OblaLio.SheetMetal.ISheetMetalJunction> subjects)
        { return subjects.ToArray(Wrap); }
        internal static new OblaLio.SheetMetal.ISheetMetalJunction Unwrap(string argName, IAxialBend wrapper)
        {    return (OblaLio.SheetMetal.ISheetMetalJunction)BendGeneral.Unwrap(argName, wrapper); }
        internal static new System.Collections.Generic.ICollection<OblaLio.SheetMetal.ISheetMetalJunction> Unwrap(string argName, System.Collections.Generic.ICollection<IAxialBend> wrappers)
        { return wrappers.ToArray(delegate (IAxialBend wrapper) { return Unwrap(argName, wrapper); }); }
        internal static new System.Collections.Generic.IList<OblaLio.SheetMetal.ISheetMetalJunction> Unwrap(string argName, System.Collections.Generic.IList<IAxialBend> wrappers)
        { return wrappers.ToArray(delegate (IAxialBend wrapper) { return Unwrap(argName, wrapper); }); }
        // Mnemonic: Do not add any code after this line.

        /// <summary>
        /// Returns a <see cref="Moniker{Wrapper}" /> for this bend.
        /// </summary>
        public new OblaLio.Api.V9.Moniker<IAxialBend> Moniker
        { get { return OblaLio.Api.V9.Moniker<IAxialBend>.GetMoniker(Subject); } }

        /// <summary>
        /// The master bend.
        /// </summary>
        /// <exception cref="System.InvalidOperationException">This is already the master.</exception>
        public new IAxialBend Original
        { get { return (IAxialBend)base.Original; } }

        /// <summary>
        /// The master feature.
        /// </summary>
        public new AxialBend Master
        { get { return (AxialBend)base.Master; } }

        /// <summary>
        /// Gets an occurrence of this document object based on an instance path.
        /// </summary>
        /// <param name="instancePath">The list of part or component instances to traverse to determine the occurrence.</param>
        /// <returns>The occurrence, or <see langword="null" /> if an occurrence could not be found given the specified instance path.</returns>
        /// <remarks>
        /// See the static <see cref="DocObject.GetOccurrence(System.Collections.Generic.IList{DocObject}, System.Collections.Generic.IList{Instance})" />
        /// method for details on the instance path.
        /// </remarks>
        public new IAxialBend GetOccurrence(System.Collections.Generic.IList<Instance> instancePath)
        { return (IAxialBend)base.GetOccurrence(instancePath); }

        /// <summary>
        /// Gets an occurrence of this document object in the context of another single instance (commonly used for interacting with .NET Add-In objects).
        /// </summary>
        /// <param name="instance">The instance where this occurrence is to be used.</param>
        /// <returns>The occurrence.</returns>
        public new IAxialBend GetOccurrence(Instance instance)
        { return (IAxialBend)base.GetOccurrence(instance); }

        /// <summary>
        /// Gets an occurrence of this <see cref="DocObject" />, relative to
        /// the contexts of the specified companion object.
        /// </summary>
        /// <param name="companionOcc">
        /// The object whose occurrence contexts are applied to
        /// this one.
        /// </param>
        /// <returns>The new occurrence of this object.</returns>
        /// <exception cref="System.ArgumentNullException">
        /// If <paramref name="companionOcc" /> is <see langword="null" />.
        /// </exception>
        /// <seealso cref="OblaLio.Api.V9.GetOccurrence(OblaLio.Api.V9.DocObject,OblaLio.Api.V9.Instance[])" />
        public new IAxialBend GetOccurrence(IDocObject companionOcc)
        { return (IAxialBend)base.GetOccurrence(companionOcc); }
        /// <summary>
        /// The line which this bend bends around.
        /// </summary>
        public OblaLio.Api.V9.Geometry.Line Axis
        { get { return TransformToMaster.Inverse * Master.Axis; } }
        /// <summary>
        /// The steps which this bend consists of, if more than one
        /// </summary>
        public System.Collections.Generic.IList<BendStep> BendSteps
        { get { return Master.BendSteps; } set { Master.BendSteps = value; } }
        /// <summary>
        /// The bend angle.
        /// </summary>
        public double Angle
        { get { return Master.Angle; } }

        /// <summary>
        /// Registered for occurrence junctions so the factory builds the general wrapper for bends
        /// seen through an assembly; AxialBend registers the master junction type.
        /// </summary>
        [Extension(typeof(OblaLio.SheetMetal.ISheetMetalJunctionOcc))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            /// <summary>
            /// The cast holds because the extension attribute ties this creator to the occurrence
            /// junction type.
            /// </summary>
            public override IDocObject CreateWrapper(IEvaluation subject)
            { return new AxialBendGeneral((OblaLio.SheetMetal.ISheetMetalJunctionOcc)subject); }
        }
    }

    /// <summary>
    /// A sheet metal axial bend.
    /// </summary>
    public class AxialBend : Bend, IAxialBend
    {
        internal AxialBend(OblaLio.SheetMetal.ISheetMetalJunction subject) : base(subject) { }

        OblaLio.SheetMetal.ISheetMetalJunction Subject { get { return (OblaLio.SheetMetal.ISheetMetalJunction)Unwrap("this", this); } }

        internal static new AxialBend Wrap(OblaLio.SheetMetal.ISheetMetalJunction subject)
        { return (AxialBend)Bend.Wrap(subject); }
        internal static new System.Collections.Generic.ICollection<AxialBend> Wrap(System.Collections.Generic.ICollection<OblaLio.SheetMetal.ISheetMetalJunction> subjects)
        { return subjects.ToArray(Wrap); }
        internal static new System.Collections.Generic.IList<AxialBend> Wrap(System.Collections.Generic.IList<OblaLio.SheetMetal.ISheetMetalJunction> subjects)
        { return subjects.ToArray(Wrap); }
        internal static new OblaLio.SheetMetal.ISheetMetalJunction Unwrap(string argName, AxialBend wrapper)
        { return (OblaLio.SheetMetal.ISheetMetalJunction)Bend.Unwrap(argName, wrapper); }
        internal static new System.Collections.Generic.ICollection<OblaLio.SheetMetal.ISheetMetalJunction> Unwrap(string argName, System.Collections.Generic.ICollection<AxialBend> wrappers)
        { return wrappers.ToArray(delegate (AxialBend wrapper) { return Unwrap(argName, wrapper); }); }
        internal static new System.Collections.Generic.IList<OblaLio.SheetMetal.ISheetMetalJunction> Unwrap(string argName, System.Collections.Generic.IList<AxialBend> wrappers)
        { return wrappers.ToArray(delegate (AxialBend wrapper) { return Unwrap(argName, wrapper); }); }
        // Mnemonic: Do not add any code after this line.

        /// <summary>
        /// Returns a <see cref="Moniker{Wrapper}" /> for this bend.
        /// </summary>
        public new OblaLio.Api.V9.Moniker<AxialBend> Moniker
        { get { return OblaLio.Api.V9.Moniker<AxialBend>.GetMoniker(Subject); } }
        /// <summary>
        /// The interface moniker is built from the same subject as the typed one, so both name the
        /// same bend.
        /// </summary>
        OblaLio.Api.V9.Moniker<IAxialBend> IAxialBend.Moniker
        { get { return OblaLio.Api.V9.Moniker<IAxialBend>.GetMoniker(Subject); } }

        /// <summary>
        /// The master bend, which is this bend itself.
        /// </summary>
        AxialBend IAxialBend.Master
        { get { return this; } }
        /// <summary>
        /// The original bend, which is <see langword="null" /> for a master.
        /// </summary>
        IAxialBend IAxialBend.Original
        { get { return null; } }


        /// <summary>
        /// Gets an occurrence of this document object based on an instance path.
        /// </summary>
        /// <param name="instancePath">The list of part or component instances to traverse to determine the occurrence.</param>
        /// <returns>The occurrence, or <see langword="null" /> if an occurrence could not be found given the specified instance path.</returns>
        /// <remarks>
        /// See the static <see cref="DocObject.GetOccurrence(System.Collections.Generic.IList{DocObject}, System.Collections.Generic.IList{Instance})" />
        /// method for details on the instance path.
        /// </remarks>
        public new IAxialBend GetOccurrence(System.Collections.Generic.IList<Instance> instancePath)
        { return (IAxialBend)base.GetOccurrence(instancePath); }

        /// <summary>
        /// Gets an occurrence of this document object in the context of another single instance (commonly used for interacting with .NET Add-In objects).
        /// </summary>
        /// <param name="instance">The instance where this occurrence is to be used.</param>
        /// <returns>The occurrence.</returns>
        public new IAxialBend GetOccurrence(Instance instance)
        { return (IAxialBend)base.GetOccurrence(instance); }

        /// <summary>
        /// Gets an occurrence of this <see cref="DocObject" />, relative to
        /// the contexts of the specified companion object.
        /// </summary>
        /// <param name="companionOcc">
        /// The object whose occurrence contexts are applied to
        /// this one.
        /// </param>
        /// <returns>The new occurrence of this object.</returns>
        /// <exception cref="System.ArgumentNullException">
        /// If <paramref name="companionOcc" /> is <see langword="null" />.
        /// </exception>
        /// <seealso cref="OblaLio.Api.V9.GetOccurrence(OblaLio.Api.V9.DocObject,OblaLio.Api.V9.Instance[])" />
        public new IAxialBend GetOccurrence(IDocObject companionOcc)
        { return (IAxialBend)base.GetOccurrence(companionOcc); }
        /// <summary>
        /// The line which this bend bends around.
        /// </summary>
        public OblaLio.Api.V9.Geometry.Line Axis
        {
            get
            {
                return RemoteObject.Result<OblaLio.Api.V9.Geometry.Line>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate()
                {
                    OblaLio.Geometry.ILine line;
                    // The axis is taken in the bend direction, so its orientation follows the sign
                    // of the bend; when no axis can be found the getter throws instead of
                    // returning null.
                    if (!this.GetJunctionGeometry().TryGetAxisInBendDirection(out line))
                        throw new System.InvalidOperationException("Could not find bend axis.");
                    return OblaLio.Api.V9.Geometry.Line.Wrap(line);
                }
                );
            }
        }
        /// <summary>
        /// The steps which this bend consists of, if more than one
        /// </summary>
        public System.Collections.Generic.IList<BendStep> BendSteps
        {
            get
            {
                return RemoteObject.Result<System.Collections.Generic.IList<BendStep>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate()
                    {
                        System.Collections.Generic.IList<OblaLio.SheetMetal.SheetMetalBendStep> steps
                            = this.Subject.BendSteps;
                        // The engine reports a bend without steps as an empty list; callers always
                        // get at least one step, a single step of the whole angle and allowance
                        // done first, as (1, 1, 1).
                        if (steps.Count > 0)
                            return System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(steps, delegate(OblaLio.SheetMetal.SheetMetalBendStep step)
                                { return new BendStep(step.ShareOfAngle, step.ShareOfAllowance, step.Order); }
                                ));
                        else
                            return new BendStep[] { new BendStep(1, 1, 1) };
                    }
                    );
            }
            set
            {
                // Writing steps runs on the main thread, unlike the reads, because it changes the
                // document and may trigger an unfold update.
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, delegate()
                    {
                        // The whole step list is replaced, not merged; passing an empty sequence
                        // stores an empty list, which the getter then reads back as the single
                        // default step.
                        this.Subject.BendSteps = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(value, delegate(BendStep step)
                            {
                                return new OblaLio.SheetMetal.SheetMetalBendStep(step.ShareOfAngle, step.ShareOfAllowance, step.Order);
                            }));

                        // Only when this option is on is the unfolded state rebuilt right after
                        // the steps change; otherwise the new steps take effect at the next update
                        // of the part.
                        if (IncubatorOptions.BendStepsUnfold)
                        {
                            // Only this junction is updated, with a null value in the map; the
                            // unfold uses the remembered mode, and the last argument is passed as
                            // false.
                            OblaLio.Commands.SheetMetal.SheetMetalUnfoldUpdater.ApplyUpdate(this.Subject,
                                new System.Collections.Generic.Dictionary<OblaLio.SheetMetal.ISheetMetalBase, double?>() { { this.Subject, null } },
                                OblaLio.SheetMetal.SheetMetalUnfoldMode.Remembered,
                                false
                                );
                        }
                    }
                    );
            }
        }
        /// <summary>
        /// The bendAllowance is controlled by the bend allowance specification at the time when the bend was formed - however, this allowance can also
        /// can be locally overridden.
        /// </summary>
        public override double BendAllowance
        {
            get
            {
                return RemoteObject.Result<double>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                                    {
                                        double result;
                                        double angle;
                                        // The computed angle is discarded; only the allowance is
                                        // returned, and failure throws rather than giving a
                                        // default value.
                                        if (!OblaLio.SheetMetal.SheetMetalBendGeometry.TryComputeBendAllowance(this.Subject, out result, out angle))
                                            throw new System.InvalidOperationException("Could not compute bend allowance.");
                                        return result;
                                    });
            }
        }
        public override double? BendAllowanceOverride
        {
            get
            {
                // Null means no local override is set and the allowance follows the specification
                // in force when the bend was formed.
                return RemoteObject.Result<double?>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => this.Subject.OverrideBendAllowance);
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any,
                    () =>
                    {
                        // Setting null removes the override.
                        this.Subject.OverrideBendAllowance = value;
                    });
            }
        }
        /// <summary>
        /// Gets the bend angle of a sheet metal bend. Note that for negative bends, this will return a negative result.
        /// </summary>
        public double Angle
        {
            get
            {
                return RemoteObject.Result<double>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate()
                {
                    double result;
                    // Negative bends return a negative angle, so callers must not assume the
                    // result is positive.
                    if (!this.GetJunctionGeometry().TryComputeBendAngle(out result))
                        throw new System.InvalidOperationException("Could not compute bend angle.");
                    return result;
                }
                );
            }
        }

        /// <summary>
        /// Registered for the master junction type; occurrences are wrapped by the general class
        /// instead.
        /// </summary>
        [Extension(typeof(OblaLio.SheetMetal.ISheetMetalJunction))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            { return new AxialBend((OblaLio.SheetMetal.ISheetMetalJunction)subject); }
        }
    }

    /// <summary>
    /// The steps of a bend.
    /// </summary>
    [System.Serializable]
    public struct BendStep
    {
        /// <summary>
        /// Constructor that conveniently allows initializing an instance of the struct
        /// </summary>
        public BendStep(double shareOfAngle, double shareOfAllowance, int order)
        {
            // Resetting this first assigns every field before the auto-property setters run, which
            // a struct constructor needs before it may call members of this.
            this = new BendStep();

            this.ShareOfAngle = shareOfAngle;
            this.ShareOfAllowance = shareOfAllowance;
            this.Order = order;
        }

        /// <summary>
        /// The full angle times this is degrees for this step
        /// </summary>
        public double ShareOfAngle { get; set; }
        /// <summary>
        /// The full bend allowance times this is the bend allowance for this step
        /// </summary>
        public double ShareOfAllowance { get; set; }
        /// <summary>
        /// The order in which this bend is done, where one bend step is completed at a time
        /// </summary>
        public int Order { get; set; }
    }

    /// <summary>
    /// General sheet metal joggle.
    /// </summary>
    internal class JoggleBendGeneral : BendGeneral, IJoggleBend
    {
        internal JoggleBendGeneral(OblaLio.SheetMetal.ISheetMetalJoggleOcc subject) : base(subject) { }

        internal new OblaLio.SheetMetal.ISheetMetalJoggleOcc RawSubject { get { return (OblaLio.SheetMetal.ISheetMetalJoggleOcc)base.RawSubject; } }
        /// <summary>
        /// Uses the same unwrap check as other arguments, reporting "this" on failure.
        /// </summary>
        OblaLio.SheetMetal.ISheetMetalJoggleOcc Subject { get { return (OblaLio.SheetMetal.ISheetMetalJoggleOcc)Unwrap("this", this); } }

        internal static new IJoggleBend Wrap(OblaLio.SheetMetal.ISheetMetalJoggle subject)
        { return (IJoggleBend)BendGeneral.Wrap(subject); }
        internal static new System.Collections.Generic.ICollection<IJoggleBend> Wrap(System.Collections.Generic.ICollection<OblaLio.SheetMetal.ISheetMetalJoggle> subjects)
        { return subjects.ToArray(Wrap); }
        internal static new System.Collections.Generic.IList<IJoggleBend> Wrap(System.Collections.Generic.IList<OblaLio.SheetMetal.ISheetMetalJoggle> subjects)
        { return subjects.ToArray(Wrap); }
        internal static new OblaLio.SheetMetal.ISheetMetalJoggle Unwrap(string argName, IJoggleBend wrapper)
        {    return (OblaLio.SheetMetal.ISheetMetalJoggle)BendGeneral.Unwrap(argName, wrapper); }
        internal static new System.Collections.Generic.ICollection<OblaLio.SheetMetal.ISheetMetalJoggle> Unwrap(string argName, System.Collections.Generic.ICollection<IJoggleBend> wrappers)
        { return wrappers.ToArray(delegate (IJoggleBend wrapper) { return Unwrap(argName, wrapper); }); }
        internal static new System.Collections.Generic.IList<OblaLio.SheetMetal.ISheetMetalJoggle> Unwrap(string argName, System.Collections.Generic.IList<IJoggleBend> wrappers)
        { return wrappers.ToArray(delegate (IJoggleBend wrapper) { return Unwrap(argName, wrapper); }); }
        // Mnemonic: Do not add any code after this line.

        /// <summary>
        /// Returns a <see cref="Moniker{Wrapper}" /> for this bend.
        /// </summary>
        public new OblaLio.Api.V9.Moniker<IJoggleBend> Moniker
        { get { return OblaLio.Api.V9.Moniker<IJoggleBend>.GetMoniker(Subject); } }

        /// <summary>
        /// The master joggle.
        /// </summary>
        /// <exception cref="System.InvalidOperationException">This is already the master.</exception>
        public new IJoggleBend Original
        { get { return (IJoggleBend)base.Original; } }

        /// <summary>
        /// The master feature.
        /// </summary>
        public new JoggleBend Master
        { get { return (JoggleBend)base.Master; } }

        /// <summary>
        /// Gets an occurrence of this document object based on an instance path.
        /// </summary>
        /// <param name="instancePath">The list of part or component instances to traverse to determine the occurrence.</param>
        /// <returns>The occurrence, or <see langword="null" /> if an occurrence could not be found given the specified instance path.</returns>
        /// <remarks>
        /// See the static <see cref="DocObject.GetOccurrence(System.Collections.Generic.IList{DocObject}, System.Collections.Generic.IList{Instance})" />
        /// method for details on the instance path.
        /// </remarks>
        public new IJoggleBend GetOccurrence(System.Collections.Generic.IList<Instance> instancePath)
        { return (IJoggleBend)base.GetOccurrence(instancePath); }

        /// <summary>
        /// Gets an occurrence of this document object in the context of another single instance (commonly used for interacting with .NET Add-In objects).
        /// </summary>
        /// <param name="instance">The instance where this occurrence is to be used.</param>
        /// <returns>The occurrence.</returns>
        public new IJoggleBend GetOccurrence(Instance instance)
        { return (IJoggleBend)base.GetOccurrence(instance); }

        /// <summary>
        /// Gets an occurrence of this <see cref="DocObject" />, relative to
        /// the contexts of the specified companion object.
        /// </summary>
        /// <param name="companionOcc">
        /// The object whose occurrence contexts are applied to
        /// this one.
        /// </param>
        /// <returns>The new occurrence of this object.</returns>
        /// <exception cref="System.ArgumentNullException">
        /// If <paramref name="companionOcc" /> is <see langword="null" />.
        /// </exception>
        /// <seealso cref="OblaLio.Api.V9.GetOccurrence(OblaLio.Api.V9.DocObject,OblaLio.Api.V9.Instance[])" />
        public new IJoggleBend GetOccurrence(IDocObject companionOcc)
        { return (IJoggleBend)base.GetOccurrence(companionOcc); }
        /// <summary>
        /// The joggle height.
        /// </summary>
        public double Height
        { get { return Master.Height; } }
        /// <summary>
        /// The radius of the arcs that constitute the joggle.
        /// </summary>
        public double InnerRadius
        { get { return Master.InnerRadius; } set { Master.InnerRadius = value; } }
        /// <summary>
        /// The bend angle.
        /// </summary>
        public double Angle
        { get { return Master.Angle; } }

        /// <summary>
        /// Registered for joggle occurrences; master joggles are wrapped by JoggleBend.
        /// </summary>
        [Extension(typeof(OblaLio.SheetMetal.ISheetMetalJoggleOcc))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            { return new JoggleBendGeneral((OblaLio.SheetMetal.ISheetMetalJoggleOcc)subject); }
        }
    }

    /// <summary>
    /// A sheet metal joggle.
    /// </summary>
    public class JoggleBend : Bend, IJoggleBend
    {
        internal JoggleBend(OblaLio.SheetMetal.ISheetMetalJoggle subject) : base(subject) { }

        OblaLio.SheetMetal.ISheetMetalJoggle Subject { get { return (OblaLio.SheetMetal.ISheetMetalJoggle)Unwrap("this", this); } }

        internal static new JoggleBend Wrap(OblaLio.SheetMetal.ISheetMetalJoggle subject)
        { return (JoggleBend)Bend.Wrap(subject); }
        internal static new System.Collections.Generic.ICollection<JoggleBend> Wrap(System.Collections.Generic.ICollection<OblaLio.SheetMetal.ISheetMetalJoggle> subjects)
        { return subjects.ToArray(Wrap); }
        internal static new System.Collections.Generic.IList<JoggleBend> Wrap(System.Collections.Generic.IList<OblaLio.SheetMetal.ISheetMetalJoggle> subjects)
        { return subjects.ToArray(Wrap); }
        internal static new OblaLio.SheetMetal.ISheetMetalJoggle Unwrap(string argName, JoggleBend wrapper)
        { return (OblaLio.SheetMetal.ISheetMetalJoggle)Bend.Unwrap(argName, wrapper); }
        internal static new System.Collections.Generic.ICollection<OblaLio.SheetMetal.ISheetMetalJoggle> Unwrap(string argName, System.Collections.Generic.ICollection<JoggleBend> wrappers)
        { return wrappers.ToArray(delegate (JoggleBend wrapper) { return Unwrap(argName, wrapper); }); }
        internal static new System.Collections.Generic.IList<OblaLio.SheetMetal.ISheetMetalJoggle> Unwrap(string argName, System.Collections.Generic.IList<JoggleBend> wrappers)
        { return wrappers.ToArray(delegate (JoggleBend wrapper) { return Unwrap(argName, wrapper); }); }
        // Mnemonic: Do not add any code after this line.

        /// <summary>
        /// Returns a <see cref="Moniker{Wrapper}" /> for this joggle.
        /// </summary>
        public new OblaLio.Api.V9.Moniker<JoggleBend> Moniker
        { get { return OblaLio.Api.V9.Moniker<JoggleBend>.GetMoniker(Subject); } }
        /// <summary>
        /// The interface moniker uses the same subject as the typed one.
        /// </summary>
        OblaLio.Api.V9.Moniker<IJoggleBend> IJoggleBend.Moniker
        { get { return OblaLio.Api.V9.Moniker<IJoggleBend>.GetMoniker(Subject); } }

        /// <summary>
        /// The master joggle, which is this joggle itself.
        /// </summary>
        JoggleBend IJoggleBend.Master
        { get { return this; } }
        /// <summary>
        /// The original joggle, which is <see langword="null" /> for a master.
        /// </summary>
        IJoggleBend IJoggleBend.Original
        { get { return null; } }


        /// <summary>
        /// Gets an occurrence of this document object based on an instance path.
        /// </summary>
        /// <param name="instancePath">The list of part or component instances to traverse to determine the occurrence.</param>
        /// <returns>The occurrence, or <see langword="null" /> if an occurrence could not be found given the specified instance path.</returns>
        /// <remarks>
        /// See the static <see cref="DocObject.GetOccurrence(System.Collections.Generic.IList{DocObject}, System.Collections.Generic.IList{Instance})" />
        /// method for details on the instance path.
        /// </remarks>
        public new IJoggleBend GetOccurrence(System.Collections.Generic.IList<Instance> instancePath)
        { return (IJoggleBend)base.GetOccurrence(instancePath); }

        /// <summary>
        /// Gets an occurrence of this document object in the context of another single instance (commonly used for interacting with .NET Add-In objects).
        /// </summary>
        /// <param name="instance">The instance where this occurrence is to be used.</param>
        /// <returns>The occurrence.</returns>
        public new IJoggleBend GetOccurrence(Instance instance)
        { return (IJoggleBend)base.GetOccurrence(instance); }

        /// <summary>
        /// Gets an occurrence of this <see cref="DocObject" />, relative to
        /// the contexts of the specified companion object.
        /// </summary>
        /// <param name="companionOcc">
        /// The object whose occurrence contexts are applied to
        /// this one.
        /// </param>
        /// <returns>The new occurrence of this object.</returns>
        /// <exception cref="System.ArgumentNullException">
        /// If <paramref name="companionOcc" /> is <see langword="null" />.
        /// </exception>
        /// <seealso cref="OblaLio.Api.V9.GetOccurrence(OblaLio.Api.V9.DocObject,OblaLio.Api.V9.Instance[])" />
        public new IJoggleBend GetOccurrence(IDocObject companionOcc)
        { return (IJoggleBend)base.GetOccurrence(companionOcc); }
        /// <summary>
        /// Convert a joggle into two ordinary positive or negative cylindrical bends, that
        /// align both to each other and to each other's surfaces.
        /// </summary>
        /// <remarks>
        /// The sheet metal command "Show the separate parts of joggles" (unshapedividejoggles)
        /// should be used instead of calling this function
        /// </remarks>
        /// <param name="bendA">The output bend A, whose neutral surface passes through the halfway point of the Joggle</param>
        /// <param name="bendB">The output bend B, whose neutral surface passes through the halfway point of the Joggle</param>
        public bool TryConvertToCylindrical(out CylindricalBend bendA, out CylindricalBend bendB)
        {
            CylindricalBend resultA = null;
            CylindricalBend resultB = null;
            // The explode runs on the main thread; the wrapped results are kept in locals because
            // out parameters cannot be assigned inside the delegate.
            if (!RemoteObject.Result<bool>(RemoteObject.Access.Read, RemoteObject.UseThread.Main,
                delegate()
                {
                    OblaLio.SheetMetal.ISheetMetalJunction subPartA;
                    OblaLio.SheetMetal.ISheetMetalJunction subPartB;
                    if (!OblaLio.Commands.SheetMetal.ExplodeSheetMetalJogglesCommand.TryExplodeJoggle(Subject, out subPartA, out subPartB))
                        return false;

                    resultA = CylindricalBend.Wrap(subPartA);
                    resultB = CylindricalBend.Wrap(subPartB);
                    return true;
                }
                ))
                return TryGetHelper.Failed(out bendA, out bendB);

            // Outputs are only assigned from the captured results after the delegate succeeded, so
            // both are set together or not at all.
            bendA = resultA;
            bendB = resultB;
            return true;
        }

        /// <summary>
        /// The joggle height.
        /// </summary>
        public double Height
        {
            get
            {
                return RemoteObject.Result<double>(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                    delegate()
                    {
                        double result;
                        // Height, angle and radius each throw the same general failure when the
                        // joggle geometry cannot be measured.
                        if (!OblaLio.SheetMetal.SheetMetalJoggle.TryGetJoggleHeight(Subject, out result))
                            throw Error.OperationFailed;
                        return result;
                    }
                    );
            }
        }
        /// <summary>
        /// The joggle angle.
        /// </summary>
        public double Angle
        {
            get
            {
                return RemoteObject.Result<double>(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                    delegate()
                    {
                        double result;
                        if (!OblaLio.SheetMetal.SheetMetalJoggle.TryGetJoggleAngle(Subject, out result))
                            throw Error.OperationFailed;
                        return result;
                    }
                    );
            }
        }
        /// <summary>
        /// The radius of the arcs that constitute the joggle.
        /// </summary>
        public double InnerRadius
        {
            get
            {
                return RemoteObject.Result<double>(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                    delegate()
                    {
                        double result;
                        if (!OblaLio.SheetMetal.SheetMetalJoggle.TryGetJoggleRadius(Subject, out result))
                            throw Error.OperationFailed;
                        return result;
                    }
                    );
            }
            set
            {
                // Any attempt to set the inner radius throws, including through an occurrence,
                // which forwards the setter to the master.
                throw new System.NotImplementedException("Setting the inner radius of a joggle bend is not yet implemented.");
            }
        }

        /// <summary>
        /// The bendAllowance is controlled by the bend allowance specification at the time when the bend was formed - however, this allowance can also
        /// can be locally overridden.
        /// </summary>
        public override double BendAllowance
        {
            get
            {
                // A joggle keeps its allowance on the subject itself, unlike the axial bend, which
                // computes it from the bend geometry.
                return RemoteObject.Result<double>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => ((OblaLio.SheetMetal.IHasBendAllowance)Subject).BendAllowance);
            }
        }

        public override double? BendAllowanceOverride
        {
            get
            {
                return RemoteObject.Result<double?>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => ((OblaLio.SheetMetal.IHasBendAllowance)Subject).BendAllowanceOverride);
            }
            set
            {
                // Setting null removes the local override, as for axial bends.
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => ((OblaLio.SheetMetal.IHasBendAllowance)Subject).BendAllowanceOverride = value);
            }
        }

        /// <summary>
        /// Registered for master joggles; the cast below relies on this.
        /// </summary>
        [Extension(typeof(OblaLio.SheetMetal.ISheetMetalJoggle))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            { return new JoggleBend((OblaLio.SheetMetal.ISheetMetalJoggle)subject); }
        }
    }

    /// <summary>
    /// General singular sheet metal bead.
    /// </summary>
    internal class BeadGeneral : SheetMetalFeatureGeneral, IBead
    {
        internal BeadGeneral(OblaLio.SheetMetal.ISheetMetalBeadOcc subject) : base(subject) { }

        internal new OblaLio.SheetMetal.ISheetMetalBeadOcc RawSubject { get { return (OblaLio.SheetMetal.ISheetMetalBeadOcc)base.RawSubject; } }
        /// <summary>
        /// Uses the same unwrap check as other arguments, reporting "this" on failure.
        /// </summary>
        OblaLio.SheetMetal.ISheetMetalBeadOcc Subject { get { return (OblaLio.SheetMetal.ISheetMetalBeadOcc)Unwrap("this", this); } }

        internal static new IBead Wrap(OblaLio.SheetMetal.ISheetMetalBead subject)
        { return (IBead)SheetMetalFeatureGeneral.Wrap(subject); }
        internal static new System.Collections.Generic.ICollection<IBead> Wrap(System.Collections.Generic.ICollection<OblaLio.SheetMetal.ISheetMetalBead> subjects)
        { return subjects.ToArray(Wrap); }
        internal static new System.Collections.Generic.IList<IBead> Wrap(System.Collections.Generic.IList<OblaLio.SheetMetal.ISheetMetalBead> subjects)
        { return subjects.ToArray(Wrap); }
        internal static new OblaLio.SheetMetal.ISheetMetalBead Unwrap(string argName, IBead wrapper)
        {    return (OblaLio.SheetMetal.ISheetMetalBead)SheetMetalFeatureGeneral.Unwrap(argName, wrapper); }
        internal static new System.Collections.Generic.ICollection<OblaLio.SheetMetal.ISheetMetalBead> Unwrap(string argName, System.Collections.Generic.ICollection<IBead> wrappers)
        { return wrappers.ToArray(delegate (IBead wrapper) { return Unwrap(argName, wrapper); }); }
        internal static new System.Collections.Generic.IList<OblaLio.SheetMetal.ISheetMetalBead> Unwrap(string argName, System.Collections.Generic.IList<IBead> wrappers)
        { return wrappers.ToArray(delegate (IBead wrapper) { return Unwrap(argName, wrapper); }); }
        // Mnemonic: Do not add any code after this line.

        /// <summary>
        /// Returns a <see cref="Moniker{Wrapper}" /> for this bead.
        /// </summary>
        public new OblaLio.Api.V9.Moniker<IBead> Moniker
        { get { return OblaLio.Api.V9.Moniker<IBead>.GetMoniker(Subject); } }

        /// <summary>
        /// The master bead.
        /// </summary>
        /// <exception cref="System.InvalidOperationException">This is already the master.</exception>
        public new IBead Original
        { get { return (IBead)base.Original; } }

        /// <summary>
        /// The master feature.
        /// </summary>
        public new Bead Master
        { get { return (Bead)base.Master; } }

        /// <summary>
        /// Gets an occurrence of this document object based on an instance path.
        /// </summary>
        /// <param name="instancePath">The list of part or component instances to traverse to determine the occurrence.</param>
        /// <returns>The occurrence, or <see langword="null" /> if an occurrence could not be found given the specified instance path.</returns>
        /// <remarks>
        /// See the static <see cref="DocObject.GetOccurrence(System.Collections.Generic.IList{DocObject}, System.Collections.Generic.IList{Instance})" />
        /// method for details on the instance path.
        /// </remarks>
        public new IBead GetOccurrence(System.Collections.Generic.IList<Instance> instancePath)
        { return (IBead)base.GetOccurrence(instancePath); }

        /// <summary>
        /// Gets an occurrence of this document object in the context of another single instance (commonly used for interacting with .NET Add-In objects).
        /// </summary>
        /// <param name="instance">The instance where this occurrence is to be used.</param>
        /// <returns>The occurrence.</returns>
        public new IBead GetOccurrence(Instance instance)
        { return (IBead)base.GetOccurrence(instance); }

        /// <summary>
        /// Gets an occurrence of this <see cref="DocObject" />, relative to
        /// the contexts of the specified companion object.
        /// </summary>
        /// <param name="companionOcc">
        /// The object whose occurrence contexts are applied to
        /// this one.
        /// </param>
        /// <returns>The new occurrence of this object.</returns>
        /// <exception cref="System.ArgumentNullException">
        /// If <paramref name="companionOcc" /> is <see langword="null" />.
        /// </exception>
        /// <seealso cref="OblaLio.Api.V9.GetOccurrence(OblaLio.Api.V9.DocObject,OblaLio.Api.V9.Instance[])" />
        public new IBead GetOccurrence(IDocObject companionOcc)
        { return (IBead)base.GetOccurrence(companionOcc); }

        /// <summary>
        /// Registered for bead occurrences, so each bead occurrence gets this general wrapper.
        /// </summary>
        [Extension(typeof(OblaLio.SheetMetal.ISheetMetalBeadOcc))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            /// <summary>
            /// The cast holds because only bead occurrences reach this creator.
            /// </summary>
            public override IDocObject CreateWrapper(IEvaluation subject)
            { return new BeadGeneral((OblaLio.SheetMetal.ISheetMetalBeadOcc)subject); }
        }
    }
}
