/*
 * Collects the main window's handlers for colour, opacity, fill-style, layer and
 * colour-randomizing commands, together with the small helper types the window uses. The colour
 * and style handlers act on the active interaction window and its root context's selection, and
 * the picker handlers record changes through journal actions. MessageFilter sees each queued
 * message before normal dispatch and sends keys and the mouse wheel aimed at the view overlay to
 * the active view or to command shortcuts. It also limits the remaining handling to the windows
 * the application owns. The nested undo/redo classes come in pairs whose GetRedoAction returns the
 * opposite action, and they find windows by numeric id rather than by reference.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Properties;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio
{
	public partial class MainForm : Office2007RibbonForm, IMainFormManager, IJournalAdapter, IHelpSystem, IStatusText, INotifyDisposed, ILoupe, IScreenKeys, IRadialMenu, IMainForm
	{
		public void ExecuteCustomColor(object sender, int a, int r, int g, int b, bool showTextureTab, IColorMaterial colorMaterial, ColorPickedCallBack customColorPickedEvent)
		{
			// The picker gets the starting ARGB values and the material, and its last argument is
			// passed as true. It is disposed in the finally block whether or not the user
			// confirms.
			ColorPicker colorPicker = new ColorPicker(a, r, g, b, colorMaterial, showTextureTab, true);
			try
			{
				if (((Form)colorPicker).ShowDialog((IWin32Window)this) != DialogResult.OK)
				{
					return;
				}
				// With no callback, the choice is recorded as a journal action so that it can be
				// replayed; with a callback, only the plain colour is handed back and nothing is
				// journaled.
				if (customColorPickedEvent == null)
				{
					ColorTexturedInfo colorTexturedInfo = colorPicker.ColorTexturedInfo;
					if (colorTexturedInfo == null)
					{
						Color color = colorPicker.Color;
						// A picker with NoAlpha reports alpha as -1 instead of the colour's own
						// alpha, so the journaled value for an opaque-only choice is "-1".
						a = (colorPicker.NoAlpha ? (-1) : color.A);
						r = color.R;
						g = color.G;
						b = color.B;
						setColorJournalAction.OnExecute(a.ToString(), r.ToString(), g.ToString(), b.ToString(), "true");
						ValidateAttributeTableCommand.Invoke();
						// Only the plain-colour path refreshes the fill-style commands; the
						// textured path returns after validating the attribute table.
						CoreCommandContainer.UpdateFillStyleCommands(((IHasRootContext)InteractionWindow.ActiveWindow).RootContext);
						return;
					}
					// A textured choice is flattened into string parameters so that the same
					// journal action can rebuild it on replay.
					string[] param = colorTexturedInfo.ToParameters();
					setColorTexturedJournalAction.OnExecute(param);
					ValidateAttributeTableCommand.Invoke();
				}
				else
				{
					customColorPickedEvent(colorPicker.Color);
				}
			}
			finally
			{
				((Form)colorPicker).Dispose();
			}
		}

		public void ExecuteOpacityPicked(object sender, OpacityPickedEventArgs e)
		{
			setOpacityJournalAction.OnExecute(e.Opacity.ToString());
			ValidateAttributeTableCommand.Invoke();
		}

		public static void ExecuteNewLayer(object sender, UICommandEventArgs e)
		{
			NewLayerCommand.Execute(InteractionWindow.ActiveWindow);
		}

		public static void ExecuteApplyStyleToLayer(object sender, UICommandEventArgs e)
		{
			IInteractionContext rootContext = ((IHasRootContext)InteractionWindow.ActiveWindow).RootContext;
			// Returns at once when nothing with a layer is selected.
			List<IHasLayer> selectedLayeredItems = SelectionHelper.GetSelectedLayeredItems(((IHasSelection)rootContext).Selection);
			if (selectedLayeredItems.Count == 0)
			{
				return;
			}
			foreach (IHasLayer item in selectedLayeredItems)
			{
				// The layer's own colour is the default, and items that carry their own colour
				// replace it with their effective colour after the root context's visual
				// overrides.
				Color color = item.Layer.Color;
				IHasColor hasColor = item as IHasColor;
				if (hasColor != null)
				{
					color = AppearanceHelper.GetColor(hasColor, ((IHasVisualOverrideProvider)rootContext).VisualOverrides);
				}
				FillStyle fillStyle = AppearanceHelper.GetFillStyle(item, ((IHasVisualOverrideProvider)rootContext).VisualOverrides);
				// A layer command runs only when the item's effective colour or fill style differs
				// from its layer. For example, a red face on a blue layer makes the layer red,
				// while an item already matching its layer changes nothing.
				if (color != item.Layer.Color || fillStyle != item.Layer.FillStyle)
				{
					ApplyToLayerCommand.Execute(InteractionWindow.ActiveWindow, item.Layer, color, fillStyle);
				}
			}
		}

		private static string RandomizeColorsSeed()
		{
			// The clock reading in seconds is scaled by 100 and truncated, and a negative result
			// is flipped to positive. For example, 12.345 seconds gives the seed "1234".
			int seed = (int)(SwissClock.SecondsTick * 100.0);
			if (seed < 0)
			{
				seed = -seed;
			}
			return seed.ToString();
		}

		/// <summary>
		/// Does nothing without an active window or with an empty selection.
		/// </summary>
		public static void randomizeColorsCommand_Execute(object sender, EventArgs e)
		{
			if (InteractionWindow.ActiveWindow != null)
			{
				if (((IHasSelection)((IHasRootContext)InteractionWindow.ActiveWindow).RootContext).Selection.Count != 0)
				{
					UICommand uICommand = (UICommand)sender;
					string tag = uICommand.Tag as string;
					int result;
					// A numeric Tag supplies the seed. A missing or non-numeric Tag gets a fresh
					// seed from the clock.
					if (string.IsNullOrEmpty(tag) || !int.TryParse(tag, out result))
					{
						result = int.Parse(RandomizeColorsSeed());
					}
					// Outside journal replay, a new seed is stored in the Tag after the current
					// one is read. The next run therefore uses a seed chosen now, while replay
					// keeps whatever Tag the journal set.
					if (!Session.Current.IsJournalRunning)
					{
						uICommand.Tag = RandomizeColorsSeed();
					}
					SetColorCommand.Execute(InteractionWindow.ActiveWindow, result, Session.FaceColorTarget, Session.EdgeColorTarget);
				}
			}
		}

		public static void randomizeColorsCommand_Update(object sender, EventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			// Enabled only when a window is active and its root context has a non-empty selection;
			// the command never shows as checked.
			uICommand.Enabled = (InteractionWindow.ActiveWindow != null && ((IHasSelection)((IHasRootContext)InteractionWindow.ActiveWindow).RootContext).Selection.Count != 0);
			uICommand.Checked = false;
		}

		internal static void ApplySelectedFill(FillStyle fillStyle, FillStyle applyTo)
		{
			SetStyleCommand.Execute(InteractionWindow.ActiveWindow, fillStyle, applyTo);
		}

		/// <summary>
		/// The integer arguments are cast straight to the face and edge target enums, so they must
		/// hold values of those enums.
		/// </summary>
		public static void ExecuteRandomizeColorCommand(int faceColor, int edgeColor)
		{
			int randomSeed = int.Parse(RandomizeColorsSeed());
			SetColorCommand.Execute(InteractionWindow.ActiveWindow, randomSeed, (FaceColorTarget)faceColor, (EdgeColorTarget)edgeColor);
		}

		[UIPermission(SecurityAction.LinkDemand, Window = UIPermissionWindow.AllWindows)]
		protected override bool ProcessMnemonic(char charCode)
		{
			// Mnemonics go to the command manager instead of the base form handling.
			return UICommandManager.Instance.ProcessMnemonic(charCode);
		}

		/// <summary>
		/// Sets the static defaults: renderer badge images, an English locale with country code
		/// "GB", empty part and locale tables, the fixed string lists, the help process and client
		/// objects and help roots, and cleared flags and counters.
		/// </summary>
		static MainForm()
		{
			aof = null;
			directxImage = ImageResources.DirectX_39x16;
			directx11Image = ImageResources.DirectX11_48x16;
			openGlImage = ImageResources.OpenGL38x16;
			warpImage = ImageResources.Warp_33x16;
			noRendererImage = ImageResources.Warning;
			locale = string.Empty;
			countryCode = "GB";
			languageCode = "en";
			BomTable = new Dictionary<string, PartInfo>();
			LocaleMap = new List<LocaleMapping>();
			pdlManufacturers = new Dictionary<string, string>();
			AlliedPartNumberStrings = new string[1]
			{
				"ALLIED_STOCK_NUMBER"
			};
			RSPartNumberStrings = new string[2]
			{
				"RS Part Number",
				"RS_STOCK_NUMBER"
			};
			ManufacturerPartNumberStrings = new string[7]
			{
				"Mfr Part Number",
				"Manufacturer_Part_Number",
				"Manufacturer Part Number",
				"MPN",
				"REFERENCE",
				"DESCRIPTION",
				"OTHER_PART_NUMBER"
			};
			ManufacturerStrings = new string[4]
			{
				"SUPPLIER",
				"Supplier",
				"Manufacturer",
				"MANUFACTURER"
			};
			helpViewerServer = new System.Diagnostics.Process();
			helpServerClient = new System.Net.Sockets.TcpClient();
			previousCultureName = string.Empty;
			helpUrlRoot = "http://help.vendor.example";
			gardaTraHelpUrlRoot = "http://help.vendor.example/dsm";
			gardaTraVersion = "6.0";
			helpPathBase = Path.Combine("Discovery", "user_manual");
			// Fifteen language codes for help content.
			helpLanguages = new string[15]
			{
				"en",
				"cs",
				"de",
				"es",
				"fr",
				"hu",
				"it",
				"ja",
				"ko",
				"nl",
				"pl",
				"pt-br",
				"ru",
				"zh-hans",
				"zh-hant"
			};
			statusZoomToFit = true;
			gestureToCommand = new Dictionary<string, string>();
			windowSpecificCommandNames = new string[1]
			{
				"designRibbonTab"
			};
			anyDocBeenSavedOrOpened = false;
			showingGALVONIXDialog = false;
			showingWellariaDialog = false;
			showingMetalCAMDialog = false;
			showingDSMMessage = false;
			optionsFormCreated = false;
			showingSMTDialog = false;
			viStarted = false;
			egressSent = false;
			idleCtr = 0;
			SMTCounter = 0;
		}

		bool INotifyDisposed.IsDisposed
		{
			get
			{
				// Reports the form's own disposed state through the interface.
				return ((Control)this).IsDisposed;
			}
		}

		private void DisposeModelerStarter(object sender, EventArgs e)
		{
			((Disposable)modelerStarter).Dispose();
		}

		private void LoadMruFiles()
		{
			LoadMruFilesFromSettings();
		}

		private void DisposeThreadingContextHandler(object sender, EventArgs e)
		{
			DisposeThreadingContext();
		}

		private void RecordSystemEventsThread()
		{
			try
			{
				// The calling thread's description is always saved; the traceback text below is
				// built only when the call-trace flag is set.
				systemEventsThreadString = ThreadHelper.DebugThreadString();
				if (logCallTraceForSystemEventsCallback)
				{
					StringBuilder stringBuilder = new StringBuilder();
					stringBuilder.Append("SystemEventsCallback is now being called from thread ");
					stringBuilder.Append(ThreadHelper.DebugThreadString());
					stringBuilder.Append("   Traceback:");
					stringBuilder.AppendLine();
					try
					{
						string text = "  ";
						// Each line break in the stack trace gets two spaces after it, so every
						// traceback line ends up indented under the heading.
						string value = new System.Diagnostics.StackTrace(fNeedFileInfo: true).ToString().Replace(Environment.NewLine, Environment.NewLine + text);
						stringBuilder.Append(text);
						stringBuilder.Append(value);
						stringBuilder.AppendLine();
					}
					catch (Exception exception)
					{
						stringBuilder.AppendLine(Debug.FormatExceptionDebugOutput(exception, "Error getting traceback: ", "      "));
					}
				}
			}
			catch (Exception)
			{
			}
		}

		private bool SaveDocuments(ICollection<IDocument> docs)
		{
			// Saves with a null second argument to the shared save handler.
			return SaveHandler(docs, null);
		}

		public class MessageFilter : IMessageFilter
		{
			[DllImport("user32.dll", SetLastError = false)]
			private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

			private readonly MainForm mainForm;

			private Type floatingContainerType;

			/// <summary>
			/// The first form whose full type name matches fixes the cached type, and later checks
			/// compare Type objects directly. Before any match, every form returns false.
			/// </summary>
			private bool IsDotNetBarFloatingContainer(Form form)
			{
				Type type = form.GetType();
				if (floatingContainerType == null && type.FullName == "DevComponents.DotNetBar.FloatingContainer")
				{
					floatingContainerType = type;
				}
				return type == floatingContainerType;
			}

			/// <summary>
			/// Returning true consumes the message. Keyboard and wheel messages aimed at the
			/// overlay handle are routed first; everything else goes through the base filter, whose
			/// result is returned unless the checks below drop the message.
			/// </summary>
			public bool PreFilterMessage(ref Message m)
			{
				if (mainForm != null && mainForm.Views != null && mainForm.Views.Overlay != null && mainForm.Views.Overlay.Handle != IntPtr.Zero && m.HWnd == mainForm.Views.Overlay.Handle)
				{
					// Standard Win32 message ids are used: 522 is the mouse wheel, which is resent
					// synchronously to the active view's handle so that the view scrolls even
					// though the overlay covers it.
					if (m.Msg == 522 && mainForm.ActiveWindow != null && ((IHostWindow)mainForm.ActiveWindow).ActiveView != null)
					{
						SendMessage((mainForm.ActiveWindow as IHostWindow).ActiveView.Handle, m.Msg, m.WParam, m.LParam);
					}
					// For key down (256), the key code is combined with the current modifier
					// state, but only the bare key code reaches the view's KeyEventArgs.
					if (m.Msg == 256)
					{
						Keys charCode = (Keys)((int)m.WParam | (int)ModifierKeys);
						Keys keys = charCode & Keys.KeyCode;
						System.Windows.IInputElement focusedElement = System.Windows.Input.Keyboard.FocusedElement;
						// When a WPF text box has keyboard focus, the key is left for it instead
						// of being treated as a command.
						if (focusedElement != null && focusedElement is System.Windows.Controls.TextBox)
						{
							return false;
						}
						if (keys == Keys.F3)
						{
							UICommand uICommandFromSuperTooltip = mainForm.GetUICommandFromSuperTooltip();
							if (uICommandFromSuperTooltip != null)
							{
								mainForm.helpVideoManager.ShowVideo(uICommandFromSuperTooltip);
							}
							// F3 is consumed even when no command sits under the tooltip.
							return true;
						}
						if (UICommandManager.Instance.ProcessShortcuts(charCode))
						{
							return true;
						}
						if (UICommandManager.Instance.ProcessMnemonic(keys))
						{
							return true;
						}
						// Unhandled keys go to the active view as a key down and are journaled,
						// and then, if still unhandled, they go as a key press, which is journaled
						// too.
						if (mainForm.ActiveWindow != null && ((IHostWindow)mainForm.ActiveWindow).ActiveView != null)
						{
							KeyEventArgs keyEventArgs = new KeyEventArgs(keys);
							(mainForm.ActiveWindow as IHostWindow).ActiveView.OnKeyDownImpl(keyEventArgs, false);
							Session.WriteKeyUpKeyDown(withKeyDown: true, m.WParam.ToInt32(), (mainForm.ActiveWindow as IHostWindow).ActiveView.NameToJournal);
							if (keyEventArgs.Handled)
							{
								return keyEventArgs.Handled;
							}
							KeyPressEventArgs keyPressEventArgs = new KeyPressEventArgs(UICommandManager.Instance.ConvertKeyToChar((Keys)m.WParam.ToInt32()));
							(mainForm.ActiveWindow as IHostWindow).ActiveView.OnKeyPressImpl(keyPressEventArgs);
							Session.WriteKeyPress(m.WParam.ToInt32(), (mainForm.ActiveWindow as IHostWindow).ActiveView.NameToJournal);
							return keyPressEventArgs.Handled;
						}
						// With no active view, the key is not consumed.
						return false;
					}
					if (m.Msg == 257)
					{
						// On key up (257), the mask keeps only the low 16 bits and so strips the
						// modifier flags again, leaving the bare key code.
						Keys keyData = (Keys)(((int)m.WParam | (int)ModifierKeys) & 0xFFFF);
						if (mainForm.ActiveWindow != null && ((IHostWindow)mainForm.ActiveWindow).ActiveView != null)
						{
							KeyEventArgs keyEventArgs2 = new KeyEventArgs(keyData);
							(mainForm.ActiveWindow as IHostWindow).ActiveView.OnKeyUpImpl(keyEventArgs2, false);
							Session.WriteKeyUpKeyDown(withKeyDown: false, m.WParam.ToInt32(), (mainForm.ActiveWindow as IHostWindow).ActiveView.NameToJournal);
							return keyEventArgs2.Handled;
						}
					}
				}
				// The base filter always runs for messages not consumed above, and its result is
				// the default return value.
				bool result = BaseMessageFilter.Instance.PreFilterMessage(ref m);
				if (mainForm == null)
				{
					return result;
				}
				Control control = Control.FromHandle(m.HWnd);
				if (control == null)
				{
					// Messages for handles that don't belong to a managed control are not consumed
					// and skip the checks below.
					return false;
				}
				if (!ApplicationHelper.Instance.IsEmbedded)
				{
					Form form = control.FindForm();
					if (form == null)
					{
						return false;
					}
					// The status popup gets only keyboard messages (char, key down/up, system key
					// down/up) handled below; other popup messages pass.
					if (form == mainForm.statusPopupForm && m.Msg != 258 && m.Msg != 256 && m.Msg != 260 && m.Msg != 257 && m.Msg != 261)
					{
						return false;
					}
					// When not embedded, messages for forms other than the main form, the status
					// popup, a floating boundary-conditions window or a floating dock container
					// pass through untouched.
					if (form != mainForm && form != mainForm.statusPopupForm && !TypeHelper.IsType<BoundaryConditionsFloating>(form) && !IsDotNetBarFloatingContainer(form))
					{
						return false;
					}
				}
				_ = InteractionWindow.ActiveWindow;
				switch (m.Msg)
				{
				case 512:
					// On mouse movement (512), a balloon with no auto-close timeout is given a
					// timeout of 7.
					if (mainForm.BalloonInfo != null && !mainForm.BalloonInfo.IsDisposed && mainForm.BalloonInfo.AutoCloseTimeOut == 0)
					{
						mainForm.BalloonInfo.AutoCloseTimeOut = 7;
					}
					break;
				case 256:
				{
					Keys keys2 = (Keys)m.WParam.ToInt32();
					// Ctrl+C copies the name of the command under the tooltip only when the debug
					// menu command is visible and debug tooltips are enabled; if the clipboard
					// fails, the key passes on.
					if (keys2 == Keys.C && ModifierKeys == Keys.Control)
					{
						if (!MainForm.CommandContainer.showDebugMenuCommand.Visible || !UserSettings.Default.ShowDebugTooltips)
						{
							break;
						}
						UICommand uICommandFromSuperTooltip2 = mainForm.GetUICommandFromSuperTooltip();
						if (uICommandFromSuperTooltip2 == null)
						{
							break;
						}
						try
						{
							Clipboard.SetText(uICommandFromSuperTooltip2.CommandName);
							return true;
						}
						catch (Exception)
						{
							break;
						}
					}
					if (keys2 == Keys.F3)
					{
						UICommand uICommandFromSuperTooltip3 = mainForm.GetUICommandFromSuperTooltip();
						if (uICommandFromSuperTooltip3 != null)
						{
							mainForm.helpVideoManager.ShowVideo(uICommandFromSuperTooltip3);
							return true;
						}
					}
					else if (keys2 == Keys.F1 && ApplicationHelper.Instance.IsEmbedded)
					{
						UICommand uICommandFromSuperTooltip4 = mainForm.GetUICommandFromSuperTooltip();
						if (uICommandFromSuperTooltip4 != null)
						{
							ShowHelp(uICommandFromSuperTooltip4);
							return true;
						}
					}
					break;
				}
				case 260:
				{
					Keys keys = (Keys)m.WParam.ToInt32();
					// When exactly Ctrl+Alt is held, the shortcut lookup gets the bare key;
					// otherwise it gets the modifiers combined with the key.
					Keys keyData2 = ((ModifierKeys == (Keys.Control | Keys.Alt)) ? keys : (ModifierKeys | keys));
					// A system key down (260) of the Alt key alone is always consumed, and it
					// refreshes the structure tree when the mouse is over it.
					if (keys == Keys.Menu)
					{
						if (mainForm.StructureView.IsMouseOver)
						{
							mainForm.StructureView.RefreshTree();
						}
						return true;
					}
					// Shortcuts are processed only while the main form or the status popup is
					// active, or while embedded in a host window.
					if (Form.ActiveForm == mainForm || Form.ActiveForm == mainForm.statusPopupForm || (ApplicationHelper.Instance.IsEmbedded && ApplicationHelper.Instance.EmbeddedWindow != null))
					{
						return UICommandManager.Instance.ProcessShortcuts(keyData2);
					}
					break;
				}
				case 257:
				case 261:
				{
					Keys keys = (Keys)m.WParam.ToInt32();
					if (keys == Keys.Menu && mainForm.StructureView.IsMouseOver)
					{
						mainForm.StructureView.RefreshTree();
					}
					break;
				}
				// A right (516) or middle (519) button press hides the status popup if it is
				// showing.
				case 516:
				case 519:
					if (mainForm.statusPopupForm.Visible)
					{
						mainForm.statusPopupForm.Hide();
					}
					break;
				}
				return result;
			}

			public MessageFilter(MainForm mainForm)
			{
				this.mainForm = mainForm;
			}
		}

		private class AddInJournalHookInfo
		{
			public string ManifestInfo { get; set; }

			public string SettingsCommandName { get; set; }

			public string SettingsData { get; set; }
		}

		private class UndoCreateDrawingWindow : DocumentWindowAction, IUndoAction
		{
			public UndoCreateDrawingWindow(int windowId) : base(windowId)
			{
			}

			public IUndoAction GetRedoAction()
			{
				// When the id no longer resolves to a drawing window, the redo becomes a no-op
				// action.
				if (!(GraphicsWindow is DrawingWindow window))
				{
					return NullUndoAction.Default;
				}
				return new RedoCreateDrawingWindow(window);
			}

			public void Apply()
			{
				CloseGraphicsWindow();
			}
		}

		private class DocumentWindowAction : Base
		{
			protected readonly int windowId;

			/// <summary>
			/// Looked up by id on each access, so it reflects whichever window holds the id now.
			/// </summary>
			[Browsable(false)]
			protected GraphicsWindow GraphicsWindow => GraphicsWindow.FromId(windowId);

			protected override StringFormat StringFormat
			{
				get
				{
					// The window id is added to the base serialized properties.
					StringFormat stringFormat = base.StringFormat;
					stringFormat.AddProperty("windowId", windowId);
					return stringFormat;
				}
			}

			protected DocumentWindowAction(int windowId)
			{
				this.windowId = windowId;
			}

			protected void CloseGraphicsWindow()
			{
				MainFormManager.CloseWindow(GraphicsWindow);
			}
		}

		private class RedoCreateDrawingWindow : CreateDocumentWindow, IUndoAction, IDeferrableUndoAction
		{
			private readonly CreateDrawingWindowInfo info;

			/// <summary>
			/// Redo remains possible only while the sheet the window showed is still alive.
			/// </summary>
			public bool CanBeUndone => NominalHelper.IsAlive(info.Sheet);

			public RedoCreateDrawingWindow(DrawingWindow window) : base(window.Sheet, window.Id)
			{
				// The window's recreation data is captured now, so redo can rebuild the window
				// after it has been closed.
				info = window.RecreateWindowInfo;
			}

			protected override GraphicsWindow CreateGraphicsWindow()
			{
				GraphicsWindow graphicsWindow = (GraphicsWindow)MainFormManager.CreateDrawingWindow(info);
				graphicsWindow.ZoomExtents(false, false, false);
				return graphicsWindow;
			}

			public IUndoAction GetRedoAction()
			{
				return new UndoCreateDrawingWindow(windowId);
			}

			/// <summary>
			/// Republishes the protected base Apply as public to satisfy the undo interface.
			/// </summary>
			public new void Apply()
			{
				base.Apply();
			}

			public void HandleUndoFailure()
			{
			}
		}

		private abstract class CreateDocumentWindow : DocumentWindowAction
		{
			private readonly IEvaluation eval;

			private IDocument WindowDocument
			{
				get
				{
					if (eval != null)
					{
						return eval.Context.Document;
					}
					return null;
				}
			}

			protected CreateDocumentWindow(IEvaluation eval, int windowId) : base(windowId)
			{
				this.eval = eval;
			}

			protected abstract GraphicsWindow CreateGraphicsWindow();

			/// <summary>
			/// Creates the window and, if one was produced, leaves it suspended.
			/// </summary>
			protected void Apply()
			{
				IDocument windowDocument = WindowDocument;
				GraphicsWindow graphicsWindow = null;
				graphicsWindow = CreateGraphicsWindow();
				if (graphicsWindow != null)
				{
					graphicsWindow.IsSuspended = true;
				}
			}
		}

		private class MaterialButton : ButtonItem
		{
			/// <summary>
			/// Keeps the popup button passed at construction.
			/// </summary>
			internal ButtonItem Host;

			public MaterialButton(ButtonItem popup)
			{
				Host = popup;
			}
		}

		private class LocaleMapping
		{
			public string ISOLocale;

			public string RSLocale;

			public LocaleMapping(string ISOLocale, string RSLocale)
			{
				this.ISOLocale = ISOLocale;
				this.RSLocale = RSLocale;
			}
		}

		private class PartInfo
		{
			public IPart part;
			public int quantity;
			public string PartNumber;

			public PartInfo(IPart part, int quantity, string PartNumber)
			{
				this.part = part;
				this.quantity = quantity;
				this.PartNumber = PartNumber;
			}
		}

		private class PdlPartDataFileInfo
		{
			private string id;

			private string type;

			private string lang;

			private string path;

			public string Id
			{
				get
				{
					return id;
				}
				set
				{
					id = value;
				}
			}

			public string Type
			{
				get
				{
					return type;
				}
				set
				{
					type = value;
				}
			}

			public string Lang
			{
				get
				{
					return lang;
				}
				set
				{
					lang = value;
				}
			}

			public string Path
			{
				get
				{
					return path;
				}
				set
				{
					path = value;
				}
			}

			public PdlPartDataFileInfo(string id, string type, string lang, string path)
			{
				Id = id;
				Type = type;
				Lang = lang;
				Path = path;
			}
		}

		private class Win32Window : IWin32Window
		{
			private readonly IntPtr handle;

			public IntPtr Handle => handle;

			public Win32Window(IntPtr handle)
			{
				this.handle = handle;
			}
		}

		public class PanelContent : IPanelContent
		{
			private readonly PanelDockItem panelDockItem;

			private readonly Control originalControl;

			private readonly Control replacementControl;

			public bool IsVisible
			{
				get
				{
					return panelDockItem.Control == replacementControl;
				}
				set
				{
					if (value != IsVisible)
					{
						// The setter swaps in the replacement control or restores the control
						// captured at construction. It does nothing when the state already
						// matches.
						panelDockItem.Control = (value ? replacementControl : originalControl);
					}
				}
			}

			internal PanelContent(PanelDockItem panelDockItem, Control replacementControl)
			{
				this.panelDockItem = panelDockItem;
				this.replacementControl = replacementControl;
				// The panel's current control is captured here, so this must be constructed before
				// the replacement is put in.
				originalControl = panelDockItem.Control;
			}
		}

		private struct CreatedWindow : IComparable<CreatedWindow>
		{
			private readonly IInteractionWindow window;

			private readonly int originalActivationOrder;

			private readonly int creationOrder;

			public IInteractionWindow Window => window;

			public CreatedWindow(IInteractionWindow window, int originalActivationOrder, int creationOrder)
			{
				this.window = window;
				this.originalActivationOrder = originalActivationOrder;
				this.creationOrder = creationOrder;
			}

			/// <summary>
			/// Orders first by original activation order and then by creation order, and the same
			/// window compares equal. For example, activation orders 2 and 5 put the first window
			/// before the second whatever their creation order.
			/// </summary>
			public int CompareTo(CreatedWindow other)
			{
				if (window == other.window)
				{
					return 0;
				}
				int order = originalActivationOrder - other.originalActivationOrder;
				if (order != 0)
				{
					return order;
				}
				return creationOrder - other.creationOrder;
			}
		}

		private class DragTimer : System.Windows.Forms.Timer
		{
			public static bool Dragging;

			private string[] _filenames;

			/// <summary>
			/// Returns a new list each time, empty when no files are held, so callers can't change
			/// the stored names.
			/// </summary>
			public ICollection<string> FileNames
			{
				get
				{
					List<string> list = new List<string>();
					if (_filenames != null)
					{
						string[] array = _filenames;
						foreach (string item in array)
						{
							list.Add(item);
						}
					}
					return list;
				}
			}

			/// <summary>
			/// A null argument keeps any names already stored. In every case the timer restarts
			/// with a 250 ms interval.
			/// </summary>
			public void Open(string[] fileNames)
			{
				if (fileNames != null)
				{
					_filenames = ArrayHelper.Copy(fileNames);
				}
				base.Interval = 250;
				base.Enabled = true;
			}

			public void Reset()
			{
				// Stops the timer, drops the stored names and clears the shared static Dragging
				// flag.
				base.Enabled = false;
				_filenames = null;
				Dragging = false;
			}
		}

		private class UndoCreateDesignWindow : DocumentWindowAction, IUndoAction, IUndoCreateDesignWindow
		{
			private readonly bool visible;

			private readonly ICustomEmbeddedWindowHandler handler;

			public UndoCreateDesignWindow(int windowId, bool visible, ICustomEmbeddedWindowHandler handler) : base(windowId)
			{
				this.visible = visible;
				this.handler = handler;
			}

			public IUndoAction GetRedoAction()
			{
				// Any failure while reading the window's object as a part, such as a window that
				// is gone, gives a no-op redo.
				try
				{
					return new RedoCreateDesignWindow((IPart)GraphicsWindow.Object, windowId, visible, handler);
				}
				catch (Exception)
				{
					return NullUndoAction.Default;
				}
			}

			public void Apply()
			{
				CloseGraphicsWindow();
			}

			/// <summary>
			/// Exposes the id of the window this undo closes.
			/// </summary>
			public int Target => windowId;
		}

		private class RedoCreateDesignWindow : CreateDocumentWindow, IDeferrableUndoAction, IUndoAction, IRedoCreateDesignWindow
		{
			private readonly IPart rootPart;

			private readonly bool visible;

			private readonly ICustomEmbeddedWindowHandler handler;

			/// <summary>
			/// Redo stays available only while the root part's evaluation is alive.
			/// </summary>
			public bool CanBeUndone => NominalHelper.IsAlive((IEvaluation)rootPart);

			public RedoCreateDesignWindow(IPart rootPart, int windowId, bool visible, ICustomEmbeddedWindowHandler handler) : base(rootPart, windowId)
			{
				this.rootPart = rootPart;
				this.visible = visible;
				this.handler = handler;
			}

			protected override GraphicsWindow CreateGraphicsWindow()
			{
				CreateDesignWindowInfo info = new CreateDesignWindowInfo(rootPart, windowId, visible, handler);
				return MainFormManager.CreateDesignWindow(info, false);
			}

			public IUndoAction GetRedoAction()
			{
				return new UndoCreateDesignWindow(windowId, visible, handler);
			}

			public new void Apply()
			{
				base.Apply();
			}

			public void HandleUndoFailure()
			{
				bool closed = ((Evaluation)(object)rootPart).IsDeletedOrDocumentRemoved;
			}
		}

		private class UndoDuplicateWindow : IUndoAction
		{
			private readonly int oldWindowId;

			private readonly int newWindowId;

			/// <summary>
			/// The two ids are kept so that undo and redo can swap back and forth, each new action
			/// getting the same pair.
			/// </summary>
			public UndoDuplicateWindow(int oldWindowId, int newWindowId)
			{
				this.oldWindowId = oldWindowId;
				this.newWindowId = newWindowId;
			}

			public IUndoAction GetRedoAction()
			{
				return new RedoDuplicateWindow(oldWindowId, newWindowId);
			}

			public void Apply()
			{
				// Undo closes the copy found by its id.
				GraphicsWindow window = GraphicsWindow.FromId(newWindowId);
				MainFormManager.CloseWindow(window);
			}
		}

		private class RedoDuplicateWindow : IUndoAction
		{
			private readonly int oldWindowId;

			private readonly int newWindowId;

			public RedoDuplicateWindow(int oldWindowId, int newWindowId)
			{
				this.oldWindowId = oldWindowId;
				this.newWindowId = newWindowId;
			}

			public IUndoAction GetRedoAction()
			{
				return new UndoDuplicateWindow(oldWindowId, newWindowId);
			}

			public void Apply()
			{
				// Redo duplicates the original into the recorded new id, so later undo steps find
				// it again, and the copy is left suspended.
				DuplicateWindow(GraphicsWindow.FromId(oldWindowId), newWindowId).IsSuspended = true;
			}
		}
	}
}
