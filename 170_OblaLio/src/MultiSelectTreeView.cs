/*
 * Extends the WinForms TreeView with two separate multi-node selections, primary and a secondary
 * one reached with Alt, plus hand-drawn rows and a map from evaluations to the nodes that show
 * them. OnBeforeSelect and OnAfterSelect intercept the native single selection and turn Ctrl,
 * Shift, Alt and right-click into changes to the two SelectedNodesList instances.
 * GetNodeSelectionState and GetNodeColors turn membership into row colours. DrawNodeInternal
 * paints the expander, check box, composited icon and text with the same horizontal layout as
 * GetNodeTextBounds, so the two must change together. WndProc holds back painting while the tree
 * is rebuilding or graphics are suspended, and brackets left-button handling so a Ctrl toggle
 * applies once per click.
 */
#region

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using OblaLio.UserInterface;
using OblaLio.Win32;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.Scripting;
using DragEventArgs = System.Windows.Forms.DragEventArgs;

#endregion

namespace OblaLio
{
#region Class

public class MultiSelectTreeView : TreeView
{
  #region Constants

  /// <summary>
  /// WinForms reflects a child's notifications back to the control as the original message number
  /// plus this offset, which is why WndProc matches WM_NOTIFY + WM_REFLECT.
  /// </summary>
  public const int WM_REFLECT = 0x2000;
  public const int WM_NOTIFY = 0x4E;

  /// <summary>
  /// Custom-draw stage and return values compared against the NMCUSTOMDRAW that arrives in a
  /// reflected notification.
  /// </summary>
  internal const int CDDS_PREPAINT = 0x1;
  internal const int CDDS_ITEM = 0x00010000;
  internal const int CDDS_ITEMPREPAINT = CDDS_ITEM | CDDS_PREPAINT;
  internal const int CDRF_SKIPDEFAULT = 0x4;
  internal const int CDRF_NOTIFYITEMDRAW = 0x20;
  internal const int NM_FIRST = 0;
  /// <summary>
  /// NM_CUSTOMDRAW works out to -12, matched against NMHDR.code, which is a signed int.
  /// </summary>
  internal const int NM_CUSTOMDRAW = NM_FIRST - 12;
  internal const int TVS_EX_DOUBLEBUFFER = 0x0004;
  internal const int WM_PRINTCLIENT = 0x0318;
  internal const int PRF_CLIENT = 0x00000004;

  private const int WM_PAINT = 0x000F;
  private const int WM_LBUTTONDOWN = 0x0201;
  private const int SB_LINEUP = 0;
  private const int SB_LINEDOWN = 1;

  /// <summary>
  /// These structs are read from the message LParam by Marshal through GetLParam, so field order
  /// and types must match the native layout; reordering fields would misread every later field.
  /// </summary>
  internal struct NMHDR
  {
    public IntPtr hwndFrom;
    public IntPtr idFrom;
    public int code;
  }
  internal struct RECT
  {
    public int Left, Top, Right, Bottom;
  }
  /// <summary>
  /// Only hdr, dwDrawStage and rc are read by CustomDraw; the stage decides whether an empty
  /// prepaint rectangle is dropped.
  /// </summary>
  internal struct NMCUSTOMDRAW
  {
    public NMHDR hdr;
    public int dwDrawStage;
    public IntPtr hdc;
    public RECT rc;
    public IntPtr dwItemSpec;
    public int uItemState;
    public int lItemlParam;
  }

  #endregion

  #region Color Constants
  // Primary
  public static readonly Color PrimarySelectBackColor = Color.FromArgb(0xFF, 0xCD, 0x57);
  /// <summary>
  /// Used when the preselected node is unselected, and as the hover background for rows with no
  /// selection colour.
  /// </summary>
  public static readonly Color PrimaryHighLightBackColor = Color.FromArgb(0xFF, 0xEA, 0x78); //highlight colour. 0.5 of selected col
  /// <summary>
  /// Stronger primary colour for the preselected node, or for a hovered row whose background is
  /// PrimarySelectBackColor.
  /// </summary>
  public static readonly Color PrimarySelectHighLightBackColor = Color.FromArgb(0xFF, 0xB3, 0);

  // Secondary
  public static readonly Color SecondarySelectBackColor = Color.FromArgb(0xA7, 0xCD, 0xF0);
  /// <summary>
  /// Hover background for rows with no selection colour while Alt is held.
  /// </summary>
  public static readonly Color SecondaryHighLightBackColor = Color.FromArgb(0xD6, 0xE4, 0xF0); //highlight colour. 0.5 of selected col
  /// <summary>
  /// Replaces SecondarySelectBackColor for the preselected or hovered secondary row.
  /// </summary>
  public static readonly Color SecondarySelectHighLightBackColor = Color.FromArgb(0x50, 0xAA, 0xF0);

  // Primary + Secondary
  public static readonly Color PrimarySecondarySelectBackColor = Color.FromArgb(0xA7, 0xA5, 0x52);
  /// <summary>
  /// Background of the preselected node when it is in both selections at once.
  /// </summary>
  public static readonly Color PrimarySecondarySelectHighLightBackColor = Color.FromArgb(0x50, 0x77, 0);

  public static readonly Color IncompleteDocForeColor = Color.Gray;
  /// <summary>
  /// Dark text colour forced in minimal mode on selected and hovered rows.
  /// </summary>
  public static readonly Color MinimalModeTreeTextDarkColor = MinimalColors.TreeTextDark;

  #endregion

  #region Variables

  // default node images for those nodes that don't have them
  Image treeNodeImage;
  /// <summary>
  /// Both bitmaps are scratch buffers rewritten on every DrawNodeInternal call. treeNodeImage
  /// receives the node's icon and overlay, this one the dimmed copy, and treeNodeImage's width sets
  /// the icon cell width in both layout methods.
  /// </summary>
  Image treeNodeImage2;     // faded out version
  /// <summary>
  /// Shared by all instances and created once by the first constructor; its colour matrix scales
  /// alpha to 20% when dim icons are drawn.
  /// </summary>
  static ImageAttributes dimImage;
  /// <summary>
  /// Keyed by a node's AlternativeTag when it has one, otherwise by its Tag; the value is the node
  /// currently showing that evaluation. AddNode overwrites, and removal only deletes an entry that
  /// still points at the node being removed.
  /// </summary>
  protected Dictionary<IEvaluation, TreeNode> mapEvalToNode = new Dictionary<IEvaluation, TreeNode>();

