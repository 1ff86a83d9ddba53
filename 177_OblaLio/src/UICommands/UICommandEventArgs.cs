using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace OblaLio.UICommands
{
    using IComponent = System.ComponentModel.IComponent;
    /// <summary>
    /// Data of a command's Execute, Initialize and ComponentAdded events: the bound control that raised it
    /// (null when the command runs from a shortcut, the API or code).
    /// </summary>
    public class UICommandEventArgs : EventArgs
    {
        public static new readonly UICommandEventArgs Empty = new UICommandEventArgs();

        public UICommandEventArgs()
            : this(null)
        {
        }

        public UICommandEventArgs(IComponent component)
        {
            this.Component = component;
        }

        public IComponent Component { get; private set; }

        /// <summary>
        /// Where the control sits in its window: a ribbon item's display rectangle or a control's bounds.
        /// Empty when no control raised the event.
        /// </summary>
        public Rectangle ButtonRectangle
        {
            get
            {
                BaseItem item = Component as BaseItem;
                if (item != null)
                {
                    return item.DisplayRectangle;
                }

                Control control = Component as Control;
                if (control != null)
                {
                    return control.Bounds;
                }

                return Rectangle.Empty;
            }
        }
    }
}
