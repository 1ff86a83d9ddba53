/*
 * A Windows Forms panel base that can hold a file dialog and records filter display names, so it
 * can tell whether a dialog filter string belongs to it. AddFilters parses name and pattern pairs,
 * either given directly or fetched for a FileTypes value, and FilterMatches tests a filter against
 * the stored names. The show flags all default to false, and two of them can be overridden.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using OblaLio.TranslatorUtilities;

namespace OblaLio
{
    public class BaseFileDialogPanelControl : UserControl, IFilePanel
    {
        readonly OpenFileDialogEx dialog;

        /// <summary>
        /// Leaves dialog null, so Dialog returns null for panels built this way.
        /// </summary>
        public BaseFileDialogPanelControl() { }

        public BaseFileDialogPanelControl(OpenFileDialogEx dialog)
        {
            this.dialog = dialog;
        }

        protected OpenFileDialogEx Dialog
        {
            get { return dialog; }
        }

        readonly List<string> filterNames = new List<string>();
        /// <summary>
        /// Expects alternating name and pattern parts and keeps only the names at even positions. A
        /// string with an odd number of parts, including an empty string, is ignored entirely.
        /// Example: 'Text (*.txt)|*.txt|All|*.*' adds 'Text (*.txt)' and 'All'.
        /// </summary>
        public void AddFilters(string filters)
        {
            string[] args = filters.Split('|');
            if (args.Length % 2 != 0)
                return;
            for (int n = 0; n < args.Length; ++n)
            {
                if (n % 2 != 0)
                    continue;
                filterNames.Add(args[n]);
            }
        }
        public void AddFilters(FileTypes fileType)
        {
            foreach (string f in FileFilters.GetFileFiltersForType(fileType))
                AddFilters(f);
        }

        /// <summary>
        /// Substring test: returns true when the given filter contains any stored name, and false
        /// when no names were added.
        /// </summary>
        public bool FilterMatches(string filter)
        {
            foreach (string filterName in filterNames)
            {
                if (filter.Contains(filterName))
                    return true;
            }
            return false;
        }

        public bool AlwaysShow
        {
            get { return false; }
        }

        public virtual bool AlwaysShowOnImport
        {
            get { return false; }
        }

        public virtual bool AlwaysShowOnExport
        {
            get { return false; }
        }

        void InitializeComponent()
        {
            this.SuspendLayout();
            // BaseFileDialogPanelControl
            this.Name = "BaseFileDialogPanelControl";
            this.Click += new System.EventHandler(BaseFileDialogPanelControl_Click);
            this.ResumeLayout(false);

        }

        void BaseFileDialogPanelControl_Click(object sender, EventArgs e)
        {

        }
    }
}
