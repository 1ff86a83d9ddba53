#region Using directives

using System.Windows.Forms;

#endregion // Using directives

namespace OblaLio {
   // Summary:
   //     Shows task dialogs with the interface of the standard message box.
   public class UIMessageBox {

      // These are the UIMessageBox functions that replace calls to the obsolete
      //  MessageBox equivalents.  These functions will display UITaskDialogs in
      //  place of calls to MessageBox.

      /// <summary>
      /// Shows TaskDialog
      /// </summary>
      /// <param name="text">The text to display</param>
      /// <returns>Returns modal TaskDialog result when closed.</returns>
      public static DialogResult Show( string text ) {
         // Overloads without a buttons argument always pass TaskDialogButtons.None and an empty
         // content string. Overloads without an icon argument always use the Information icon.
         return UITaskDialog.MessageBox( (IWin32Window)null, DefaultTitle, text, string.Empty, TaskDialogButtons.None, TaskDialogIcon.Information );
      }

      /// <summary>
      /// Shows TaskDialog
      /// </summary>
      /// <param name="text">The text to display</param>
      /// <param name="Caption">The title of this TaskDialog</param>
      /// <returns>Returns modal TaskDialog result when closed.</returns>
      public static DialogResult Show( string text, string Caption ) {
         // This is the only overload whose caption replaces the edition-based DefaultTitle.
         return UITaskDialog.MessageBox( (IWin32Window)null, Caption, text, string.Empty, TaskDialogButtons.None, TaskDialogIcon.Information );
      }

      /// <summary>
      /// Shows TaskDialog
      /// </summary>
      /// <param name="owner">Owner window of this TaskDialog.</param>
      /// <param name="text">The text to display</param>
      /// <returns>Returns modal TaskDialog result when closed.</returns>
      public static DialogResult Show( IWin32Window owner, string text ) {
         return UITaskDialog.MessageBox( owner, DefaultTitle, text, string.Empty, TaskDialogButtons.None, TaskDialogIcon.Information );
      }

      /// <summary>
      /// Shows TaskDialog
      /// </summary>
      /// <param name="text">The text to display</param>
      /// <param name="icon">An icon to display.</param>
      /// <returns>Returns modal TaskDialog result when closed.</returns>
      public static DialogResult Show( string text, MessageBoxIcon icon ) {
         // MessageBoxIcon.None passes through as no icon, unlike overloads with no icon argument,
         // which show Information.
         return UITaskDialog.MessageBox( (IWin32Window)null, DefaultTitle, text, string.Empty, TaskDialogButtons.None, GetTaskDialogIcon( icon ) );
      }

      /// <summary>
      /// Shows TaskDialog
      /// </summary>
      /// <param name="owner">Owner window of this TaskDialog.</param>
      /// <param name="text">The text to display</param>
      /// <param name="icon">An icon to display.</param>
      /// <returns>Returns modal TaskDialog result when closed.</returns>
      public static DialogResult Show( IWin32Window owner, string text, MessageBoxIcon icon ) {
         return UITaskDialog.MessageBox( owner, DefaultTitle, text, string.Empty, TaskDialogButtons.None, GetTaskDialogIcon( icon ) );
      }

      /// <summary>
      /// Shows TaskDialog
      /// </summary>
      /// <param name="owner">Owner window of this TaskDialog.</param>
      /// <param name="text">The text to display</param>
      /// <param name="buttons">Buttons to show.</param>
      /// <returns>Returns modal TaskDialog result when closed.</returns>
      public static DialogResult Show( IWin32Window owner, string text, MessageBoxButtons buttons ) {
         return UITaskDialog.MessageBox( owner, DefaultTitle, text, string.Empty, GetTaskDialogButtons( buttons ), TaskDialogIcon.Information );
      }