  /// <summary>
  /// Primary and secondary selections; each handler removes from the other list any node it puts in
  /// its own.
  /// </summary>
  private readonly SelectedNodesList selectedNodes;
  private readonly SelectedNodesList secondaryNodes;
  /// <summary>
  /// firstNode is the anchor for Shift-range selection. It moves on every non-Shift select and to
  /// the clicked node after a range is taken.
  /// </summary>
  protected TreeNode lastNode;
  protected TreeNode firstNode;
  /// <summary>
  /// Shared counter that hands out stamps. Each instance's stamp changes whenever a node's painted
  /// selection state changes, so a caller can compare TreeSelectionUpdateState values to detect a
  /// change.
  /// </summary>
  static long nextTreeSelectionUpdateState = 1;
  private long treeSelectionUpdateState;
  /// <summary>
  /// Paint flags read by WndProc: needsRebuilding swallows WM_PAINT, suspendPaint blocks the
  /// one-time background fill, and clearCanvas picks an opaque or translucent fill.
  /// </summary>
  internal bool needsRebuilding = true;
  internal bool suspendPaint = true;
  internal bool clearCanvas = true;
  /// <summary>
  /// rootNode is the first top-level node as last seen by UpdateNodes; rootLeft is its Left at that
  /// moment and stays -1 until then.
  /// </summary>
  internal TreeNode rootNode;
  /// <summary>
  /// hitNode is compared with each drawn node to decide hover highlighting.
  /// </summary>
  internal TreeNode hitNode;
  /// <summary>
  /// Gets the highlight variant of its background in GetNodeColors when checkPreselectedNode is
  /// true.
  /// </summary>
  internal TreeNode preselectedNode;
  protected int rootLeft = -1;

  /// <summary>
  /// Ctrl-click adds are ignored within MillisecondThreshold of the previous Ctrl toggle; removals
  /// are not throttled.
  /// </summary>
  private DateTime lastOp = DateTime.UtcNow;
  private const double MillisecondThreshold = 50.0;

  /// <summary>
  /// null outside left-button handling, false while base.WndProc processes WM_LBUTTONDOWN, and true
  /// once a Ctrl toggle has happened in that window.
  /// </summary>
  private bool? leftButtonDownProcessed = null;
  private bool isMouseOver = false;

  #endregion

  #region Constructor

  public MultiSelectTreeView()
  {
    // Post-increment: the first control gets stamp 1 and the counter moves to 2, so stamps differ
    // across controls.
    treeSelectionUpdateState = nextTreeSelectionUpdateState++;
    // These styles let WinForms double-buffer the painting it does itself.
    SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
    selectedNodes = new SelectedNodesList(this, NodeSelectionState.Primary);
    secondaryNodes = new SelectedNodesList(this, NodeSelectionState.Secondary);
    // The DrawNode event is raised only when DrawMode is an owner-draw mode; when it is,
    // DrawNodeInternal replaces the default row drawing.
    DrawNode += new DrawTreeNodeEventHandler(DrawNodeInternal);
    // This subscribes to the static session event. `Dispose` unsubscribes, so the session only
    // keeps a reference to this control while it is alive.
    Session.Current.DocumentSaved += RefreshAfterDocumentSaved;
    // Scale Dpi
    if (ApplicationHelper.Instance.DpiScale > 1)
    {
      // On high-DPI screens the empty image is scaled by DpiScale * 0.95 and copied into a Bitmap
      // the control owns, because the scaled result is disposed at the end of the using block.
      using (var scaledImage = ImageOperations.ScaleImage(StructureViewImages.Images[StructureViewImages.Empty], ApplicationHelper.Instance.DpiScale * 0.95, PixelFormat.Format32bppPArgb))
      {
        treeNodeImage = new Bitmap(scaledImage);
      }
    }
    else
    {
      treeNodeImage = new Bitmap(StructureViewImages.Images[StructureViewImages.Empty]);
    }
    // Same-size copy used as the target for the dimmed icon.
    treeNodeImage2 = new Bitmap(treeNodeImage);

    if (dimImage == null)
    {
      ColorMatrix cm = new ColorMatrix();
      // Matrix33 is the alpha scale in a ColorMatrix; everything else stays identity, so only
      // opacity drops to 20%.
      cm.Matrix33 = 0.2f;
      dimImage = new ImageAttributes();
      dimImage.SetColorMatrix(cm);
    }
  }

  private void RefreshAfterDocumentSaved(object sender, EventArgs e)
  {
    // Repaints so GetNodeText can add or drop the modified-document marker after a save.
    Invalidate();
  }

  protected override void Dispose(bool disposing)
  {
    if (disposing)
    {
      // Unsubscribing here stops the static session event from keeping this control and its
      // bitmaps reachable.
      Session.Current.DocumentSaved -= RefreshAfterDocumentSaved;
      if (treeNodeImage != null)
        treeNodeImage.Dispose();
      if (treeNodeImage2 != null)
        treeNodeImage2.Dispose();
    }
    base.Dispose(disposing);
  }

  protected override void OnHandleCreated(EventArgs e)
  {
    base.OnHandleCreated(e);
    // Must run after the handle exists, which is why it sits in OnHandleCreated;
    // TVS_EX_DOUBLEBUFFER is passed as both mask and value to switch that style on.
    UnsafeNativeMethods.SendMessage(Handle, 0x112C, (IntPtr)TVS_EX_DOUBLEBUFFER, (IntPtr)TVS_EX_DOUBLEBUFFER);
  }

  #endregion

  #region Properties

  public SelectedNodesList SelectedNodes
  {
    get { return selectedNodes; }
  }

  public SelectedNodesList SecondaryNodes
  {
    get { return secondaryNodes; }
  }

  #region TreeSelectionUpdateState

  public TreeSelectionUpdateState TreeSelectionUpdateState
  {
    // Returns a new snapshot on every call, so a stored value does not follow later changes.
    get { return new TreeSelectionUpdateState(treeSelectionUpdateState); }
  }
  #endregion

  #endregion

  #region Methods

  #region Update

  // call this method when no text has been updated, no image has been updated
  // for example e.g. you modify a layer colour then call SelectionChanged and everything repaints it correctly
  public virtual void Clear()
  {
    // Resets the cached root, the Shift anchor and the eval map together with the nodes, so no
    // stale node stays reachable through TryGetNode.
    rootNode = null;
    firstNode = null;
    lastNode = null;
    Nodes.Clear();
    mapEvalToNode.Clear();
  }

  public void UpdateNodes(ICollection<IEvaluation> objects, bool forceUpdateChildren)
  {
    // The cast through object succeeds only when this instance is really a StructureTreeView;
    // otherwise it throws InvalidCastException.
    EvaluationNodeBase.UpdateNodes((StructureTreeView)(object)this, null, null, Nodes, objects, forceUpdateChildren);
    // rootLeft is recorded only when the first root node changes, so it holds that root's
    // unscrolled Left, which ScrollPosition measures against.
    if (Nodes.Count > 0 && rootNode != Nodes[0])
    {
      rootNode = Nodes[0];
      rootLeft = rootNode.Bounds.Left;
    }
  }

