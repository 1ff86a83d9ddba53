using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace OblaLio
{
    using UserInterface;

    /// <summary>
    /// A mini toolbar built in code: subclasses add their items to <see cref="ItemContainer"/>,
    /// which sits on the toolbar's item panel. Inputs made on the toolbar check in here and are
    /// disposed with it.
    /// </summary>
    internal class DynamicMiniToolbar : MiniToolbar, IInputBaseParent
    {
        private readonly ItemPanel itemPanel;
        private readonly DynamicItemContainer itemContainer;
        private readonly List<IToolOptionsPanelInput> inputs = new List<IToolOptionsPanelInput>();

        public DynamicMiniToolbar()
        {
            itemContainer = new DynamicItemContainer();

            // The panel is drawn like the designed mini toolbars: white with a thin blue-grey border.
            itemPanel = new ItemPanel();
            itemPanel.BackgroundStyle.BackColor = Color.White;
            itemPanel.BackgroundStyle.BorderColor = Color.FromArgb(127, 157, 185);
            itemPanel.BackgroundStyle.BorderTop = eStyleBorderType.Solid;
            itemPanel.BackgroundStyle.BorderBottom = eStyleBorderType.Solid;
            itemPanel.BackgroundStyle.BorderLeft = eStyleBorderType.Solid;
            itemPanel.BackgroundStyle.BorderRight = eStyleBorderType.Solid;
            itemPanel.BackgroundStyle.BorderTopWidth = 1;
            itemPanel.BackgroundStyle.BorderBottomWidth = 1;
            itemPanel.BackgroundStyle.BorderLeftWidth = 1;
            itemPanel.BackgroundStyle.BorderRightWidth = 1;
            itemPanel.Padding = new Padding(1);
            itemPanel.Dock = DockStyle.Fill;
            itemPanel.Items.Add(itemContainer);

            SuspendLayout();
            Controls.Add(itemPanel);
            ResumeLayout(false);
        }

        public override ItemPanel ItemPanel
        {
            get { return itemPanel; }
        }

        /// <summary>
        /// The container the toolbar's items are added to.
        /// </summary>
        public DynamicItemContainer ItemContainer
        {
            get { return itemContainer; }
        }

        /// <summary>
        /// Called by an input on the toolbar when the user changes it; subclasses act on it.
        /// </summary>
        public virtual void OnValueChanged(IToolOptionsPanelInput source)
        {
        }

        public void AddInput(IToolOptionsPanelInput input)
        {
            inputs.Add(input);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (IToolOptionsPanelInput input in inputs)
                    input.Dispose();
                inputs.Clear();
            }
            base.Dispose(disposing);
        }
    }
}
