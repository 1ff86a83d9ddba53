/*
 * Registers a ribbon tab for the host application and the commands behind its buttons. Connect
 * decides whether the add-in runs, based on the user's language and an evaluation licence check.
 * The capsules array is built when the add-in object is created, and Initialize then initializes
 * each capsule in array order. GetCustomUI hands the host the ribbon markup stored in a resource
 * string. Nearly every command capsule just hands a web address to Process.Start. A few also open
 * a sample document through a write block.
 */
using System;
using System.Drawing;
using System.Globalization;
using OblaLio.Api.V16;
using OblaLio.Api.V16.Extensibility;

namespace GettingStarted
{
	//-------------------------------------------------------------------------------
	//
	//    ADD-IN
	//
	//    Defines all the commands/capsules and ribbon buttons for this addin
	//
	//-------------------------------------------------------------------------------
	public class GettingStartedAddin : AddIn, IExtensibility, ICommandExtensibility, IRibbonExtensibility
	{
		//-------------------------------------------------------------------------------
		// Connect
		//
		// Return true if you want to keep the addin running, or return false to signal
		// that the addin won't run on the current machine
		//
		//-------------------------------------------------------------------------------
		public bool Connect()
		{
			// The host's own language setting is read before the try block. An exception thrown
			// here is not caught by the catch below, so it escapes Connect instead of returning
			// false.
			var userCulture = Application.UserOptions.Culture;

			try
			{
				// The operating system's UI culture is a second way to qualify, so the add-in can
				// run even when the host option is not "English".
				var cult = CultureInfo.CurrentUICulture;
				Console.WriteLine(cult.Name);
				// && binds tighter than ||, so this reads: host option equals "English", or the
				// culture name is longer than two characters and starts with "en". For example,
				// "en-US" has length 5 and prefix "en", so it passes. A bare "en" has length 2 and
				// fails that half. "de-DE" fails unless the host option is exactly "English". The
				// comparisons are case-sensitive.
				if (userCulture == "English" || cult.Name.Length > 2 && cult.Name.Substring(0, 2) == "en")
				{
                    // Once the language test passes, the licence check alone decides: its result
                    // is returned unchanged as the keep-running answer.
                    return Application.CheckLicense("Evaluation");
				}
			}
			catch
			{
				// Any exception from reading the culture, printing it or checking the licence is
				// swallowed. The add-in then declines to run instead of failing the host's load.
				return false;
			}

		    // Reached only when neither language condition holds.
		    return false;
		}

		//-------------------------------------------------------------------------------
		// Disconnect
		//
		// Called when OblaLio is shutting down.
		//-------------------------------------------------------------------------------
		public void Disconnect()
		{
		}

		// Declare all commands and capsules used by this add-in in an array. This array
		// is passed to the CommandCapsuleManager in the Initialize method
        private readonly CommandCapsule[] capsules =
        new CommandCapsule[] {
      new StartCapsule(),
      new CommandCapsule("GettingStarted.GettingStartedAddin.RibbonTab", Properties.Resources.RibbonTabText),
      new CommandCapsule("GettingStarted.GettingStartedAddin.SampleGroup", Properties.Resources.Step1),
      new CommandCapsule("GettingStarted.GettingStartedAddin.Step2Group", Properties.Resources.Step2),
      new CommandCapsule("GettingStarted.GettingStartedAddin.Step3Group", Properties.Resources.Step3),
      new CommandCapsule("GettingStarted.GettingStartedAddin.Step4Group", Properties.Resources.Step4),
      new Step1Capsule(),
      new Step2Capsule(),
      new Step3Capsule(),
      new Step3bCapsule(),
      new Step4Capsule(),
      new Step5Capsule(),
      new Step6Capsule(),
      new Step7Capsule(),
      new CloseCapsule(),
      new Example1Capsule(),
      new Example2Capsule(),
      new Example3Capsule(),
      new Example4Capsule(),
      new Example5Capsule(),
      new HelpCapsule(),
      new SupportCapsule()
      };