  #region ClearNode

  public void ClearNode(TreeNode node)
  {
    // Unmaps every descendant, then drops the children; the node's own map entry stays.
    this.ClearNodeInternal(node);
    node.Nodes.Clear();
  }
  /// <summary>
  /// Walks all descendants depth first. Each entry is removed only if the map still points at that
  /// child, so an evaluation already remapped to a newer node keeps its entry.
  /// </summary>
  private void ClearNodeInternal(TreeNode node)
  {
    foreach (TreeNode child in node.Nodes)
    {
      IEvaluation eval = child.Tag as IEvaluation;
      if (eval != null)
      {
        ITreeNode childTreeNode = child as ITreeNode;
        if (childTreeNode != null && childTreeNode.AlternativeTag != null)
        {
          // The same key choice as AddNode, AlternativeTag before Tag, so lookup and removal find
          // the entry AddNode made.
          eval = childTreeNode.AlternativeTag as IEvaluation;
        }
        TreeNode found;
        if (eval != null && this.mapEvalToNode.TryGetValue(eval, out found) && found == child)
        {
          this.mapEvalToNode.Remove(eval);
        }
      }
      this.ClearNodeInternal(child);
    }
  }

  #endregion
  #region AddNode

  public void AddNode(TreeNodeCollection nodes, TreeNode node)
  {
    // The node is added to the collection before mapping. A second node for the same evaluation
    // replaces the earlier mapping.
    nodes.Add(node);
    IEvaluation eval = node.Tag as IEvaluation;
    if (eval != null)
    {
      ITreeNode parent = node as ITreeNode;
      if (parent.AlternativeTag != null)
      {
        eval = parent.AlternativeTag as IEvaluation;
      }
      this.mapEvalToNode[eval] = node;
    }
  }

  #endregion

  #region RemoveNode

  public void RemoveNode(TreeNodeCollection nodes, TreeNode node)
  {
    // Descendants are unmapped first, then the node itself, and only then is it detached; passing
    // null for nodes only unmaps.
    this.ClearNodeInternal(node);

    IEvaluation eval = node.Tag as IEvaluation;
    if (eval != null)
    {
      ITreeNode parent = node as ITreeNode;
      if (parent.AlternativeTag != null)
      {
        eval = parent.AlternativeTag as IEvaluation;
      }
      TreeNode found;
      if (this.mapEvalToNode.TryGetValue(eval, out found) && found == node)
      {
        this.mapEvalToNode.Remove(eval);
      }
    }
    if (nodes != null)
    {
      nodes.Remove(node);
    }
  }

  #endregion
  #region eval -> node

  public bool TryGetNode(IEvaluation eval, out TreeNode node)
  {
    // A null evaluation returns false before the dictionary is used.
    if (eval == null)
    {
      node = null;
      return false;
    }
    return this.mapEvalToNode.TryGetValue(eval, out node);
  }

  /// <summary>
  /// Succeeds only when a mapped node exists and is a T; a node of another type gives false and
  /// null.
  /// </summary>
  public bool TryGetNode<T>(IEvaluation eval, out T node) where T : class
  {
    TreeNode found;
    if (this.mapEvalToNode.TryGetValue(eval, out found))
    {
      node = found as T;
      return node != null;
    }
    node = null;
    return false;
  }

  #endregion
  #endregion

  #region selection
  #region events

  // occurs before a node is selected
  protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
  {

    base.OnBeforeSelect(e);

    // i don't understand why keystates get lost here - from now on im tracking my own
    // own best guess - it's the threading - i.e. this happens in another thread
    // Alt is obvious but ctrl and shift seemd to be consumed by interaction window stuff ...

    // also Alt + key combos don't trigger mousedown events anymore in WinForms 1.1, so ...

    if (ModifierKeyHelper.IsPressed(Keys.Alt))
    {
      // Alt selections go to the secondary path and leave the Shift anchor and lastNode untouched.
      OnBeforeAltSelect(e);
      return;
    }

    // ModifierKeys == Keys.Shift is true only for Shift alone, so Ctrl+Shift still moves the
    // anchor.
    bool keyControl = (ModifierKeys == Keys.Control);
    bool keyShift = (ModifierKeys == Keys.Shift);

    lastNode = e.Node;
    if (!keyShift)
    {
      // Without Shift the clicked node becomes the anchor; with Shift the old anchor is kept so
      // OnAfterSelect can select the range from it.
      firstNode = e.Node;
    }



  }

  // occurs before an Alt+LMB selected node
  protected virtual void OnBeforeAltSelect(TreeViewCancelEventArgs e)
  {
    bool keyControl = ModifierKeyHelper.IsPressed(Keys.Control);

    bool keyShift = ModifierKeyHelper.IsPressed(Keys.Shift);

    // deselect a secondary node
    if (keyControl && secondaryNodes.Contains(e.Node))
    {
      // Cancelling stops the native selection, so OnAfterSelect, and with it OnAfterAltSelect,
      // does not run for this Ctrl+Alt click.
      e.Cancel = true;
      secondaryNodes.Remove(e.Node);
      return;
    }

  }

