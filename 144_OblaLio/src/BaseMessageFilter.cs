using System;
using System.Collections.Generic;
using System.Windows.Forms;
using OblaLio.Ribbon;
using OblaLio.SessionCore;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.Win32;

namespace OblaLio
{
	public class BaseMessageFilter : IMessageFilter
	{
		private BaseMessageFilter() { }

		public static BaseMessageFilter Instance
		{
			get { return Singleton<BaseMessageFilter>.Instance; }
		}

		public bool PreFilterMessage(ref Message m)
		{
			// Messages for handles that are not Windows Forms controls pass through untouched.
			Control control = Control.FromHandle(m.HWnd);
			if (control == null)
				return false;

			if (ApplicationHelper.Instance.IsEmbedded)
			{
				// In embedded mode a left click closes open DotNetBar popups before the message
				// may be dropped by the next check.
				if (m.Msg == WM.LBUTTONDOWN) // force the menus to close if we ignore below statements
				{
					DevComponents.DotNetBar.PopupManager.CloseAllPopups();
				}
				// Embedded mode handles only messages aimed at the graphics scene host.
				if (!(control is GraphicsSceneHost))
					return false;
			}
			else if (control.FindForm() == null)
				return false;

			IInteractionWindow window = InteractionWindow.ActiveWindow;
			Keys keyCode;
			Keys modifierKeys;

		    if (window != null)
		    {
		        // The active tool sees the message first and can consume it.
		        if (window.ActiveTool is IMessageFilter activeToolMsgFilter && activeToolMsgFilter.PreFilterMessage(ref m))
		            return true;
		    }

		    switch (m.Msg)
			{
				case WM.KEYDOWN:
					keyCode = (Keys)m.WParam.ToInt32();
					// With Ctrl+Alt both held, the modifiers are dropped and the key is matched
					// alone; otherwise the held modifiers are combined with the key, e.g. Ctrl
					// plus S gives Control|S.
					modifierKeys = (Control.ModifierKeys == (Keys.Control | Keys.Alt)) ? keyCode : Control.ModifierKeys | keyCode;

					// NG: write keystroke for keymap recording.
					if (window != null)
					{
						// Keystrokes are journaled only for the active view, except Ctrl and
						// Shift, which are journaled from any control.
						if (window.ActiveView.Handle == m.HWnd || keyCode == Keys.ControlKey || keyCode == Keys.ShiftKey)
						{
							if (ShouldJournalKeystroke(m.HWnd, keyCode, m.Msg, writeDownKeys))
							{
								// Remembered so the matching key-up is journaled too.
								writeDownKeys.Add(keyCode);
								Session.WriteKeyUpKeyDown(true, m.WParam.ToInt32(), window.ActiveView.NameToJournal);
							}
						}
					}

					// floating property grids are handled by this logic
					if (InteractionWindow.ActiveWindow != null)
					{
						var focusedHandle = UnsafeNativeMethods.GetFocus();
						Control focused = Control.FromHandle(focusedHandle);
						// Shortcut routing below applies only when focus is outside the scene host
						// and DotNetBar bars, or nothing is focused.
						if (focused is null ||
						    (!(focused is GraphicsSceneHost) && !(focused is DevComponents.DotNetBar.Bar)))
						{

							if (!(focused is null) && focused.Parent is DevComponents.DotNetBar.RibbonBar)
							{
								if (RibbonManager.Instance.ProcessShortcuts(focused, modifierKeys))
									return true;
							}

							if (!(focused is null) && focused.Parent is StatusPopupForm)
							{
								return UICommandManager.Instance.ProcessShortcuts(modifierKeys);
							}

							if (!(focused is null)
							    && ((focused.TopLevelControl is BoundaryConditionsFloating) ||
							        FormHelper.GetParentOrSelf<BoundaryConditionsPanel>(focused) != null))
							{
								// do not run shortcuts when the tabbed dialogs are on focus,
								// otherwise the form will be removed from the screen and application crash
								if (Keys.Delete == modifierKeys)
								{
									return false;
								}
								return UICommandManager.Instance.ProcessShortcuts(modifierKeys);
							}

							if (!(null == focused) && focused.Parent is StructureViewPanel)
							{
								if (Keys.Delete == modifierKeys)
									return false;
								return UICommandManager.Instance.ProcessShortcuts(modifierKeys);
							}
							else if (((Control.ModifierKeys & Keys.Control) != Keys.Control) && (m.WParam.ToInt32() != (int) Keys.Enter))
								return false; // only these keys run shortcuts if something other than the main window is focused
						}

						//when a control other than the active View is in focus, we manually update the scenes
						if ((keyCode == Keys.ControlKey) || (keyCode == Keys.ShiftKey))
						{
							// Scenes are refreshed here because the view that normally reacts to
							// Ctrl and Shift lacks focus.
							window.UpdateScenes(UpdateSceneType.Hover, false, false);
						}
					}
					if (ApplicationHelper.Instance.IsDisco)
					{
						// F1 and F3 are left to the focused control in this mode.
						if ((keyCode == Keys.F1) || (keyCode == Keys.F3))
							return false;
					}
					if (window != null && window.SelectedView.FlyThrough && GraphicsScene.FlyThroughWithKeyboard)
					{
						// Left and Right steer the fly-through instead of running shortcuts.
						if ((keyCode == Keys.Left) || (keyCode == Keys.Right))
							return false;
					}
					return UICommandManager.Instance.ProcessShortcuts(modifierKeys);
				case WM.SYSKEYDOWN:
					keyCode = (Keys)m.WParam.ToInt32();
					modifierKeys = (Control.ModifierKeys == (Keys.Control | Keys.Alt)) ? keyCode : Control.ModifierKeys | keyCode;

					// NG: write keystroke for keymap recording.
					if (window != null)
					{
						if (window.ActiveView.Handle == m.HWnd || keyCode == Keys.ControlKey || keyCode == Keys.ShiftKey)
						{
							// Unlike WM_KEYDOWN, system key-downs are journaled without the
							// text-box check.
							writeDownKeys.Add(keyCode);
							Session.WriteKeyUpKeyDown(true, m.WParam.ToInt32(), window.ActiveView.NameToJournal);
						}
					}

					if (KeyboardShortCutsForm.IsShown)
					{
						KeyboardShortCutsForm.UpdateContent(modifierKeys);
					}
					if (KeyboardShortCutKeysForm.IsShown)
					{
						KeyboardShortCutKeysForm.UpdateContent(modifierKeys);
					}

					if (keyCode == Keys.Menu)
					{
						uint keyState = (uint)m.LParam.ToInt32();
						// Bit 30 of lParam is the previous key state; zero means a first press, so
						// auto-repeat of a held Alt is not reported again.
						if (window != null && window.ActiveView.Handle == m.HWnd && ((keyState & 0x40000000) == 0))
						{
							window.AltKeyDownUp(true);
						}

						// always try to process shortcuts in for SYSKEYDOWN as it enables discovering ribbon shortcuts
						// for some reason they won't show up when pressing the ALT key down, we have to release it first
						UICommandManager.Instance.ProcessAltKeyUpDown(false);

						// AWP global accelerator Alt key conflicts with AWP divituale (DSApp.cs) Alt key
						// Never pass the message through
						return true;
					}
					return false;
				case WM.KEYUP:
				case WM.SYSKEYUP:
					keyCode = (Keys)m.WParam.ToInt32();

					// NG: write keystroke for keymap recording.
					if (window != null)
					{
						if (window.ActiveView.Handle == m.HWnd || keyCode == Keys.ControlKey || keyCode == Keys.ShiftKey)
						{
							if (keyCode == Keys.ControlKey || keyCode == Keys.ShiftKey)
							{
								window.UpdateScenes(UpdateSceneType.Hover, false, false);
							}
							if (ShouldJournalKeystroke(m.HWnd, keyCode, m.Msg, writeDownKeys))
							{
								// The last matching entry is removed, so repeated key-downs stay
								// balanced with key-ups.
								int index = writeDownKeys.LastIndexOf(keyCode);
								if (index >= 0)
									writeDownKeys.RemoveAt(index);
								Session.WriteKeyUpKeyDown(false, m.WParam.ToInt32(), window.ActiveView.NameToJournal);
							}
						}
					}

					// if a shortcut window is open we update it when we release a control key
					if (KeyboardShortCutsForm.IsShown && (m.Msg == WM.SYSKEYUP))
					{
						// Shortcut lists are refreshed only on system key-up, when Alt is
						// released.
						modifierKeys = (Control.ModifierKeys == (Keys.Control | Keys.Alt)) ? keyCode : Control.ModifierKeys | keyCode;
						KeyboardShortCutsForm.UpdateContent(modifierKeys);
					}
					// if a shortcut window is open we update it when we release a control key
					if (KeyboardShortCutKeysForm.IsShown && (m.Msg == WM.SYSKEYUP))
					{
						modifierKeys = (Control.ModifierKeys == (Keys.Control | Keys.Alt)) ? keyCode : Control.ModifierKeys | keyCode;
						KeyboardShortCutKeysForm.UpdateContent(modifierKeys);
					}
					if (keyCode == Keys.Menu)
					{
						if (window != null && window.ActiveView.Handle == m.HWnd)
						{
							window.AltKeyDownUp(false);
						}

						// unblock keys after Alt was released
						UICommandManager.Instance.ProcessAltKeyUpDown(true);
					}
					break;
				// Character messages are only journaled, never consumed.
				case WM_CHAR:
					keyCode = (Keys)m.WParam.ToInt32();

					// NG: write keystroke for keymap recording.
					if (window != null)
					{
						if (window.ActiveView.Handle == m.HWnd || keyCode == Keys.ControlKey || keyCode == Keys.ShiftKey)
						{
							Session.WriteKeyPress(m.WParam.ToInt32(), window.ActiveView.NameToJournal);
						}
					}
					break;
				case WM.LBUTTONDOWN:
					IntPtr handle = UnsafeNativeMethods.GetFocus();
					if (handle != IntPtr.Zero)
					{
						Control focused = Control.FromHandle(handle);
						// Clicks in a docksite that the command manager treats as focused send
						// focus back to the active view.
						if (UICommandManager.Instance.IsFocusedControl(focused))
						{
							if (window != null && window.ActiveView != null)
							{
								// if we click into a standard OblaLio docksite we refocus on the GraphicsSceneHost
								window.ActiveView.Focus();
							}
						}
					}
					break;
			}
			return false;
		}

		private static bool ShouldJournalKeystroke(IntPtr hWnd, Keys keyCode, int message, ICollection<Keys> writeDownKeys)
		{
			// Ctrl and Shift key-ups are journaled whenever their key-down was, even from a text
			// box.
			if ((keyCode == Keys.ControlKey) || (keyCode == Keys.ShiftKey))
			{
				if ((message == WM.KEYUP) || (message == WM.SYSKEYUP))
				{
					if (writeDownKeys.Contains(keyCode))
					{
						return true;
					}
				}
				Control focused = Control.FromChildHandle(hWnd);
				// Otherwise Ctrl and Shift typed into a text box are not journaled; all other keys
				// always are.
				if (focused != null && focused is TextBox)
				{
					return false;
				}
			}
			return true;
		}

		private const int WM_CHAR = 0x0102;

		/// <summary>
		/// Keys whose key-down was journaled and whose key-up is still pending; duplicates are
		/// kept.
		/// </summary>
		private List<Keys> writeDownKeys = new List<Keys>();
	}
}
