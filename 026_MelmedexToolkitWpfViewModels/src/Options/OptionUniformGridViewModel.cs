/*
 * Holds bindable settings for a uniform grid of options: the child option collection plus column
 * and row counts, each stored through the inherited SetProperty.
 */
using System.Collections.ObjectModel;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    public class OptionUniformGridViewModel : OptionBaseViewModel, IOptionUniformGridViewModel
    {
        /// <summary>
        /// Created empty so items can be added straight away; replacing the collection goes through
        /// SetProperty, while adds and removes raise only the collection's own events.
        /// </summary>
        private ObservableCollection<IOptionBaseViewModel> _options = new ObservableCollection<IOptionBaseViewModel>();
        public ObservableCollection<IOptionBaseViewModel> Options
        {
            get
            {
                return _options;
            }
            set
            {
                SetProperty(ref _options, value);
            }
        }

        /// <summary>
        /// Starts at 0, and no range check is made here, so zero or negative counts are stored as
        /// given.
        /// </summary>
        private int _columnCount;
        public int ColumnCount
        {
            get
            {
                return _columnCount;
            }
            set
            {
                SetProperty(ref _columnCount, value);
            }
        }

        private int _rowCount;
        public int RowCount
        {
            get
            {
                return _rowCount;
            }
            set
            {
                SetProperty(ref _rowCount, value);
            }
        }
    }
}