  // occurs when the selection changes
  protected override void OnAfterSelect(TreeViewEventArgs e)
  {
    if (ModifierKeyHelper.IsPressed(Keys.Alt))
    {
      // This path returns before base.OnAfterSelect, so AfterSelect subscribers are not raised for
      // Alt selections and no invalidate is issued here.
      OnAfterAltSelect(e);
      return;
    }

    bool keyControl = ModifierKeyHelper.IsPressed(Keys.Control);
    var activeWindow = InteractionWindow.ActiveWindow;
    if (activeWindow != null)
    {
      // An active tool implementing IControlSelection can force Ctrl mode on or off whatever the
      // keyboard state; a null value leaves the key state in charge.
      var controlSelectableTool = ((IHostWindow)activeWindow).ActiveTool as IControlSelection;
      if (controlSelectableTool != null)
      {
        if (controlSelectableTool.IsControlSelection.HasValue)
          keyControl = controlSelectableTool.IsControlSelection.Value;
      }
    }

    bool keyShift = ModifierKeyHelper.IsPressed(Keys.Shift);

    // A null or EmptyNode target changes neither selection.
    if (e.Node == null || e.Node is EmptyNode)
    {
      return;
    }

    #region Control
    if (keyControl)
    {
      // Inside one WM_LBUTTONDOWN the native control can raise AfterSelect more than once; once
      // the flag is true the later events skip the toggle, so a Ctrl-click flips membership only
      // once.
      if (!(leftButtonDownProcessed.HasValue && leftButtonDownProcessed.Value))
      {
        // deselect
        if (selectedNodes.Contains(e.Node))
        {
          selectedNodes.Remove(e.Node);
        }
        else
        {
          // Example: a Ctrl-click 30 ms after the previous toggle adds nothing, but still resets
          // lastOp, so the next add needs another 50 ms gap.
          if ((DateTime.UtcNow - lastOp).TotalMilliseconds > MillisecondThreshold)
          {
            selectedNodes.Add(e.Node);
          }
        }
        lastOp = DateTime.UtcNow;
        // A little bit of a milk-it-for-all-its-t-is-worth case is happening here.
        //  leftButtonDownProcessed has has a value only within scope of the treeview lbutton down handling
        //  the selection can change at times out of that scope though. in these cases we don't care at the same 
        //  level as within that scope.
        if (leftButtonDownProcessed.HasValue)
        {
          leftButtonDownProcessed = true; // the above modfication of selection list has been handled within scope of lbutton down handling
        }
      }
    }
    #endregion
    #region Shift
    else if (keyShift && firstNode != null)
    {
      Queue<TreeNode> nodes = new Queue<TreeNode>();

      TreeNode first = firstNode;
      TreeNode second = e.Node;

      // IsParent also holds when both nodes are the same, so Shift-clicking the anchor itself
      // lands here and selects only that node.
      if (IsParent(firstNode, e.Node))
      {
        // Walks up from the deeper node to just below first.Parent, so first is included. Example:
        // anchor A, click A/B/C, enqueues C, B, then A.
        for (TreeNode node = second; node != first.Parent; node = node.Parent)
        {
          if (!selectedNodes.Contains(node))
            nodes.Enqueue(node);
        }
      }
      else if (IsParent(second, first))
      {
        TreeNode swap = first;
        first = second;
        second = swap;

        for (TreeNode node = second; node != first.Parent; node = node.Parent)
        {
          if (!selectedNodes.Contains(node))
            nodes.Enqueue(node);
        }
      }
      else
      {
        int index = first.Index;
        int nextIndex = second.Index;
        // Ranges are taken only among siblings: both top-level, or second inside first's parent's
        // collection. Same-index or unrelated nodes select just the two ends.
        if (nextIndex != index && ((first.Parent == null && second.Parent == null)
            || (first.Parent != null && first.Parent.Nodes.Contains(second))))
        {
          if (nextIndex < index)
          {
            // switch first & second
            TreeNode swap = first;
            first = second;
            second = swap;
            index = first.Index;
            nextIndex = second.Index;
          }

          TreeNode node = first;
          // Example: anchor at index 5 and click at index 2 swaps them, then steps NextNode from
          // index 2 to 5, taking four siblings.
          for (; index <= nextIndex; ++index)
          {
            if (!selectedNodes.Contains(node))
              nodes.Enqueue(node);
            node = node.NextNode;
          }
        }
        else
        {
          // select first & second nodes directly
          if (!selectedNodes.Contains(first))
            nodes.Enqueue(first);
          if (!selectedNodes.Contains(second))
            nodes.Enqueue(second);
        }
      }

      // Only nodes not already selected were queued, so AddRange gets no duplicates; earlier
      // selections outside the range stay.
      selectedNodes.AddRange(nodes);
      firstNode = e.Node;
    }

    #endregion
    #region Plain
    else
    {
      bool clearSelection = false;
      // A right-click on a node already selected keeps the whole selection; any other plain click,
      // or a right-click elsewhere, replaces it with the single node.
      if (ButtonHelper.IsPressed(MouseButtons.Right))
      {
        if (!selectedNodes.Contains(e.Node))
          clearSelection = true;
      }
      else
      {
        clearSelection = true;
      }

      if (clearSelection)
      {
        ClearSelection();
        selectedNodes.Add(e.Node);
      }

      firstNode = e.Node;
    }
    #endregion
    // remove primary nodes from the secondary selection
    foreach (TreeNode node in selectedNodes)
    {
      if (secondaryNodes.Contains(node))
        secondaryNodes.Remove(node);
    }


    base.OnAfterSelect(e);
    // The whole client area is invalidated because selection colours can change on rows other than
    // e.Node.
    Invalidate(ClientRectangle);
  }

  // occurs when the selection changes because of an Alt+LMB
  protected virtual void OnAfterAltSelect(TreeViewEventArgs e)
  {
    bool keyControl = ModifierKeyHelper.IsPressed(Keys.Control);

    bool keyShift = ModifierKeyHelper.IsPressed(Keys.Shift);

    if (e.Node == null || e.Node is EmptyNode)
    {
      return;
    }

    if (keyControl)
    {
      if (!secondaryNodes.Contains(e.Node))
      {
        secondaryNodes.Add(e.Node);
      }
      else
      {
        // Ctrl+Alt toggles secondary membership, while Alt alone replaces the secondary selection
        // with this node.
        secondaryNodes.Remove(e.Node);
      }
    }
    else
    {
      ClearSecondarySelection();
      secondaryNodes.Add(e.Node);
    }

    // remove secondary nodes from primary selection
    foreach (TreeNode node in secondaryNodes)
    {
      if (selectedNodes.Contains(node))
        selectedNodes.Remove(node);
    }
  }


  #endregion
  #region misc

  protected override void OnDragOver(DragEventArgs drgevent)
  {
    base.OnDragOver(drgevent);
    // Runs on every DragOver, so holding a drag near an edge keeps scrolling one line per event.
    DragScroll(drgevent);
  }

  protected override void OnKeyDown(KeyEventArgs e)
  {
    if (e.KeyCode == Keys.F2)
    {
      // Rename starts only when exactly one node is selected; the loop is just a way to reach that
      // single element.
      if (selectedNodes.Count == 1)
      {
        foreach (TreeNode node in selectedNodes)
        {
          BeginLabelEdit(node);
        }
      }
    }
    base.OnKeyDown(e);
  }

  public virtual void BeginLabelEdit(TreeNode node)
  {
    if (node.IsEditing)
      return;
    // TreeNode.BeginEdit requires the tree's LabelEdit to be on, so it is switched on first; a
    // node already editing is left alone.
    LabelEdit = true;
    node.BeginEdit();
  }

  #region Custom Draw - WM_NOTIFY->NM_CUSTOMDRAW->CDDS_PREPAINT

  private void CustomDraw(ref Message m)
  {
    // Reads the whole NMCUSTOMDRAW from LParam so the draw stage and rectangle can be checked.
    NMCUSTOMDRAW nmcd = (NMCUSTOMDRAW)m.GetLParam(typeof(NMCUSTOMDRAW));

    //Begin paint
    if (nmcd.dwDrawStage == CDDS_PREPAINT)
    {
      //Is this an empty rectangle?
      if (Rectangle.FromLTRB(nmcd.rc.Left, nmcd.rc.Top, nmcd.rc.Right, nmcd.rc.Bottom).IsEmpty)
        return;

    }
    base.WndProc(ref m);
  }

  #endregion

