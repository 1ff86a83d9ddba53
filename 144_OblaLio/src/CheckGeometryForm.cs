/*
 * Presents geometry check results in one reusable modeless window: the left list holds one row per
 * checked body, and the right list holds the messages of the selected body. Selecting a body row
 * makes a suitable viewport window active, selects the body there, and can zoom to it and hide
 * everything else. Selecting message rows selects the objects they refer to and enables the delete
 * and named-selection buttons. Deleting cuts that selection, removes the affected message rows,
 * rebuilds the body's result from the rows that remain and reloads the left list. Static fields
 * keep the single instance and the last position and size between openings, and a timer disables
 * the action buttons whenever the cursor leaves the form.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.UserInterface;

namespace OblaLio
{
  public partial class CheckGeometryForm : UIBaseForm
  {
    /// <summary>
    /// Reuses the static instance unless none exists or it was disposed, which happens when a
    /// modeless form is closed. So showWarnings only takes effect when a new form is built. A
    /// visible form keeps its place and only has its rows replaced. A hidden one is first moved to
    /// the saved or centered location.
    /// </summary>
    public static void Show(IList<BodyCheckResult> results, bool showWarnings)
    {
      if (form == null || form.IsDisposed)
      {
        form = new CheckGeometryForm(showWarnings);
      }

      if (size != null)
      {
        form.Size = size.Value;
      }

      var parent = ApplicationHelper.Instance.TopWindow;
      if (location == null)
      {
        // Centering happens only while no location has been saved; after the first close,
        // FormClosing stores the real position and later openings use it.
        location = FormHelper.CenterFormOnParent(parent, form);
      }
      if (!form.Visible)
      {
        form.Location = location.Value;
        // Rows are loaded before Show so that OnShown finds a first row to select.
        form.Update(results, false);
        form.Show(parent);
      }
      else
      {
        form.Update(results, false);
      }
    }

    /// <summary>
    /// Fixed at construction; it decides whether a warnings column exists and which width split
    /// SetColumnHeaderWidths applies.
    /// </summary>
    readonly bool showWarnings;

    readonly ListViewColumnSorter lvwColumnSorter;

    static CheckGeometryForm form;

    /// <summary>
    /// Null until the form has closed once; then it holds the position saved by
    /// CheckGeometryForm_FormClosing.
    /// </summary>
    static System.Drawing.Point? location;

    /// <summary>
    /// Saved on closing like the location, and applied to every instance that Show displays.
    /// </summary>
    static System.Drawing.Size? size;

    private static ICollection<IEvaluation> geometryCheckSelection;

    private Timer timer;

    public CheckGeometryForm(bool showWarnings)
    {
      this.showWarnings = showWarnings;
      InitializeComponent();
      lvwColumnSorter = new ListViewColumnSorter();
      leftListView.ListViewItemSorter = lvwColumnSorter;
      InitializeLeftListView();
      InitializeRightListView();
      SetColumnHeaderWidths();
      timer = new Timer();
      // The tick runs every 500 ms for the whole life of the form, because it is started here and
      // never stopped.
      timer.Interval = 500;
      timer.Tick += TimerFormCheck;
      timer.Start();
    }

    /// <summary>
    /// Only disables; the buttons come back only when rightListView_SelectedIndexChanged sees a new
    /// non-empty message selection.
    /// </summary>
    private void TimerFormCheck(Object sender, EventArgs e)
    {
      if (!this.DesktopBounds.Contains(Cursor.Position))
      {
        deleteFaceButton.Enabled = false;
        makeNamedSelectionButton.Enabled = false;
      }
    }

    protected override void OnShown(EventArgs e)
    {
      base.OnShown(e);
      if (leftListView.Items.Count > 0)
      {
        // Clearing before adding index 0 leaves the first row as the only selection, and the
        // change fires leftListView_SelectedIndexChanged, which fills the message list.
        leftListView.SelectedIndices.Clear();
        leftListView.SelectedIndices.Add(0);
      }
    }

    /// <summary>
    /// With add false the rows are replaced, and with add true the results are appended. In both
    /// cases the first row is then selected, which refreshes the right list. An empty result list
    /// with add false leaves both lists without a selection.
    /// </summary>
    void Update(IList<BodyCheckResult> results, bool add)
    {
      if (!add)
      {
        leftListView.Items.Clear();
      }

      foreach (var result in results)
      {
        leftListView.Items.Add(new LeftListViewItem(result));
      }
      if (leftListView.Items.Count > 0)
      {
        leftListView.Items[0].Selected = true;
      }
    }

    /// <summary>
    /// The column order Body, Errors, Warnings matches the subitem order in LeftListViewItem and
    /// the column numbers used by its CompareTo.
    /// </summary>
    void InitializeLeftListView()
    {
      leftListView.Columns.Add(CreateColumn(Resources.CheckDialogColumnLabelBody));
      leftListView.Columns.Add(CreateColumn(Resources.CheckDialogColumnLabelErrors));
      if (showWarnings)
      {
        leftListView.Columns.Add(CreateColumn(Resources.CheckDialogColumnLabelWarnings));
      }
    }

    void InitializeRightListView()
    {
      rightListView.Columns.Add(CreateColumn(Resources.CheckDialogColumnLabelMessage));
    }

    /// <summary>
    /// Splits the left list's client width 50/25/25 with warnings and 75/25 without. For example, a
    /// width of 400 gives 200, 100 and 100, or 300 and 100. The count checks skip the split when
    /// the column set does not match. It runs again on every SizeChanged.
    /// </summary>
    void SetColumnHeaderWidths()
    {
      var width = leftListView.ClientSize.Width;
      if (showWarnings)
      {
        if (leftListView.Columns.Count == 3)
        {
          leftListView.Columns[0].Width = (int)(0.5 * width);
          leftListView.Columns[1].Width = (int)(0.25 * width);
          leftListView.Columns[2].Width = (int)(0.25 * width);
        }
      }
      else
      {
        if (leftListView.Columns.Count == 2)
        {
          leftListView.Columns[0].Width = (int)(0.75 * width);
          leftListView.Columns[1].Width = (int)(0.25 * width);
        }
      }

      if (rightListView.Columns.Count > 0)
      {
        rightListView.Columns[0].Width = rightListView.ClientSize.Width;
      }
    }

    static ColumnHeader CreateColumn(string text)
    {
      return new ColumnHeader(){Text = text};
    }

    /// <summary>
    /// Acts only when the checkbox is on and something is selected; it zooms the active window to
    /// its extents, not to the passed objects themselves.
    /// </summary>
    private void ZoomToFitHelper(IList<IEvaluation> currentSelection)
    {
      var window = InteractionWindow.ActiveWindow;
      if ( zoomToFitCheckBox.Checked && currentSelection.Count > 0 )
      {
        ZoomExtents.Execute( InteractionWindow.ActiveWindow, false, true, true );
      }
    }

    /// <summary>
    /// Chooses by the type of the first selected object. A body is isolated by itself. A face
    /// isolates its owning body, taken from the selected left row, and then hides that body's other
    /// faces around only the first face. Any other object is isolated together with the body.
    /// ShowAllCommand runs first so that hiding from an earlier selection is undone. The face and
    /// other branches read leftListView.SelectedItems[0], so a left row must be selected.
    /// </summary>
    private void HideOthersHelper(IList<IEvaluation> currentSelection)
    {
      IInteractionWindow window = InteractionWindow.ActiveWindow;
      if ( hideOthersCheckBox.Checked && currentSelection.Count > 0)
      {
        if( currentSelection[0] is INominalBody)
        {
          // Normal body Selected.
          Session.Current.ExecuteCommand(new ShowAllCommand(window));
          Session.Current.ExecuteCommand(new HideOthersCommand(window, currentSelection));
        }
        else if (currentSelection[0] is INominalFace)
        {
          // Face selected
          BodyCheckResult bodyResult = this.leftListView.SelectedItems[0].Tag as BodyCheckResult;
          IEvaluation bodySelection = null;
          // If the row's Tag is not a BodyCheckResult, the body isolation is skipped, but the face
          // hiding below still runs.
          if ( bodyResult != null )
          {
            bodySelection = bodyResult.Body;
          }

          var faceSelection = currentSelection[0];

          if ( bodySelection != null )
          {
            ICollection<IEvaluation> selection = new List<IEvaluation>();
            selection.Add( bodySelection );
            Session.Current.ExecuteCommand(new ShowAllCommand(window));
            Session.Current.ExecuteCommand(new HideOthersCommand(window, selection));
          }

          SelectionPoint faceSelectionPoint = new SelectionPoint(faceSelection, null);
          ICollection<SelectionPoint> facesSelection = new List<SelectionPoint>();
          facesSelection.Add( faceSelectionPoint );

          Session.Current.ExecuteCommand(new HideOtherFacesCommand( window, facesSelection ));
        }
        else
        {
          BodyCheckResult bodyResult = this.leftListView.SelectedItems[0].Tag as BodyCheckResult;
          IEvaluation bodySelection = null;
          if ( bodyResult != null )
          {
            bodySelection = bodyResult.Body;
          }

          if ( bodySelection != null )
          {
            List<IEvaluation> selection = new List<IEvaluation>();
            selection.Add( bodySelection );
            selection.AddRange( currentSelection );
            Session.Current.ExecuteCommand(new ShowAllCommand(window));
            Session.Current.ExecuteCommand(new HideOthersCommand(window, selection));
          }
        }
      }
    }

    /// <summary>
    /// Only the first selected row is used, since MultiSelect is off and the loop always ends with
    /// break. Its messages fill the right list. A window that can show the body is then found and
    /// the body is selected in it, revealed in the structure tree, and optionally zoomed to and
    /// isolated. The right list is cleared before the null-window return, so old messages never
    /// remain.
    /// </summary>
    void leftListView_SelectedIndexChanged(object sender, EventArgs e)
    {
      this.rightListView.Items.Clear();
      var window = InteractionWindow.ActiveWindow;
      if (window == null)
      {
        return;
      }

      foreach (object selectedItem in this.leftListView.SelectedItems)
      {
        BodyCheckResult result = (selectedItem as ListViewItem).Tag as BodyCheckResult;
        if (result == null)
        {
          break;
        }

        foreach (BodyCheckResultDetail detail in result.Details)
        {
          string text = detail.DisplayText;

          ListViewItem listViewItem = new ListViewItem(new string[] { text });
          listViewItem.Tag = detail;

          // Error rows get image 0 and warning rows image 1; other message types keep no image.
          switch( detail.Type )
          {
          case CheckMessageType.Warning:
            listViewItem.ImageIndex = 1;
            break;
          case CheckMessageType.Error:
            listViewItem.ImageIndex = 0;
            break;
          default:
            break;
          }
          this.rightListView.Items.Add( listViewItem );
        }

        var body = result.Body;

        if (!this.IsValidWindowForBody(window, body))
        {
          MainForm mainForm = ApplicationHelper.Instance.MainForm as MainForm;
          if (mainForm != null)
          {
            // Scans the windows of the body's document; the first valid one becomes the main
            // form's active window and also replaces the local window used below.
            foreach (var w in InteractionWindow.WalkDocumentWindows(body.Context.Document))
            {
              if (this.IsValidWindowForBody(w, body))
              {
                mainForm.ActiveWindow = window = w;
                break;
              }
            }
          }
        }

        // Checked again because the scan may find no valid window, or the main form may not be a
        // MainForm; the messages stay listed, but nothing is selected.
        if (!this.IsValidWindowForBody(window, result.Body))
        {
          break;
        }

        IEvaluation selection = result.Body;
        // Making the body the only selection is why the selection read below normally starts with
        // the body, so HideOthersHelper takes its body branch.
        window.RootContext.SingleSelection = selection;
        {
          StructureViewPanel wfPanel = MainForm.Instance?.StructureView;
          if (wfPanel != null && selection != null)
          {
            wfPanel.EnsureNodeVisibleInTree(selection);
          }
        }

        if ( zoomToFitCheckBox.Checked)
        {
          this.ZoomToCurrentBody( window );
        }

        IList<IEvaluation> currentSelection = InteractionWindow.ActiveWindow.RootContext.Selection.ToList();
        if ( hideOthersCheckBox.Checked && currentSelection != null )
        {
          HideOthersHelper( currentSelection );
        }
        break;
      }
    }

    /// <summary>
    /// A window qualifies when it shows an object from the body's document and, for a design
    /// context, when Part.IsInModelSpaceOfPartOrNoneAtAll accepts the body for its root part. The
    /// null check comes first so that window.Object.Context is never read on null.
    /// </summary>
    private bool IsValidWindowForBody(IInteractionWindow window, INominalBody nomBody)
    {
      if (window.Object == null)
      {
        return false;
      }

      if (window.Object.Context.Document != nomBody.Context.Document)
      {
        return false;
      }

      if (window.RootContext is IDesignContext && !Part.IsInModelSpaceOfPartOrNoneAtAll(nomBody, (window.RootContext as IDesignContext).RootPart))
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Returns the Tag of the first selected left row that holds a BodyCheckResult, or null when no
    /// row is selected or none holds one.
    /// </summary>
    private BodyCheckResult GetSelectedResult()
    {
      foreach (object selectedItem in this.leftListView.SelectedItems)
      {
        BodyCheckResult bodyCheckResult = (selectedItem as ListViewItem).Tag as BodyCheckResult;
        if (bodyCheckResult != null)
        {
          return bodyCheckResult;
        }
      }
      return null;
    }

    /// <summary>
    /// Unlike ZoomToFitHelper, this fits the view to the body's own bounding box, taken in identity
    /// coordinates, and animates from the current projection to the fitted one.
    /// </summary>
    private void ZoomToCurrentBody(IInteractionWindow window)
    {
      BodyCheckResult result = this.GetSelectedResult();
      if (result == null)
      {
        return;
      }

      OblaLio.Geometry.Box boundingBox = result.Body.GetBoundingBox(OblaLio.Geometry.Matrix.Identity);
      OblaLio.UserInterface.GraphicsScene selectedView = window.SelectedView;
      OblaLio.Geometry.Matrix zoomExtentsProjection = selectedView.GetZoomExtentsProjection(boundingBox, window.SelectedView.Projection, true);
      selectedView.StartViewProjectionAnimation(zoomExtentsProjection, false);
    }

    /// <summary>
    /// An empty message selection clears the viewport selection and disables both buttons.
    /// Otherwise the objects referenced by every selected message are gathered and filtered to the
    /// active root part's model space, and the result becomes the viewport selection. Without a
    /// design context, the buttons stay enabled but the selection is not changed.
    /// </summary>
    private void rightListView_SelectedIndexChanged(object sender, EventArgs e)
    {
      var window = InteractionWindow.ActiveWindow;
      if (window == null)
      {
        return;
      }

      if (this.rightListView.SelectedItems.Count == 0)
      {
        window.RootContext.ClearSelection();
        this.deleteFaceButton.Enabled = false;
        this.makeNamedSelectionButton.Enabled = false;
        return;
      }
      this.deleteFaceButton.Enabled = true;
      this.makeNamedSelectionButton.Enabled = true;
      List<IEvaluation> evaluations = new List<IEvaluation>();
      foreach (object selectedItem in this.rightListView.SelectedItems)
      {
        BodyCheckResultDetail bodyCheckResultDetail = (selectedItem as ListViewItem).Tag as BodyCheckResultDetail;
        if (bodyCheckResultDetail != null)
        {
          evaluations.AddRange(bodyCheckResultDetail.GetReferencedObjects());
        }
      }

      IDesignContext designActiveContext = window.GetActiveContext<IDesignContext>();
      if (designActiveContext != null)
      {
        var rootPart = designActiveContext.RootPart;
        var currentSelection = new List<IEvaluation>(evaluations.Filter(obj => Part.IsInModelSpaceOfPartOrNoneAtAll(obj, rootPart)));
        window.RootContext.Selection = currentSelection;

        // Deleting is refused as soon as any selected object is a whole body, while named
        // selections stay allowed.
        foreach ( var selection in window.RootContext.Selection )
        {
          if( selection is INominalBody)
          {
            // Disable the delete Face button.
            this.deleteFaceButton.Enabled = false;
          }
        }

        // Zoom and hide run only when the filtered selection is non-empty, so messages whose
        // objects all lie outside the root part leave the view as it is.
        if( currentSelection.Count > 0 )
        {
          if ( zoomToFitCheckBox.Checked )
          {
            this.ZoomToFitHelper( currentSelection.ToList() );
          }

          if ( hideOthersCheckBox.Checked )
          {
           this.HideOthersHelper( currentSelection.ToList() );
          }
        }
      }
    }

    /// <summary>
    /// Applies at once to the current selection when checked; unchecking does nothing, so hidden
    /// objects stay hidden.
    /// </summary>
    void hideOthersCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      if ( hideOthersCheckBox.Checked)
      {
        if (InteractionWindow.ActiveWindow == null)
        {
          return;
        }

        // use helper method.
        HideOthersHelper( InteractionWindow.ActiveWindow.RootContext.Selection.ToList() );
      }
    }

    /// <summary>
    /// Like the hide checkbox, only checking acts; unchecking leaves the view where it is.
    /// </summary>
    void zoomToFitCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      if ( zoomToFitCheckBox.Checked)
      {
        if (InteractionWindow.ActiveWindow == null)
        {
          return;
        }

        // use helper method.
        ZoomToFitHelper( InteractionWindow.ActiveWindow.RootContext.Selection.ToList() );
      }
    }

    /// <summary>
    /// Builds the named selection from the viewport selection set by the message handler, not from
    /// the rows. It needs a window, a selected message, a non-empty selection and a design context.
    /// The two branches differ only in the third constructor argument, chosen by the LegacyBehavior
    /// check.
    /// </summary>
    private void makeNamedSelectionButton_Click(object sender, EventArgs e)
    {
      var window = InteractionWindow.ActiveWindow;
      if (window == null)
      {
        return;
      }

      if (this.rightListView.SelectedItems.Count == 0)
      {
        window.RootContext.ClearSelection();
        return;
      }

      ICollection<IEvaluation> evaluations = window.RootContext.Selection;
      if (evaluations != null && evaluations.Count != 0)
      {
        IDesignContext designActiveContext = InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>();
        if (designActiveContext != null)
        {
          if (LegacyBehavior.IsCurrent(1.328))
          {
            CreateNamedSelectionGroupCommand cmd = new CreateNamedSelectionGroupCommand(window, designActiveContext, false, false);
            Session.Current.ExecuteCommand(cmd);
          }
          else
          {
            CreateNamedSelectionGroupCommand cmd = new CreateNamedSelectionGroupCommand(window, designActiveContext, true, false);
            Session.Current.ExecuteCommand(cmd);
          }
        }
      }
    }

    /// <summary>
    /// Cuts the current selection from the root context and then updates both lists. An
    /// ArgumentException, thrown directly or as an inner exception, leaves the method, while any
    /// other exception is dropped and the list update goes on.
    /// </summary>
    private void deleteFaceButton_Click(object sender, EventArgs e)
    {
      var window = InteractionWindow.ActiveWindow;
      if (window == null)
      {
        return;
      }

      if (this.rightListView.SelectedItems.Count == 0)
      {
        window.RootContext.ClearSelection();
        this.deleteFaceButton.Enabled = false;
        return;
      }

      var fl = InteractionWindow.ActiveWindow.RootContext.Selection.ToList();
      if (fl == null)
      {
        this.deleteFaceButton.Enabled = false;
        this.makeNamedSelectionButton.Enabled = false;
        return;
      }

      CutToClipboardCommand cmd = new CutToClipboardCommand(InteractionWindow.ActiveWindow.RootContext, false, null);
      try
      {
        Session.Current.ExecuteCommand(cmd);
      }
      catch (ArgumentException e1)
      {
        throw e1;
      }
      catch (Exception e2)
      {
        if (e2.InnerException is ArgumentException)
        {
          throw e2.InnerException;
        }
      }

      // Counts the rows that go because they were selected; the total feeds the status message.
      int selectedErrorsRemoved = 0;
      foreach (ListViewItem listViewItem in this.rightListView.SelectedItems)
      {
        if (this.rightListView.Items.Contains(listViewItem))
        {
          this.rightListView.Items.Remove(listViewItem);
          selectedErrorsRemoved++;
        }
      }

      // After a cut, other messages can refer to objects that no longer exist. For example, a
      // second message about the face just deleted now has no referenced objects, so its row is
      // removed as well.
      int contextErrorsRemoved = 0;
      foreach (ListViewItem listViewItem in this.rightListView.Items)
      {
        BodyCheckResultDetail bodyCheckResultDetail = listViewItem.Tag as BodyCheckResultDetail;
        if (bodyCheckResultDetail != null && bodyCheckResultDetail.GetReferencedObjects().IsEmpty())
        {
          this.rightListView.Items.Remove(listViewItem);
          contextErrorsRemoved++;
        }
      }

      // The result is rebuilt only when exactly one left row is selected. A row whose Tag is not a
      // BodyCheckResult ends the method before the reload and the status message.
      foreach (ListViewItem listViewItem in this.leftListView.SelectedItems)
      {
        BodyCheckResult result = listViewItem.Tag as BodyCheckResult;
        if (result == null)
          return;
        if (this.leftListView.SelectedItems.Count == 1)
        {
          IList<CheckMessage> messages = new List<CheckMessage>();
          foreach (ListViewItem errorItem in this.rightListView.Items)
          {
            if (errorItem.Tag is BodyCheckResultDetail)
            {
              BodyCheckResultDetail details = errorItem.Tag as BodyCheckResultDetail;
              if (details != null)
                messages.Add(details.checkMessage);
            }
          }
          // The new result is made from the remaining messages, so when Update recreates the rows,
          // the counts shown for this body come from it.
          BodyCheckResult bodyCheckResults = new BodyCheckResult(result.Body, messages);
          listViewItem.Tag = bodyCheckResults;
        }
      }
      // Collects the Tags in display order; Update with add false recreates every row and selects
      // the first, which refills the right list from that row.
      IList<BodyCheckResult> updateBodyResults = new List<BodyCheckResult>();
      foreach(ListViewItem item in this.leftListView.Items )
      {
        BodyCheckResult result = item.Tag as BodyCheckResult;
        updateBodyResults.Add( result );
      }

      this.Update(updateBodyResults, false);
      this.rightListView.SelectedItems.Clear();
      this.rightListView.Refresh();
      this.leftListView.Refresh();

      // Reported only when more than one extra row was removed. For example, 1 selected row plus 2
      // extra rows gives "3 errors removed", while a single extra row gives no message.
      if ( contextErrorsRemoved > 1)
      {
        string msg = string.Format( "Multiple errors contained the same problem area. There were {0} errors removed ", ( contextErrorsRemoved + selectedErrorsRemoved ) );
        Session.Current.StatusQueue.ReportStatus( msg, StatusMessageType.Info );
      }
    }

    private void closeButton_Click(object sender, EventArgs e)
    {
      this.Close();
    }

    /// <summary>
    /// Clicking the sorted column flips the order, and clicking another column starts ascending.
    /// With the initial state of column 0 and no order, a first click on column 0 gives ascending.
    /// </summary>
    private void leftListView_ColumnClick(object sender, ColumnClickEventArgs e)
    {
      if (e.Column == this.lvwColumnSorter.SortColumn)
      {
        if (this.lvwColumnSorter.Order == SortOrder.Ascending)
        {
          this.lvwColumnSorter.Order = SortOrder.Descending;
        }
        else
        {
          this.lvwColumnSorter.Order = SortOrder.Ascending;
        }
      }
      else
      {
        this.lvwColumnSorter.SortColumn = e.Column;
        this.lvwColumnSorter.Order = SortOrder.Ascending;
      }
      this.leftListView.Sort();
    }

    private void CheckGeometryForm_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Saved to the statics so the next Show restores them, even though this instance is disposed
      // after closing.
      location = this.Location;
      size = this.Size;
    }

    private void CheckGeometryForm_SizeChanged(object sender, EventArgs e)
    {
      this.SetColumnHeaderWidths();
    }

    /// <summary>
    /// Compare casts both arguments to LeftListViewItem, so the left list may hold only such rows;
    /// Update adds no other kind.
    /// </summary>
    public class ListViewColumnSorter : IComparer
    {
      private int ColumnToSort;
      private SortOrder OrderOfSort;
      private CaseInsensitiveComparer ObjectCompare;

      public ListViewColumnSorter()
      {
        this.ColumnToSort = 0;
        this.OrderOfSort = SortOrder.None;
        this.ObjectCompare = new CaseInsensitiveComparer();
      }

      /// <summary>
      /// Ascending returns CompareTo's result, Descending negates it, and no order makes every pair
      /// equal, so Sort leaves the order unchanged.
      /// </summary>
      public int Compare(object x, object y)
      {
        LeftListViewItem left = (LeftListViewItem)x;
        LeftListViewItem right = (LeftListViewItem)y;

        int compareResult = left.CompareTo(right, this.ColumnToSort);

        if (this.OrderOfSort == SortOrder.Ascending)
        {
          return compareResult;
        }
        else if (this.OrderOfSort == SortOrder.Descending)
        {
          return (-compareResult);
        }
        else
        {
          return 0;
        }
      }

      public int SortColumn
      {
        set { this.ColumnToSort = value; }
        get { return this.ColumnToSort; }
      }

      public SortOrder Order
      {
        set { this.OrderOfSort = value; }
        get { return this.OrderOfSort; }
      }
    }

    public class LeftListViewItem : ListViewItem
    {
      private readonly BodyCheckResultBase result;

      /// <summary>
      /// One row for one body: name, errors, warnings. The warnings column shows only where the
      /// list has it.
      /// </summary>
      public LeftListViewItem(BodyCheckResultBase result)
        : base(new[] { result.BodyName, result.ErrorCount.ToString(), result.WarningCount.ToString() })
      {
        this.result = result;
        // The private field serves CompareTo, and the Tag is what the form's handlers read back as
        // BodyCheckResult; a result of another BodyCheckResultBase type reads back as null there.
        Tag = result;
      }

      /// <summary>
      /// Column 0 compares by CompareNames, and columns 1 and 2 by count difference. For example, 5
      /// errors against 2 gives 3, so in ascending order the row with 5 comes later. Any other
      /// column counts as equal.
      /// </summary>
      public int CompareTo(LeftListViewItem other, int column)
      {
        switch (column)
        {
        case 0:
          return result.CompareNames(other.result);
        case 1:
          return result.ErrorCount - other.result.ErrorCount;
        case 2:
          return result.WarningCount - other.result.WarningCount;
        default:
          return 0;
        }
      }
    }
  }
}
