/*
 * Abstract base for sketch tools that registers itself as a selection post-filter while enabled
 * and decides which picks and pick-box types are allowed. When DynamicPlaneMode is on, selection,
 * validity and cursor all defer to DynamicPlanePlugin. Otherwise, holding Shift enables the
 * default selection type, and IsValid then rejects nominal faces and any target the sketch handler
 * cannot resolve to a visited curve on its section plane.
 */
namespace OblaLio.UserInterface
{
    using System.Windows.Forms;
    using Annotations;
    using Drawing;
    using Sketch;

    public abstract class DynamicGridSketchTool : WindowTool, ICustomSelection, ISelectionPostFilter, ICustomCursor
    {
        protected DynamicGridSketchTool(IInteractionWindow window)
            : base(window)
        {
        }

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                // Returning on an unchanged value keeps pushes and pops paired, so the filter is
                // never pushed twice or popped without a push.
                if (value == IsEnabled)
                {
                    return;
                }

                base.IsEnabled = value;

                if (value)
                {
                    Window.PushSelectionPostFilter(this, true);
                }
                else
                {
                    Window.PopSelectionPostFilter(this, true);
                }
            }
        }

        protected override IContextFactory CurrentContextFactory
        {
            get
            {
                return NativeSketchingContextFactoryWithFallback.Instance;
            }
        }

        #region ISelectionPostFilter Members

        public virtual bool? IsSelectionAllowed(CustomSelectionType customSelectionType)
        {
            if (DynamicPlaneMode)
            {
                return DynamicPlanePlugin.IsSelectionAllowed(customSelectionType);
            }

            // Sketching only supports line, face, box and polygon pickboxen.
            switch (customSelectionType)
            {
                // The default selection type is allowed only while Shift is held, read at call
                // time.
                case default(CustomSelectionType):
                    return IsShiftVisitMode;

                case CustomSelectionType.SelectBand:
                    return false;

                // Other types get null rather than a yes or no.
                default:
                    return null;
            }
        }

        public virtual bool IsValid(IEvaluation target, bool preselection)
        {
            if (DynamicPlaneMode)
            {
                return DynamicPlanePlugin.IsValid(target);
            }

            // Drawing views can be picked only when the window is in ThreeD section mode.
            if (target is OblaLio.Drawing.IDrawingView && this.Window.SectionMode != SectionMode.ThreeD)
            {
                return false;
            }
            if (target != null && !target.IsDeleted)
            {
                // A target whose master occurrence is, or sits under, an annotation is rejected;
                // deleted targets skip this test.
                var master = Occurrence.GetMaster<IEvaluation>(target);
                if (master != null && master.GetParentOrSelf<IAnnotationBase>() != null)
                {
                    return false;
                }
            }

            // non sketch geometry handling
            if (IsShiftVisitMode)
            {
                INominalFace nominalFace = target as INominalFace;
                if (nominalFace != null)
                {
                    return false;
                }

                SketchHandler handler = this.InteractionHandler as SketchHandler;
                // Only the returned curve matters here; the orientation output is ignored.
                bool dummy_reverseOrientedCurve;
                // With a SketchHandler on a section plane, a target that resolves to no visited
                // curve in the current context is rejected; without one, this check is skipped.
                if (handler != null && handler.SectionPlane != null
                    && handler.GetVisitedCurveFromEval(CurrentContext.ConvertToContext(target), out dummy_reverseOrientedCurve) == null
                   )
                {
                    return false;
                }
            }
            return true;
        }

        private static bool IsShiftVisitMode
        {
            get
            {
                // Read live, so validity can change between calls as Shift is pressed or released.
                return ModifierKeyHelper.IsPressed(Keys.Shift);
            }
        }

        public virtual Cursor Cursor
        {
            get
            {
                if (DynamicPlaneMode)
                {
                    return DynamicPlanePlugin.Cursor;
                }

                return Cursors.Default;
            }
        }

        #endregion
    }
}
