/*
 * Edits the ordering details of the selected component's part, or of the root part when nothing
 * single is selected: two stock numbers, manufacturer part number, manufacturer, description and
 * another part number. On load, FindProperties looks up each value under a list of accepted
 * property names and remembers which name matched. The boxes are filled from those values. On
 * save, each value is written back under the matched name, or under a fixed default name when none
 * matched. The two stock-number boxes are checked as the user types, with a red fore color and an
 * error tooltip, and the search buttons open a browser page built from them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Properties;
using OblaLio.UserInterface;

namespace OblaLio
{
    public partial class RSEditOrderingInfoForm : UIBaseForm
    {
        /// <summary>
        /// Shared by the error tooltip and the help-icon tooltips.
        /// </summary>
        private const int toolTipDuration = 5000; // Tooltip duration in ms
        private readonly ToolTip toolTip;
        private readonly ToolTip errorToolTip;

        /// <summary>
        /// Fallback property names used by saveButton_Click when FindProperties found no matching
        /// name for that field.
        /// </summary>
        private const string newAlliedPartNumberName = "ALLIED_STOCK_NUMBER";
        private const string newRsPartNumberName = "RS_STOCK_NUMBER";
        private const string newManufacturerPartNumberName = "REFERENCE";
        private const string newManufacturerName = "SUPPLIER";
        private const string newDescriptionName = "DESIGN";
        private const string newOtherPartNumberName = "OTHER_PART_NUMBER";

        // Part properties to find, in order of preference.
        private readonly string[] AlliedPartNumberStrings = new string[]
        {
            "ALLIED STOCK NUMBER", "ALLIED_STOCK_NUMBER", "Allied Stock Number", "ALLIED PART NUMBER",
            "ALLIED_PART_NUMBER", "Allied Part Number", "Allied part no."
        };
        /// <summary>
        /// Each list is tried from first to last and the first name the part has wins; for example,
        /// a part with both "MPN" and "Reference" yields "Reference".
        /// </summary>
        private readonly string[] RSPartNumberStrings = new string[]
        {
            "RS STOCK NUMBER", "RS_STOCK_NUMBER", "RS Stock Number", "RS PART NUMBER", "RS_PART_NUMBER",
            "RS Part Number"
        };
        private readonly string[] ManufacturerPartNumberStrings = new string[]
        {
            "Reference", "MPN", "MFPN", "MFR.PN.", "MANUFACTURERS PART NUMBER", "MANUFACTURERS_PART_NUMBER",
            "Manufacturers part number", "Manufacturer's part number","MANUFACTURERS PART NO", "Manufacturers part no",
            "Manufacturer's part no", "MANUFACTURERS PART NO", "MANUFACTURERS_PART_NO", "Manufacturers Part No",
            "MANUFACTURER PART NUMBER", "Manufacturer Part Number"
        };
        private readonly string[] ManufacturerStrings = new string[]
        {
            "Supplier", "MANUF", "MANUFACTURERS", "Manufacturers", "MANUFACTURER", "Manufacturer", "Manuf",
            "MFR.", "Mfr", "MFR"
        };
        private readonly string[] DescriptionStrings = new string[]
        {
            "Design", "DESCRIPTION1", "DESCRIPTION"
        };
        private readonly string[] OtherPartNumberStrings = new string[]
        {
            "OTHER PART NUMBER", "OTHER_PART_NUMBER", "Other Part Number"
        };


        /// <summary>
        /// Set in RSEditOrderingInfoForm_Load; part is the target of every write in
        /// saveButton_Click.
        /// </summary>
        IComponent component;
        IPart part;
        // First = Name of property in model, Second = value associated with name.
        Pair<string, string> rs_part_number;
        /// <summary>
        /// Second is overwritten with the box text on save, so an empty box writes an empty value
        /// rather than skipping the property.
        /// </summary>
        Pair<string, string> allied_part_number;
        Pair<string, string> mpn;
        Pair<string, string> manufacturer;
        Pair<string, string> description;
        Pair<string, string> other_part_number;

        public RSEditOrderingInfoForm()
        {
            // The layout code below reads control sizes, so it must run after the designer has
            // applied the resources.
            InitializeComponent();
            // Both tooltips are created with this container, so the designer Dispose override
            // disposes them with the form.
            components = new System.ComponentModel.Container();
            toolTip = new System.Windows.Forms.ToolTip(components);
            errorToolTip = new System.Windows.Forms.ToolTip(components);

            InitializeTooltips();
            AdjustControlWidths();

            CommandManager.GetActiveHandler(this).UpdateAppearance(this);
        }

        private void InitializeTooltips()
        {
            toolTip.InitialDelay = 0;
            toolTip.UseAnimation = false;
            toolTip.UseFading = false;

            toolTip.SetToolTip(rsPartNumberHelp, Resources.RsEditOrderingInfoPartNumHint);
            toolTip.SetToolTip(alliedPartNumberHelp, Resources.RsEditOrderingInfoPartNumHint);
            toolTip.SetToolTip(otherPartNumberHelp, Resources.RsEditOrderingInfoOtherPartNumHint);
        }

        private void AdjustControlWidths()
        {
            // Columns are placed left to right: labels, then text boxes, then help icons, then
            // search buttons, each column starting btnMargin past the widest right edge of the
            // column before.
            int btnMargin = 10;
            int textboxMargin = 15;
            int x = textboxMargin;

            aboutLabel.Location = new System.Drawing.Point(textboxMargin, aboutLabel.Location.Y);

            aboutLinkLabel.Location = new System.Drawing.Point(aboutLabel.Right-2, aboutLabel.Location.Y);

            configureLabel.Location = new System.Drawing.Point(aboutLabel.Location.X, configureLabel.Location.Y);

            var labelControls = new List<Control>(new Control[] { rsPartNumberLabel, alliedPartNumberLabel,
                mpnLabel, manufacturerLabel, descriptionLabel, otherPartNumberLabel });
            var textboxControls = new List<Control>(new Control[] { rsPartNumberTextBox, alliedPartNumberTextBox,
                mpnTextBox, manufacturerTextBox, descriptionTextBox, otherPartNumTextBox });
            var pictureboxControls = new List<Control>(new Control[] { rsPartNumberHelp, alliedPartNumberHelp,
                otherPartNumberHelp });
            var buttonControls = new List<Control>(new Control[] { searchRsButton, searchAlliedButton });

            foreach(List<Control> controlGroup in
                new List<List<Control>>{ labelControls, textboxControls, pictureboxControls, buttonControls })
            {
                foreach (Control control in controlGroup)
                {
                    control.Location = new System.Drawing.Point(x, control.Location.Y);
                }
                // Example: if the widest label ends at 120, the text boxes move to x = 130; if the
                // widest text box ends at 330, the help icons start at 340.
                x = controlGroup.Max(control => control.Right) + btnMargin;
            }

            // ensure search buttons are the same size
            int width = buttonControls.Max(control => control.Width);
            foreach (var button in buttonControls)
            {
                button.Width = width;
            }

            // ensure form is just fitted to fit all controls, but retain the same margin from its Right edge as theirs
            int controlMargin = new List<Control>(new Control[] { aboutLinkLabel, configureLabel, searchRsButton, 
                searchAlliedButton, mpnTextBox, manufacturerTextBox, descriptionTextBox, otherPartNumberHelp }).Max(control => control.Right);
            this.Width = controlMargin + aboutLabel.Location.X * 2;

            // set button positions
            cancelButton.Left = controlMargin - cancelButton.Width;
            saveButton.Left = cancelButton.Left - saveButton.Width - btnMargin;
        }
        
        /// <summary>
        /// Returns false if textBox.Text holds characters other than alphanumerics or dashes, or is non-empty but shorter than 5 characters.
        /// </summary>
        private bool IsPartNumberValid(TextBox textBox)
        {
            // Examples: an empty box is valid; "AB-1" fails because it has only 4 characters; "123
            // 45" fails because of the space; "12345" passes. Char.IsLetterOrDigit also accepts
            // non-ASCII letters and digits.
            string strPartName = textBox.Text;

            foreach (Char character in strPartName)
            {
                if (!Char.IsLetterOrDigit(character) && (character != '-'))
                {
                    return false;
                }
            }

            if ((strPartName.Length != 0) && (strPartName.Length < 5))
            {
                return false;
            }

            // Clearing the red color on success is a side effect that every caller relies on,
            // including the save and search handlers.
            textBox.ResetForeColor();
            return true;
        }

        private void ShowTextBoxErrorToolTip(TextBox textBox)
        {
            Color red = Color.Red;

            if (!IsPartNumberValid(textBox))
            {
                textBox.ForeColor = red;
                // The message is anchored just below the box (offset 2, Height + 2) and disappears
                // after toolTipDuration.
                errorToolTip.Show(Resources.PartNumberTextBoxValidationMessage, textBox, 2,
                    textBox.Height + 2, toolTipDuration);
            }
            else
            {
                textBox.ResetForeColor();
                // On valid input, any error tooltip still showing is cleared.
                errorToolTip.RemoveAll();
            }
        }

        private void CloseForm()
        {
            // The error tooltip is cleared and hidden first so it does not stay on screen after
            // the form closes.
            errorToolTip.RemoveAll();
            errorToolTip.Hide(this);
            Close();
        }

        /// <summary>
        /// Searches all the possible names of part name properties.
        /// If a valid pair of matching name and value is found, then the values in "rs_part_number", "allied_part_number, "manuf_part_number", etc ... are set.
        /// Depending on if the properties are values are found for the currently selected component, boxes in the form will be prefilled with values or be blank.
        /// </summary>
        private void FindProperties(IPart part)
        {
            // The same loop repeats for each field: the first name found sets both halves of the
            // pair and stops the search. If no name matches, the pair is left unchanged, and
            // saveButton_Click then sees an empty First.
            foreach (string s in AlliedPartNumberStrings)
            {
                string sName;
                if (BillOfMaterials.TryGetPropertyValueByName(part, s, out sName))
                {
                    allied_part_number.First = s;
                    allied_part_number.Second = sName;
                    break;
                }
            }

            foreach (string s in RSPartNumberStrings)
            {
                string sName;
                if (BillOfMaterials.TryGetPropertyValueByName(part, s, out sName))
                {
                    rs_part_number.First = s;
                    rs_part_number.Second = sName;
                    break;
                }
            }

            foreach (string s in ManufacturerPartNumberStrings)
            {
                string sName;
                if (BillOfMaterials.TryGetPropertyValueByName(part, s, out sName))
                {
                    this.mpn.First = s;
                    this.mpn.Second = sName;
                    break;
                }
            }

            foreach (string s in ManufacturerStrings)
            {
                string sName;
                if (BillOfMaterials.TryGetPropertyValueByName(part, s, out sName))
                {
                    this.manufacturer.First = s;
                    this.manufacturer.Second = sName;
                    break;
                }
            }

            foreach (string s in DescriptionStrings)
            {
                string sName;
                if (BillOfMaterials.TryGetPropertyValueByName(part, s, out sName))
                {
                    description.First = s;
                    description.Second = sName;
                    break;
                }
            }

            foreach (string s in OtherPartNumberStrings)
            {
                string sName;
                if (BillOfMaterials.TryGetPropertyValueByName(part, s, out sName))
                {
                    other_part_number.First = s;
                    other_part_number.Second = sName;
                    break;
                }
            }
        }

        /// <summary>
        /// Substitutes PropertySetOrCreate() command.
        /// </summary>
        private void PropertySetValueHelper(IPart master, string propertyName, string value)
        {
            // Write-target precedence: a child user attribute with that name on the part, then a
            // document custom property with that name, then a new text document property if the
            // part is the root part, else a new user attribute. Document properties are matched
            // even for a part that is not the root.
            IEnumerable<CustomDocumentProperty> docProps = 
                master.Context.Document.CustomProperties.Properties.Where(prop => prop.Name == propertyName);

            IEnumerable<ICustomUserAttribute> attributes = 
                master.GetChildren<ICustomUserAttribute>().Where(attr => attr.Name == propertyName);

            if (attributes.Any())
            {
                // When several attributes share the name, only the one GetFirstMember returns is
                // changed.
                var attribute = attributes.GetFirstMember();

                CustomUserAttributeHelper.ExecuteTryChangeValue(attribute, value);
            }
            else if (docProps.Any())
            {
                var docProp = docProps.GetFirstMember();

                EditCustomPropertyCommand.Execute(master, docProp, value);
            }
            else if (master.Definition.IsRootPart)
            {
                CreateCustomPropertyCommand.Execute(master.Context, propertyName, value, CustomDocumentPropertyType.Text);
            }
            else
            {
                CustomUserAttributeHelper.ExecuteCreate(master, propertyName, value);
            }
        }

        private void RSEditOrderingInfoForm_Load(object sender, EventArgs e)
        {
            // A single selected component means its master's part (or the master itself) is
            // edited; otherwise the root part master of the active window is used.
            component = InteractionWindow.ActiveWindow.RootContext.SingleSelection as IComponent;

            if (component == null)
            {
                part = CurrentPartHelper.GetRootPartMaster(InteractionWindow.ActiveWindow);
            }
            else
            {
                part = component.SourceOccurrence.Master.GetParentOrSelf<IPart>();
            }

            if (part == null)
            {
                // With no part to edit, the form closes during Load before any box is filled.
                CloseForm();
                return;
            }

            FindProperties(part);

            // Setting Text on the two stock-number boxes fires their TextChanged handlers, so
            // loaded values are validated and may show the error tooltip straight away.
            alliedPartNumberTextBox.Text = allied_part_number.Second;
            rsPartNumberTextBox.Text = rs_part_number.Second;
            mpnTextBox.Text = mpn.Second;
            manufacturerTextBox.Text = manufacturer.Second;
            descriptionTextBox.Text = description.Second;
            otherPartNumTextBox.Text = other_part_number.Second;

            // Giving focus here raises rsPartNumberTextBox_Enter, which re-runs validation for
            // that box.
            ActiveControl = rsPartNumberTextBox;
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            // Stays None when the warning setting is off or both numbers pass, so only an explicit
            // Cancel from the warning dialog stops the save; any other result continues.
            var resultWarning = DialogResult.None; // Need to declare in this scope for access later.

            if (UserSettings.Default.ShowRsBlankPartNumberWarning)
            {
                 // Counts as blank only when both stock numbers are empty; one filled box is
                 // enough to avoid this case.
                 bool blankError = string.IsNullOrEmpty(rsPartNumberTextBox.Text) &&
                                      string.IsNullOrEmpty(alliedPartNumberTextBox.Text);
                 if (blankError || !IsPartNumberValid(rsPartNumberTextBox) || !IsPartNumberValid(alliedPartNumberTextBox))
                 {
                     using (var blankPartNumberForm = new RsEditInfoBlankPartNumberForm())
                     {
                         resultWarning = blankPartNumberForm.ShowDialog(this);
                     }
                 }
            }

            if (resultWarning == DialogResult.Cancel)
            {
                return;
            }

            // All six fields are written in this order, each under its matched name or its
            // default. For example, a part with no allied property gets a new
            // "ALLIED_STOCK_NUMBER" entry, even when the box is empty.
            allied_part_number.Second = alliedPartNumberTextBox.Text;
            if (String.IsNullOrEmpty(allied_part_number.First))
            {
                allied_part_number.First = newAlliedPartNumberName;
            }
            PropertySetValueHelper(part, allied_part_number.First, allied_part_number.Second);

            rs_part_number.Second = rsPartNumberTextBox.Text;
            if (String.IsNullOrEmpty(rs_part_number.First))
            {
                rs_part_number.First = newRsPartNumberName;
            }
            PropertySetValueHelper(part, rs_part_number.First, rs_part_number.Second);

            mpn.Second = mpnTextBox.Text;
            if (String.IsNullOrEmpty(mpn.First))
            {
                mpn.First = newManufacturerPartNumberName;
            }
            PropertySetValueHelper(part, mpn.First, mpn.Second);

            manufacturer.Second = manufacturerTextBox.Text;
            if (String.IsNullOrEmpty(manufacturer.First))
            {
                manufacturer.First = newManufacturerName;
            }
            PropertySetValueHelper(part, manufacturer.First, manufacturer.Second);

            description.Second = descriptionTextBox.Text;
            if (String.IsNullOrEmpty(description.First))
            {
                description.First = newDescriptionName;
            }
            PropertySetValueHelper(part, description.First, description.Second);

            other_part_number.Second = otherPartNumTextBox.Text;
            if (String.IsNullOrEmpty(other_part_number.First))
            {
                other_part_number.First = newOtherPartNumberName;
            }
            PropertySetValueHelper(part, other_part_number.First, other_part_number.Second);

            CloseForm();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            CloseForm();
        }

        private void aboutLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            MainFormHelper.StartBrowser("https://support.example/hc/en-us/articles/115000852045");
        }

        private void searchAlliedButton_Click(object sender, EventArgs e)
        {
            // Defaults to the home page; the flag passed as true selects the allied variant here
            // and false in searchRsButton_Click.
            string url = MainForm.Instance.GetRsAlliedHomePage(MainForm.GetDsmLocale(), true);

            // The part-number page is used only for a non-empty, valid entry; anything else falls
            // back to the home page.
            if (!string.IsNullOrEmpty(alliedPartNumberTextBox.Text) && IsPartNumberValid(alliedPartNumberTextBox))
            {
                url = MainForm.ConstructRsStoreUrl(MainForm.GetDsmLocale(), alliedPartNumberTextBox.Text, true);
            }

            MainFormHelper.StartBrowser(url);
        }

        private void searchRsButton_Click(object sender, EventArgs e)
        {
            string url = MainForm.Instance.GetRsAlliedHomePage(MainForm.GetDsmLocale(), false);

            if (!string.IsNullOrEmpty(rsPartNumberTextBox.Text) && IsPartNumberValid(rsPartNumberTextBox))
            {
                url = MainForm.ConstructRsStoreUrl(MainForm.GetDsmLocale(), rsPartNumberTextBox.Text, false);
            }

            MainFormHelper.StartBrowser(url);
        }

        private void rsPartNumberTextBox_Enter(object sender, EventArgs e)
        {
            // Re-shows the error on entry so an invalid value left in the box is flagged again
            // after Leave cleared it.
            ShowTextBoxErrorToolTip((TextBox)sender);
        }

        private void alliedPartNumberTextBox_Enter(object sender, EventArgs e)
        {
            ShowTextBoxErrorToolTip((TextBox)sender);
        }

        private void rsPartNumberTextBox_TextChanged(object sender, EventArgs e)
        {
            var textBox = (TextBox)sender;

            // Resets the red color before revalidating, so it is removed as soon as the edited
            // text becomes valid.
            textBox.ResetForeColor();
            ShowTextBoxErrorToolTip(textBox);
        }

        private void alliedPartNumberTextBox_TextChanged(object sender, EventArgs e)
        {
            var textBox = (TextBox)sender;

            textBox.ResetForeColor();
            ShowTextBoxErrorToolTip(textBox);
        }

        private void rsPartNumberTextBox_Leave(object sender, EventArgs e)
        {
            // Leaving the box hides any error tooltip, but the red color stays until the text is
            // revalidated.
            errorToolTip.RemoveAll();
        }

        private void alliedPartNumberTextBox_Leave(object sender, EventArgs e)
        {
            errorToolTip.RemoveAll();
        }

        private void rsPartNumberHelp_Click(object sender, EventArgs e)
        {
            // The same hint is also shown on hover through InitializeTooltips; a click shows it
            // immediately at offset (5, 5) for toolTipDuration.
            toolTip.Show(Resources.RsEditOrderingInfoPartNumHint, rsPartNumberHelp, 5, 5, toolTipDuration);
        }

        private void alliedPartNumberHelp_Click(object sender, EventArgs e)
        {
            toolTip.Show(Resources.RsEditOrderingInfoPartNumHint, alliedPartNumberHelp, 5, 5, toolTipDuration);
        }

        private void otherPartNumberHelp_Click(object sender, EventArgs e)
        {
            toolTip.Show(Resources.RsEditOrderingInfoOtherPartNumHint, otherPartNumberHelp, 5, 5, toolTipDuration);
        }
    }
}
