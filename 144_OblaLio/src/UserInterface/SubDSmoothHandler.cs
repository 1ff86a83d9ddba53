/*
 * Runs the subdivision smooth tool. The user chooses through two tool guide commands whether a
 * subdivision body or a mesh is being picked, and that choice decides which targets IsValid
 * accepts. While the tool is enabled it selects whole objects, lifts face hits to their bodies
 * and, in mesh mode, flags the next selection as alternate. Complete takes exactly one nominal
 * body from the primary selection and one mesh from the secondary selection, and runs the smooth
 * command only when the UseOpenSubDiv option is on.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands;
using OblaLio.Modeler;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    internal class SubDSmoothHandler : BaseSubDSelectHandler
    {
        public SubDSmoothHandler(IInteractionWindow window) : base(window)
        {
        }

        /// <summary>
        /// The current selection type decides the test. Mesh mode accepts IMesh targets, and SubD
        /// mode accepts nominal bodies whose form body is a subdivision body. So in SubD mode a
        /// mesh is rejected, and null is always rejected.
        /// </summary>
        public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
        {
            if ( target == null )
            {
                return false;
            }

            if ( this.Type == SelectType.Mesh && target is IMesh mesh )
            {
                return true;
            }
            else if ( this.Type == SelectType.SubD && target is INominalBody nomBody && nomBody.Form?.Body is ISubDivBody subDBody )
            {
                return true;
            }

            return false;
        }

        public override bool IsEnabled
        {
            get => base.IsEnabled;
            set
            {
                // The early return keeps the preselection event from being subscribed twice for
                // one enable.
                if (value == IsEnabled)
                {
                    return;
                }
                base.IsEnabled = value;
                if ( value )
                {
                    // Switches to whole-object selection and starts filtering preselection hits;
                    // disabling unsubscribes and detaches the command handlers.
                    this.Mode = SelectMode.Full;
                    Window.PreselectionHitListChanged += window_PreselectionHitListChanged;
                }
                else
                {
                    Window.PreselectionHitListChanged -= window_PreselectionHitListChanged;
                }
                SetCommandHandlers(value);
            }
        }

        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            dialog.AddButtonGroup(new[] { UICommands.UICommandManager.Instance.GetUICommand("ToolGuideSubDSmoothSelectSubDBody"),
                                          UICommands.UICommandManager.Instance.GetUICommand("ToolGuideSubDSmoothSelectMesh")});
            dialog.AddButton(UICommands.UICommandManager.Instance.GetUICommand("SubDSmoothToolComplete"));
        }

        /// <summary>
        /// Acts only in full selection mode. Mesh mode flags the next selection as alternate, and
        /// face hits are raised to their bodies in both modes.
        /// </summary>
        private void window_PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
        {
            if (Mode == SelectMode.Full)
            {
                Window.NextSelectionAlt = Type == SelectType.Mesh;
                ToolHelper.UpselectFacesToBodies(e);
            }
        }

        #region commands etc
        protected void SetCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers("ToolGuideSubDSmoothSelectSubDBody", ToolGuideSubDSmoothSelectSubDBody_Execute, ToolGuideSubDSmoothSelectSubDBody_Update, add);
            UICommandHelper.SetCommandHandlers("ToolGuideSubDSmoothSelectMesh", ToolGuideSubDSmoothSelectMesh_Execute, ToolGuideSubDSmoothSelectMesh_Update, add);
            UICommandHelper.SetCommandHandlers("SubDSmoothToolComplete", SubDSmoothToolComplete_Execute, SubDSmoothToolComplete_Update, add);
        }

        #region SelectSubDBody
        /// <summary>
        /// Changing the type changes which targets IsValid accepts from then on.
        /// </summary>
        private void ToolGuideSubDSmoothSelectSubDBody_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            this.Type = SelectType.SubD;
        }

        private void ToolGuideSubDSmoothSelectSubDBody_Update(object sender, System.EventArgs e)
        {
            if (!IsActive)
                return;

            var cmd = (UICommand)sender;
            cmd.Enabled = IsActive;
            // Checked follows the current type, so exactly one of the two picker buttons shows as
            // checked.
            cmd.Checked = this.Type == SelectType.SubD;
        }
        #endregion

        #region SelectMesh
        private void ToolGuideSubDSmoothSelectMesh_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            this.Type = SelectType.Mesh;
        }

        private void ToolGuideSubDSmoothSelectMesh_Update(object sender, System.EventArgs e)
        {
            if (!IsActive)
                return;

            var cmd = (UICommand)sender;
            cmd.Enabled = IsActive;
            cmd.Checked = this.Type == SelectType.Mesh;
        }
        #endregion

        #region Complete
        /// <summary>
        /// Runs only with exactly one body and one mesh; for example, two selected bodies do
        /// nothing. With UseOpenSubDiv off, nothing runs even though the button is enabled.
        /// </summary>
        private void SubDSmoothToolComplete_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            var window = InteractionWindow.ActiveWindow;
            if (window == null)
                return;

            var subDBody = window.RootContext.Selection;
            var mesh = window.RootContext.SecondarySelection;

            List<INominalBody> subDs = subDBody.OfType<INominalBody>().ToList();
            List<IMesh> meshes = mesh.OfType<IMesh>().ToList();
            if (subDs.Count == 1 && meshes.Count == 1)
            {
                if (IncubatorOptions.UseOpenSubDiv)
                {
                    var c = new SubDSmoothCommand(window, subDs[0], meshes[0]);
                    Session.Current.ExecuteCommand(c);
                }
            }
        }

        private void SubDSmoothToolComplete_Update(object sender, System.EventArgs e)
        {
            if (!IsActive)
                return;

            var subDBody = InteractionWindow.ActiveWindow.RootContext.Selection;
            var mesh = InteractionWindow.ActiveWindow.RootContext.SecondarySelection;
            var cmd = (UICommand)sender;

            List<INominalBody> subDs = subDBody.OfType<INominalBody>().ToList();
            List<IMesh> meshes = mesh.OfType<IMesh>().ToList();

            // Checks the same one-and-one counts as Execute but not the UseOpenSubDiv option.
            cmd.Enabled = subDs.Count == 1 && meshes.Count == 1;
            return;
        }
        #endregion

        #endregion
    }
}
