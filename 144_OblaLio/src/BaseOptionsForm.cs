using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.UICommands;

namespace OblaLio
{
  /// <summary>
  /// An options dialog: the categories on the left, each named by its UI command's text and image (an
  /// expandable category heads the sub-categories added to it), and the page of the selected category on the
  /// right, with OK and Cancel. OK validates every page that was shown, then saves them; Cancel lets each shown
  /// page undo its changes.
  /// </summary>
  internal class BaseOptionsForm : Form
  {
    private readonly TreeView categoryTree;
    private readonly System.Windows.Forms.Panel pagePanel;
    private readonly Dictionary<TreeNode, BaseOptionsPanelControl> pages = new Dictionary<TreeNode, BaseOptionsPanelControl>();
    private readonly Dictionary<UICommand, TreeNode> nodes = new Dictionary<UICommand, TreeNode>();
    private readonly List<BaseOptionsPanelControl> shownPages = new List<BaseOptionsPanelControl>();

    public BaseOptionsForm()
    {
      categoryTree = new TreeView { Dock = DockStyle.Left, Width = 220, HideSelection = false, ShowLines = false, FullRowSelect = true };
      categoryTree.BeforeSelect += CategoryTree_BeforeSelect;
      categoryTree.AfterSelect += CategoryTree_AfterSelect;
      pagePanel = new System.Windows.Forms.Panel { Dock = DockStyle.Fill, AutoScroll = true };

      Button okButton = new Button { Text = "OK", Anchor = AnchorStyles.Right | AnchorStyles.Bottom };
      okButton.Click += OkButton_Click;
      Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Right | AnchorStyles.Bottom };
      cancelButton.Click += CancelButton_Click;
      System.Windows.Forms.Panel buttonPanel = new System.Windows.Forms.Panel { Dock = DockStyle.Bottom, Height = okButton.Height + 16 };
      cancelButton.Location = new Point(buttonPanel.Width - cancelButton.Width - 8, 8);
      okButton.Location = new Point(cancelButton.Left - okButton.Width - 8, 8);
      buttonPanel.Controls.Add(okButton);
      buttonPanel.Controls.Add(cancelButton);

      Controls.Add(pagePanel);
      Controls.Add(categoryTree);
      Controls.Add(buttonPanel);
      AcceptButton = okButton;
      CancelButton = cancelButton;
      FormBorderStyle = FormBorderStyle.Sizable;
      ShowInTaskbar = false;
      StartPosition = FormStartPosition.CenterParent;
    }

    /// <summary>
    /// The command name of the category shown; the form opens at it.
    /// </summary>
    public virtual string ActiveCategoryName { get; set; }

    /// <summary>
    /// Adds a category that heads the sub-categories added to it; it is shown expanded or not.
    /// </summary>
    protected ExpandableCategoryInfo AddExpandableCategory(string commandName, bool expanded)
    {
      TreeNode node = AddNode(commandName);
      return new ExpandableCategoryInfo(this, node, expanded);
    }

    /// <summary>
    /// Adds the page of a category; the command returned names it (see <see cref="ExpandableCategoryInfo.AddChildCommand"/>).
    /// </summary>
    protected UICommand AddSubCategory(string commandName, BaseOptionsPanelControl control)
    {
      TreeNode node = AddNode(commandName);
      UICommand command = (UICommand)node.Tag;
      control.CategoryText = command.Text;
      control.CategoryImage = command.Image;
      control.Dock = DockStyle.Fill;
      pages[node] = control;
      return command;
    }

    /// <summary>
    /// Shows the category of that command name, when the form has it.
    /// </summary>
    public void InitializeCategory(string categoryName)
    {
      foreach (KeyValuePair<UICommand, TreeNode> entry in nodes)
      {
        if (entry.Key.CommandName == categoryName)
        {
          categoryTree.SelectedNode = entry.Value;
          return;
        }
      }
    }

    /// <summary>
    /// The list of categories as drawn.
    /// </summary>
    public Bitmap GetLeftPanelScreenshot()
    {
      return DrawControl(categoryTree);
    }

    /// <summary>
    /// The page shown as drawn.
    /// </summary>
    public Bitmap GetRightPanelScreenshot()
    {
      return DrawControl(pagePanel);
    }

