/*
 * Wraps the Windows task dialog for managed callers. TaskDialog collects texts, buttons, icons and
 * option flags in properties. Show copies them into a sequential NativeConfig, marshals the button
 * arrays into unmanaged memory, calls TaskDialogIndirect modally and frees that memory in a
 * finally block. When Callback is set, native notifications pass through OnNotify, which turns
 * wParam and lParam into a TaskDialogNotificationArgs and hands it over with an ActiveTaskDialog
 * for the window. The icon and notification enum values are passed or cast directly, so they must
 * match the native codes.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;

namespace OblaLio
{
	/// <summary />
	public enum TaskDialogIcon : uint
	{
		/// <summary />
		None = 0x0000,
		/// <summary />
		Warning = 0xFFFF,//(MAKEINTRESOURCEW(-1))
		/// <summary />
		Error = 0xFFFE,//(MAKEINTRESOURCEW(-2))
		/// <summary />
		Information = 0xFFFD,//(MAKEINTRESOURCEW(-3))
		/// <summary />
		Shield = 0xFFFC//(MAKEINTRESOURCEW(-4))
	}

	/// <summary />
	public enum TaskDialogButtons : int
	{
		/// <summary />
		None = 0,
		/// <summary />
		YesNo = 1,
		/// <summary />
		YesNoCancel = 2,
		/// <summary />
		OKCancel = 3,
		/// <summary />
		RetryCancel = 4,
		/// <summary />
		OK = 5,
		/// <summary />
		Close = 6,
		/// <summary />
		Cancel = 7,
		/// <summary>
		/// No common buttons of its own; callers that want one ask for OK or Cancel.
		/// </summary>
		Default = 8,
	}

	/// <summary />
	public enum TaskDialogNotification
	{
		/// <summary />
		Created = 0,//TDN_CREATED
		/// <summary />
		ButtonClicked = 2,//TDN_BUTTON_CLICKED
		/// <summary />
		HyperlinkClicked = 3,//TDN_HYPERLINK_CLICKED
		/// <summary />
		Timer = 4,//TDN_TIMER
		/// <summary />
		Destroyed = 5,//TDN_DESTROYED
		/// <summary />
		RadioButtonClicked = 6,//TDN_RADIO_BUTTON_CLICKED
		/// <summary />
		DialogConstructed = 7,//TDN_DIALOG_CONSTRUCTED
		/// <summary />
		VerificationClicked = 8,//TDN_VERIFICATION_CLICKED
		/// <summary />
		Help = 9,//TDN_HELP
		/// <summary />
		ExpandoButtonClicked = 10//TDN_EXPANDO_BUTTON_CLICKED
	}

	/// <summary>
	/// Task dialog notification callback.
	/// </summary>
	internal delegate bool TaskDialogCallback(
		ActiveTaskDialog taskDialog, TaskDialogNotificationArgs args, object callbackData);

	/// <summary>
	/// The Windows task dialog (TaskDialogIndirect of comctl32 6), set up through properties and
	/// shown modally.
	/// </summary>
	internal class TaskDialog
	{
		/// <summary>
		/// Windows Vista and later have the task dialog.
		/// </summary>
		public static bool IsAvailableOnThisOS
		{
			get
			{
				OperatingSystem os = Environment.OSVersion;
				// Any NT platform with major version 6 or higher passes: 6.1 and 10.0 give true,
				// while 5.1 and every non-NT platform give false.
				return os.Platform == PlatformID.Win32NT && os.Version.Major >= 6;
			}
		}

		/// <summary>
		/// Show turns empty VerificationText, ExpandedInformation and Footer into null, but passes
		/// WindowTitle, MainInstruction, Content and the expando control texts as they are.
		/// </summary>
		public string WindowTitle { get; set; }
		public string MainInstruction { get; set; }
		public string Content { get; set; }
		public string ExpandedInformation { get; set; }
		public string Footer { get; set; }
		public TaskDialogButton[] Buttons { get; set; }
		public TaskDialogButton[] RadioButtons { get; set; }
		public Win32.UnsafeNativeMethods.TaskDialog.TaskDialogCommonButtons CommonButtons { get; set; }
		public TaskDialogIcon MainIcon { get; set; }
		public TaskDialogIcon FooterIcon { get; set; }
		public string VerificationText { get; set; }
		public string ExpandedControlText { get; set; }
		public string CollapsedControlText { get; set; }
		/// <summary>
		/// The booleans from here through CanBeMinimized are not sent one by one; Flags folds all
		/// fourteen into one bit mask when Show runs.
		/// </summary>
		public bool EnableHyperlinks { get; set; }
		public bool AllowDialogCancellation { get; set; }
		public bool UseCommandLinks { get; set; }
		public bool UseCommandLinksNoIcon { get; set; }
		public bool ExpandFooterArea { get; set; }
		public bool ExpandedByDefault { get; set; }
		/// <summary>
		/// Sets only the check box state when the dialog opens; the state at closing comes back
		/// through Show's out parameter, and this property is not updated.
		/// </summary>
		public bool VerificationFlagChecked { get; set; }
		public bool ShowProgressBar { get; set; }
		public bool ShowMarqueeProgressBar { get; set; }
		public bool CallbackTimer { get; set; }
		public bool PositionRelativeToWindow { get; set; }
		public bool RightToLeftLayout { get; set; }
		public bool NoDefaultRadioButton { get; set; }
		public bool CanBeMinimized { get; set; }
		public TaskDialogCallback Callback { get; set; }
		/// <summary>
		/// Handed back unchanged as the third argument of every Callback call; it is not sent to
		/// native code, and lpCallbackData stays zero.
		/// </summary>
		public object CallbackData { get; set; }

		/// <summary>
		/// Shows the dialog over the owner and returns the id of the button that closed it, with
		/// the check box state and the chosen radio button id.
		/// </summary>
		public int Show(IWin32Window owner, out bool verificationFlagChecked, out int radioButtonResult)
		{
			// Fields not assigned below, such as hInstance, nDefaultButton, nDefaultRadioButton,
			// lpCallbackData and cxWidth, keep their zero defaults.
			NativeConfig config = new NativeConfig();
			config.cbSize = (uint)Marshal.SizeOf(typeof(NativeConfig));
			config.hwndParent = owner != null ? owner.Handle : IntPtr.Zero;
			config.dwFlags = Flags;
			config.dwCommonButtons = CommonButtons;
			config.pszWindowTitle = WindowTitle;
			// The enum value becomes a pointer-sized integer, so Warning 0xFFFF is passed as
			// 65535, the resource-id form noted beside TaskDialogIcon; None gives zero.
			config.MainIcon = (IntPtr)(int)MainIcon;
			config.pszMainInstruction = MainInstruction;
			config.pszContent = Content;
			config.pszVerificationText = string.IsNullOrEmpty(VerificationText) ? null : VerificationText;
			config.pszExpandedInformation = string.IsNullOrEmpty(ExpandedInformation) ? null : ExpandedInformation;
			config.pszExpandedControlText = ExpandedControlText;
			config.pszCollapsedControlText = CollapsedControlText;
			config.FooterIcon = (IntPtr)(int)FooterIcon;
			config.pszFooter = string.IsNullOrEmpty(Footer) ? null : Footer;
			// OnNotify is bound to this instance, so Callback and CallbackData are read at each
			// notification rather than captured here.
			if (Callback != null)
				config.pfCallback = OnNotify;

			// Both pointers start at zero so the finally block frees only what was allocated, even
			// if marshaling throws partway.
			IntPtr buttons = IntPtr.Zero;
			IntPtr radioButtons = IntPtr.Zero;
			try
			{
				buttons = AllocButtons(Buttons, out config.cButtons);
				config.pButtons = buttons;
				radioButtons = AllocButtons(RadioButtons, out config.cRadioButtons);
				config.pRadioButtons = radioButtons;

				int button;
				// PreserveSig = false makes a failing HRESULT throw; the finally block still runs,
				// and Show returns only on success.
				TaskDialogIndirect(ref config, out button, out radioButtonResult, out verificationFlagChecked);
				return button;
			}
			finally
			{
				// FreeButtons walks the current Buttons and RadioButtons arrays, so these
				// properties must keep the same arrays from allocation until here, including while
				// Callback runs.
				FreeButtons(buttons, Buttons);
				FreeButtons(radioButtons, RadioButtons);
			}
		}

		/// <summary>
		/// Each true boolean ORs in its own bit: EnableHyperlinks plus CallbackTimer gives 0x0001 |
		/// 0x0800 = 0x0801, and all false gives 0.
		/// </summary>
		private uint Flags
		{
			get
			{
				uint flags = 0;
				if (EnableHyperlinks) flags |= 0x0001;
				if (AllowDialogCancellation) flags |= 0x0008;
				if (UseCommandLinks) flags |= 0x0010;
				if (UseCommandLinksNoIcon) flags |= 0x0020;
				if (ExpandFooterArea) flags |= 0x0040;
				if (ExpandedByDefault) flags |= 0x0080;
				if (VerificationFlagChecked) flags |= 0x0100;
				if (ShowProgressBar) flags |= 0x0200;
				if (ShowMarqueeProgressBar) flags |= 0x0400;
				if (CallbackTimer) flags |= 0x0800;
				if (PositionRelativeToWindow) flags |= 0x1000;
				if (RightToLeftLayout) flags |= 0x2000;
				if (NoDefaultRadioButton) flags |= 0x4000;
				if (CanBeMinimized) flags |= 0x8000;
				return flags;
			}
		}

		private static IntPtr AllocButtons(TaskDialogButton[] buttons, out uint count)
		{
			count = 0;
			if (buttons == null || buttons.Length == 0)
				return IntPtr.Zero;
			int size = Marshal.SizeOf(typeof(TaskDialogButton));
			// One block holds all elements back to back: with three elements of size s, it is 3s
			// bytes, and element i starts at memory plus i times s.
			IntPtr memory = Marshal.AllocHGlobal(size * buttons.Length);
			for (int i = 0; i < buttons.Length; i++)
				Marshal.StructureToPtr(buttons[i], memory + i * size, false);
			count = (uint)buttons.Length;
			return memory;
		}

		/// <summary>
		/// Undoes AllocButtons by ignoring the zero pointer from a null or empty array, otherwise
		/// destroying each element's marshaled fields before freeing the block.
		/// </summary>
		private static void FreeButtons(IntPtr memory, TaskDialogButton[] buttons)
		{
			if (memory == IntPtr.Zero)
				return;
			int size = Marshal.SizeOf(typeof(TaskDialogButton));
			for (int i = 0; i < buttons.Length; i++)
				Marshal.DestroyStructure(memory + i * size, typeof(TaskDialogButton));
			Marshal.FreeHGlobal(memory);
		}

		/// <summary>
		/// Passes a notification to Callback; its true asks the dialog not to close (S_FALSE).
		/// </summary>
		private int OnNotify(IntPtr hwnd, uint msg, IntPtr wParam, IntPtr lParam, IntPtr refData)
		{
			TaskDialogNotificationArgs args = new TaskDialogNotificationArgs();
			// msg is cast directly, so a code the enum does not list still reaches Callback, with
			// none of the extra fields filled.
			args.Notification = (TaskDialogNotification)msg;
			switch (args.Notification)
			{
				case TaskDialogNotification.ButtonClicked:
				case TaskDialogNotification.RadioButtonClicked:
					args.ButtonId = wParam.ToInt32();
					break;
				case TaskDialogNotification.HyperlinkClicked:
					args.Hyperlink = Marshal.PtrToStringUni(lParam);
					break;
				case TaskDialogNotification.Timer:
					// Reading ToInt64 and casting to uint keeps the low 32 bits on both 32-bit and
					// 64-bit processes.
					args.TimerTickCount = (uint)wParam.ToInt64();
					break;
				case TaskDialogNotification.VerificationClicked:
					args.VerificationFlagChecked = wParam != IntPtr.Zero;
					break;
				case TaskDialogNotification.ExpandoButtonClicked:
					args.Expanded = wParam != IntPtr.Zero;
					break;
			}
			// A new ActiveTaskDialog wraps the window handle for each notification; Callback
			// returning true yields 1 and false yields 0.
			return Callback(new ActiveTaskDialog(hwnd), args, CallbackData) ? 1 : 0;
		}

		private delegate int NativeCallback(IntPtr hwnd, uint msg, IntPtr wParam, IntPtr lParam, IntPtr refData);

		/// <summary>
		/// Fields are marshaled in declaration order with Unicode strings, so their order and types
		/// must follow the native configuration struct; adding, removing or reordering them breaks
		/// the call.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 4)]
		private struct NativeConfig
		{
			public uint cbSize;
			public IntPtr hwndParent;
			public IntPtr hInstance;
			public uint dwFlags;
			public Win32.UnsafeNativeMethods.TaskDialog.TaskDialogCommonButtons dwCommonButtons;
			[MarshalAs(UnmanagedType.LPWStr)] public string pszWindowTitle;
			public IntPtr MainIcon;
			[MarshalAs(UnmanagedType.LPWStr)] public string pszMainInstruction;
			[MarshalAs(UnmanagedType.LPWStr)] public string pszContent;
			public uint cButtons;
			public IntPtr pButtons;
			public int nDefaultButton;
			public uint cRadioButtons;
			public IntPtr pRadioButtons;
			public int nDefaultRadioButton;
			[MarshalAs(UnmanagedType.LPWStr)] public string pszVerificationText;
			[MarshalAs(UnmanagedType.LPWStr)] public string pszExpandedInformation;
			[MarshalAs(UnmanagedType.LPWStr)] public string pszExpandedControlText;
			[MarshalAs(UnmanagedType.LPWStr)] public string pszCollapsedControlText;
			public IntPtr FooterIcon;
			[MarshalAs(UnmanagedType.LPWStr)] public string pszFooter;
			public NativeCallback pfCallback;
			public IntPtr lpCallbackData;
			public uint cxWidth;
		}

		/// <summary>
		/// Passing config by ref hands native code a pointer to the marshaled struct; the three
		/// outs return the pressed button id, the chosen radio button id and the check box state,
		/// in that order.
		/// </summary>
		[DllImport("comctl32.dll", CharSet = CharSet.Unicode, PreserveSig = false)]
		private static extern void TaskDialogIndirect([In] ref NativeConfig pTaskConfig, out int pnButton, out int pnRadioButton, [MarshalAs(UnmanagedType.Bool)] out bool pfVerificationFlagChecked);
	}
}
