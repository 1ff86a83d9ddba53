/*
 * A horizontal option container whose own sub-items form its Persistent part, paired with a
 * second, vertical container exposed as Expandable. Setting Expanded to a new value raises a
 * property notification and then ExpandChanged; setting the same value raises neither.
 */
using System;
using System.Windows.Controls;
using RalvoLio.ViewModels.Options;
using OblaLio.UICommands;
using System.Collections.Generic;
using OblaLio.UserInterface;

using OblaLio.ViewModels;

namespace RalvoLio.ViewModels.Options
{
    internal class ToolOptionsRolloverExpandViewModel : OblaLio.ViewModels.Options.ToolOptionsContainerViewModel, IToolOptionsRolloverExpandViewModel, IRolloverOptionGroup
    {
        public ToolOptionsRolloverExpandViewModel()
            : base(Orientation.Horizontal, false)
        {
        }

        public IToolOptionsContainerViewModel Expandable { get { return _Expandable; } }
        public bool Expanded
        {
            get { return _Expanded; }
            set
            {
                if (_Expanded != value)
                {
                    _Expanded = value;
                    Notify();
                    if (ExpandChanged != null)
                        ExpandChanged(this, EventArgs.Empty);
                }
            }
        }
        private bool _Expanded;

        /// <summary>
        /// Persistent is this object itself, so its inherited SubItems hold the persistent options.
        /// </summary>
        public IToolOptionsContainerViewModel Persistent { get { return this; } }

        public ICollection<IOption> ExpandableSubItems
        {
            get { return _Expandable.SubItems; }
        }

        public event EventHandler ExpandChanged;

        /// <summary>
        /// Constructed horizontal, then switched to vertical by the initializer, which runs after
        /// the constructor.
        /// </summary>
        private OblaLio.ViewModels.Options.ToolOptionsContainerViewModel _Expandable = new OblaLio.ViewModels.Options.ToolOptionsContainerViewModel(Orientation.Horizontal, false) { Orientation = Orientation.Vertical };
    }
}