    /// <summary>
    /// Stops the bindings of the controls (and of the controls in them) from writing to their sources on their
    /// own, so that a page writes them when it checks them.
    /// </summary>
    public static void DisableBindingUpdateModes(Control.ControlCollection controls)
    {
      foreach (Control control in controls)
      {
        foreach (Binding binding in control.DataBindings)
          binding.DataSourceUpdateMode = DataSourceUpdateMode.Never;
        DisableBindingUpdateModes(control.Controls);
      }
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      if (categoryTree.SelectedNode == null)
        InitializeCategory(ActiveCategoryName);
      if (categoryTree.SelectedNode == null && categoryTree.Nodes.Count > 0)
        categoryTree.SelectedNode = categoryTree.Nodes[0];
    }

    private TreeNode AddNode(string commandName)
    {
      UICommand command = UICommandManager.Instance.GetUICommand(commandName);
      TreeNode node = new TreeNode(command.Text) { Tag = command };
      categoryTree.Nodes.Add(node);
      nodes[command] = node;
      return node;
    }

    private BaseOptionsPanelControl ActivePage
    {
      get
      {
        BaseOptionsPanelControl page;
        return categoryTree.SelectedNode != null && pages.TryGetValue(categoryTree.SelectedNode, out page) ? page : null;
      }
    }

    private void CategoryTree_BeforeSelect(object sender, TreeViewCancelEventArgs e)
    {
      // A page that is not valid keeps the focus.
      BaseOptionsPanelControl page = ActivePage;
      if (page != null && !page.ActivePanelChanging(false))
        e.Cancel = true;
    }

    private void CategoryTree_AfterSelect(object sender, TreeViewEventArgs e)
    {
      // A category that only heads others shows its first sub-category.
      TreeNode node = e.Node;
      if (!pages.ContainsKey(node) && node.Nodes.Count > 0)
      {
        node.Expand();
        categoryTree.SelectedNode = node.Nodes[0];
        return;
      }
      BaseOptionsPanelControl page;
      if (!pages.TryGetValue(node, out page) || !page.ActivePanelChanging(true))
        return;
      pagePanel.Controls.Clear();
      pagePanel.Controls.Add(page);
      if (!shownPages.Contains(page))
        shownPages.Add(page);
      ActiveCategoryName = ((UICommand)node.Tag).CommandName;
    }

    private void OkButton_Click(object sender, EventArgs e)
    {
      foreach (KeyValuePair<TreeNode, BaseOptionsPanelControl> entry in pages)
      {
        if (shownPages.Contains(entry.Value) && !entry.Value.ValidateChanges())
        {
          categoryTree.SelectedNode = entry.Key;
          return;
        }
      }
      foreach (BaseOptionsPanelControl page in shownPages)
      {
        if (!page.SaveChanges())
          return;
      }
      DialogResult = DialogResult.OK;
    }

    /// <summary>
    /// The page of the given type added to this form, or null when the form has none.
    /// </summary>
    public T GetPanel<T>() where T : BaseOptionsPanelControl
    {
      foreach (BaseOptionsPanelControl page in pages.Values)
      {
        if (page is T found)
          return found;
      }
      return null;
    }

    /// <summary>
    /// Writes the edits of the pages shown so far into the settings, as OK does, without closing.
    /// </summary>
    public void UpdateSettings()
    {
      foreach (BaseOptionsPanelControl page in shownPages)
        page.SaveChanges();
    }

    private void CancelButton_Click(object sender, EventArgs e)
    {
      foreach (BaseOptionsPanelControl page in shownPages)
        page.OnCancel();
    }

    private static Bitmap DrawControl(Control control)
    {
      Bitmap bitmap = new Bitmap(Math.Max(1, control.Width), Math.Max(1, control.Height));
      control.DrawToBitmap(bitmap, new Rectangle(Point.Empty, bitmap.Size));
      return bitmap;
    }

    /// <summary>
    /// A category that heads sub-categories: the commands of the pages added under it.
    /// </summary>
    public class ExpandableCategoryInfo
    {
      private readonly BaseOptionsForm form;
      private readonly TreeNode node;
      private readonly bool expanded;

      internal ExpandableCategoryInfo(BaseOptionsForm form, TreeNode node, bool expanded)
      {
        this.form = form;
        this.node = node;
        this.expanded = expanded;
      }

      /// <summary>
      /// Puts the category of the command under this one.
      /// </summary>
      public void AddChildCommand(UICommand command)
      {
        TreeNode child;
        if (!form.nodes.TryGetValue(command, out child))
          return;
        child.Remove();
        node.Nodes.Add(child);
        if (expanded)
          node.Expand();
      }
    }
  }
}