  protected override void WndProc(ref Message m)
  {
    switch (m.Msg)
    {
      case WM_PAINT:
        // suspend painting if necessary
        if (needsRebuilding || (Session.Current.GraphicsSuspended || DisposableReaderWriterLock.IsWriteLockActive))
        {
          UnsafeNativeMethods.PAINTSTRUCT ps = new UnsafeNativeMethods.PAINTSTRUCT();
          IntPtr hDC;
          // A zero WParam means a normal WM_PAINT, so BeginPaint and EndPaint bracket it to
          // validate the update region; otherwise WParam is a device context supplied by the
          // sender and is used as is.
          if (m.WParam == IntPtr.Zero)
            hDC = UnsafeNativeMethods.BeginPaint(m.HWnd, ref ps);
          else
            hDC = m.WParam;
          // The background is filled at most once per suspension: after the fill suspendPaint is
          // set, and later suppressed paints leave the canvas as it is.
          if (!suspendPaint)
          {
            Color backColor;
            // Before the first real paint the canvas is cleared to BackColor; after one it gets an
            // 80-alpha wash of BackColor over the old content.
            if (clearCanvas)
              backColor = BackColor;
            else
              backColor = Color.FromArgb(80, BackColor);
            using (Graphics g = Graphics.FromHdc(hDC))
            {
              using (Brush b = new SolidBrush(backColor))
              {
                g.FillRectangle(b, 0, 0, Width, Height);
              }
            }
            suspendPaint = true;
          }
          if (m.WParam == IntPtr.Zero)
            UnsafeNativeMethods.EndPaint(m.HWnd, ref ps);
          m.Result = IntPtr.Zero;
          return;
        }
        // A paint that goes through marks the canvas as having real content, so later suppressed
        // fills are translucent.
        clearCanvas = false;
        break;
      case WM_NOTIFY + WM_REFLECT:
        #region WM_CUSTOM
        try
        {
          NMHDR nmhdr = (NMHDR)m.GetLParam(typeof(NMHDR));
          // Only custom-draw notifications from this control's own handle are handled; CustomDraw
          // calls base itself, so the return avoids a second base.WndProc.
          if (nmhdr.hwndFrom == Handle && nmhdr.code == MultiSelectTreeView.NM_CUSTOMDRAW)
          {
            CustomDraw(ref m);
            return;
          }
        }
        catch (Exception)
        {
          // WE can come here for all sorts of reasons and we have no way of knowing if this will be correct
          // until we get here
        }
        #endregion
        break;
      case WM_LBUTTONDOWN:
        // Opens the window in which OnAfterSelect tracks Ctrl toggles; it is reset to null after
        // base.WndProc returns.
        leftButtonDownProcessed = false;
        break;

    }
    base.WndProc(ref m);
    if (m.Msg == WM_LBUTTONDOWN)
      leftButtonDownProcessed = null;
  }
  #endregion

  #region Logic

  /// <summary>
  /// Returns true when the nodes are the same or parentNode is an ancestor of childNode. The
  /// empty-bodied loop climbs Parent links until it meets parentNode or passes the root.
  /// </summary>
  protected static bool IsParent(TreeNode parentNode, TreeNode childNode)
  {
    if (parentNode == childNode)
      return true;

    TreeNode node = childNode;
    bool result = false;
    for (; !result && node != null; node = node.Parent, result = (node == parentNode)) { }
    return result;
  }

  #endregion
  #endregion

  public void ClearSelection()
  {
    // Clear is called only when there is something to remove.
    if (selectedNodes != null && selectedNodes.Count > 0)
    {
      selectedNodes.Clear();
    }
  }

  public void ClearSecondarySelection()
  {
    if (secondaryNodes != null && secondaryNodes.Count > 0)
    {
      secondaryNodes.Clear();
    }
  }

  #region Asserts

  /// <summary>
  /// Conditional("DEBUG") means calls to these methods are compiled only into DEBUG builds.
  /// </summary>
  [System.Diagnostics.Conditional("DEBUG")]
  public void AssertNodesPaintedCorrectly()
  {
    try
    {
    }
    catch (Exception)
    {
    }
  }

  [System.Diagnostics.Conditional("DEBUG")]
  void AssertNodesPaintedCorrectly(TreeNodeCollection nodes)
  {
    try
    {
      if (nodes == null)
        return;

      foreach (TreeNode node in nodes)
      {
        if (node != null && node.Nodes != null)
        {
          var x = node.Nodes.Count;
        }
      }
    }
    catch (Exception)
    {
      // ignore exceptions when painting.
    }
  }

  [System.Diagnostics.Conditional("DEBUG")]
  void AssertNodePaintedCorrectly(TreeNode node)
  {
    try
    {
      if (node == null || node.TreeView == null)
        return;

      CustomTreeNode customNode = (CustomTreeNode)node;

      // check node selections
      NodeSelectionState state = GetNodeSelectionState(node);
    }
    catch (Exception)
    {
    }
  }

  #endregion

  #region Colors

  public void OnNodePaintingChanged(TreeNode node)
  {
    // Advances the shared counter and takes the new value. Example: counter at 7 becomes 8 and
    // this tree's stamp becomes 8.
    treeSelectionUpdateState = nextTreeSelectionUpdateState = nextTreeSelectionUpdateState + 1;
  }

  internal void SetSelectionState(TreeNode node, NodeSelectionState state)
  {
    // The node must be a CustomTreeNode. The stamp changes only on a real state change, so setting
    // the same state again does not signal a repaint.
    if (node == null)
      return;

    CustomTreeNode customNode = (CustomTreeNode)node;
    if (customNode.selectionState != state)
    {
      customNode.selectionState = state;
      OnNodePaintingChanged(node);
    }
  }

  public NodeSelectionState GetNodeSelectionState(TreeNode node)
  {
    if (node == null)
      return NodeSelectionState.None;

    NodeSelectionState state = NodeSelectionState.None;

    // Flags combine: a node in both lists reports Primary | Secondary.
    if (selectedNodes.Contains(node))
      state |= NodeSelectionState.Primary;

    if (secondaryNodes.Contains(node))
      state |= NodeSelectionState.Secondary;

    return state;
  }

  public void GetNodeColors(TreeNode node, bool checkPreselectedNode, out Color foreColor, out Color backColor)
  {
    // Reads the state from list membership; DrawNodeInternal instead passes the node's stored
    // selectionState to the other overload.
    NodeSelectionState state = GetNodeSelectionState(node);
    GetNodeColors(node, state, checkPreselectedNode, out foreColor, out backColor);
  }

