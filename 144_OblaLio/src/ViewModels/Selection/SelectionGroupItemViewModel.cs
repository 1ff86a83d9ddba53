/*
 * One entry inside a selection group. It labels a single evaluation and, while previewed, makes
 * that evaluation the active window's preselection.
 */
using RalvoLio.ViewModels.Properties;
using RalvoLio.ViewModels.Selection;
using OblaLio.UserInterface;

namespace OblaLio.ViewModels.Selection
{
    class SelectionGroupItemViewModel : BaseViewModel, ISelectionGroupItemViewModel
    {
        private IEvaluation eval = null;

        public SelectionGroupItemViewModel(IEvaluation eval)
        {
            this.eval = eval;
            // The label is computed once here from the evaluation passed in.
            Text = NameHelper.CreateSingleLabel(eval);
        }

        IPropertiesViewModel _Properties;
        public IPropertiesViewModel Properties
        {
            get => _Properties;
            set
            {
                if (_Properties != value)
                {
                    _Properties = value;
                    Notify("Properties");
                }
            }
        }

        string _Text;
        public string Text
        {
            get => _Text;
            set
            {
                if (_Text != value)
                {
                    _Text = value;
                    Notify("Text");
                }
            }
        }

        bool _Previewing;
        public bool Previewing
        {
            get => _Previewing;
            set
            {
                if (_Previewing != value)
                {
                    _Previewing = value;
                    Notify("Previewing");

                    // Turning preview on preselects the evaluation, or clears preselection if the
                    // evaluation is deleted. Turning it off clears the window's preselection even
                    // if another item set it. With no evaluation, turning preview on leaves
                    // preselection unchanged.
                    if (this.eval != null && value)
                    {
                        InteractionWindow.ActiveWindow.RootContext.Preselection = !this.eval.IsDeleted ? this.eval : null;
                    }
                    else if (!value)
                    {
                        InteractionWindow.ActiveWindow.RootContext.Preselection = null;
                    }
                }
            }
        }
    }
}