		//-------------------------------------------------------------------------------
		// Initialize
		//
		//-------------------------------------------------------------------------------
		public void Initialize()
		{
			// Initialize all command capsules
			foreach (var capsule in this.capsules)
				capsule.Initialize();
		}

		/// <summary>
		/// The base-class hook is overridden with an empty body, so all setup happens in
		/// Initialize.
		/// </summary>
		protected override void OnInitialized()
		{
		}

		//-------------------------------------------------------------------------------
		// GetCustomUI
		//
		// Provide an XML document to customize the ribbon.  Make sure the Label, Description
		// Hint (tooltip), Alt (alt text) and imageId match the localized strings for the current language
		// every element should have a unique id prefixed with your addin name.
		//-------------------------------------------------------------------------------
		public string GetCustomUI()
		{
            // The ribbon markup comes verbatim from a resource string. Nothing here checks that
            // its element ids match the command ids given to the capsules.
            return Properties.Resources.Ribbon;
		}
	}

	//-------------------------------------------------------------------------------
	//
	//    COMMANDS
	//
	//-------------------------------------------------------------------------------
	#region Commands
	internal class CloseCapsule : CommandCapsule
	{
		/// <summary>
		/// Each capsule's base call passes, in order, the command id, the button text, the image
		/// and the hint. This one passes a null hint.
		/// </summary>
		public CloseCapsule()
			: base("GettingStarted.GettingStartedAddin.Close", "Close", Properties.Resources.EndRibbonBar32, null)
		{
		}

		protected override void OnInitialize(Command command)
		{
		}

		protected override void OnUpdate(Command command)
		{
			// Re-evaluated by the host on update, so the button is greyed out whenever no window
			// is active.
			command.IsEnabled = Window.ActiveWindow != null;
		}

		protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
		{
			// Delegates to an existing host command by its id rather than doing any work itself.
			Command.Execute("DesignRibbonTab");
		}
	}

	internal class StartCapsule : CommandCapsule
	{
		/// <summary>
		/// The image resource is shared with Step5Capsule, so the two buttons show the same
		/// picture.
		/// </summary>
		public StartCapsule()
			: base("GettingStarted.GettingStartedAddin.Start", "Get Started", Properties.Resources.GettingStartedTutorials, "View tutorials and help content for learning more about OblaLio.")
		{
		}

		protected override void OnInitialize(Command command)
		{
			// StartCapsule is the only capsule that changes this flag. The other capsules keep
			// whatever the base class sets by default.
			command.IsWriteBlock = false;
		}

		protected override void OnUpdate(Command command)
		{
		}

		protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
		{
			var addInCommand = Command.GetCommand("GettingStarted.GettingStartedAddin.RibbonTab");

			// Runs the ribbon-tab command declared as a plain CommandCapsule in the add-in's
			// array, by the same id string. If that id were renamed in one place only, this would
			// target a different or missing command.
			Command.Execute("GettingStarted.GettingStartedAddin.RibbonTab");
		}
	}

	internal class SupportCapsule : CommandCapsule
	{
		public SupportCapsule()
			: base("GettingStarted.GettingStartedAddin.Support", "Support", Properties.Resources.GettingStartedRequestTrial, "Contact support.")
		{
		}

		protected override void OnInitialize(Command command)
		{
		}

		protected override void OnUpdate(Command command)
		{
		}

		protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
		{
		    // Process.Start receives a web address rather than a program path. If it throws, the
		    // exception propagates out of OnExecute.
		    System.Diagnostics.Process.Start(@"http://www.oblalio.com/en/Mkting/EVA-Trial-Contact-button1");
		}
	}

	internal class KeyshotCapsule : CommandCapsule
	{
		/// <summary>
		/// Follows the same id, text, image and hint pattern as the other link capsules.
		/// </summary>
		public KeyshotCapsule()
			: base("GettingStarted.GettingStartedAddin.Keyshot", "KeyShot", Properties.Resources.KeyShot32, "Learn more about Luxion KeyShot")
		{
		}

		protected override void OnInitialize(Command command)
		{
		}

		protected override void OnUpdate(Command command)
		{
		}

		protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
		{
			System.Diagnostics.Process.Start(
			  @"http://www.oblalio.com/en/Products/Addons/KeyShot.aspx"
			  );
		}
	}

	internal class AlgoryxCapsule : CommandCapsule
	{
		/// <summary>
		/// Same pattern as the other link capsules: an id under the add-in's prefix, a label, a
		/// 32-pixel image resource and a hint.
		/// </summary>
		public AlgoryxCapsule()
			: base("GettingStarted.GettingStartedAddin.Algoryx", "Dynamics", Properties.Resources.algoryx32, "Learn more about Algoryx Momentum.")
		{
		}

		protected override void OnInitialize(Command command)
		{
		}

		protected override void OnUpdate(Command command)
		{
		}

		protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
		{
			System.Diagnostics.Process.Start(@"https://www.algoryx.se/products/dynamics-for-oblalio/");
		}
	}

	internal class Example5Capsule : CommandCapsule
	{
		/// <summary>
		/// Held in a static readonly field, so one delegate instance is shared by every
		/// Example5Capsule. It captures no state and builds the path fresh on each run.
		/// </summary>
		private static readonly Task InsertModel = delegate
		{
			// The path is built from %systemdrive% and a fixed tail: "C:" plus
			// "\ProgramData\OblaLio\GettingStarted\3D Print Prep.scdoc" gives the full path on
			// a machine whose system drive is C.
			Document.Open(Environment.ExpandEnvironmentVariables("%systemdrive%") + @"\ProgramData\OblaLio\GettingStarted\3D Print Prep.scdoc", null);
		};

		public Example5Capsule()
			: base("GettingStarted.GettingStartedAddin.3DPExample", "3D Printing", Properties.Resources.GettingStarted3DPrinting24, "Open a 3D printing tutorial.")
		{
		}

		protected override void OnInitialize(Command command)
		{
		}

		protected override void OnUpdate(Command command)
		{
		}

		protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
		{
			// The tutorial page is launched first. If Process.Start throws, the sample model below
			// is never opened.
			System.Diagnostics.Process.Start(@"http://images.oblalio.com/RSIMG/GetStarted/3DP_Tutorial.pdf");
			// Opening the document is wrapped in a write block named "Load sample model", so the
			// host runs it as one labelled task rather than a bare call from the button handler.
			WriteBlock.ExecuteTask("Load sample model", InsertModel);
		}
	}

	internal class Example4Capsule : CommandCapsule
	{
		/// <summary>
		/// Same shape as Example5Capsule: a shared, stateless delegate that opens a fixed sample
		/// file when the write block runs it.
		/// </summary>
		private static readonly Task InsertModel = delegate
		{
			// If %systemdrive% is not defined, ExpandEnvironmentVariables leaves the text
			// unchanged. The path then starts with the literal "%systemdrive%" and the open
			// targets a path that does not resolve to the system drive.
			Document.Open(Environment.ExpandEnvironmentVariables("%systemdrive%") + @"\ProgramData\OblaLio\GettingStarted\Reverse Engineering.scdoc", null);
		};

		public Example4Capsule()
			: base("GettingStarted.GettingStartedAddin.RevEngExample", "Reverse Engineering", Properties.Resources.GettingStartedReverseEng24__2_, "Open a reverse engineering tutorial.")
		{
		}

		protected override void OnInitialize(Command command)
		{
		}

		protected override void OnUpdate(Command command)
		{
		}

		protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
		{
            // The page opens before the model load. Both are started from the same click, so the
            // browser and the document open independently of each other.
            System.Diagnostics.Process.Start(@"http://images.oblalio.com/RSIMG/GetStarted/Rev-Eng_Tutorial.pdf");
			WriteBlock.ExecuteTask("Load sample model", InsertModel);
		}
	}

	internal class Step3bCapsule : CommandCapsule
	{
		public Step3bCapsule()
			: base("GettingStarted.GettingStartedAddin.Video4", "Best Practices", Properties.Resources.GettingStartedVideoBestPractices, "Learn OblaLio best practices.")
		{
		}

		protected override void OnInitialize(Command command)
		{
		}