  // similar logic to below but checks specific nodes rather than just marked nodes
  // so layer stuff doesn't muck it up.
  public void GetNodeColors(TreeNode node, NodeSelectionState state, bool checkPreselectedNode, out Color foreColor, out Color backColor)
  {
    // Checked in order: both flags, then primary, then secondary, then none. The preselected node
    // gets the highlight variant only when checkPreselectedNode is true.
    if ((state & (NodeSelectionState.Primary | NodeSelectionState.Secondary)) == (NodeSelectionState.Primary | NodeSelectionState.Secondary))
    {
      // Color.Empty means no override; DrawNodeInternal swaps it for the control's ForeColor or
      // BackColor.
      foreColor = Color.Empty;
      if (checkPreselectedNode && node == preselectedNode)
        backColor = PrimarySecondarySelectHighLightBackColor;
      else
        backColor = PrimarySecondarySelectBackColor;
    }
    else if ((state & NodeSelectionState.Primary) != 0)
    {
      foreColor = Color.Empty;
      if (checkPreselectedNode
          && node == preselectedNode)
      {
        backColor = PrimarySelectHighLightBackColor;
      }
      else
      {
        backColor = PrimarySelectBackColor;
      }
      // In minimal mode primary and secondary rows get dark text; rows in both selections keep the
      // empty fore colour.
      if (MinimalHelper.Instance.IsMinimalSr)
      {
        foreColor = MinimalModeTreeTextDarkColor;
      }
    }
    else if ((state & NodeSelectionState.Secondary) != 0)
    {
      foreColor = Color.Empty;
      if (checkPreselectedNode && node == preselectedNode)
      {
        backColor = SecondarySelectHighLightBackColor;
      }
      else
      {
        backColor = SecondarySelectBackColor;
      }
      if (MinimalHelper.Instance.IsMinimalSr)
      {
        foreColor = MinimalModeTreeTextDarkColor;
      }
    }
    else
    {
      ITreeNode treeNode = node as ITreeNode;
      if (treeNode != null)
      {
        // An unselected ITreeNode supplies its own text colour; other nodes get Color.Empty.
        foreColor = treeNode.IntrinsicForeColor;
        if (checkPreselectedNode
            && node == preselectedNode)
        {
          backColor = PrimaryHighLightBackColor;
        }
        else
        {
          backColor = Color.Empty;
        }
      }
      else
      {
        foreColor = Color.Empty;
        if (checkPreselectedNode
          && node == preselectedNode)
        {
          backColor = PrimaryHighLightBackColor;
        }
        else
        {
          backColor = Color.Empty;
        }
      }
    }
  }

  #endregion

  #region Scrolling
  private void DragScroll(DragEventArgs e)
  {
    // scroll if near top or bottom
    Point pos = PointToClient(System.Windows.Forms.Cursor.Position);
    // Example: with Height 300 a cursor at Y 290 gives 305 > 300 and scrolls down one line; Y 10
    // scrolls up; anything between does nothing.
    if ((pos.Y + 15) > Height)
    {
      UnsafeNativeMethods.SendMessage(this.Handle, 0x115, (IntPtr)SB_LINEDOWN, IntPtr.Zero);
    }
    else if (pos.Y < 15)
    {
      UnsafeNativeMethods.SendMessage(this.Handle, 0x115, (IntPtr)SB_LINEUP, IntPtr.Zero);
    }
  }
  #endregion

  #region Properties

  public bool IsMouseOver
  {
    get { return isMouseOver; }
  }

  // to get hot-tracking without treeview's select-on-hover-mouse behaviour
  protected override void OnMouseEnter(EventArgs e)
  {
    isMouseOver = true;
    base.OnMouseEnter(e);
    this.Refresh();
  }
  protected override void OnMouseLeave(EventArgs e)
  {
    isMouseOver = false;
    base.OnMouseLeave(e);
    this.Refresh();
  }

  /// <summary>
  /// Horizontal scroll offset from how far the root node has moved since UpdateNodes recorded
  /// rootLeft. Example: recorded 19, now -21, gives -40; with no root it is 0.
  /// </summary>
  private int ScrollPosition
  {
    get
    {
      if (rootNode == null)
        return 0;
      return rootNode.Bounds.Left - rootLeft;
    }
  }

  #endregion

  static IComponent GetComponentOfObject(IEvaluation eval)
  {
    IEvaluation leafEval;
    IPart owner;
    // Returns null when the evaluation cannot be placed in the root part's master space.
    if (!Part.TryGetObjectInRootPartMasterSpace(eval, out owner, out leafEval))
      return null;
    IComponent component = Occurrence.GetImmediateInstanceOrSelf<IComponent>(leafEval);
    // Falls back to the original evaluation only when the resolved leaf is not an occurrence but
    // the original is.
    if (component == null && !(leafEval is IOccurrence) && eval is IOccurrence)
    {
      component = Occurrence.GetImmediateInstanceOrSelf<IComponent>(eval);
    }
    return component;
  }

  /// <summary>
  /// Repeats DrawNodeInternal's x layout so the returned rectangle covers the drawn text;
  /// non-CustomTreeNode nodes, and nodes with no text, get their native Bounds.
  /// </summary>
  internal Rectangle GetNodeTextBounds(TreeNode node)
  {
    Rectangle bounds = node.Bounds;
    CustomTreeNode customNode = node as CustomTreeNode;
    if (customNode != null)
    {
      // Example: Margin.Left 3, no scroll, level 2, Indent 19 gives 3 + 0 + 38 + 3 = 44, then 17
      // more for the expander gives 61.
      int x = Margin.Left + ScrollPosition + node.Level * Indent + 3;
      int h = bounds.Height;
      if (ShowPlusMinus)
      {
        int offset = 17;
        if (ApplicationHelper.Instance.DpiScale > 1)
          offset = (int)(ApplicationHelper.Instance.DpiScale * offset);
        x += offset;
      }
      if (CheckBoxes && customNode.CheckBoxes)
        x += StructureViewImages.CheckBoxSize.Width + StructureViewImages.Spacing + 2;
      x += treeNodeImage.Width + StructureViewImages.Spacing;
      using (Graphics g = Graphics.FromHwnd(Handle))
      {
        string text = GetNodeText(customNode);
        if (!string.IsNullOrEmpty(text))
        {
          Font font = (node.NodeFont) ?? this.Font;
          // Bold text gets 4 extra pixels and regular text loses one, matching the rectangle
          // DrawNodeInternal fills.
          int pad = font.Bold ? 4 : -1;
          SizeF textSize = g.MeasureString(text, font);
          int w = (int)(textSize.Width + 0.5F);
          bounds = new Rectangle(x, bounds.Y, w + pad, bounds.Height);
        }
      }
    }
    return bounds;
  }

