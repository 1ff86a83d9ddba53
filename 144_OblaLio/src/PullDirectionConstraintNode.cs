/*
 * Shows and edits the pull direction constraint of a topology optimization, either from typed text
 * or from a geometry selection. Typed text goes through the validator and TrySetValue, which both
 * use TryParseDirectionFromString, and the parsed direction is passed to the session manager. An
 * extra cell hosts a button bound to an invariant UI command. Executing it toggles isSelecting and
 * attaches a weak SelectionChanged handler to the active interaction window. The next selection
 * change reads a direction from the single selected object and stores it, then detaches the
 * handler and clears the flag, while Update mirrors isSelecting into the command's checked state.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.SpecialResultsFoundation.TopologyOptimization;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio
{
    internal class PullDirectionConstraintNode : TopologyOptimizationConstraintNode, IHyperlinkNode, IGeometryConstraintNode, IHasMouseOverControlsNode
    {
        /// <summary>
        /// Cell added to the node's cells; it hosts the set-from-selection button.
        /// </summary>
        private Cell setDirCell;
        private ButtonItem setDirBtn;
        
        private PullDirectionConstraint constraint;
        /// <summary>
        /// Shared by every instance of this node and released once, when the application is allowed
        /// to exit.
        /// </summary>
        private static Image resizedSelectImage;
        /// <summary>
        /// True while the node waits for the next selection change. Execute toggles it,
        /// Window_SelectionChanged clears it, and Update shows it as the command's checked state.
        /// </summary>
        private bool isSelecting;

        static PullDirectionConstraintNode()
        {
            // The static constructor runs once per process, so this exit handler is registered
            // once no matter how many nodes are created.
            Application.Instance.ApplicationExitAgreed += (o,a) =>
            {
                if(resizedSelectImage != null)
                    resizedSelectImage.Dispose();
            };
        }

        // Used to trim the given string before parsing it as a vector, allowing to take in input "<0, 0, 1>" or "(1,1,1)"
        private char[] toTrim = new[] { '<', '>', '(', ')', ' ' };

        /// <summary>
        /// The body runs after the base constructor; the button's command id is taken from
        /// settings.
        /// </summary>
        public PullDirectionConstraintNode(IConstraintData constraintData, ITopologyOptimizationData settings)
            : base(constraintData, settings)
        {
            CreateSetDirectionCell();
        }

        private void CreateSetDirectionCell()
        {
            setDirBtn = CreateSetDirectionButton();
            setDirCell = new Cell();
            Cells.Add(setDirCell);            
            // The button becomes the cell's hosted item, so it sits inside this node's row next to
            // the value.
            setDirCell.HostedItem = setDirBtn;
        }
     
        public void ShowControls(bool show)
        {

        }
        protected PullDirectionConstraint PullDirectionConstraint
        {
            get
            {
                // Created lazily from the constraint data and cached. A result that is not a pull
                // direction constraint leaves the field null, so creation is tried again on the
                // next read.
                if (this.constraint == null)
                {
                    constraint = TopologyOptimizationConstraint.Create(this.constraintData) as PullDirectionConstraint;
                }
                return constraint;
            }
        }

        public override string GetLabel()
        {
            return Properties.Resources.TopologyOptimizationPullDirection + ":";
        }

        public override Func<string, string> GetValidator()
        {
            // Returns null for acceptable text and an error message otherwise. Text that is not
            // three numbers gets the parse message, and a zero vector such as "0,0,0" gets the
            // unit vector message.
            return
                s =>
                {
                    Direction? newDir;
                    if (!TryParseDirectionFromString(s, out newDir))
                        return OblaLio.Properties.Resources.UnableToParseDouble;
                    
                    if(newDir.HasValue && newDir.Value.IsZero)
                        return OblaLio.Properties.Resources.TopoOptPullDirConstaintUnitVectorMsg;

                    return null;
                };
        }

        protected override string DisplayValue
        {
            get { return CurrentValue().ToString(); }
        }

        public override string HyperlinkName
        {
            get { return "topoOptPullDirectionConstraint"; }
        }

        private Direction CurrentValue()
        {
            return PullDirectionConstraint.GetDirection();
        }

        private bool TryParseDirectionFromString(string dirStr, out Direction? direction)
        {
            direction = null;

            // Needed triming removes those chars at the beginning or at the end of string
            // so "<1,0,0>" will convert into "1,0,0", and then into a new direction dir(1,0,0).
            string[] strDirs = dirStr.Trim(toTrim).Split(',');

            // Exactly three components are required, so "1,0" and "1,0,0,0" are both rejected.
            if(strDirs.Length != 3)
                return false;

            double value;
            double[] dirs = new double[3];
            for(int i = 0; i < dirs.Length;i++)
            {
                // Components are parsed with the invariant culture, so the decimal separator is
                // always '.' and cannot collide with the ',' split.
                if(!double.TryParse(strDirs[i], NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                    return false;
                dirs[i] = value;
            }

            // The output is set only after all three components parse; on any earlier failure it
            // stays null and false is returned.
            direction = new Direction(dirs[0], dirs[1], dirs[2]);

            return true;
        }

        protected virtual void SetPullDir(Direction? direction)
        {
            // The only caller in this class passes a value from a successful parse, which always
            // has a value.
            TopologyOptimizationSessionManager.Instance.SetPullDirection(settings, direction.Value);
        }

        bool IHyperlinkNode.TrySetValue(string hyperlinkName, string value)
        {
            if (String.IsNullOrEmpty(value))
                return true;

            Direction? newDir;
            // Unparseable text returns false and leaves the stored direction unchanged.
            if (!TryParseDirectionFromString(value, out newDir))
                return false;

            SetPullDir(newDir);
            return true;
        }

        bool IHyperlinkNode.TryGetInputValue(string hyperlinkName, out string value)
        {
            return TryGetValueImpl(hyperlinkName, out value);
        }

        protected override bool TryGetValueImpl(string hyperlinkName, out string value)
        {
            // The current direction text is offered as the starting input when the hyperlink
            // editor opens in the active window.
            string currentText = DisplayValue;

            value = String.Empty;
            if (!HyperlinkNodeHelper.TryGetInputValue(InteractionWindow.ActiveWindow, TreeControl, this, currentText,
                typeof(double), out value))
                return false;
            
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // remove selection changed listener if it still exsits
                SetSelectionChangedHandler(false);
            }

            base.Dispose(disposing);
        }

        private static Image ResizedSelectImage
        {
            get
            {
                if (resizedSelectImage == null)
                {
                    // Resized once and kept in the static field, so all buttons share one image
                    // instance, which the exit handler disposes.
                    resizedSelectImage = TopologyOptimizationNodeHelper.ResizeImage(Properties.ImageResources.x_SelectTool32, 14);
                }
                return resizedSelectImage;
            }
        }

        protected ButtonItem CreateSetDirectionButton()
        {
            // set direction from selection button. Needs to be set on a UICommand which has invariant id
            ButtonItem setFromSelection = new ButtonItem();
            setFromSelection.Image = ResizedSelectImage;
            setFromSelection.ImagePaddingVertical = -1;
            setFromSelection.ImagePaddingHorizontal = -1;
            // The command id is the persistent id of the settings definition, turned into a
            // string, so the command is tied to the optimization definition rather than to this
            // node instance.
            UICommand cmd = UICommandHelper.CreateInvariantCommand(String.Format("{0}", settings.Definition.PersistentId), Resources.SetPullDirConstraintFromSelectionCommandText,
                ResizedSelectImage, Resources.SetPullDirConstraintFromSelectionCommandHint, null);
            cmd.DisabledHint = Resources.SetPullDirConstraintFromSelectionCommandDisabledHint;
            UICommandManager.Instance.SetUICommand(setFromSelection, cmd);
            // Execute toggles selection mode, and Update keeps the checked state in step; the
            // final true attaches both, while the false in the teardown below detaches them.
            UICommandHelper.SetCommandHandlers(cmd, Execute, Update, true);

            // When the node is disposed, the command is unbound from the button and dropped from
            // the manager's command collection. Only after that is the button itself disposed.
            Disposed += (o, e) =>
            {
                UICommandHelper.SetCommandHandlers(cmd, Execute, Update, false); //<= remove the handlers BEFORE deletion
                UICommandManager.Instance.UnsetUICommand(setFromSelection);
                UICommandManager.Instance.UICommands.Remove(cmd);
                setFromSelection.Dispose();
            };

            return setFromSelection;
        }

        private void Execute(object sender, UICommandEventArgs e)
        {
            // do nothing if active window is null.
            if (InteractionWindow.ActiveWindow == null) return;

            // flip flag.
            isSelecting = !isSelecting;

            // recalculate selection changed handler.
            SetSelectionChangedHandler(isSelecting);
        }

        private void SetSelectionChangedHandler(bool set)
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;

            // do nothing if active window is null.
            // disabled state should not be entered in this case.
            if (window == null)
                return;

            // The weak event manager registers the handler without the window holding a strong
            // reference to this node through it.
            if (set)
                System.Windows.WeakEventManager<IInteractionWindow, SelectionEventArgs>.AddHandler(window, "SelectionChanged", Window_SelectionChanged);
            else
                System.Windows.WeakEventManager<IInteractionWindow, SelectionEventArgs>.RemoveHandler(window, "SelectionChanged", Window_SelectionChanged);
        }

        private void Window_SelectionChanged(object sender, SelectionEventArgs e)
        {
            // Only the first selection change after Execute is used. The handler detaches itself
            // and clears the flag, so the button must be pressed again to pick another direction.
            ExecuteSetDirectionFromSelection();
            SetSelectionChangedHandler(false);

            // reset related flag
            isSelecting = false;
        }

        private void Update(object sender, EventArgs e)
        {
            UICommand cmd = sender as UICommand;
            // Senders that are not a UICommand are ignored.
            if (cmd != null) cmd.Checked = isSelecting;
        }

        /// <summary>
        /// Try to parse direction from active selection
        /// </summary>
        /// <param name="direction"></param>
        /// <returns>True if direction is successfully parsed from active selection</returns>
        protected bool TryGetDirectionFromSelection(out Direction direction)
        {
            // Zero is the output whenever false is returned.
            direction = Direction.Zero;

            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null)
                return false;

            // try to get selection from simple geometry (i.e. plane, line)
            IEvaluation evaluation = window.RootContext.SingleSelection;
            if (evaluation == null)
                return false;

            Nullable<Direction> dir;
            Nullable<Point3D> _;
            // The point returned together with the direction is not needed here.
            dir = TransformHelper.GetDirectionFromObject(evaluation, out _);

            if (dir.HasValue)
            {
                direction = dir.Value;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Updates main direction from object in selection
        /// </summary>
        protected virtual void ExecuteSetDirectionFromSelection()
        {
            Direction selectedVector;
            // If the selection yields no direction, the stored pull direction is left as it was.
            if (!TryGetDirectionFromSelection(out selectedVector))
                return;

            TopologyOptimizationSessionManager.Instance.SetPullDirection (settings, selectedVector);
        }
    }
}