		protected override void OnUpdate(Command command)
		{
		}

		protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
		{
            System.Diagnostics.Process.Start(@"http://www.oblalio.com/en/Mkting/EVA-Trial-Video4");
		}
	}

	internal class Step2Capsule : CommandCapsule
	{
		public Step2Capsule()
			: base("GettingStarted.GettingStartedAddin.Video2", "Basics", Properties.Resources.GettingStartedVideoBasics, "Learn the basics of using OblaLio.")
		{
		}

		protected override void OnInitialize(Command command)
		{
		}

		protected override void OnUpdate(Command command)
		{
		}

		protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
		{
            System.Diagnostics.Process.Start(@"http://www.oblalio.com/en/Mkting/EVA-Trial-Video2");
		}
	}

	internal class Example3Capsule : CommandCapsule
	{
		/// <summary>
		/// Only the file name differs from the other Example capsules' delegates: the drive from
		/// %systemdrive% plus the fixed folder under ProgramData.
		/// </summary>
		private static readonly Task InsertModel = delegate
		{
			Document.Open(Environment.ExpandEnvironmentVariables("%systemdrive%") + @"\ProgramData\OblaLio\GettingStarted\Bracket.scdoc", null);
		};

		public Example3Capsule()
			: base("GettingStarted.GettingStartedAddin.MFGExample", "Manufacturing", Properties.Resources.GettingStartedMfgPrep__2_, "Open a manufacturing tutorial.")
		{
		}

		protected override void OnInitialize(Command command)
		{
		}

		protected override void OnUpdate(Command command)
		{
		}

		protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
		{
            // Launch page, then load model: the same two-step order used by Example2, Example4 and
            // Example5.
            System.Diagnostics.Process.Start(@"http://images.oblalio.com/RSIMG/GetStarted/Manufacturing_Tutorial.pdf");
		    WriteBlock.ExecuteTask("Load sample model", InsertModel);
		}
	}

	internal class Example2Capsule : CommandCapsule
	{
		/// <summary>
		/// The second argument passed to Document.Open is null here, as in every other
		/// sample-loading delegate in this file.
		/// </summary>
		private static readonly Task InsertModel = delegate
		{
			Document.Open(Environment.ExpandEnvironmentVariables("%systemdrive%") + @"\ProgramData\OblaLio\GettingStarted\Assembly.scdoc", null);
		};

		public Example2Capsule()
			: base("GettingStarted.GettingStartedAddin.AssemblyExample", "Assembly", Properties.Resources.GettingStartedAssembly__2_, "Open an assembly tutorial.")
		{
		}

		protected override void OnInitialize(Command command)
		{
		}

		protected override void OnUpdate(Command command)
		{
		}

		protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
		{
            // As in the other Example capsules, a failure to start the page stops the following
            // model load, because the two calls run in sequence without a try block.
            System.Diagnostics.Process.Start(@"http://images.oblalio.com/RSIMG/GetStarted/Assembly_Tutorial.pdf");
			WriteBlock.ExecuteTask("Load sample model", InsertModel);
		}
	}

	internal class Example1Capsule : CommandCapsule
	{
		public Example1Capsule()
			: base("GettingStarted.GettingStartedAddin.PartExample", "Part", Properties.Resources.GettingStartedPartDesign__2_, "Open a tutorial for learning about part design.")
		{
		}

		protected override void OnInitialize(Command command)
		{
		}

		protected override void OnUpdate(Command command)
		{
		}

		protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
		{
            // Unlike Examples 2 to 5, this capsule has no sample document. It only opens the
            // tutorial page.
            System.Diagnostics.Process.Start(@"http://images.oblalio.com/RSIMG/GetStarted/Part_Tutorial.pdf");
		}
	}

	internal class Step5Capsule : CommandCapsule
	{
		public Step5Capsule()
			: base("GettingStarted.GettingStartedAddin.Tutorials", "Tutorials", Properties.Resources.GettingStartedTutorials, "View tutorials for additional training.")
		{
		}

		protected override void OnInitialize(Command command)
		{
		}