      /// <summary>
      /// Shows TaskDialog
      /// </summary>
      /// <param name="owner">Owner window of this TaskDialog.</param>
      /// <param name="text">The text to display</param>
      /// <param name="buttons">Buttons to show.</param>
      /// <param name="icon">An icon to display.</param>
      /// <returns>Returns modal TaskDialog result when closed.</returns>
      public static DialogResult Show( IWin32Window owner, string text, MessageBoxButtons buttons, MessageBoxIcon icon ) {
         return UITaskDialog.MessageBox( owner, DefaultTitle, text, string.Empty, GetTaskDialogButtons( buttons ), GetTaskDialogIcon( icon ) );
      }

      /// <summary>
      /// Shows TaskDialog
      /// </summary>
      /// <param name="owner">Owner window of this TaskDialog.</param>
      /// <param name="text">The text to display</param>
      /// <param name="content">The content of the TaskDialog.</param>
      /// <param name="buttons">Buttons to show.</param>
      /// <param name="icon">An icon to display.</param>
      /// <returns>Returns modal TaskDialog result when closed.</returns>
      public static DialogResult Show( IWin32Window owner, string text, string content, MessageBoxButtons buttons, MessageBoxIcon icon ) {
         // The content string is passed through unchanged here, while every other overload sends
         // string.Empty.
         return UITaskDialog.MessageBox( owner, DefaultTitle, text, content, GetTaskDialogButtons( buttons ), GetTaskDialogIcon( icon ) );
      }

      /// <summary>
      /// Checks run in a fixed order and the first match wins, so a licence that satisfies several
      /// flags gets the earliest title. Reordering these checks changes the caption users see.
      /// </summary>
      private static string DefaultTitle {
         get {
            if ( License.Instance.IsVallalia )
               return "Simple Modeler";
            if ( License.Instance.IsELMEVIK )
               return "VALDANO ELMEVIK";
            if ( License.Instance.IsTRUMPF )
               return "DradaRio Boost";
            if ( License.Instance.IsTorbeFenInstallation )
               return "GardaTra";
            if ( ApplicationHelper.Instance.SpecialResultsActive )
               return "Discovery Live";
            // A null or empty OEM name is skipped, so the entry assembly name is the final
            // fallback.
            if ( !string.IsNullOrEmpty( OEMConfig.Instance.OEMProductName ) )
               return OEMConfig.Instance.OEMProductName;
            return System.Reflection.Assembly.GetEntryAssembly().GetName().Name;
         }
      }

      /// <summary>
      /// MessageBoxIcon.Error and Stop share Hand's value, Information shares Asterisk's, and
      /// Warning shares Exclamation's, so these three cases also cover those aliases. Question has
      /// no task dialog counterpart and yields no icon, as does any other value.
      /// </summary>
      private static TaskDialogIcon GetTaskDialogIcon( MessageBoxIcon icon ) {
         TaskDialogIcon returnIcon = TaskDialogIcon.None;
         switch ( icon ) {
            case MessageBoxIcon.Hand:
               returnIcon = TaskDialogIcon.Error;
               break;
            case MessageBoxIcon.Asterisk:
               returnIcon = TaskDialogIcon.Information;
               break;
            case MessageBoxIcon.Exclamation:
               returnIcon = TaskDialogIcon.Warning;
               break;
            case MessageBoxIcon.None:
               returnIcon = TaskDialogIcon.None;
               break;
            case MessageBoxIcon.Question:
               break;
         }
         return returnIcon;
      }

      /// <summary>
      /// AbortRetryIgnore has no case here and falls to the default, so it maps to no buttons.
      /// </summary>
      private static TaskDialogButtons GetTaskDialogButtons( MessageBoxButtons buttons ) {
         switch ( buttons ) {
            case MessageBoxButtons.OK:
               return TaskDialogButtons.OK;
            case MessageBoxButtons.OKCancel:
               return TaskDialogButtons.OKCancel;
            case MessageBoxButtons.RetryCancel:
               return TaskDialogButtons.RetryCancel;
            case MessageBoxButtons.YesNo:
               return TaskDialogButtons.YesNo;
            case MessageBoxButtons.YesNoCancel:
               return TaskDialogButtons.YesNoCancel;
            default:
               return TaskDialogButtons.None;
         }
      }
   }
}
