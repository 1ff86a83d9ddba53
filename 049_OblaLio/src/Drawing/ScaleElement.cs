using OblaLio.Annotations;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Drawing
{
    public class ScaleElement : ViewElement, IScaleElement, IHasViewScale
    {        
        ObjectId lastDefUpdateState;
        double? cachedScale;

        /// <summary>
        /// Reuses the view's existing Scaling by relinking it to the sheet. A second scale element
        /// is created only when the view has none.
        /// </summary>
        public static new IScaleElement Create(IDrawingView parent)
        {
            Argument.IsNotNull(nameof(parent), parent);
            if (parent.Scaling != null)
            {
                parent.Scaling.SetLinkedToSheet();
                return parent.Scaling;
            }
            else
                return (new ScaleElementDef(parent.Definition)).GetEvaluation(parent.Context);
        }

        /// <summary>
        /// Same pattern as above, but reuses any existing Scaling as an independent scale with the
        /// given value.
        /// </summary>
        public static new IScaleElement Create(IDrawingView parent, double scale)
        {
            Argument.IsNotNull(nameof(parent), parent);
            if (parent.Scaling != null)
            {
                parent.Scaling.SetIndependent(scale);
                return parent.Scaling;
            }
            else
                return (new ScaleElementDef(parent.Definition, scale)).GetEvaluation(parent.Context);
        }

        /// <summary>
        /// Same pattern as above, but reuses any existing Scaling linked to determinantView.
        /// </summary>
        public static new IScaleElement Create(IDrawingView parent, IDrawingView determinantView)
        {
            Argument.IsNotNull(nameof(parent), parent);
            if (parent.Scaling != null)
            {
                parent.Scaling.SetLinkedToView(determinantView);
                return parent.Scaling;
            }
            else
                return (new ScaleElementDef(parent.Definition, determinantView)).GetEvaluation(parent.Context);
        }

        protected internal ScaleElement(IEvalContext context, IScaleElementDef def)
            : base(context, def) { }

        public IMoniker<IScaleElement> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IScaleElement>(sourceContext);
        }

        public IMoniker<IScaleElement> Moniker { get { return GetMoniker<IScaleElement>(Context); } }

        public new IScaleElementDef Definition { get { return (IScaleElementDef)base.Definition; } }

        public new IDrawingView Parent
        {
            get { return (IDrawingView)base.Parent; }
            set { base.Parent = value; }
        }

        protected override void CheckUpdate()
        {
            base.CheckUpdate();
            var currState = Definition.UpdateState;
            // Clear the cached scale only when the definition's update state has changed since the
            // last check. The state is then recorded so the next call can compare against it.
            if (lastDefUpdateState != currState) UpdateLocal();
            lastDefUpdateState = currState;
        }

        void UpdateLocal()
        {
            cachedScale = null;
        }

        public new void Update()
        {
            base.Update();
            UpdateLocal();
        }

        double ComputeScale()
        {
            switch (ScaleOption)
            {
                case ViewScaleOptions.Independent:
                    return Definition.UserScale;

                case ViewScaleOptions.LinkedToSheet:
                    return GetParent<IDrawingSheet>().Scale;

                case ViewScaleOptions.LinkedToView:
                    var determinantView = DeterminantView;
                    // If the linked view cannot be resolved, fall back to a scale of 1 instead of
                    // throwing.
                    return determinantView == null ? 1 : determinantView.Scaling.Scale;

                default:
                    return GetParent<IDrawingSheet>().Scale;
            }
        }

        /// <summary>
        /// Gets the scale value of this scale, as a multiple of sheet paper coordinates.
        /// </summary>
        public double Scale
        {
            get
            {
                // The update check must come before the cache is read, or a changed definition
                // would return a stale value.
                CheckUpdate();
                if (!cachedScale.HasValue)
                    cachedScale = ComputeScale();
                return cachedScale.Value;
            }
        }

        public ViewScaleOptions ScaleOption { get { return Definition.ScaleOption; } }

        public IDrawingView DeterminantView
        {
            get
            {
                switch (ScaleOption)
                {
                    case ViewScaleOptions.LinkedToView:
                        return Definition.DeterminantViewMoniker.Resolve(Context);

                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// Sets the scale of this scale to be linked to the sheet. Implicitly detaches from the determinant if necessary.
        /// </summary>
        public void SetLinkedToSheet()
        {
            Definition.SetLinkedToSheet();
            DrawingViewHelper.RefreshDrawingViewNotes(Parent);
            // Clearing the override makes ScaleFormat fall back to the sheet format.
            OverrideScaleFormat = null;
        }

        /// <summary>
        /// Sets the scale of this scale to be an independent scale. Implicitly detaches from the determinant if necessary.
        /// </summary>
        /// <param name="userText">The scale text.</param>
        public void SetIndependent(string userText)
        {
            IScaleFormat scaleFormat = Parent.Parent.ScaleFormat;

            double parsedScale;
            IScaleFormat newScaleFormat;

            // Text that parses but fails IsValidScale is rejected with the same message as text
            // that does not parse.
            if (!ScaleHelper.TryParse(userText, scaleFormat, out parsedScale, out newScaleFormat))
                throw CommandException.Create(ScaleHelper.GetInvalidScaleFormatErrorMessage(userText));

            if (!ScaleHelper.IsValidScale(parsedScale))
                throw CommandException.Create(ScaleHelper.GetInvalidScaleFormatErrorMessage(userText));

            // Uses the format that came out of parsing, so the typed style is kept.
            this.SetIndependent(parsedScale, newScaleFormat);
        }

        /// <summary>
        /// Sets the scale of this scale to be an independent scale. Implicitly detaches from the determinant if necessary.
        /// </summary>
        public void SetIndependent(double userScale)
        {
            SetIndependent(userScale, null);
        }

        /// <summary>
        /// Sets the scale of this scale to be an independent scale. Implicitly detaches from the determinant if necessary.
        /// </summary>
        public void SetIndependent(double userScale, IScaleFormat scaleFormat)
        {
            // Pick a format in this order: the caller's format, then one compatible with the
            // current format for the new value, then a DefaultScaleFormat. Afterwards the override
            // is never null.
            if (scaleFormat == null)
            {
                scaleFormat = this.ScaleFormat;

                if (scaleFormat == null || !scaleFormat.TryCreateCompatibleFormat(userScale, out scaleFormat))
                {
                    scaleFormat = new DefaultScaleFormat();
                }
            }

            Definition.SetIndependent(userScale);
            OverrideScaleFormat = scaleFormat;
            DrawingViewHelper.RefreshDrawingViewNotes(Parent);
        }

        /// <summary>
        /// Sets the scale of this scale to be linked to the given view.
        /// </summary>
        public void SetLinkedToView(IDrawingView view)
        {
            Definition.SetLinkedToView(view);
            // Clearing the override lets the linked view's format apply.
            OverrideScaleFormat = null;
        }

        /// <summary>
        /// Determines whether this drawing element references the given determinant.
        /// </summary>
        /// <param name="determinant">The determinant.</param>
        /// <typeparam name="TEvaluation">The type of the evaluation.</typeparam>
        /// <returns>True if the moniker of this element resolves to the context-specific version of the given element</returns>
        public override bool DeterminedBy<TEvaluation>(TEvaluation determinant)
        {
            if (determinant == null)
                return false;

            switch (ScaleOption)
            {
                case ViewScaleOptions.Independent:
                    return false;
                case ViewScaleOptions.LinkedToView:
                    // Compared by reference: only the same evaluation object counts as the
                    // determinant.
                    return (object)DeterminantView == (object)determinant;
                case ViewScaleOptions.LinkedToSheet:
                    return (object)GetParent<IDrawingSheet>() == (object)determinant;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns a collection of the evaluations for which this definition's evaluation is the "determinant."
        /// </summary>
        /// <typeparam name="TEvaluation">The type of the evaluation.</typeparam>
        /// <returns></returns>
        public override IEnumerable<TEvaluation> Determinants<TEvaluation>()
        {
            switch (ScaleOption)
            {
                case ViewScaleOptions.LinkedToSheet:
                    TEvaluation sheet = Parent.Parent.Scaling as TEvaluation;
                    if(sheet != null)
                        yield return sheet;
                    break;
                case ViewScaleOptions.LinkedToView:
                    TEvaluation view = DeterminantView as TEvaluation;
                    if (view != null)
                        yield return view;
                    break;
            }
        }

        /// <summary>
        /// Detaches this scale from the given determinant view, keeping an equivalent scale setting.
        /// </summary>
        /// <typeparam name="TEvaluation">The type of the evaluation.</typeparam>
        public override void DetachFromDeterminant<TEvaluation>(TEvaluation determinant)
        {
            if (determinant == null) return;

            if (this.ScaleOption != ViewScaleOptions.LinkedToView) return;

            var determinantView = determinant as IDrawingView;
            if (determinantView == null) return;

            IScaleFormat scaleFormat = determinantView.Scaling.OverrideScaleFormat;

            // Only detach when this scale's moniker points at the given view. Any other
            // determinant leaves the setting unchanged.
            if (!this.Definition.DeterminantViewMoniker.ResolvesTo(determinantView)) return;

            // DeterminantView resolves to the given view here, because of the check above.
            switch (this.DeterminantView.Scaling.ScaleOption)
            {
                case ViewScaleOptions.Independent:
                    // Read the scale while still linked, so the current value of the determinant
                    // view is kept. Once SetIndependent runs, the cache is cleared and the scale
                    // comes from the new user value.
                    double scale = this.Scale;
                    this.SetIndependent(scale);
                    // Put back the determinant's own override format, read before the switch, so
                    // the scale text looks the same as it did while linked. A null format keeps
                    // what SetIndependent chose.
                    if (scaleFormat != null)
                        this.OverrideScaleFormat = scaleFormat;
                    break;
                case ViewScaleOptions.LinkedToView:
                    // Re-link one level up to the view that the determinant itself follows. This
                    // keeps the effective scale without pointing at the view being removed.
                    this.SetLinkedToView(DeterminantView.Scaling.DeterminantView);
                    break;
                // If Parent View is linked to Sheet then Scaling is also linked
                // to Sheet, thus break to default which is Linked To Sheet.
                case ViewScaleOptions.LinkedToSheet:
                default:
                    this.SetLinkedToSheet();
                    break;
            }
        }

        IScaleFormat SheetScaleFormat
        {
            get { return Parent.Parent.ScaleFormat; }
        }

        public IScaleFormat ScaleFormat
        {
            get
            {
                switch (this.ScaleOption)
                {
                    case ViewScaleOptions.Independent:
                        IScaleFormat overrideScaleFormat = this.OverrideScaleFormat;
                        if (overrideScaleFormat != null)
                        {
                            IScaleFormat sheetScaleFormat = this.SheetScaleFormat;
                            if (sheetScaleFormat != null)
                            {
                                // When the override style differs from the sheet's, prefer the
                                // sheet style if it can show the same value. For example, if
                                // rounding the scale with the sheet format gives back an equal
                                // scale, the sheet format is used.
                                if (sheetScaleFormat.Style != overrideScaleFormat.Style)
                                {
                                    double scale = this.Scale;
                                    double sheetTestScale = sheetScaleFormat.Round(scale);

                                    if (ScaleHelper.EqualScales(sheetTestScale, scale))
                                    {
                                        // IF IT REPRESENTS THE SAME SCALE VALUE
                                        // => format scale text as the drawing's format
                                        return sheetScaleFormat;
                                    }
                                    else if (sheetScaleFormat.TryCreateCompatibleFormat(scale, out var newFormat))
                                    {
                                        // ELSE IF IT CAN CREATE AN EQUALLY STYLED FORMAT FOR A SCALE VALUE
                                        // => make the user detailing format for it
                                        return newFormat;
                                    }

                                    // Fallback: Return as is, of drawing view
                                }
                            }
                            return overrideScaleFormat;
                        }
                        break;
                    case ViewScaleOptions.LinkedToView:
                        // A linked view shows its determinant's text format. An unresolved link
                        // falls through to the sheet format.
                        if (this.DeterminantView != null)
                            return this.DeterminantView.Scaling.ScaleFormat;
                        break;
                }
                // Linked-to-sheet, unknown options and an independent scale with no override all
                // use the sheet format.
                return SheetScaleFormat;
            }
        }

        public IScaleFormat OverrideScaleFormat
        {
            get { return Definition.OverrideScaleFormat; }
            set
            {
                IScaleFormat overrideScaleFormat;

                // The stored override is whatever ScaleHelper returns, which may differ from the
                // value assigned. The helper also updates detail settings from it.
                ScaleHelper.UpdateDetailSettingsFromScaleFormat(this, value, out overrideScaleFormat);

                Definition.OverrideScaleFormat = overrideScaleFormat;
            }
        }

        public string ScaleText
        {
            get { return ScaleFormat.Format(this.Scale, this.GetUnits(), this.GetSettings()); }
        }
    }
}
