/*
 * Collects, per body, a list of check messages and shows them in a modeless window: bodies on the
 * left, the selected body's messages on the right. ShowModeless creates one shared instance on
 * first use and reuses it, storing or replacing each body's list in bodyToErrors and rebuilding
 * the body list. Selecting messages parses "#id#" tokens, resolves each id as a solid body, face
 * or edge, and puts the matching objects into the active design context's selection. Deleted
 * bodies are dropped from the dictionary wherever they are met, the window hides when none remain,
 * and closing clears the shared instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using OblaLio.Geometry;
using OblaLio.Tools;
using OblaLio.Modeler;
using OblaLio.Journal;
using OblaLio.UserInterface;
using OblaLio.Drawing;

namespace OblaLio
{
    public class DebugBodyCheckForm : UIBaseForm
    {
        /// <summary>
        /// The shared instance used by ShowModeless and UpdateForm; set back to null on close so
        /// that the next ShowModeless call builds a new window.
        /// </summary>
        static DebugBodyCheckForm form;
        /// <summary>
        /// Each body maps to the messages shown for it; a list holding only "No Errors" is shown
        /// with a count of 0.
        /// </summary>
        IDictionary<INominalBody, IList<string>> bodyToErrors = new Dictionary<INominalBody, IList<string>>();

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListView errorList;
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.ColumnHeader errorsColumnHeader;
        private System.Windows.Forms.Button copyButton;
        private System.Windows.Forms.ListView bodyList;
        private System.Windows.Forms.ColumnHeader bodyColumnHeader;
        private System.Windows.Forms.ColumnHeader countColumnHeader;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

        public DebugBodyCheckForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Replaces any earlier messages for the same body. When this body is the only entry left,
        /// its row is selected, which raises ItemSelectionChanged and fills the message list at
        /// once.
        /// </summary>
        private void Add(INominalBody nomBody, IList<string> errorStrings)
        {
            bodyToErrors[nomBody] = errorStrings;
            UpdateForm();
            if (bodyToErrors.Count == 1)
            {
                bodyList.Items[0].Selected = true;
            }
        }

        /// <summary>
        /// Rebuilds the body list from scratch and empties the message list, which is refilled only
        /// when a body is selected again.
        /// </summary>
        private void UpdateForm()
        {
            bodyList.Items.Clear();
            errorList.Items.Clear();
                        
            // for each body to error string
            foreach (KeyValuePair<INominalBody, IList<string>> bodyErrors in new Dictionary<INominalBody, IList<string>>(this.bodyToErrors))
            {
                // The loop walks a copy of the dictionary, so removing deleted bodies here does
                // not disturb the enumeration.
                INominalBody nomBody = bodyErrors.Key;
                if (nomBody.IsDeleted)
                {
                    this.bodyToErrors.Remove(nomBody);
                    continue;
                }
                IList<string> errorStrings = bodyErrors.Value;

                // create list items and add them to the lists

                ListViewItem bodyItem = null;
                // For example, ["No Errors"] shows a count of 0, while ["a", "b"] shows 2; the
                // count is padded with three spaces on each side.
                if (errorStrings.Count == 1 && errorStrings[0].Equals("No Errors"))
                {
                    bodyItem = new ListViewItem(new string[] { nomBody.Form.Body.ToString(), "   " + 0 + "   " });
                }
                else
                {
                    bodyItem = new ListViewItem(new string[] { nomBody.Form.Body.ToString(), "   " + errorStrings.Count + "   " });
                }
                // The tag carries the body so that the selection and delete handlers can map a row
                // back to its dictionary key.
                bodyItem.Tag = nomBody;
                bodyList.Items.Add(bodyItem);
            }

            // hide the form automatically if the last body is deleted
            if (bodyToErrors.Count == 0)
            {
                // Only hides the shared window without closing it, so the static reference stays
                // set and a later ShowModeless shows it again.
                form.Visible = false;
            }

            bodyList.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
        }

        /// <summary>
        /// Returns the first selected row's body, or null when nothing is selected; bodyList
        /// disallows multi-select, so there is at most one.
        /// </summary>
        private INominalBody SelectedBodyByBodyList()
        {
            foreach (ListViewItem item in bodyList.SelectedItems)
            {
                return item.Tag as INominalBody;
            }
            return null;
        }

        /// <summary>
        /// Every row in errorList carries the same body tag, because the list only ever holds one
        /// body's messages, so the first selected row is enough.
        /// </summary>
        private INominalBody SelectedBodyByErrorList()
        {
            foreach (ListViewItem item in errorList.SelectedItems)
            {
                return item.Tag as INominalBody;
            }
            return null;
        }
        
        /// <summary>
        /// Runs on both Click and ItemSelectionChanged, so it can run twice for one selection;
        /// clearing the list first keeps the result the same.
        /// </summary>
        private void BodySelected()
        {
            INominalBody body = SelectedBodyByBodyList();
            if (body == null)     // no selected body
            {
                return;
            }
            if (!bodyToErrors.ContainsKey(body)) // the list does not contain the body
            {
                return;
            }
            // The deleted body's row stays in bodyList until the next UpdateForm.
            if (body.IsDeleted)
            {
                bodyToErrors.Remove(body);
                return;
            }

            IList<string> error = bodyToErrors[body];
            errorList.Items.Clear();
            
            // create list views and add them to the error list view
            foreach (string errorString in error)
            {
                ListViewItem errorItem = new ListViewItem(new string[] { errorString });
                errorItem.Tag = body;
                errorList.Items.Add(errorItem);
            }

            // resize
            errorList.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
        }
                
        private void bodyList_Click(object sender, EventArgs e)
        {
            BodySelected();
        }

        /// <summary>
        /// Runs whenever the message selection changes and sets the design selection from the
        /// selected message texts.
        /// </summary>
        private void errorList_SelectedIndexChanged(object sender, EventArgs e)
        {
            INominalBody body = SelectedBodyByErrorList();
            if (body == null)
            {
                return;
            }
            if (body.IsDeleted)
            {
                bodyToErrors.Remove(body);
                return;
            }

            IDesignContext context = InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>();

            if (context == null)
            {
                return;
            }

            ICollection<IEvaluation> selection;
            // Holding Shift or Control extends the current selection; otherwise the result
            // replaces it.
            if (ModifierKeyHelper.IsPressed(Keys.Shift) || ModifierKeyHelper.IsPressed(Keys.Control))
            {
                selection = new OblaLio.Collections.Set<IEvaluation>(context.Selection);
            }
            else
            {
                selection = new OblaLio.Collections.Set<IEvaluation>();
            }

            // find the objects in the current part that are associated with the debug information

            bool found = false;

            foreach (ListViewItem item in errorList.SelectedItems)
            {
                string text = item.Text;

                // First look for the "#" symbol, which denotes a selection

                while (text.Contains("#"))
                {
                    // Trace for "face #12# bad": the text becomes "12# bad", hashIndex is 2, id is
                    // 12, and the remaining " bad" ends the loop. Each '#' must be followed by an
                    // integer and a closing '#'.
                    text = text.Substring(text.IndexOf("#") + 1);
                    int hashIndex = text.IndexOf("#");

                    int id = int.Parse(text.Substring(0, hashIndex));

                    // Ids are looked up with the modeler of the master body's definition. Found
                    // objects are then mapped to this occurrence with GetEquivalentOccurrence
                    // before they are added.
                    ModelerImplementation modeler = Occurrence.GetMaster(body).Definition.RawFormTemplate.Body.Key.Modeler;
                    ICollection<IEvaluation> objs = FindObject(body, id, modeler);
                    if (objs != null)
                    {
                        foreach (IEvaluation obj in objs)
                        {
                            if (!selection.Contains(obj))
                            {
                                found = true;
                                selection.Add(Occurrence.GetEquivalentOccurrence<IEvaluation>(body, obj));
                            }
                        }
                    }

                    text = text.Substring(hashIndex + 1);
                }

                // Then look for the "xyz", which denotes a point
                text = item.Text;
                if (text.Contains("xyz"))
                {
                    int index1 = text.IndexOf("xyz");
                    string pointText = text.Substring(index1);
                    int index2 = pointText.IndexOf("(");
                    int index3 = pointText.IndexOf(")");
                    // For "xyz(1.5,2,3)" this yields "1.5", "2" and "3". Double.Parse uses the
                    // invariant culture.
                    string[] parse = pointText.Substring(index2 + 1, (index3 - index2 - 1)).Split(',');
                    Point3D position = new Point3D(Double.Parse(parse[0], CultureInfo.InvariantCulture), Double.Parse(parse[1], CultureInfo.InvariantCulture), Double.Parse(parse[2], CultureInfo.InvariantCulture));
                }
            }

            // select the objects found
            if (found) // only do this if things have changed, this makes it so extended selection is not reset when nothing is found
            {
                context.Selection = selection;
            }
        }
        
        /// <summary>
        /// Tries the id as a solid body, then as a face, then as an edge, and returns at the first
        /// kind that resolves. It returns null when nothing resolves or the match does not belong
        /// to this body or is deleted.
        /// </summary>
        private ICollection<IEvaluation> FindObject(INominalBody nomBody, int id, ModelerImplementation modeler)
        {
            ICollection<IEvaluation> selection = new OblaLio.Collections.Set<IEvaluation>();

            // modeler geometry

            Modeler.ISolidBody body = Modeler.DefaultModeler.Modeler.GetByKey<Modeler.ISolidBody>(id, modeler);
            if (body != null)
            {
                // A body id that belongs to another body gives null, so nothing is added for it.
                if (nomBody.Form.Body != body)
                {
                    return null;
                }

                // select the body
                selection.Add(nomBody);

                // For example, a body with 12 edges is selected alone, without any edge points.
                if (body.Edges.Count < 10)    // if there are too many edges, it will be extremely slow
                {
                    // select the edge points
                    foreach (INominalEdge nomEdge in nomBody.Edges)
                    {
                        foreach (IEdgePoint edgePoint in nomEdge.GetChildren<IEdgePoint>())
                        {
                            selection.Add(edgePoint);
                        }
                    }
                }
                
                return selection;
            }

            Modeler.IFace face = Modeler.DefaultModeler.Modeler.GetByKey<Modeler.IFace>(id, modeler);
            if (face != null)
            {
                // Maps the modeler face to this body's design face; a face from another body gives
                // null.
                INominalFace nomFace = nomBody.Form.GetDesignFace(face);
                if (nomFace == null || nomFace.IsDeleted)
                {
                    return null;
                }

                // select the face
                selection.Add(nomFace);

                // select the edge points
                foreach (INominalEdge nomEdge in nomFace.Edges)
                {
                    foreach (IEdgePoint edgePoint in nomEdge.GetChildren<IEdgePoint>())
                    {
                        selection.Add(edgePoint);
                    }
                }

                return selection;
            }

            Modeler.IEdge edge = Modeler.DefaultModeler.Modeler.GetByKey<Modeler.IEdge>(id, modeler);
            if (edge != null)
            {
                INominalEdge nomEdge = nomBody.Form.GetDesignEdge(edge);
                if (nomEdge == null || nomEdge.IsDeleted)
                {
                    return null;
                }

                // select the edge
                selection.Add(nomEdge);

                // select the edge points
                foreach (IEdgePoint edgePoint in nomEdge.GetChildren<IEdgePoint>())
                {
                    selection.Add(edgePoint);
                }

                return selection;
            }

            return null;
        }

        /// <summary>
        /// Hides the base ShowModeless. It creates the window on first use, records the messages,
        /// and shows the window only when it is hidden, so the owner takes effect only then.
        /// </summary>
        public static new void ShowModeless(IWin32Window owner, INominalBody body, IList<string> errors)
        {
            if (form == null)
            {
                form = new DebugBodyCheckForm();
                form.Text = "Body Check";
            }
            form.Add( body, errors );
                        
            if (!form.Visible)
            {
                form.Show(owner);
            }
        }

        /// <summary>
        /// The field is also cleared in FormClosing; clearing it here as well covers the Close
        /// button path directly.
        /// </summary>
        private void closeButton_Click(object sender, EventArgs e)
        {
            this.Close();
            DebugBodyCheckForm.form = null;
        }

        ///<summary>
        ///Copies the selection of the error list to the clipboard if there is a selection, else it copies the whole list
        ///</summary>
        private void copyButton_Click(object sender, EventArgs e)
        {
            string clipboardText = null;
            // Copies the selected messages, or all of them when none are selected, each ending in
            // CRLF; an empty list leaves the text null.
            if (errorList.SelectedItems == null || errorList.SelectedItems.Count == 0)
            {
                foreach (ListViewItem item in errorList.Items)
                {
                    clipboardText += item.Text + "\r\n";
                }
            }
            else
            {
                foreach (ListViewItem item in errorList.SelectedItems)
                {
                    clipboardText += item.Text + "\r\n";
                }
            }

            // Clipboard failures are swallowed, so Copy never raises.
            try
            {
                JournalClipboard.SetText(clipboardText);
            }
            catch (Exception)
            {
            }
        }

        private void BodyCheckForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            DebugBodyCheckForm.form = null;
        }

        private void bodyList_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            BodySelected();
        }

        /// <summary>
        /// Delete drops the selected body and all its messages; UpdateForm then clears the message
        /// list and hides the window if no bodies remain.
        /// </summary>
        private void bodyList_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                foreach (ListViewItem item in bodyList.SelectedItems)
                {
                    bodyToErrors.Remove(item.Tag as INominalBody);
                    bodyList.Items.Remove(item);
                }
                UpdateForm();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Delete removes each selected message. When a body's last message goes, the body itself
        /// is removed. Remove(item.Text) drops the first equal string, so duplicate messages are
        /// removed one per row.
        /// </summary>
        private void errorList_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                foreach (ListViewItem item in errorList.SelectedItems)
                {
                    errorList.Items.Remove(item);
                    if (!bodyToErrors.ContainsKey(item.Tag as INominalBody))
                    {
                        continue;
                    }

                    if (bodyToErrors[item.Tag as INominalBody].Count == 1)
                    {
                        bodyToErrors.Remove(item.Tag as INominalBody);
                    }
                    else
                    {
                        bodyToErrors[item.Tag as INominalBody].Remove(item.Text);
                    }
                }
                // UpdateForm empties the message list, so the body's remaining messages reappear
                // only after it is selected again.
                UpdateForm();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Disposes designer components before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Two equal-width lists share a one-row, 50/50 table, with Copy at bottom left and Close
        /// at bottom right.
        /// </summary>
        private void InitializeComponent()
        {
            this.errorList = new System.Windows.Forms.ListView();
            this.errorsColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.closeButton = new System.Windows.Forms.Button();
            this.copyButton = new System.Windows.Forms.Button();
            this.bodyList = new System.Windows.Forms.ListView();
            this.bodyColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.countColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorList
            // 
            this.errorList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.errorList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.errorsColumnHeader});
            this.errorList.FullRowSelect = true;
            this.errorList.Location = new System.Drawing.Point(300, 3);
            this.errorList.Name = "errorList";
            this.errorList.Size = new System.Drawing.Size(291, 211);
            this.errorList.TabIndex = 0;
            this.errorList.UseCompatibleStateImageBehavior = false;
            this.errorList.View = System.Windows.Forms.View.Details;
            this.errorList.SelectedIndexChanged += new System.EventHandler(this.errorList_SelectedIndexChanged);
            this.errorList.KeyUp += new System.Windows.Forms.KeyEventHandler(this.errorList_KeyUp);
            // 
            // errorsColumnHeader
            // 
            this.errorsColumnHeader.Text = "Errors";
            this.errorsColumnHeader.Width = 352;
            // 
            // closeButton
            // 
            this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.closeButton.Location = new System.Drawing.Point(531, 235);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.TabIndex = 1;
            this.closeButton.Text = "Close";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // copyButton
            // 
            this.copyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.copyButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.copyButton.Location = new System.Drawing.Point(12, 235);
            this.copyButton.Name = "copyButton";
            this.copyButton.Size = new System.Drawing.Size(75, 23);
            this.copyButton.TabIndex = 3;
            this.copyButton.Text = "Copy";
            this.copyButton.UseVisualStyleBackColor = true;
            this.copyButton.Click += new System.EventHandler(this.copyButton_Click);
            // 
            // bodyList
            // 
            this.bodyList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.bodyList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.bodyColumnHeader,
            this.countColumnHeader});
            this.bodyList.FullRowSelect = true;
            this.bodyList.Location = new System.Drawing.Point(3, 3);
            this.bodyList.MultiSelect = false;
            this.bodyList.Name = "bodyList";
            this.bodyList.Size = new System.Drawing.Size(291, 211);
            this.bodyList.TabIndex = 4;
            this.bodyList.UseCompatibleStateImageBehavior = false;
            this.bodyList.View = System.Windows.Forms.View.Details;
            this.bodyList.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.bodyList_ItemSelectionChanged);
            this.bodyList.KeyUp += new System.Windows.Forms.KeyEventHandler(this.bodyList_KeyUp);
            this.bodyList.Click += new System.EventHandler(this.bodyList_Click);
            // 
            // bodyColumnHeader
            // 
            this.bodyColumnHeader.Text = "Body";
            this.bodyColumnHeader.Width = 180;
            // 
            // countColumnHeader
            // 
            this.countColumnHeader.Text = "Count";
            this.countColumnHeader.Width = 40;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.bodyList, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.errorList, 1, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(12, 12);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(594, 217);
            this.tableLayoutPanel1.TabIndex = 5;
            // 
            // BodyCheckForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(618, 270);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.copyButton);
            this.Controls.Add(this.closeButton);
            this.Name = "BodyCheckForm";
            this.Text = "BodyCheckForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BodyCheckForm_FormClosing);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