  private static string GetNodeText(CustomTreeNode node)
  {
    // DisplayText takes precedence over Text; decorations are added only to non-empty text on a
    // live IPart tag.
    string text = node.DisplayText ?? node.Text;
    if (!string.IsNullOrEmpty(text))
    {
      IPart part = node.Tag as IPart;
      if (part != null && !part.IsDeleted)
      {
        if (PartHelper.IsMirror(part))
        {
          // A mirrored part shows its text followed by the mirror suffix in parentheses.
          text = string.Format("{0} ({1})", text, Resources.MirrorComponentSuffix);
        }
        IPart master = Occurrence.GetMaster<IPart>(part);
        if (master != null)
        {
          IDocument doc = master.Context.Document;
          // A root part is marked with "*" when its document is modified. A non-root part is
          // marked only when its document is modified and its component's master context differs
          // from the master part's context.
          if (Part.IsRootPart(master))
          {
            if (doc != null && doc.IsModified)
            {
              text = text + "*";
            }
          }
          else
          {
            IComponent component = GetComponentOfObject(part);
            if (component != null)
            {
              var contextTuple = new Tuple<IEvalContext, IPart>(Occurrence.GetMaster<IComponent>(component).Context, master);
              bool isForeignMaster = (contextTuple.Item1 != contextTuple.Item2.Context);
              if (doc != null && doc.IsModified && isForeignMaster)
              {
                text = text + "*";
              }
            }
          }
        }
      }
    }
    return text;
  }

