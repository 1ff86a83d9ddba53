using OblaLio.Collections;
using OblaLio.Modeler;
using OblaLio.Sketch;
using System.Collections.Generic;
using OblaLio.UserInterface;
using System;
using System.Drawing;
using System.Linq;
using OblaLio.Api.V23.Geometry;
using ScriptFoundation.Source;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Represents a curve in the design that is not associated with the geometry in the model.
    /// </summary>
	[ScriptIntellisenseUsage(UsageFilter.Sandbox)]
    public class DesignCurve : WireCurve, IDesignCurve, IHasLayer
    {
        /// <summary>
        /// Wraps a sketch curve of the modeler so add-ins can read and edit it through the public
        /// interface; the wrapper holds the subject, and members reach it through Subject.
        /// </summary>
        internal DesignCurve(ISketchCurve subject)
          : base(subject)
        { }

        /// <summary>
        /// Passing "this" as the argument name means an unwrap failure is reported against the
        /// wrapper itself rather than a caller argument.
        /// </summary>
        private ISketchCurve Subject
        {
            get { return Unwrap("this", this); }
        }

        /// <summary>
        /// Registered as the wrapper factory for ISketchCurve, so DocObject.Wrap on a sketch curve
        /// produces a DesignCurve; the cast in Wrap below depends on this registration.
        /// </summary>
        [Extension(typeof(ISketchCurve))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                // The subject must be an ISketchCurve; any other evaluation makes this cast throw.
                return new DesignCurve((ISketchCurve)subject);
            }
        }

        internal static DesignCurve Wrap(ISketchCurve subject)
        {
            // Cast relies on the Creator above having produced a DesignCurve for this subject
            // type.
            return (DesignCurve)DocObject.Wrap(subject);
        }
        internal static ICollection<DesignCurve> Wrap(ICollection<ISketchCurve> subjects)
        {
            // Returns a new array, so later changes to the source collection do not affect the
            // result.
            return subjects.ToArray(DesignCurve.Wrap);
        }
        internal static IList<DesignCurve> Wrap(IList<ISketchCurve> subjects)
        {
            return subjects.ToArray(DesignCurve.Wrap);
        }
        internal static ISketchCurve Unwrap(string argName, DesignCurve wrapper)
        {
            return (ISketchCurve)DocObject.Unwrap(argName, wrapper);
        }
        internal static ICollection<ISketchCurve> Unwrap(string argName, ICollection<DesignCurve> wrappers)
        {
            // Each element is unwrapped with the same argument name, so a failure names the whole
            // collection, not an index.
            return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
        }
        internal static IList<ISketchCurve> Unwrap(string argName, IList<DesignCurve> wrappers)
        {
            return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
        }

        /// <summary>
        /// Creates a moniker for this object.
        /// </summary>
        public Moniker<DesignCurve> Moniker
        {
            get { return Moniker<DesignCurve>.GetMoniker(Subject); }
        }
        Moniker<IDesignCurve> IDesignCurve.Moniker
        {
            get { return Moniker<IDesignCurve>.GetMoniker(Subject); }
        }

        /// <summary>
        /// A design curve is its own master: it is not an occurrence, so Master is this and
        /// Original is null.
        /// </summary>
        DesignCurve IDesignCurve.Master
        {
            get { return this; }
        }
        IDesignCurve IDesignCurve.Original
        {
            get { return null; }
        }

        /// <summary>
        /// Gets the component occurrence corresponding to this object for the 
        /// path from the ultimate parent to this component.
        /// </summary>
        /// <param name="instancePath">Path of instances from the ultimate parent to the component.</param>
        /// <returns>
        /// Component occurrence if this object corresponds to a component occurrence; otherwise <c>null</c>.
        /// </returns>
        /// <remarks>
        /// Either this object or the ultimate parent must be associated with the instance path. The returned occurrence
        /// will correspond to the other object associated with the path.
        /// </remarks>
        public new IDesignCurve GetOccurrence(IList<Instance> instancePath)
        {
            return (IDesignCurve)base.GetOccurrence(instancePath);
        }

        /// <summary>
        /// Gets an occurrence one level below in the instance hierarchy.
        /// </summary>
        /// <param name="instance">Instance that defines the occurrence.</param>
        /// <returns>Occurrence or <c>null</c> if the instance is not a valid child instance.</returns>
        public new IDesignCurve GetOccurrence(Instance instance)
        {
            return (IDesignCurve)base.GetOccurrence(instance);
        }

        /// <summary>
        /// Gets the component occurrence in the context of another component occurrence.
        /// </summary>
        /// <param name="companionOcc">Component occurrence.</param>
        /// <returns>A component occurrence in the context of the <paramref name="companionOcc"/> instance.</returns>
        public new IDesignCurve GetOccurrence(IDocObject companionOcc)
        {
            return (IDesignCurve)base.GetOccurrence(companionOcc);
        }

        /// <summary>
        /// Created lazily on first use and then reused; two threads racing here may each create
        /// one, and the last assignment wins.
        /// </summary>
        private static DesignCurveStatic Static
        {
            get { return factory ?? (factory = SingleCall.Create<DesignCurveStatic>()); }
        }
        private static DesignCurveStatic factory;

        /// <summary>
        /// Creates a new design curve.
        /// </summary>
        /// <param name="parent">The parent to create the design curve under.</param>
        /// <param name="shape">The curve shape.</param>
        /// <returns>The new design curve.</returns>
        public static DesignCurve Create(IDesignCurveParentMaster parent, ITrimmedCurve shape)
        {
            // Passing null for visibility leaves the default visibility unset on the new curve.
            return Static.Create(parent, shape, null);
        }

        public static DesignCurve Create(IDesignCurveParentMaster parent, ITrimmedCurve shape, bool? defaultVisibility)
        {
            return Static.Create(parent, shape, defaultVisibility);
        }

        /// <summary>
        /// Overloads taking IDesignCurveParent may target an occurrence; the curve is created in
        /// the master and the matching occurrence is returned.
        /// </summary>
        public static IDesignCurve Create(IDesignCurveParent parent, ITrimmedCurve shape, bool? defaultVisibility)
        {
            return Static.Create(parent, shape, defaultVisibility);
        }

        public static IDesignCurve Create(IDesignCurveParent parent, ITrimmedCurve shape)
        {
            return Static.Create(parent, shape, null);
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="DesignCurve"/> represents construction geometry.
        /// </summary>
        public bool IsConstruction
        {
            get
            {
                // Every read and write goes through RemoteObject so it runs under the matching
                // read or write access rather than directly on the caller's thread.
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.IsConstruction);
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => { Subject.IsConstruction = value; });
            }
        }

        /// <summary>
        /// Gets the line weight for this curve.
        /// </summary>
        /// <param name="context">Appearance context.</param>
        /// <returns>Effective line weight for the appearance context.</returns>
        public LineWeight? GetLineWeight(IAppearanceContext context)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
            {
                // The context must be a DocObject whose subject implements IHasVisualOverride;
                // otherwise the casts throw.
                var overrideable = (IHasVisualOverride)DocObject.Unwrap("context", (DocObject)context);
                var weight = AppearanceHelper.GetLineWeightOverride(Subject, overrideable);
                // An invalid stored weight means no override, reported as null so callers see the
                // line weight as inherited.
                return weight.IsValid ? new LineWeight(weight) : (LineWeight?)null;
            });
        }

        /// <summary>
        /// Sets the line weight for this curve.
        /// </summary>
        /// <param name="context">Appearance context.</param>
        /// <param name="weight">Line weight or <c>null</c> to inherit the line weight.</param>
        /// <exception cref="ArgumentException">Line weight is invalid or animation is running.</exception>
        public void SetLineWeight(IAppearanceContext context, LineWeight? weight)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
            {
                var overrideable = (IHasVisualOverride)DocObject.Unwrap("context", (DocObject)context);
                // Null maps to LineWeight.None, which clears the override so the weight is
                // inherited again.
                if (weight == null)
                    AppearanceHelper.SetLineWeight(this.Subject, OblaLio.LineWeight.None, overrideable);
                else
                    AppearanceHelper.SetLineWeight(this.Subject, weight.Value.Subject, overrideable);
            });
        }

        /// <summary>
        /// Gets the line style for this curve.
        /// </summary>
        /// <param name="context">Appearance context.</param>
        /// <returns>Effective line style for the appearance context.</returns>
        public LineStyle? GetLineStyle(IAppearanceContext context)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
            {
                var overrideable = (IHasVisualOverride)DocObject.Unwrap("context", (DocObject)context);
                var style = AppearanceHelper.GetLineStyleOverride(Subject, overrideable);
                return (style != null) ? GetExternalLineStyle(style) : (LineStyle?)null;
            });
        }

        /// <summary>
        /// Maps an internal style to the public enum; styles that are not system styles, such as
        /// custom ones, are reported as Solid.
        /// </summary>
        internal static LineStyle GetExternalLineStyle(ILineStyle style)
        {
            var id = style.StyleId as SystemLineStyleId;
            if (id == null)
                return LineStyle.Solid;
            switch (id.Type)
            {
                case SystemLineStyleId.SystemLineStyleType.Solid: return LineStyle.Solid;
                case SystemLineStyleId.SystemLineStyleType.Hidden: return LineStyle.Hidden;
                case SystemLineStyleId.SystemLineStyleType.Dashed: return LineStyle.Dashed;
                case SystemLineStyleId.SystemLineStyleType.Dotted: return LineStyle.Dotted;
                case SystemLineStyleId.SystemLineStyleType.Chained: return LineStyle.Chained;
                case SystemLineStyleId.SystemLineStyleType.Phantom: return LineStyle.Phantom;
                // An unknown system type asserts in debug builds and falls back to Solid in
                // release builds.
                default:
                    {
                        System.Diagnostics.Debug.Assert(false);
                        return LineStyle.Solid;
                    }
            }
        }

        /// <summary>
        /// Sets the line style for this curve.
        /// </summary>
        /// <param name="context">Appearance context.</param>
        /// <param name="style">Line style or <c>null</c> to inherit the line style.</param>
        public void SetLineStyle(IAppearanceContext context, LineStyle? style)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
            {
                var overrideable = (IHasVisualOverride)DocObject.Unwrap("context", (DocObject)context);
                // Null style clears the override so the style is inherited.
                if (style == null)
                    AppearanceHelper.SetLineStyle(this.Subject, null, overrideable);
                else
                    AppearanceHelper.SetLineStyle(this.Subject, GetInternalLineStyle(style.Value), overrideable);
            });
        }

        /// <summary>
        /// Inverse of GetExternalLineStyle for the six system styles; each maps to the default
        /// style of the same type.
        /// </summary>
        internal static ILineStyle GetInternalLineStyle(LineStyle style)
        {
            switch (style)
            {
                case LineStyle.Solid: return OblaLio.LineStyle.GetDefaultStyle(SystemLineStyleId.SystemLineStyleType.Solid);
                case LineStyle.Hidden: return OblaLio.LineStyle.GetDefaultStyle(SystemLineStyleId.SystemLineStyleType.Hidden);
                case LineStyle.Dashed: return OblaLio.LineStyle.GetDefaultStyle(SystemLineStyleId.SystemLineStyleType.Dashed);
                case LineStyle.Dotted: return OblaLio.LineStyle.GetDefaultStyle(SystemLineStyleId.SystemLineStyleType.Dotted);
                case LineStyle.Chained: return OblaLio.LineStyle.GetDefaultStyle(SystemLineStyleId.SystemLineStyleType.Chained);
                case LineStyle.Phantom: return OblaLio.LineStyle.GetDefaultStyle(SystemLineStyleId.SystemLineStyleType.Phantom);
                // An out-of-range enum value asserts in debug and returns null, which then clears
                // the override as if null had been passed.
                default:
                    {
                        System.Diagnostics.Debug.Assert(false);
                        return null;
                    }
            }
        }

        /// <summary>
        /// Gets the design curve parent (Part or Datum).
        /// </summary>
        public new IDesignCurveParentMaster Parent
        {
            get { return (IDesignCurveParentMaster)base.Parent; }
        }

        IDesignCurveParent IDesignCurve.Parent
        {
            get { return Parent; }
        }

        /// <summary>
        /// Gets or sets the shape of curve.
        /// </summary>
        /// <remarks>
        /// To assign to a locked part, you must first acquire the lock for the part.
        /// </remarks>
        public new ITrimmedCurve Shape
        {
            get { return base.Shape; }
            set
            {
                // Checked before entering the write call so a null shape fails fast with an
                // argument error.
                Argument.ObjectIsNotNull("value", value);
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
                {
                    // Stores a copy, so later changes to the caller's curve object do not affect
                    // this design curve.
                    Subject.TrimmedCurve = OblaLio.Geometry.TrimmedCurve.Copy(TrimmedCurve.Unwrap("value", value));
                });
            }
        }

        /// <summary>
        /// Creates a copy of this object.
        /// </summary>
        /// <returns>The newly created copy of this object.</returns>
        /// <remarks>
        /// The parent of the copy is the same as this instance. To assign to
        /// a part in a locked document, you must first acquire the lock for
        /// the part.
        /// </remarks>
        public DesignCurve Copy()
        {
            // Needs write access because the copy is added to the same parent as the original.
            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => Wrap(DesignCurveHelper.Copy(Subject)));
        }
        IDesignCurve IDesignCurve.Copy()
        {
            return this.Copy();
        }
        /// <summary>
        /// Replaces this object by one or more other objects.
        /// </summary>
        /// <param name="replacements">Collection of objects that will replace this object.</param>
        /// <exception cref="ArgumentNullException"><paramref name="replacements"/> is null, or an item
        /// in the colleciton is null.</exception>
        /// <exception cref="ArgumentException">An object in the collection is of an invalid type, or does
        /// not belong to the same part, or has already been used as a replacement.</exception>
        /// <remarks>
        /// All other objects that referenced this object will retarget their reference to one of the
        /// replacement objects. This call has effect in analysis only, and will fail during editor operation.
        /// </remarks>
        public void Replace(ICollection<DocObject> replacements)
        {
            // Throws on null, so the null test below only matters for the empty case; an empty
            // collection deletes this curve with nothing to retarget to.
            Argument.ObjectIsNotNull("replacements", replacements);

            if (replacements == null || replacements.Count == 0)
            {
                Delete();
                return;
            }

            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
            {
                ISketchCurve subject = Subject;
                OblaLio.IPart parent = subject.GetParent<OblaLio.IPart>();
                IDocument doc = subject.Context.Document;

                List<ObjectId> ids = new List<ObjectId>(replacements.Count);
                foreach (IEvaluation replacement in DocObject.Unwrap("replacements", replacements))
                {
                    // Argument checks can be switched off through ApiStatic.CheckArguments; then
                    // the part and reuse checks are skipped.
                    if (Api.DoCheckArguments)
                    {
                        if (replacement.GetParent<OblaLio.IPart>() != parent)
                            throw new ArgumentException("The object does not belong to the part.", "replacements");
                        // A replacement that already has originals logged in the document was used
                        // before and is rejected.
                        if (doc.GetOriginals(((IHasMoniker<IEvaluation>)replacement).Moniker).Count > 0)
                            throw new ArgumentException("Object has already been used as a replacement.");
                    }
                    // All ids are gathered before anything is deleted, so a failing check leaves
                    // the curve untouched.
                    ids.Add(replacement.Id);
                }

                // Delete first, then log the replacement under the old id, so references retarget
                // to the listed objects.
                subject.Delete();
                doc.LogReplacement(subject.Id, ids);
            });
        }

        /// <summary>
        /// Transforms this object by the specified transformation matrix. Overrides ITransformable.Transform.
        /// </summary>
        /// <param name="trans">The transformation matrix.</param>
        /// <exception cref="ArgumentException">Object is of an invalid type or the transformation is invalid.</exception>
        /// <exception cref="NotSupportedException">Object type does not support transformation.</exception>
        /// <exception cref="SecurityException">Object does not belong to an unlocked document or component.</exception>
        public void Transform(Matrix trans)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
            {
                Subject.Transform(Matrix.Unwrap("trans", trans));
            });
        }

        /// <summary>
        /// Gets or sets the name for the object.
        /// </summary>
        /// <remarks>
        /// This property is not supported for remote parts.
        /// </remarks>
        public string Name
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => NameHelper.GetName(Subject)); }
            // Write access is needed because the name is stored on the subject.
            set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => CaptionHelper.SetName(Subject, value, false, true)); }
        }

        /// <summary>
        /// Gets an appearance color override for the object in an <see cref="IAppearanceContext"/>.
        /// </summary>
        /// <param name="context">Target appearance context.</param>
        /// <returns>The overridden color for the appearance context, or <c>null</c> if not overridden.</returns>
        /// <remarks>
        /// If the object is not overridden and overrides are enabled, the overridden color is <c>null</c>.
        /// </remarks>
        public Color? GetColor(IAppearanceContext context)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => ColorHelper.GetColor(Subject, context));
        }

        /// <summary>
        /// Sets an appearance color override for an object in an <see cref="IAppearanceContext"/>.
        /// </summary>
        /// <param name="context">Target appearance context.</param>
        /// <param name="color">
        /// The override color or <c>null</c> to clear an appearance override.
        /// </param>
        /// <remarks>
        /// Effective only until context is left.
        /// </remarks>
        public void SetColor(IAppearanceContext context, Color? color)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => ColorHelper.SetColor(Subject, context, color));
        }

        /// <summary>
        /// Gets or sets the layer for an object.
        /// </summary>
        /// <remarks>
        /// To assign to a locked part, you must first acquire the lock for the part.
        /// </remarks>
        public Layer Layer
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => LayerHelper.GetLayer(Subject)); }
            set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => LayerHelper.SetLayer(Subject, value)); }
        }

        /// <summary>
        /// Gets the visibility applied to the geometry in the <see cref="IAppearanceContext.Master"/> document.
        /// </summary>
        /// <remarks>
        /// The effective visibility is true except when the visibility is <c>false</c> applied to
        /// the master geometry, or when the effective visibility is <c>false</c> in the master document.
        /// </remarks>
        public bool? DefaultVisibility
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => ((IHasMasterVisibility)Subject).MasterOverrideVisibility); }
        }

        IHasLayer IHasVisibility.Master
        {
            get { return this; }
        }

        /// <summary>
        /// Gets a visibility override for an object in an <see cref="IAppearanceContext"/>.
        /// </summary>
        /// <param name="context">Target appearance context.</param>
        /// <returns>The explicit visibility override for the appearance context, or <c>null</c> if not overridden.</returns>
        public bool? GetVisibility(IAppearanceContext context)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => VisibilityHelper.GetVisible(Subject, context));
        }

        /// <summary>
        /// Sets a visibility override for an object in an <see cref="IAppearanceContext"/>.
        /// </summary>
        /// <param name="context">Target appearance context.</param>
        /// <param name="visible">
        /// The override visibility or <c>null</c> to clear an appearance override.
        /// </param>
        /// <remarks>
        /// Effective only until context is left.
        /// </remarks>
        public void SetVisibility(IAppearanceContext context, bool? visible)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => VisibilityHelper.SetVisible(Subject, context, visible));
        }

        /// <summary>
        /// Gets the effective visibility in an <see cref="IAppearanceContext"/>.
        /// </summary>
        /// <param name="context">Target appearance context.</param>
        /// <returns>
        /// <c>true</c> if the object is visible in the appearance context; otherwise <c>false</c>.
        /// </returns>
        public bool IsVisible(IAppearanceContext context)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => VisibilityHelper.IsVisible(Subject, context));
        }

        /// <summary>
        /// Gets whether the object can be suppressed.
        /// </summary>
        public bool CanSuppress
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => SuppressHelper.CanSuppress(Subject)); }
        }

        /// <summary>
        /// Gets or sets whether the object is suppressed.
        /// </summary>
        /// <exception cref="ArgumentException">Object cannot be suppressed.</exception>
        public bool IsSuppressed
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => SuppressHelper.GetIsSuppressed(Subject)); }
            // The setter changes suppression state, so it asks for write access.
            set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => SuppressHelper.SetIsSuppressed(Subject, value)); }
        }

        /// <summary>
        /// Scales this object by the scaling factors specified for each axis.
        /// </summary>
        /// <param name="frame">The frame containing the origin and axes of the to scale in.</param>
        /// <param name="scaleX">The scaling factor in the frame axis X direction.</param>
        /// <param name="scaleY">The scaling factor in the frame axis Y direction.</param>
        /// <param name="scaleZ">The scaling factor in the frame axis Z direction.</param>
        /// <remarks>Performs a non-uniform scale about the frame origin and aligned to its axes.</remarks>
        public void Scale(Frame frame, double scaleX, double scaleY, double scaleZ)
        {
            // Each factor must be positive; zero or negative factors are rejected before the
            // geometry is touched.
            Argument.LengthIsPositive("scaleX", scaleX);
            Argument.LengthIsPositive("scaleY", scaleY);
            Argument.LengthIsPositive("scaleZ", scaleZ);
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
            {
                // Scales about the frame origin along its axes; for example, factors (2, 1, 1)
                // double lengths along the frame X axis only.
                OblaLio.Geometry.NonUniformScale  scale = new OblaLio.Geometry.NonUniformScale(Frame.Unwrap("frame", frame), new OblaLio.Geometry.Vector(scaleX, scaleY, scaleZ));

                var trimmedCurve = OblaLio.Geometry.TrimmedCurve.Create(this.Subject.TrimmedCurve, scale);

                // A null result means the scaled curve could not be built; the existing curve is
                // kept and the operation fails.
                if (trimmedCurve != null)
                {
                    this.Subject.TrimmedCurve = trimmedCurve;
                }
                else
                {
                    throw Error.OperationFailed;
                }
            });
        }
    }
}
