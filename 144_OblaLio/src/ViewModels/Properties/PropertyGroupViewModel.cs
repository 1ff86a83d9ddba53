/*
 * Wraps one category's property rows for display. It remembers, per category name, whether the
 * group is expanded, so a rebuilt group with the same name keeps its state.
 */
using RalvoLio.ViewModels.Properties;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace OblaLio.ViewModels.Properties
{
    class PropertyGroupViewModel : BaseViewModel, IPropertyGroupViewModel
    {
        public PropertyGroupViewModel(string name, IEnumerable<IPropertyViewModel> properties)
        {
            Properties = new ObservableCollection<IPropertyViewModel>(properties);
            Name = name;
        }

        public ObservableCollection<IPropertyViewModel> Properties { get; private set; }

        public string Name { get; private set; }

        /// <summary>
        /// Static, so the state is shared by every group instance and outlives each rebuild. A name
        /// not seen before starts expanded, and Expanded notifies only when the stored value
        /// changes.
        /// </summary>
        private static readonly Dictionary<string, bool> ExpandedMemory = new Dictionary<string, bool>();
        public bool Expanded
        {
            get
            {
                if (!ExpandedMemory.ContainsKey(Name))
                {
                    ExpandedMemory[Name] = true;
                }
                return ExpandedMemory[Name];
            }
            set
            {
                if (!ExpandedMemory.ContainsKey(Name))
                {
                    ExpandedMemory[Name] = true;
                }
                if (ExpandedMemory[Name] != value)
                {
                    ExpandedMemory[Name] = value;
                    Notify("Expanded");
                }
            }
        }
    }
}
