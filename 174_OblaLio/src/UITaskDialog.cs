/*
 * Shows task dialogs. It uses the native TaskDialog when the OS has it and ForceEmulationMode is
 * off, and otherwise builds a TaskDialogForm from the same inputs. ShowTaskDialogBox is the one
 * display path; MessageBox, ShowRadioBox and ShowCommandBox fill in defaults and interpret its
 * result. The user's choices come back through the static fields VerificationChecked,
 * RadioButtonResult and CommandButtonResult. Each call overwrites the previous call's values, so
 * they must be read before another dialog is shown.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using OblaLio.Properties;
using OblaLio.Win32;

namespace OblaLio
{
    public static class UITaskDialog
    {
		public const int RadioButtonBaseId = 1000;
		/// <summary>
		/// On the native path, any result at or above CommandButtonBaseId is read as a command
		/// button id.
		/// </summary>
		public const int CommandButtonBaseId = 2000;

        // Out values
        public static bool VerificationChecked = false;
		/// <summary>
		/// These stay at -1 until a dialog writes them. ShowRadioBox and ShowCommandBox also hand
		/// back -1 when the dialog does not end with OK.
		/// </summary>
		public static int RadioButtonResult = -1;
		public static int CommandButtonResult = -1;

		// always use this width when emulating the dialog.
		public static int EmulatedFormWidth = 450;

        // For debugging, force the emulation mode.
		public static bool ForceEmulationMode = false;

        // When set to true, the message box will be a tool window under XP.
        public static bool UseToolWindowOnXP = true;

        // Indicates whether to play system sounds when the dialog appears.
        public static bool PlaySystemSounds = true;

        /// <summary>
        /// Chooses native or emulated display, forwards every text, button and icon setting, and
        /// returns the dialog result. On the native path, null or empty radio and command lists are
        /// skipped; the emulated form receives them as they are.
        /// </summary>
        public static DialogResult ShowTaskDialogBox(IWin32Window owner, string title, string mainInstruction, string content, string expandedInfo, string footer, string verificationText, List<TaskDialogButton> radioButtons, List<TaskDialogButton> commandButtons, TaskDialogButtons buttons, TaskDialogIcon mainIcon, TaskDialogIcon footerIcon)
        {
            if (TaskDialog.IsAvailableOnThisOS && !ForceEmulationMode)
            {
                TaskDialog taskDlg = new TaskDialog();

                taskDlg.WindowTitle = title;
                taskDlg.MainInstruction = mainInstruction;
                taskDlg.Content = content;
                taskDlg.ExpandedInformation = expandedInfo;
                taskDlg.Footer = footer;

                if (radioButtons != null && radioButtons.Count > 0)
                    taskDlg.RadioButtons = radioButtons.ToArray();

                if (commandButtons != null && commandButtons.Count > 0)
                    taskDlg.Buttons = commandButtons.ToArray();

                // Maps the wrapper's button set to native common buttons. Default and any unlisted
                // value give None, so a dialog with only command links shows no common buttons.
                switch (buttons)
                {
                    case TaskDialogButtons.YesNo:
                        taskDlg.CommonButtons = Win32.UnsafeNativeMethods.TaskDialog.TaskDialogCommonButtons.YesNo;
                        break;
                    case TaskDialogButtons.YesNoCancel:
                        taskDlg.CommonButtons = Win32.UnsafeNativeMethods.TaskDialog.TaskDialogCommonButtons.YesNoCancel;
                        break;
                    case TaskDialogButtons.OKCancel:
                        taskDlg.CommonButtons = Win32.UnsafeNativeMethods.TaskDialog.TaskDialogCommonButtons.OKCancel;
                        break;
                    case TaskDialogButtons.OK:
                        taskDlg.CommonButtons = Win32.UnsafeNativeMethods.TaskDialog.TaskDialogCommonButtons.OK;
                        break;
                    case TaskDialogButtons.Close:
                        taskDlg.CommonButtons = Win32.UnsafeNativeMethods.TaskDialog.TaskDialogCommonButtons.Close;
                        break;
                    case TaskDialogButtons.Cancel:
                        taskDlg.CommonButtons = Win32.UnsafeNativeMethods.TaskDialog.TaskDialogCommonButtons.Cancel;
                        break;
                    default:
                        taskDlg.CommonButtons = Win32.UnsafeNativeMethods.TaskDialog.TaskDialogCommonButtons.None;
                        break;
                }

                taskDlg.MainIcon = mainIcon;
                taskDlg.FooterIcon = footerIcon;

                taskDlg.EnableHyperlinks = false;
				taskDlg.ShowProgressBar = false;
                // Escape or the close box can dismiss the dialog only when the button set includes
                // Cancel or Close.
                taskDlg.AllowDialogCancellation = buttons == TaskDialogButtons.Cancel || buttons == TaskDialogButtons.Close || buttons == TaskDialogButtons.OKCancel || buttons == TaskDialogButtons.YesNoCancel;
                taskDlg.CallbackTimer = false;
                taskDlg.ExpandedByDefault = false;
                taskDlg.ExpandFooterArea = false;
                taskDlg.PositionRelativeToWindow = true;
                taskDlg.RightToLeftLayout = false;
                taskDlg.NoDefaultRadioButton = false;
                taskDlg.CanBeMinimized = false;
                taskDlg.ShowMarqueeProgressBar = false;
                // Command buttons appear as command links whenever at least one is given.
                taskDlg.UseCommandLinks = commandButtons != null && commandButtons.Count > 0;
                taskDlg.UseCommandLinksNoIcon = false;

                taskDlg.VerificationText = verificationText;
                taskDlg.VerificationFlagChecked = false;
				
                taskDlg.ExpandedControlText = Resources.TaskDialogHideDetails;
                taskDlg.CollapsedControlText = Resources.TaskDialogShowDetails;

                taskDlg.Callback = null;

                // find an owner
                IWin32Window actualOwner;
                // Without an explicit owner, the active form is used. The dialog gets no owner if
                // there is no active form or if that form belongs to another thread
                // (InvokeRequired). CanBeMinimized was set to false above, so it never forces a
                // null owner here.
                if (owner != null)
                    actualOwner = owner;
                else
                {
                    Form activeForm = Form.ActiveForm;
                    actualOwner =
                        (taskDlg.CanBeMinimized || activeForm == null)
                            ? null
                            : ((activeForm.InvokeRequired) ? null : activeForm);
                }


                // Show writes the verification and radio outputs straight into the static fields.
                DialogResult result = (DialogResult)taskDlg.Show(actualOwner, out UITaskDialog.VerificationChecked, out UITaskDialog.RadioButtonResult);

                // A native command button result comes back as its id, for example 2003. The id is
                // kept in CommandButtonResult and the result becomes OK, so callers only need to
                // test for OK.
                if ((int)result >= CommandButtonBaseId)
                {
                    CommandButtonResult = (int)result;
                    result = DialogResult.OK;
                }

                return result;
            }

            // emulate TaskDialog
            using (TaskDialogForm dialog = new TaskDialogForm())
            {
                dialog.Title = title;
                dialog.MainInstruction = mainInstruction;
                dialog.Content = content;
                dialog.ExpandedInfo = expandedInfo;
                dialog.Footer = footer;
                dialog.RadioButtons = radioButtons;
                dialog.CommandButtons = commandButtons;
                dialog.Buttons = buttons;
                dialog.MainIcon = mainIcon;
                dialog.FooterIcon = footerIcon;
                dialog.VerificationText = verificationText;

                // If we don't have command or radio buttons, then use a smaller width, otherwise 
                // use the standard width for the taskdialog emulation since this ensures that the header
                // band remains the same size throughout.
                int emulatedWidth = (commandButtons == null || commandButtons.Count == 0) && (radioButtons == null || radioButtons.Count == 0) ? EmulatedFormWidth - 85 : EmulatedFormWidth;

                // With EmulatedFormWidth at 450, a dialog with no command or radio buttons is 450
                // - 85 = 365 wide; if either kind is present, it is 450 wide.
                dialog.Width = emulatedWidth;
                dialog.BuildForm();
                // ShowDialog below is called without an owner, so TopMost keeps the emulated
                // dialog above other windows.
                dialog.TopMost = true;
                dialog.BringToFront();

                DialogResult res = dialog.ShowDialog();
                // The emulated form's selections are copied into the same static fields the native
                // path fills. CommandButtonResult takes whatever CommandButtonClickedIndex
                // reports, without the base-id check used on the native path.
                UITaskDialog.RadioButtonResult = dialog.RadioButtonIndex;
                UITaskDialog.CommandButtonResult = dialog.CommandButtonClickedIndex;
                UITaskDialog.VerificationChecked = dialog.VerificationCheckBoxChecked;

                return res;
            }
        }

		/// <summary>
		/// Message box without radio or command buttons. Default is turned into OK so the dialog
		/// always has a common button to close it.
		/// </summary>
		public static DialogResult MessageBox(IWin32Window owner, string title, string mainInstruction, string content, string expandedInfo, string footer, string verificationText, TaskDialogButtons buttons, TaskDialogIcon mainIcon, TaskDialogIcon footerIcon)
		{
			buttons = (buttons == TaskDialogButtons.Default ? TaskDialogButtons.OK : buttons);

			return ShowTaskDialogBox(owner, title, mainInstruction, content, expandedInfo, footer, verificationText, null, null, buttons, mainIcon, footerIcon);
		}

		public static DialogResult MessageBox(IWin32Window owner, string title, string mainInstruction, string content, TaskDialogButtons buttons, TaskDialogIcon mainIcon)
		{
			// Fills in empty expanded info, footer and verification text, and an Information
			// footer icon.
			return MessageBox(owner, title, mainInstruction, content, string.Empty, string.Empty, string.Empty, buttons, mainIcon, TaskDialogIcon.Information);
		}

		/// <summary>
		/// Shows radio choices with OK and Cancel and no owner. It returns RadioButtonResult only
		/// when the user confirms with OK, and -1 otherwise, including on Cancel.
		/// </summary>
		public static int ShowRadioBox(string title, string mainInstruction, string content, string expandedInfo, string footer, string verificationText, List<TaskDialogButton> radioButtons, TaskDialogIcon mainIcon, TaskDialogIcon footerIcon)
		{
			DialogResult res = ShowTaskDialogBox(null, title, mainInstruction, content, expandedInfo, footer, verificationText, radioButtons, null, TaskDialogButtons.OKCancel, mainIcon, footerIcon);

			if (res == DialogResult.OK)
				return UITaskDialog.RadioButtonResult;

			return -1;
		}


		public static int ShowRadioBox(string title, string mainInstruction, string content, List<TaskDialogButton> radioButtons)
		{
			return ShowRadioBox(title, mainInstruction, content, string.Empty, string.Empty, string.Empty, radioButtons, TaskDialogIcon.Information, TaskDialogIcon.Information);
		}


		/// <summary>
		/// Shows command links, adding a Cancel button when asked. On OK, the chosen command is
		/// returned through commandButtonResult; on any other result it is -1. Without Cancel the
		/// button set is Default, which the native path maps to no common buttons and no
		/// cancellation, so the user ends the dialog by clicking a command.
		/// </summary>
		public static DialogResult ShowCommandBox(IWin32Window owner, string title, string mainInstruction, string content, string expandedInfo, string footer, string verificationText, List<TaskDialogButton> commandButtons, bool showCancelButton, TaskDialogIcon mainIcon, TaskDialogIcon footerIcon, out int commandButtonResult)
		{
			DialogResult r = ShowTaskDialogBox(owner, title, mainInstruction, content, expandedInfo, footer, verificationText, null, commandButtons, showCancelButton ? TaskDialogButtons.Cancel : TaskDialogButtons.Default, mainIcon, footerIcon);

			if (r == DialogResult.OK)
			{
				commandButtonResult = UITaskDialog.CommandButtonResult;
				return r;
			}

			commandButtonResult = -1;

			return r;
		}

        public static DialogResult ShowCommandBox(string title, string mainInstruction, string content, List<TaskDialogButton> commandButtons, bool showCancelButton, out int commandButtonResult)
        {
			// Overload with no owner, empty expanded info, footer and verification text, and
			// Information icons.
			return ShowCommandBox(null, title, mainInstruction, content, string.Empty, string.Empty, string.Empty, commandButtons, showCancelButton, TaskDialogIcon.Information, TaskDialogIcon.Information, out commandButtonResult);
        }
    }
}
