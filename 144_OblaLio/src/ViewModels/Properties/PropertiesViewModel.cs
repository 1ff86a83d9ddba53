/*
 * Keeps one flat list of property view models drawn from three sources: the active tool, the
 * current selection and the properties common to the selected parts. It also keeps a
 * category-grouped view of that list. The tool and selection handlers collect PropertyData, drop
 * entries whose journal name the application suppresses, and pass the rest to SetProperties.
 * SetProperties replaces only that source's entries and rebuilds both the grouped view and Groups.
 * Create picks each entry's view-model type from its type name. Listeners learn of
 * selection-driven changes through PropertiesChangedEvent.
 */
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using RalvoLio.ViewModels.Properties;

namespace OblaLio.ViewModels.Properties
{
    class PropertiesViewModel : BaseViewModel, IPropertiesViewModel
    {
        private readonly WatchActiveTool watchTool;
        private readonly WatchSelection watchSelection;

        public event EventHandler PropertiesChangedEvent;

        /// <summary>
        /// Tool properties replace only the Tool source. When no window is active or its tool
        /// exposes no properties, an empty list clears that source, while Selection and Common
        /// entries stay.
        /// </summary>
        private void ActiveToolChanged(object sender, ToolChangedEventArgs args)
        {
            var activeWindow = InteractionWindow.ActiveWindow;
            if (activeWindow != null && activeWindow.ActiveTool is IHasToolProperties)
            {
                var hasToolProperties = (activeWindow.ActiveTool as IHasToolProperties);
                if (hasToolProperties != null)
                {
                    var dynamicProperties = hasToolProperties.Properties;
                    // Each property group's entries are filtered against that group's own journal
                    // identifier, and the groups are then flattened into one sequence.
                    SetProperties(PropertySource.Tool, dynamicProperties.SelectMany(p => Filter(p.Properties, p.JournalIdentifier)));
                }
            }
            else
            {
                SetProperties(PropertySource.Tool, new List<PropertyData>());
            }
        }

        private void SelectionChanged(object sender, SelectionEventArgs args)
        {
            var activeWindow = InteractionWindow.ActiveWindow;
            if (activeWindow != null)
            {
                // Common-part properties come back through the out parameter and are not passed
                // through Filter, so suppression applies to the Selection source but not to
                // Common.
                var dynamicProperties = PropertiesHelper.GetPropertiesForSelection(activeWindow, activeWindow.RootContext.Selection, out var commonPartsProperties);
                SetProperties(PropertySource.Selection, dynamicProperties.SelectMany(p => Filter(p.Properties, p.JournalIdentifier)));
                SetProperties(PropertySource.Common, commonPartsProperties.SelectMany(p => p.Properties));
            }
            else
            {
                SetProperties(PropertySource.Selection, new List<PropertyData>());
                SetProperties(PropertySource.Common, new List<PropertyData>());
            }
            // Raised after both sources are replaced, including when no window is active and both
            // were cleared.
            PropertiesChangedEvent?.Invoke(this, EventArgs.Empty);
        }

        private ObservableCollection<PropertyBaseViewModel> _Properties;
        public ObservableCollection<PropertyBaseViewModel> Properties
        {
            get
            {
                return _Properties;
            }

            // Each new collection gets its own default view, so the Category grouping is added
            // again here rather than carried over from the previous collection's view.
            private set
            {
                if (_Properties != value)
                {
                    _Properties = value;
                    Notify("Properties");

                    var view = System.Windows.Data.CollectionViewSource.GetDefaultView(value);
                    view.GroupDescriptions.Add(new System.Windows.Data.PropertyGroupDescription("Category"));
                    view.Refresh();

                    View = view;
                }
            }
        }

        ICollectionView _View;
        public ICollectionView View
        {
            get
            {
                return _View;
            }
            set
            {
                if (_View != value)
                {
                    _View = value;
                    Notify("View");
                }
            }
        }

        /// <summary>
        /// Builds the suppression key. With identifier "Part" and journal name "Width" the key is
        /// "Part/Width"; with a null or empty identifier it is just "Width". The Where is lazy, so
        /// the check runs when SetProperties enumerates it.
        /// </summary>
        private IEnumerable<PropertyData> Filter(IEnumerable<PropertyData> properties, string identifier)
        {
            return properties.Where((p) =>
            {
                var name = string.IsNullOrEmpty(identifier)
                              ? p.JournalName
                              : string.Format("{0}/{1}", identifier, p.JournalName);
                return !ApplicationManager.Application.SuppressedProperties.Contains(name);
            });
        }

        /// <summary>
        /// Entries of other sources keep their order and the new ones for this source are appended,
        /// so calling it twice for the same source replaces entries rather than duplicating them.
        /// Groups are then ordered by category name, each holding its entries in list order.
        /// </summary>
        private void SetProperties(PropertySource category, IEnumerable<PropertyData> properties)
        {
            var originalItems = Properties.Where(p => p.Source != category);
            var inputItems = properties.Select(p => Create(category, p));
            Properties = new ObservableCollection<PropertyBaseViewModel>(originalItems.Concat(inputItems));
            Groups = new ObservableCollection<IPropertyGroupViewModel>(Properties.GroupBy(p => p.Category)
                .OrderBy(g => g.Key).Select(g => new PropertyGroupViewModel(g.Key, g.Cast<IPropertyViewModel>())));
        }

        /// <summary>
        /// Colour helpers get ColorPropertyViewModel. Double is shown through
        /// PropertyViewModel&lt;string&gt;, so its value is turned into text. Any other type gets
        /// PropertyViewModel of that exact type, built by reflection.
        /// </summary>
        private PropertyBaseViewModel Create(PropertySource source, PropertyData data)
        {
            var generic = typeof(PropertyViewModel<>);
            var type = System.Type.GetType(data.TypeName);
            // Colour helpers need their own view model because the value is converted to a WPF
            // Color. The API's colour helper (ColorHelper<IColor> of an API version with no part
            // here) is read as the IColorHelper the colour view model takes.
            if (typeof(IColorHelper).IsAssignableFrom(type))
            {
                return new ColorPropertyViewModel(source, data);
            }
            else if (type == typeof(double))
            {
                return new PropertyViewModel<string>(source, data);
            }
            return Activator.CreateInstance(generic.MakeGenericType(type), new object[] { source, data }) as PropertyBaseViewModel;
        }

        ObservableCollection<IPropertyGroupViewModel> _Groups;
        public ObservableCollection<IPropertyGroupViewModel> Groups
        {
            get
            {
                return _Groups;
            }

            private set
            {
                if (_Groups != value)
                {
                    _Groups = value;
                    Notify("Groups");
                }
            }
        }
    }
}
