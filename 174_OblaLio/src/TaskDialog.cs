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
}
