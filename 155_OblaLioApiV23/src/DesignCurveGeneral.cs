namespace OblaLio.Api.V23
{
    using System.Collections.Generic;
    using OblaLio.Api.V23.Geometry;
    using OblaLio.Collections;
    using OblaLio.Sketch;
    using GEO = OblaLio.Geometry;
    using SPA = OblaLio.Api.V23;

    /// <summary>
    /// API wrapper for a design curve occurrence in a sketch. Read calls go through Result with
    /// read access, and edits through Execute with write access.
    /// </summary>
    internal class DesignCurveGeneral : WireCurveGeneral, IDesignCurve
    {
        /// <summary>
        /// Registered for ISketchCurveOcc so the wrapper factory builds this type for those
        /// subjects.
        /// </summary>
        [Extension(typeof(ISketchCurveOcc))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new DesignCurveGeneral((ISketchCurveOcc)subject);
            }
        }

        internal DesignCurveGeneral(ISketchCurveOcc subject)
            : base(subject)
        { }

        internal new ISketchCurveOcc RawSubject
        {
            // Direct cast of the stored subject, without the checks Unwrap applies.
            get { return ((ISketchCurveOcc)base.RawSubject); }
        }

        private ISketchCurveOcc Subject
        {
            // Goes through Unwrap with "this" as the argument name, so a failed check names
            // "this".
            get { return (ISketchCurveOcc)Unwrap("this", (IDesignCurve)this); }
        }

        internal static new IDesignCurve Wrap(ISketchCurve subject)
        {
            return (IDesignCurve)WireCurveGeneral.Wrap(subject);
        }

        internal static new global::System.Collections.Generic.ICollection<IDesignCurve> Wrap(global::System.Collections.Generic.ICollection<ISketchCurve> subjects)
        {
            // Both collection overloads return new arrays, so the result does not follow later
            // changes to the input.
            return subjects.ToArray(Wrap);
        }

        internal static new global::System.Collections.Generic.IList<IDesignCurve> Wrap(global::System.Collections.Generic.IList<ISketchCurve> subjects)
        {
            return subjects.ToArray(Wrap);
        }

        internal new static ISketchCurve Unwrap(string argName, IDesignCurve wrapper)
        {
            return WireCurveGeneral.Unwrap(argName, (IWireCurve)wrapper);
        }

        internal new static global::System.Collections.Generic.ICollection<ISketchCurve> Unwrap(string argName, global::System.Collections.Generic.ICollection<IDesignCurve> wrappers)
        {
            // Each element is unwrapped with the same argName, so an error names the whole
            // collection argument.
            return wrappers.ToArray(delegate(IDesignCurve wrapper) { return Unwrap(argName, wrapper); });
        }

        internal new static global::System.Collections.Generic.IList<ISketchCurve> Unwrap(string argName, global::System.Collections.Generic.IList<IDesignCurve> wrappers)
        {
            return wrappers.ToArray(delegate(IDesignCurve wrapper) { return Unwrap(argName, wrapper); });
        }

        public Moniker<IDesignCurve> Moniker { get { return Moniker<IDesignCurve>.GetMoniker(Subject); } }

        public new IDesignCurve Original
        {
            get { return ((IDesignCurve)(base.Original)); }
        }

        public new DesignCurve Master
        {
            get { return ((DesignCurve)(base.Master)); }
        }

        public new IDesignCurve GetOccurrence(IList<Instance> instancePath)
        {
            return ((IDesignCurve)(base.GetOccurrence(instancePath)));
        }

        public new IDesignCurve GetOccurrence(Instance instance)
        {
            return ((IDesignCurve)(base.GetOccurrence(instance)));
        }

        public new IDesignCurve GetOccurrence(IDocObject companionOcc)
        {
            return ((IDesignCurve)(base.GetOccurrence(companionOcc)));
        }

        public new IDesignCurveParent Parent
        {
            get { return ((IDesignCurveParent)(base.Parent)); }
        }

        public new SPA.Geometry.ITrimmedCurve Shape
        {
            get { return base.Shape; }
            set
            {
                // A null shape throws before any write access is taken.
                Argument.ObjectIsNotNull("value", value);
                // The caller's curve is unwrapped and passed through GEO.TrimmedCurve.Copy before
                // it is assigned to the subject.
                Execute(Access.Write, UseThread.Any, delegate { this.Subject.TrimmedCurve = GEO.TrimmedCurve.Copy(TrimmedCurve.Unwrap("value", value)); });
            }
        }

        public IDesignCurve Copy()
        {
            // Needs write access because copying creates a new curve in the document.
            return Result(Access.Write, UseThread.Any, delegate { return Wrap(DesignCurveHelper.Copy(this.Subject)); });
        }

        public new void Transform(Matrix trans)
        {
            // Relies on the subject implementing GEO.ITransformable; the cast throws otherwise.
            Execute(Access.Write, UseThread.Any, delegate { ((GEO.ITransformable)this.Subject).Transform(SPA.Geometry.Matrix.Unwrap("trans", trans)); });
        }

        #region IHasVisibility Members

        /// <summary>
        /// Explicit IHasVisibility member that exposes the typed DesignCurve master as IHasLayer.
        /// </summary>
        IHasLayer IHasVisibility.Master
        {
            get { return this.Master; }
        }

        public bool? GetVisibility(IAppearanceContext context)
        {
            // Returns a nullable result, unlike IsVisible, which always yields true or false.
            return Result(Access.Read, UseThread.Any, delegate { return VisibilityHelper.GetVisible(this.Subject, context); });
        }

        public void SetVisibility(IAppearanceContext context, bool? visible)
        {
            Execute(Access.Write, UseThread.Any, delegate { VisibilityHelper.SetVisible(this.Subject, context, visible); });
        }

        public bool IsVisible(IAppearanceContext context)
        {
            return Result(Access.Read, UseThread.Any, delegate { return VisibilityHelper.IsVisible(this.Subject, context); });
        }

        #endregion

        #region IHasSuppressState

        public bool CanSuppress
        {
            get { return Result(Access.Read, UseThread.Any, delegate { return SuppressHelper.CanSuppress(this.Subject); }); }
        }

        public bool IsSuppressed
        {
            get { return Result(Access.Read, UseThread.Any, delegate { return SuppressHelper.GetIsSuppressed(this.Subject); }); }
            set { Execute(Access.Write, UseThread.Any, delegate { SuppressHelper.SetIsSuppressed(this.Subject, value); }); }
        }

        #endregion

        #region IScalable

        public void Scale(Frame frame, double scaleX, double scaleY, double scaleZ)
        {
            // All three factors are checked before write access is taken, so a zero or negative
            // factor leaves the curve untouched.
            Argument.LengthIsPositive("scaleX", scaleX);
            Argument.LengthIsPositive("scaleY", scaleY);
            Argument.LengthIsPositive("scaleZ", scaleZ);

            Execute(Access.Write, UseThread.Any,
                delegate
                {
                    // Scales relative to the given frame's axes. With factors 2, 1, 1, lengths
                    // along the frame's X axis double and the others stay the same.
                    GEO.NonUniformScale scale = new GEO.NonUniformScale(Frame.Unwrap("frame", frame), new GEO.Vector(scaleX, scaleY, scaleZ));
                    GEO.ITrimmedCurve newCurve = GEO.TrimmedCurve.Create(this.Subject.TrimmedCurve, scale);
                    // When Create returns null, the existing curve is kept and OperationFailed is
                    // thrown.
                    if (newCurve != null)
                        this.Subject.TrimmedCurve = newCurve;
                    else
                        throw Error.OperationFailed;
                });
        }

        #endregion
    }
}
