namespace OblaLio
{
    /// <summary>
    /// Panel of the table save dialog: whether the saved table becomes the default bill of materials
    /// template (read through SetAsDefault once the dialog closes).
    /// </summary>
    public partial class BomTemplateControl
    {
        public BomTemplateControl(SaveFileDialogEx dialog)
        {
            InitializeComponent();
            ParentDialog = dialog;
            defaultBomTemplateCheckbox.Checked = setAsDefault;
            defaultBomTemplateCheckbox.CheckedChanged += (sender, e) => setAsDefault = defaultBomTemplateCheckbox.Checked;
        }
    }
}
