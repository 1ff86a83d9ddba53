/*
 * A tool for drawing face curves on solids, with the work done by SketchOnSolidHandler. Setting
 * IsEnabled switches the handler, pushes or pops it as the window's selection post filter, and
 * attaches or detaches handlers for three UI commands: EndSketchOnSolid, AddFaceCurvePoint and
 * RemoveFaceCurvePoint. The context menu offers the same commands when the handler allows them.
 * Both the end command and tool completion call ApplyOrEditFaceCurve, with the editing flag and
 * its inverse.
 */
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    public class SketchOnSolidTool : WindowTool, ISketchOnSolidTool, IToolGuide, IContextMenu,
    ISupportToolComplete, IHasToolProperties
    {
        /// <summary>
        /// Registers the RemoveFaceCurvePoint UI command and its display text once, before the type
        /// is first used.
        /// </summary>
        static SketchOnSolidTool()
        {
            UICommandHelper.AddCommand("RemoveFaceCurvePoint",
              "Remove Face Curve Point");
        }

        public SketchOnSolidTool(IInteractionWindow window) : base(window)
        {
            this.handler = new SketchOnSolidHandler(window);
        }

        private void endSketchOnSolidCommand_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
                return;

            // While editing, this calls ApplyOrEditFaceCurve(true, false), and otherwise (false,
            // true).
            bool editing = this.handler.IsEditing;
            this.handler.ApplyOrEditFaceCurve(editing, !editing);
        }

        private void endSketchOnSolidCommand_Update(object sender, System.EventArgs e)
        {
            if (!this.IsActive)
                return;
            ((UICommand)sender).Enabled = this.handler.IsClicked;
        }

        private void AddFaceCurvePointCommand_Execute(object sender, UICommandEventArgs e)
        {
            this.handler.AddPoint();
        }

        private void AddFaceCurvePointCommand_Update(object sender, System.EventArgs e)
        {
            if (!this.IsActive)
                return;
            ((UICommand)sender).Enabled = this.handler.IsClicked;
        }

        private void RemoveFaceCurvePointCommand_Execute(object sender, UICommandEventArgs e)
        {
            this.handler.RemovePoint();
        }

        private void RemoveFaceCurvePointCommand_Update(object sender, System.EventArgs e)
        {
            if (!this.IsActive)
                return;
            ((UICommand)sender).Enabled = this.handler.IsClicked;
        }

        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                // Setting the current value again returns early, so the post filter is never
                // pushed twice or popped without a push.
                if (value == this.IsEnabled)
                    return;
                base.IsEnabled = value;
                this.EnableHandler((IInteractionHandler)this.handler, value);
                if (value)
                    ((IHasSelectionPostFilters)this.Window).PushSelectionPostFilter((ISelectionPostFilter)this.handler, true);
                else
                    ((IHasSelectionPostFilters)this.Window).PopSelectionPostFilter((ISelectionPostFilter)this.handler, true);
                // The new enabled state is passed through, so the command handlers follow the
                // tool's state.
                UICommandHelper.SetCommandHandlers("EndSketchOnSolid", new UICommandEventHandler(this.endSketchOnSolidCommand_Execute), new System.EventHandler(this.endSketchOnSolidCommand_Update), value);
                UICommandHelper.SetCommandHandlers("AddFaceCurvePoint", new UICommandEventHandler(this.AddFaceCurvePointCommand_Execute), new System.EventHandler(this.AddFaceCurvePointCommand_Update), value);
                UICommandHelper.SetCommandHandlers("RemoveFaceCurvePoint", new UICommandEventHandler(this.RemoveFaceCurvePointCommand_Execute), new System.EventHandler(this.RemoveFaceCurvePointCommand_Update), value);
            }
        }

        /// <summary>
        /// Cancels any running interaction first. Only if there is none does it try to cancel the
        /// mode, and it returns true if either step handled the cancel.
        /// </summary>
        public override bool CancelInteraction()
        {
            if (base.CancelInteraction())
                return true;
            if (base.CancelMode())
                return true;
            return false;
        }

        public override bool UndoCancelsInteraction => false;

        public override SectionMode SupportedModes => SectionMode.FrontControl | SectionMode.UpperControl | SectionMode.Tree;

        void IToolGuide.InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            // The guide dialog is filled only by a current interaction handler that implements
            // IToolGuide. Otherwise it is left untouched.
            IToolGuide interactionHandler = this.InteractionHandler as IToolGuide;
            if (interactionHandler == null)
                return;
            interactionHandler.InitializeToolGuideDialog(dialog);
        }

        bool IToolGuide.Locked => false;

        private readonly SketchOnSolidHandler handler;

        public event System.EventHandler Reset;

        /// <summary>
        /// Raises Reset only when it has subscribers.
        /// </summary>
        public void OnReset()
        {
            if (this.Reset == null)
                return;
            this.Reset(this, System.EventArgs.Empty);
        }

        public void MenuOpening(MenuEventArgs e)
        {
            // Items go in at the top of the menu in a fixed order. For example, when only the add
            // and remove items apply, they take slots 0 and 1 and the separator goes at 2.
            var index = 0;
            if (this.handler.CanFinishFaceCurveShownInMenu())
                e.InsertMenuItem(index++, "EndSketchOnSolid");
            if (this.handler.CanAddFaceCurvePointShownInMenu())
                e.InsertMenuItem(index++, "AddFaceCurvePoint");
            if (this.handler.CanRemoveFaceCurvePointShownInMenu())
                e.InsertMenuItem(index++, "RemoveFaceCurvePoint");
            // No separator is added when no item was inserted.
            if (index <= 0)
                return;
            e.InsertMenuSeparator(index++);
        }

        /// <summary>
        /// The tool can complete only after the handler has registered a click.
        /// </summary>
        bool ISupportToolComplete.CanComplete => this.handler.IsClicked;

        void ISupportToolComplete.Complete() =>
            this.handler.ApplyOrEditFaceCurve(this.handler.IsEditing, !this.handler.IsEditing);

        string ISupportToolComplete.CompleteCommandName => "";

        /// <summary>
        /// Returns an empty array when the handler or its properties are null, and otherwise a
        /// single list.
        /// </summary>
        DynamicPropertyList[] IHasToolProperties.Properties =>
            this.handler == null || this.handler.Properties == null ?
                Collections.EmptyArray<DynamicPropertyList>.Default : new DynamicPropertyList[1] { handler.Properties };

        bool IHasToolProperties.Ignore => false;

        public event System.EventHandler PropertiesChanged;

        protected virtual void OnPropertiesChanged(System.EventArgs e)
        {
            if (this.PropertiesChanged == null)
                return;
            this.PropertiesChanged(this, e);
        }

        /// <summary>
        /// Always reports that the property changes were not handled here.
        /// </summary>
        public bool HandlePropertiesChanged(System.Collections.Generic.IList<Collections.Pair<PropertyData, object>> delegateList) => false;

        public void FireOnPropertiesChanged() => this.OnPropertiesChanged(System.EventArgs.Empty);
        public bool GetPeriodic() => this.handler.GetPeriodic();
        public void SetPeriodic(bool value) => this.handler.SetPeriodic(value);
    }
}
