/*
 * Drives the welcome overlay. The titles, the close command and the groups of file, analysis
 * template and sample model commands are properties that notify only when their value changes.
 * Recent documents are read from the recent documents view model's command collection. A
 * collection-changed handler recomputes whether any recent documents exist and switches the
 * panel's margin and maximum height between two fixed layouts. AnyRecentDocuments, PanelMargin and
 * MaxHeight have private setters, so that handler is the only place in this class that changes
 * them.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using RalvoLio.ViewModels;

namespace OblaLio.ViewModels.Overlay
{
    using Thickness = System.Windows.Thickness;

    internal class SpecialResultsWelcomeViewModel : OverlayBaseViewModel, ISpecialResultsWelcomeViewModel
    {
        /// <summary>
        /// Left, top, right and bottom panel margins for the layout without recent documents; the
        /// layout with recent documents keeps the sides at 210 but uses 80 and 120 instead of 135
        /// and 215 for top and bottom.
        /// </summary>
        private static readonly Thickness defaultMargin = new Thickness(210, 135, 210, 215);
        private static readonly Thickness marginWithRecentDocs = new Thickness(210, 80, 210, 120);
        /// <summary>
        /// Maximum panel heights for the two layouts: 630 when recent documents are listed, 360
        /// otherwise.
        /// </summary>
        private static readonly double maxHeightWithRecentDocs = 630;
        private static readonly double maxHeight = 360;

        private string _Title;
        private string _TitleSampleModel;
        private string _TitleRecentDocuments;

        private ICommandViewModel _CloseCommand;
        private ObservableCollection<ICommandViewModel> _FileCommands;
        private ObservableCollection<ICommandViewModel> _AnalysisTemplateCommands;
        private ObservableCollection<ICommandViewModel> _SampleModelCommands;

        private IRecentDocumentsViewModel _RecentDocuments;
        /// <inheritdoc/>
        public string Title
        {
            get { return _Title; }
            set
            {
                if (_Title != value)
                {
                    _Title = value;
                    Notify(nameof(Title));
                }
            }
        }
        /// <inheritdoc/>
        public string TitleSampleModel
        {
            get { return _TitleSampleModel; }
            set
            {
                if (_TitleSampleModel != value)
                {
                    _TitleSampleModel = value;
                    Notify(nameof(TitleSampleModel));
                }
            }
        }

        /// <inheritdoc/>
        public string TitleRecentDocuments
        {
            get { return _TitleRecentDocuments; }
            set
            {
                if (_TitleRecentDocuments != value)
                {
                    _TitleRecentDocuments = value;
                    Notify(nameof(TitleRecentDocuments));
                }
            }
        }

        /// <inheritdoc/>
        public ICommandViewModel CloseCommand
        {
            get { return _CloseCommand; }
            set
            {
                if (_CloseCommand != value)
                {
                    _CloseCommand = value;
                    Notify(nameof(CloseCommand));
                }
            }
        }

        /// <inheritdoc/>
        public ObservableCollection<ICommandViewModel> FileCommands
        {
            get { return _FileCommands; }
            set
            {
                if (_FileCommands != value)
                {
                    _FileCommands = value;
                    Notify(nameof(FileCommands));
                }
            }
        }

        /// <inheritdoc/>
        public ObservableCollection<ICommandViewModel> AnalysisTemplateCommands
        {
            get { return _AnalysisTemplateCommands; }
            set
            {
                if (_AnalysisTemplateCommands != value)
                {
                    _AnalysisTemplateCommands = value;
                    Notify(nameof(AnalysisTemplateCommands));
                }
            }
        }

        /// <inheritdoc/>
        public ObservableCollection<ICommandViewModel> SampleModelCommands
        {
            get { return _SampleModelCommands; }
            set
            {
                if (_SampleModelCommands != value)
                {
                    _SampleModelCommands = value;
                    Notify(nameof(SampleModelCommands));
                }
            }
        }

        /// <inheritdoc/>
        public ObservableCollection<ICommandViewModel> RecentDocuments => _RecentDocuments.Commands;

        //When things change, check for whether or not recent documents exist, adjust panel parameters accordingly
        private void RecentDocsCommands_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // All three values are recomputed on every collection change, whatever kind of change
            // it is. For example, removing the last document makes Any() false, giving margin
            // 210,135,210,215 and maximum height 360, while adding one gives 210,80,210,120 and
            // 630. The setters ignore unchanged values, so repeated events raise no duplicate
            // notifications.
            AnyRecentDocuments = RecentDocuments.Any();
            PanelMargin = AnyRecentDocuments ? marginWithRecentDocs : defaultMargin;
            MaxHeight = AnyRecentDocuments ? maxHeightWithRecentDocs : maxHeight;
        }

        private bool _AnyRecentDocuments;

        /// <summary>
        /// True when the recent documents collection held at least one item at the last handled
        /// change; false until the first change is handled.
        /// </summary>
        public bool AnyRecentDocuments
        {
            get { return _AnyRecentDocuments; }
            private set
            {
                if (_AnyRecentDocuments != value)
                {
                    _AnyRecentDocuments = value;
                    Notify(nameof(AnyRecentDocuments));
                }
            }
        }

        /// <summary>
        /// PanelMargin and MaxHeight keep their type defaults until the collection-changed handler
        /// first runs, since nothing else in the class assigns them.
        /// </summary>
        private Thickness _PanelMargin;

        public Thickness PanelMargin
        {
            get { return _PanelMargin; }
            private set
            {
                // Thickness compares by its four side values, so assigning the same layout again
                // does not notify.
                if (_PanelMargin != value)
                {
                    _PanelMargin = value;
                    Notify(nameof(PanelMargin));
                }
            }
        }

        private double _MaxHeight;

        public double MaxHeight
        {
            get { return _MaxHeight; }
            private set
            {
                // Exact double comparison is enough here because only the two constants 630 and
                // 360 are ever assigned.
                if (_MaxHeight != value)
                {
                    _MaxHeight = value;
                    Notify(nameof(MaxHeight));
                }
            }
        }
    }
}
