using System;
using System.Linq;
using OblaLio.UserInterface;
using OblaLio.Xsd;
using RalvoLio.ViewModels.Options;

namespace OblaLio.ViewModels.Options
{
    /// <summary>
    /// Provides a data context for label option items
    /// </summary>
    internal class ToolOptionsLabelViewModel : ToolOptionsBaseViewModel, IToolOptionsLabelViewModel, ILabelOption
    {
        #region  IToolOptionsLabelViewModel Members

        /// <summary>
        /// This is the text label that is displayed in the option. Set this in the <see cref="CT_Label"/> XSD for 
        /// XML defined options. Override this to calculate the value in instances where it's defined in code.
        /// </summary>
        public string Value
        {
            get
            {
                return this._Value;
            }
            set
            {
                if (this._Value != value)
                {
                    // "Value" is raised before ValueChanged, so handlers see the property already
                    // updated.
                    this._Value = value;
                    this.Notify("Value");
                    this.ValueChanged?.Invoke(this, new EventArgs());
                }
            }
        }
        private string _Value;

        /// <summary>
        /// This is fired to request an update in the display. This may be due to a change in the value, or
        /// a request to update the value.
        /// </summary>
        public event EventHandler ValueChanged;


        /// <summary>
        /// <para>The least width of the label, used if the horizontal extent isn't fully constrained. The
        /// width of the label includes spaces on the leading and trailing edges of the label. Strictly,
        /// this property is only reliable in conjunction with <see cref="IToolOptionsBaseViewModel.IsLayoutScope"/>.
        /// If not, some labels may have a smaller width even with this required.</para>
        /// <para>In practical terms, use this to include horizontal space around the text to separate it from
        /// the following input.</para>
        /// </summary>
        public int MinWidth
        {
            // Backed by a field named _Width; the label has no separate Width property.
            get
            {
                return _Width;
            }
            set
            {
                if (_Width != value)
                {
                    _Width = value;
                    Notify("MinWidth");
                }
            }
        }
        private int _Width;

        /// <summary>
        /// <para>The least height of the label, used if the vertical extent isn't fully constrained.</para> 
        /// <para>In many cases this property is not honored due to vertical positioning of controls.</para>
        /// </summary>
        public int MinHeight
        {
            get
            {
                return _Height;
            }
            set
            {
                if (_Height != value)
                {
                    _Height = value;
                    Notify("MinHeight");
                }
            }
        }
        private int _Height;

        #endregion

        /// <summary>
        /// Constructor for task-specific inputs defined in XML.
        /// </summary>
        protected ToolOptionsLabelViewModel(IRibbonItem item)
            : base(item.UICommand)
        { }

        /// <summary>
        /// A null argument matches the field's initial value, so no notification or ValueChanged
        /// occurs. Handlers attached later miss the initial text.
        /// </summary>
        public ToolOptionsLabelViewModel(string value = null)
        {
            Value = value;
        }

    }
}