		protected override void OnUpdate(Command command)
		{
		}
        
		/// <summary>
		/// OnInitialize and OnUpdate are empty overrides, so the button stays in whatever state the
		/// base class gives it and only the click does anything.
		/// </summary>
		protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
		{
			System.Diagnostics.Process.Start(
			  @"http://www.oblalio.com/en/Support/Tutorials/Essentials.aspx"
			  );
		}
	}

	internal class Step6Capsule : CommandCapsule
	{
		public Step6Capsule()
			: base("GettingStarted.GettingStartedAddin.Feedback", "Feedback", Properties.Resources.GettingStartedFeedback, "Send us feedback.")
		{
		}

		protected override void OnInitialize(Command command)
		{
		}

		protected override void OnUpdate(Command command)
		{
		}

		protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
		{
            System.Diagnostics.Process.Start(@"http://www.oblalio.com/en/Mkting/EVA-Trial-Feedback-Redirect");
		}
	}

	internal class Step7Capsule : CommandCapsule
	{
		public Step7Capsule()
			: base("GettingStarted.GettingStartedAddin.RequestTrial", "Buy", Properties.Resources.GettingStartedRequestQuote, "Request a quote for purchasing a full license.")
		{
		}

		protected override void OnInitialize(Command command)
		{
		}

		protected override void OnUpdate(Command command)
		{
		}

		protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
		{
            System.Diagnostics.Process.Start(@"http://www.oblalio.com/en/Products/EVA_Trial_Quote_Request.aspx");
		}
	}

	internal class Step4Capsule : CommandCapsule
	{
		public Step4Capsule()
			: base("GettingStarted.GettingStartedAddin.QRC", "QRC", Properties.Resources.GettingStartedQrc, "View a 2 page Quick Reference Card for using OblaLio.")
		{
		}

		protected override void OnInitialize(Command command)
		{
		}

		protected override void OnUpdate(Command command)
		{
		}

		protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
		{
		    // The hint promises a two-page reference card, and the click only launches a document
		    // address through Process.Start.
		    System.Diagnostics.Process.Start(@"http://files.oblalio.com/QRC_2010.pdf");

		}
	}

	internal class Step3Capsule : CommandCapsule
	{
		public Step3Capsule()
			: base("GettingStarted.GettingStartedAddin.Video3", "Customize", Properties.Resources.GettingStartedVideoCustomize, "Customize selection and view manipulation.")
		{
		}

		protected override void OnInitialize(Command command)
		{
		}

		protected override void OnUpdate(Command command)
		{
		}

		protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
		{
            System.Diagnostics.Process.Start(@"http://www.oblalio.com/en/Mkting/EVA-Trial-Video3");
		}
	}

	internal class HelpCapsule : CommandCapsule
	{
		public HelpCapsule()
			: base("GettingStarted.GettingStartedAddin.Help", "Help", Properties.Resources.GettingStartedHelp, "View the OblaLio Support page for more help.")
		{
		}

		protected override void OnInitialize(Command command)
		{
		}

		protected override void OnUpdate(Command command)
		{
		}

		protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
		{
            System.Diagnostics.Process.Start(@"http://www.oblalio.com/en/Support/supportoverview.aspx");
		}
	}

	internal class Step1Capsule : CommandCapsule
	{
		/// <summary>
		/// The hint comes from a resource string rather than a literal, unlike the other Step
		/// capsules' hints.
		/// </summary>
		public Step1Capsule()
			: base("GettingStarted.GettingStartedAddin.Video1", "Introduction", Properties.Resources.GettingStartedVideoGettingStarted,
			  Properties.Resources.CreateBlockHint)
		{
		}

		protected override void OnInitialize(Command command)
		{
		}

		protected override void OnUpdate(Command command)
		{
		}

		protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
		{
            // Each numbered Step capsule's click is a single Process.Start call with a fixed
            // address. No document or window state is read or changed.
            System.Diagnostics.Process.Start(@"http://www.oblalio.com/en/Mkting/EVA-Trial-Video1");
		}
	}
	#endregion
}
