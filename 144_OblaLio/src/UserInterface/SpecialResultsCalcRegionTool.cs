using System;
using System.Reflection;
using System.Windows.Forms;
using OblaLio.Commands;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Tool used to create calculation regions
    /// </summary>
    public class SpecialResultsCalcRegionTool : WindowTool, ISelectionPostFilter, IHasToolHints, ICustomCursor
    {
        /// <summary>
        /// Tool used to create calculation regions
        /// </summary>
        /// <param name="window">Window where tool will be active.</param>
        /// <param name="calc">The parent calculation</param>
        public SpecialResultsCalcRegionTool(IInteractionWindow window,
            ISpecialResultsCalculation calc)
            : base(window)
        {
            // The handler is created before calc is assigned, and it receives only the window and
            // this tool.
            handler = new SpecialResultsCalcRegionToolHandler(window, this);
            this.calc = calc;
        }

        /// <summary>
        /// True if the tool is active, false if not.
        /// </summary>
        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                // Setting the same value again returns early, so the post filter is never pushed
                // or popped twice. Each push must be matched by one pop.
                if (value == IsEnabled)
                    return;
                base.IsEnabled = value;
                EnableHandler(handler, value);
                IInteractionWindow window = Window;
                if (value)
                {
                    window.PushSelectionPostFilter(this, true);
                }
                else
                {
                    window.PopSelectionPostFilter(this, true);
                }
            }
        }

        /// <summary>
        /// Returns true if target is valid (e.g. selection )
        /// </summary>
        public virtual bool IsValid(IEvaluation target, bool preselection)
        {
            return handler.IsValid(target, preselection);
        }

        /// <summary>
        /// Create a region
        /// </summary>
        /// <param name="frame">Region location</param>
        /// <param name="radius">Region radius</param>
        public void CreateRegion(IFrame frame, double radius)
        {
            GraphicsWindow win = (GraphicsWindow)Window;
            // Setting the region and updating the selection run as a single command task, named by
            // SrCalculatorToolCreateCalcRegion.
            ModifyCommand.Execute(
                new ModifyCommandTask(
                () =>
                {
                    calc.Definition.SetRegion(frame, radius, true);

                    // The selection is replaced only when calc is not already the single selected
                    // item, which avoids a needless selection change.
                    if (win.RootContext.SingleSelection == null ||
                        !win.RootContext.SingleSelection.Equals(calc))
                    {
                        win.RootContext.Selection = OblaLio.Collections.CollectionHelper
                            .Create(calc as IEvaluation);
                    }
                }),
                OblaLio.Properties.Resources.SrCalculatorToolCreateCalcRegion);
            // OnCancel is raised after a successful creation too, so each use of the tool ends
            // after one region.
            OnCancel(EventArgs.Empty);
        }

        /// <summary>
        /// Hints the user
        /// </summary>
        public string Hint
        {
            get
            {
                // The first pick sets the centre and the next sets the size, so the hint follows
                // IsCenterSet.
                return handler.IsCenterSet ? OblaLio.Properties.Resources.SrCalculatorToolRegionSize : OblaLio.Properties.Resources.SrCalculatorToolRegionCenter;
            }

        }

        private readonly SpecialResultsCalcRegionToolHandler handler;
        private readonly ISpecialResultsCalculation calc;

        private static ColorCursor cursor;

        /// <summary>
        /// Cursor to use for tool
        /// </summary>
        public Cursor Cursor
        {
            get
            {
                // The cursor is static and loaded lazily from the embedded resource. It is created
                // once and then shared by every instance of the tool.
                if (cursor == null)
                    cursor = new ColorCursor(Assembly.GetExecutingAssembly(),
                        "OblaLio.Resources.SetCalcRegion.cur");
                return cursor.Cursor;
            }
        }
    }
}
