/*
 * Holds the dialog's shared state: static icons and toggle colors, one static form instance that
 * Show creates on first use and then reuses, the bitmaps and file paths that Update sets for each
 * call, and the user name and check-in choice that are kept across calls.
 */
using System.Drawing;
using System.Windows.Forms;

namespace OblaLio
{
	public partial class PrintValidationForm : Form
	{
		// Imagens
		static Image ResourcesLens              = Properties.ImageResources.PrintValidationLens;
		static Image ResourcesMark              = Properties.ImageResources.PrintValidationMark;
		static Image ResourcesShowMark          = Properties.ImageResources.PrintValidationShowMark;
		static Image ResourcesDimmedShowMark    = Properties.ImageResources.PrintValidationDimmedShowMark;
		static Image ResourcesAddMark           = Properties.ImageResources.PrintValidationAddMark;
		static Image ResourcesClearMark         = Properties.ImageResources.PrintValidationClearMark;
		static Image ResourcesEye               = Properties.ImageResources.PrintValidationEye;
		static Image ResourcesDimmedEye         = Properties.ImageResources.PrintValidationDimmedEye;
		static Image ResourcesDropDown          = Properties.ImageResources.PrintValidationDropDown;
		static Image ResourcesLink              = Properties.ImageResources.PrintValidationLink;
		static Image ResourcesSwapOrder         = Properties.ImageResources.PrintValidationSwapOrder;
		static Image ResourcesDimm              = Properties.ImageResources.PrintValidationDimm;

		// Cores
		static Color UncheckColor;
		/// <summary>
		/// Background for a toggle that is on; UncheckColor keeps the default Color value.
		/// </summary>
		static Color CheckColor    = Color.FromArgb(255, 216, 108);

		/// <summary>
		/// Set true in OnShown, flipped by the lens button and cleared when the user closes the
		/// lens window.
		/// </summary>
		bool showLens;
		/// <summary>
		/// While true, toggling actual or expected visibility sets the other layer to the opposite
		/// state.
		/// </summary>
		bool linkVisibility;

		// Lens
		PrintValidationLensForm lens;

		/// <summary>
		/// OnFormClosing cancels a user close and hides the form, so this instance is kept for the
		/// next Show.
		/// </summary>
		static PrintValidationForm form;

		// Caminhos
		System.Drawing.Bitmap actual;
		string actualFile;

		System.Drawing.Bitmap expected;
		/// <summary>
		/// Baseline path; swapping "-BL-" for "-OLD-" gives a file that is deleted before the copy.
		/// </summary>
		string expectedFile;

		System.Drawing.Bitmap difference;
		string diffFile;

		/// <summary>
		/// Example: journal file "Login.jrn" gives "Updated baseline image for 'Login'".
		/// </summary>
		private const string comment = "Updated baseline image for '{0}'";

		private static string user;
		private readonly Flag ignoreCheckBoxCheckedChanged = new Flag();
		private static bool checkinAutomatically = true;

		public enum FormResult
		{
			Stop,
			Continue
		}
		/// <summary>
		/// OnShown resets this to Stop, so closing the window from the title bar returns Stop.
		/// </summary>
		private FormResult result;
		public FormResult Result { get { return this.result; } }
	}
}
