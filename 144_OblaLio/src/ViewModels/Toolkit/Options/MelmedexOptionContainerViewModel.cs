/*
 * Vertical option container that also serves as a command-less option group. Items go into
 * SubItems, and each change to that collection rebuilds Options from it in full, so the view
 * always shows the current list. A non-empty Hint is shown as a tooltip.
 */
using System;
using System.CodeDom;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.ViewModels.Toolkit.Options
{
    class MelmedexOptionContainerViewModel : Melmedex.Toolkit.Wpf.ViewModels.Options.OptionContainerViewModel, OblaLio.UserInterface.IOptionGroup
    {
        private string _hint;

        private System.Collections.ObjectModel.ObservableCollection<IOption> _SubItems =
            new System.Collections.ObjectModel.ObservableCollection<IOption>();

        public MelmedexOptionContainerViewModel()
        {
            _SubItems.CollectionChanged += _SubItems_CollectionChanged;
            Orientation = Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.OptionLayoutOrientation.Vertical;
        }


        void _SubItems_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Options gets a new collection each time. Every item in SubItems must also be an
            // IOptionBaseViewModel, or Cast throws while the new collection is filled.
            Options = new System.Collections.ObjectModel.ObservableCollection<Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.IOptionBaseViewModel>(_SubItems.Cast<Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.IOptionBaseViewModel>());
        }

        #region Ixxx
        /// <summary>
        /// A container runs no command.
        /// </summary>
        public string CommandName => null;

        public string Hint
        {
            get => _hint;
            set
            {
                // The tooltip is rebuilt only when the hint changes; a null or empty hint removes
                // it.
                if (_hint != value)
                {
                    _hint = value;

                    if (!String.IsNullOrEmpty(_hint))
                        ToolTip = new MelmedexOptionToolTipViewModel()
                        {
                            Text = _hint
                        };
                    else
                        ToolTip = null;
                }
            }
        }

        public System.Collections.Generic.ICollection<IOption> SubItems => _SubItems;



        /// <summary>
        /// This type holds nothing to release; the public Dispose calls this with true.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            
        }

        public void Dispose()
        {
            this.Dispose(true);
        }

        #endregion
    }




}
