/*
 * Holds application-wide state in one lazily created instance: interface flags, the drag-and-drop
 * file filter, the per-user configuration path and the currently selected groups. Selected groups
 * come from two places. When ApplicationHelper reports IsDisco, they live in a private field,
 * which is reset to an empty list whenever the active interaction window's selection changes.
 * Otherwise they are read from and written to the main form's named-groups control. OnLoad
 * forwards that control's tree-node changes as SelectedGroupChanged. OnDocumentDelete cleans up
 * folders, raises DocumentClosed, closes the document and then purges weak undo references.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio
{
    public class ApplicationContext : IApplicationContext
    {
        private static ApplicationContext _instance;
        private ICollection<IEvaluation> _selectedGroups;

        private ApplicationContext()
        {
            // Instances are only created through Instance, so this subscription to the static
            // event is made once.
            InteractionWindow.ActiveWindowChanged += InteractionWindowOnActiveWindowChanged;
        }

        private void InteractionWindowOnActiveWindowChanged(object sender, ActiveWindowChangedEventArgs e)
        {
            if (InteractionWindow.ActiveWindow == null) return;

            // Removing before adding keeps a window that becomes active again from holding the
            // handler twice; removing a handler that was never added has no effect.
            InteractionWindow.ActiveWindow.SelectionChanged -= ActiveWindowOnSelectionChanged;
            InteractionWindow.ActiveWindow.SelectionChanged += ActiveWindowOnSelectionChanged;
        }

        private void ActiveWindowOnSelectionChanged(object sender, SelectionEventArgs e)
        {
            // A selection change clears the stored groups instead of updating them, so groups set
            // earlier through the setter are dropped.
            _selectedGroups = new List<IEvaluation>();
        }

        public bool HideAnnotationPlane { get; set; }

        public bool IsHeadless
        {
            get { return MainForm.Instance.Headless; }
        }
        public string DragDropFileFilter { get; private set; }

        public bool ImportCad { get; set; }

        public bool ImportCadParameters { get; set; }

        public ICollection<IEvaluation> SelectedGroups
        {
            get
            {
                // Never returns null: the field falls back to a new empty list, and a null
                // anywhere along the control chain also yields an empty list. Outside IsDisco each
                // call builds a fresh list, so editing it does not change the control.
                return ApplicationHelper.Instance.IsDisco
                    ? (_selectedGroups ?? new List<IEvaluation>())
                    : MainForm.Instance.NamedGroupsControl?.GetSelectedGroups()?.Cast<IEvaluation>()?.ToList() ??
                      new List<IEvaluation>();
            }
            // Outside IsDisco every item must be an IStoredSelection, or Cast throws
            // InvalidCastException when ToList runs; a null value throws as well.
            set
            {
                if (ApplicationHelper.Instance.IsDisco)
                    _selectedGroups = value;
                else
                    MainForm.Instance.NamedGroupsControl.SetSelectedGroups(value.Cast<IStoredSelection>().ToList());
            }
        }
        public string DefaultTabName { get; set; }
        public string ConfigurationFilePath
        {
            get
            {
                return ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath;
            }
        }
        public static ApplicationContext Instance
        {
            // Built on first access, which is also when the constructor subscribes to the window
            // event.
            get { return _instance ?? (_instance = new ApplicationContext()); }
        }
        public event EventHandler<ICollection<IEvaluation>> SelectedGroupChanged;
        public event EventHandler<IDocument> DocumentClosed;
        /// <summary>
        /// Returns early in IsDisco mode, under the IsTorbeFen license or when the control is
        /// missing; in those cases SelectedGroupChanged is never raised from here. Each completed
        /// call adds one more handler.
        /// </summary>
        public void OnLoad()
        {
            if (ApplicationHelper.Instance.IsDisco)
                return;

            // #since 20
            // Linking Stored Selections with the Design Inspector.
            if (License.Instance.IsTorbeFen)
                return;

            if (MainForm.Instance?.NamedGroupsControl == null)
                return;

            MainForm.Instance.NamedGroupsControl.SelectedTreeNodeChanged += delegate (object sender, ICollection<IStoredSelection> selections)
            {
                SelectedGroupChanged?.Invoke(this, selections.Cast<IEvaluation>().ToList());
            };
        }

        public void OnDocumentDelete(IDocument doc)
        {
            // If there are any CurveFolders based on closed document, then delete them when document is closed
            Sketch.CurveFolder.OnDocClosed(doc);
            SpotWeldFolder.OnDocClosed(doc);
            GDTFolder.OnDocClosed(doc);

            // Subscribers see the document before doc.OnClose runs, after the folders have already
            // dropped their entries for it.
            if (DocumentClosed != null)
                DocumentClosed(this, doc);

            doc.OnClose();

            try
            {
                // OBLALIO-109257: Eliminate persistent memory growth during Workbench Journal operation
                // Forcing a weak reference sweep every time a journal script closes a document to see if this prevents ballooning memory issues during analysis
                UndoManagerBase.Instance.PurgeAllWeakReferences();
            }
            catch
            {
                // just absorb exceptions - this is supposed to be a least-risk operation
            }
        }

        public void RefreshMainFormProperties()
        {
            if (ApplicationHelper.Instance.IsDisco)
                return;

            MainForm.Instance.RefreshProperties();
        }
        public void ShowBetaOptions()
        {
        }

        public void HideBetaOptions()
        {
        }

        private static SuperSketchContext _superSketchInstance;
        /// <summary>
        /// Stored in a static field, so every caller shares one context, created on first access.
        /// </summary>
        public ISuperSketchContext SuperSketchContext => _superSketchInstance ?? (_superSketchInstance = new SuperSketchContext());

        public void SetDragDropFilePreSelection(string fileFilter)
        {
            DragDropFileFilter = fileFilter;
        }
    }
}