  private void DrawNodeInternal(object sender, DrawTreeNodeEventArgs e)
  {
    // DrawDefault false means this handler draws the whole row; zero-sized bounds draw nothing.
    e.DrawDefault = false;
    Rectangle itemRect = e.Bounds;
    if (itemRect.Width == 0 || itemRect.Height == 0)
      return;
    Graphics g = e.Graphics;

    TreeNode node = e.Node;

    // Same x layout as GetNodeTextBounds: margin, scroll offset, indent per level and 3 pixels,
    // then expander, check box and icon cells in turn.
    int x = Margin.Left + ScrollPosition + node.Level * Indent + 3;
    int y = Margin.Top + itemRect.Top;
    int w = itemRect.Width;
    int h = itemRect.Height;

    int imageSize = h;
    // Centres the icon vertically in the row.
    int iy = (h - treeNodeImage.Height) / 2;

    Point pos = PointToClient(System.Windows.Forms.Cursor.Position);
    // Hit-testing the current cursor position decides which expander glows and which check box
    // gets the hover border.
    TreeViewHitTestInfo info = HitTest(pos);

    if (ShowPlusMinus)
    {
      // The expander is drawn only for nodes with children, but its offset is added for every node
      // so text lines up across levels.
      if (node.Nodes.Count > 0)
      {
        Image plusMinusImage;
        int plusMinusX = x;
        int plusMinusY = (y + 1);
        if (node.IsExpanded)
        {
          plusMinusImage = MinimalHelper.Instance.IsMinimalSr ? Resources.x_Minus : Resources.Minus;
          if ((info.Location == TreeViewHitTestLocations.PlusMinus) && e.Node == info.Node)
          {
            plusMinusImage = MinimalHelper.Instance.IsMinimalSr ? Resources.x_MinusGlow : Resources.MinusGlow;
          }



        }
        else
        {
          plusMinusImage = MinimalHelper.Instance.IsMinimalSr ? Resources.x_Plus : Resources.Plus;

          if ((info.Location == TreeViewHitTestLocations.PlusMinus) && e.Node == info.Node)
          {
            plusMinusImage = MinimalHelper.Instance.IsMinimalSr ? Resources.x_PlusGlow : Resources.PlusGlow;
          }

        }
        // At DpiScale above 1 the expander image is drawn scaled and centred vertically in the
        // row.
        float plusMinusWidth = ApplicationHelper.Instance.DpiScale > 1 ? plusMinusImage.Width * ApplicationHelper.Instance.DpiScale : plusMinusImage.Width;
        float plusMinusHeight = ApplicationHelper.Instance.DpiScale > 1 ? plusMinusImage.Height * ApplicationHelper.Instance.DpiScale : plusMinusImage.Height;
        g.DrawImage(plusMinusImage, plusMinusX, plusMinusY + (h - plusMinusHeight) / 2, plusMinusWidth, plusMinusHeight);
      }
      int offset = 17;
      if (ApplicationHelper.Instance.DpiScale > 1)
      {
        offset = (int)(ApplicationHelper.Instance.DpiScale * offset);
      }
      x += offset;
    }

    var snode = node as CustomTreeNode;
    if (snode != null)
    {
      if (CheckBoxes && snode.CheckBoxes)
      {
        int stateIndex = -1;
        var evalNodeBase = snode as EvaluationNodeBase;
        // Unknown state shows ForcedOn, except that mating-condition and pattern nodes show
        // Checked.
        if (snode.State == CustomTreeNode.CheckState.Unknown)
        {
          var matingConditionNode = node as EvaluationNode<IMatingCondition>;
          var patternNode = node as EvaluationNode<IPattern>;
          var evaluationPatternNode = node as EvaluationNode<IEvaluationPattern>;
          if (matingConditionNode == null && patternNode == null && evaluationPatternNode == null)
          {
            stateIndex = StructureViewImages.ForcedOn;
          }
          else
          {
            stateIndex = StructureViewImages.Checked;
          }
        }
        else if (snode.State == CustomTreeNode.CheckState.YesByLayer)
        {
          // draw colour if layer visibility is overriding item visibility.
          if (!snode.ExplicitVisibility)
          {
            // light grey
            stateIndex = StructureViewImages.CheckedReadOnly;
          }
          else if (evalNodeBase != null && evalNodeBase.SuppressState == EvaluationNodeBase.EvalSuppressState.Mixed)
          {
            stateIndex = StructureViewImages.Mixed;
          }
          else
          {
            stateIndex = StructureViewImages.Checked;
          }
        }
        else if (snode.State == CustomTreeNode.CheckState.No || snode.State == CustomTreeNode.CheckState.NoAndNoByLayer)
        {
          // States not matched here leave stateIndex at -1, so no box is drawn but its space is
          // still reserved below.
          stateIndex = StructureViewImages.Unchecked;
        }
        else if (snode.State == CustomTreeNode.CheckState.Mixed ||
          snode.State == CustomTreeNode.CheckState.MixedByLayer ||
          snode.State == CustomTreeNode.CheckState.NoByLayer) // dark grey
        {
          // draw colour if layer visibility is overriding item visibility.
          if (!snode.ExplicitVisibility)
          {
            // light grey
            stateIndex = StructureViewImages.CheckedReadOnly;
          }
          else
          {
            stateIndex = StructureViewImages.Mixed;
          }


        }

        if (stateIndex >= 0)
        {
          Image checkBoxStateImage = StructureViewImages.Images[stateIndex];
          Pen penResult = null;
          if ((info.Location & TreeViewHitTestLocations.StateImage) == TreeViewHitTestLocations.StateImage && e.Node == info.Node)
          {
            // Orange marks a hovered check box on explicit-visibility nodes; non-explicit nodes
            // are always light grey.
            penResult = (snode.ExplicitVisibility) ? Pens.Orange : Pens.LightGray;
          }
          else
          {
            penResult = (snode.ExplicitVisibility) ? Pens.DarkGray : Pens.LightGray;
          }
          g.DrawImage(checkBoxStateImage, x + 2, y + (h - checkBoxStateImage.Height) / 2, checkBoxStateImage.Width, checkBoxStateImage.Height);
          g.DrawRectangle(penResult, x + 2, y + (h - checkBoxStateImage.Height) / 2, checkBoxStateImage.Width, checkBoxStateImage.Height);
        }
        x += StructureViewImages.CheckBoxSize.Width + StructureViewImages.Spacing + 2;
      }

      var evaluation = snode.Tag as IEvaluation;


      bool dimIcon;
      // A missing or deleted evaluation dims the icon and keeps the image index it already had; a
      // live one refreshes image and overlay from GetImage.
      if (evaluation == null || evaluation.IsDeleted)
        dimIcon = true;
      else
      {
        dimIcon = false;
        int overlay;
        snode.Image = snode.GetImage(out overlay);
        snode.OverlayImage = overlay;
      }

      if (snode.Image >= 0)
      {
        Image image = snode.ImageList[snode.Image];
        Image nodeImage = treeNodeImage;
        // In HDPI mode we need to scale the image here.
        using (Graphics g2 = Graphics.FromImage(treeNodeImage))
        {
          g2.Clear(Color.Transparent);

          if (ApplicationHelper.Instance.DpiScale > 1)
          {
            // At high DPI both images are stretched with bicubic filtering to the buffer size,
            // which was scaled in the constructor.
            Rectangle scaledImageSize = new Rectangle(0, 0, treeNodeImage.Width, treeNodeImage.Height);
            g2.InterpolationMode = InterpolationMode.HighQualityBicubic;
            g2.DrawImage(image, scaledImageSize, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel);
            if (snode.OverlayImage >= 0)
            {
              Image overlayImage = snode.OverlayImageList[snode.OverlayImage];
              g2.DrawImage(overlayImage, scaledImageSize, 0, 0, overlayImage.Width, overlayImage.Height, GraphicsUnit.Pixel);
            }

          }
          else
          {
            g2.DrawImage(image, 0, 0);

            if (snode.OverlayImage >= 0)
            {
              Image overlayImage = snode.OverlayImageList[snode.OverlayImage];
              g2.DrawImage(overlayImage, 0, 0, overlayImage.Width, overlayImage.Height);
            }

          }
        }

        if (dimIcon)
        {
          using (Graphics g2 = Graphics.FromImage(treeNodeImage2))
          {
            g2.Clear(Color.Transparent);
            Rectangle scaledImageSize = new Rectangle(0, 0, treeNodeImage.Width, treeNodeImage.Height);
            // The composited icon is redrawn through dimImage, so the dimmed copy has 20% alpha.
            g2.DrawImage(treeNodeImage, scaledImageSize, 0, 0, treeNodeImage2.Width, treeNodeImage2.Height, GraphicsUnit.Pixel, dimImage);
          }
          nodeImage = treeNodeImage2;
        }

        g.DrawImage(nodeImage, x, y + iy);
      }
      // The icon cell is reserved even when there is no image, keeping text aligned.
      x += treeNodeImage.Width + StructureViewImages.Spacing;

      // Text is not drawn while the label is being edited.
      if (!node.IsEditing)
      {
        string text = GetNodeText(snode);
        if (!string.IsNullOrEmpty(text))
        {
          Font font = (node.NodeFont) ?? this.Font;
          int pad = font.Bold ? 4 : -1;

          Color foreColor;
          Color backColor;
          // Uses the node's stored selectionState set by SetSelectionState, not list membership,
          // together with the preselected-node check.
          GetNodeColors(node, snode.selectionState, true, out foreColor, out backColor);

          if (MinimalHelper.Instance.IsMinimalSr)
          {
            var partNode = node as PartNode;
            if (partNode != null && partNode.IsBold)
            {
              foreColor = MinimalColors.ActiveTreeNodeText;
            }
          }

          // Layer-hidden states force grey text over any selection colour; otherwise an empty fore
          // colour becomes the control's ForeColor.
          if (snode.State == CustomTreeNode.CheckState.NoByLayer || snode.State == CustomTreeNode.CheckState.NoAndNoByLayer)
            foreColor = Color.Gray;
          else
          {
            if (foreColor.IsEmpty)
              foreColor = this.ForeColor;
          }
          if (dimIcon)
            foreColor = Color.FromArgb(80, foreColor);
          bool highlight = false;

          // Hover highlight needs HotTracking on, the mouse inside the control and hitNode equal
          // to this node.
          if (HotTracking && hitNode == node && IsMouseOver)
          {
            highlight = true;
          }

          if (backColor.IsEmpty)
          {
            if (highlight)
            {
              // An unselected hovered row previews the selection that a click would make:
              // secondary colour while Alt is held, primary otherwise.
              if (ModifierKeyHelper.IsPressed(Keys.Alt))
                backColor = SecondaryHighLightBackColor;
              else
                backColor = PrimaryHighLightBackColor;
              if (MinimalHelper.Instance.IsMinimalSr)
              {
                foreColor = MinimalModeTreeTextDarkColor;
              }
            }
            else
              backColor = BackColor;
          }
          else
          {
            if (highlight)
            {
              // A hovered selected row moves to the matching stronger colour; any other
              // background, such as the combined primary and secondary colour, becomes
              // PrimaryHighLightBackColor.
              if (backColor == PrimarySelectBackColor)
                backColor = PrimarySelectHighLightBackColor;
              else if (backColor == SecondarySelectBackColor)
                backColor = SecondarySelectHighLightBackColor;
              else
                backColor = PrimaryHighLightBackColor;
              if (MinimalHelper.Instance.IsMinimalSr)
              {
                foreColor = MinimalModeTreeTextDarkColor;
              }
            }
          }

          SizeF textSize = g.MeasureString(text, font);
          int width = (int)(textSize.Width + 0.5F);
          // The filled rectangle is as wide as the measured text plus pad, so the background
          // covers only the label and not the whole row.
          Rectangle bounds = new Rectangle(x, node.Bounds.Y, width + pad, node.Bounds.Height);
          using (Brush backBrush = new SolidBrush(backColor))
          {
            using (Brush fontBrush = new SolidBrush(foreColor))
            {
              g.FillRectangle(backBrush, bounds);
              g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
              // Text sits 2 pixels below the node's top edge inside the filled background.
              g.DrawString(text, font, fontBrush, x, node.Bounds.Y + 2);
            }
          }
        }
      }
    }
  }
}
#endregion

#endregion
}
