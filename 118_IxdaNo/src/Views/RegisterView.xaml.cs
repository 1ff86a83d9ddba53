/*
 * Runs a two-page WPF registration window whose personal-details and account pages are switched by
 * setting the view model's RegistrationPage from routed command handlers. CanExecute handlers read
 * the bound view model to enable Next and Register only when the required fields are filled.
 * Register awaits the view model's RegisterAsync and then does one of three things: it shows a
 * general error message, copies localized per-field errors onto view-model properties by
 * reflection, or shuts the application down with a success code. Closing the window clears the
 * stored passwords, and resizing spreads the current page's grid width evenly over its columns.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Navigation;
using System.Diagnostics;
using IxdaNo.ViewModels;
using GarsaVo.Responses;
using Newtonsoft.Json.Linq;
using IxdaNo.Utilities;
using System.Net;
using System.Linq;
using System.Text;
using System.Collections.Generic;

namespace IxdaNo.Views {
    /// <summary>
    /// Interaction logic for RegisterView.xaml
    /// </summary>
    public partial class RegisterView : Window {

        /// <summary>
        /// Maps server field names to the names of view-model properties that hold each field's
        /// error text, e.g. "emailAddress" to "EmailError", so RegisterCommand_Executed can find
        /// the property by reflection.
        /// </summary>
        private readonly Dictionary<string, string> errorDictionary = new Dictionary<string, string>();

        public RegisterView() {
            InitializeComponent();
            // Filled once per window; Add throws on a repeated key, so the keys must stay unique.
            InitializeErrorDict();
        }

        private void InitializeErrorDict() {
            errorDictionary.Add("title", "TitleError");
            errorDictionary.Add("firstName", "FirstNameError");
            errorDictionary.Add("lastName", "LastNameError");
            errorDictionary.Add("countryOfResidence", "CountryError");
            errorDictionary.Add("jobRole", "JobRoleError");
            errorDictionary.Add("emailAddress", "EmailError");
            errorDictionary.Add("password", "Password1Error");
            errorDictionary.Add("confirmPassword", "Password2Error");
            errorDictionary.Add("username", "UsernameError");
            errorDictionary.Add("agreeToTerms", "TermsAcknowledgedError");
        }

        /// <summary>
        /// Reads DataContext on every access, so handlers see whichever view model is bound at the
        /// time, or null if the context is another type.
        /// </summary>
        private RegisterViewModel ViewModel {
            get { return DataContext as RegisterViewModel; }
        }

        private void PasswordChanged(object sender, RoutedEventArgs e) {
            var pwd = (PasswordBox)sender;
            // Copies SecurePassword into the attached property on every change, because
            // PasswordBox has no bindable password property.
            PasswordBoxAttachedProperties.SetEncryptedPassword(pwd, pwd.SecurePassword);
        }

        private void HyperlinkRequestNavigate(object sender, RequestNavigateEventArgs e) {
            // Opens the link through the shell's default handler; marking the event handled stops
            // the Hyperlink from navigating by itself.
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }

        private void NextCommandCanExecute(object sender, CanExecuteRoutedEventArgs e) {
            // Title, country and job role are nullable selections, so HasValue checks that each
            // was chosen; both names must also be non-empty.
            bool canExecute =
                ViewModel.Title.HasValue &&
                !string.IsNullOrEmpty(ViewModel.FirstName) &&
                !string.IsNullOrEmpty(ViewModel.LastName) &&
                ViewModel.Country.HasValue &&
                ViewModel.JobRole.HasValue;
            e.CanExecute = canExecute;
        }

        private void NextCommandExecuted(object sender, ExecutedRoutedEventArgs e) {
            // Moving to the account page then focuses its first field.
            ViewModel.RegistrationPage = RegisterViewModel.RegPage.Account;
            EmailTextBox.Focus();
        }

        private void BackCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e) {
            e.CanExecute = true;
        }

        private void BackCommand_Executed(object sender, ExecutedRoutedEventArgs e) {
            ViewModel.RegistrationPage = RegisterViewModel.RegPage.Personal;
        }

        private void RegisterCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e) {
            // Read again on each requery; if the resource were 8, a 7-character Password2 would
            // keep Register disabled. Whether the two passwords match is not checked here.
            var minPasswordLength = ViewModel.MapResource<int>("MinPasswordLength");
            bool canExecute =
              !string.IsNullOrEmpty(ViewModel.Email) &&
              ViewModel.Password1 != null && ViewModel.Password1.Length >= minPasswordLength &&
              ViewModel.Password2 != null && ViewModel.Password2.Length >= minPasswordLength &&
              !string.IsNullOrEmpty(ViewModel.Username) &&
              ViewModel.TermsAcknowledged;

            e.CanExecute = canExecute;
        }

        private async void RegisterCommand_Executed(object sender, ExecutedRoutedEventArgs e) {
            try {
                // Clears messages from a previous attempt so stale field errors do not remain when
                // the new response arrives.
                ViewModel.ClearErrors();
                var response = await ViewModel.RegisterAsync();
                // A null response leaves the window unchanged.
                if(response != null) {
                    var errorResponse = response.Item2;
                    // A top-level message takes precedence, and field errors are then ignored.
                    if(errorResponse?.Message != null && errorResponse.Message.Length > 0) {
                         // The server message is turned into a resource key, and the localized
                         // text is shown instead of the raw message when one exists.
                         var key = ResourceKeyGenerator.MakeKey(errorResponse.Message, "Error");
                        MessageBox.Show(TryFindResource(key) as string ?? errorResponse.Message, App.ApplicationName);
                    } else if (errorResponse?.Errors != null && errorResponse.Errors.Any()) {
                        var sb = new StringBuilder();
                        foreach (var fieldError in errorResponse.Errors) {
                            foreach(var errors in fieldError.ErrorDict) {
                                sb.AppendLine($"{errors.Key}: {errors.Value}");
                                string propertyName;
                                // A field is skipped if its key is unmapped or the property does
                                // not exist; it is also skipped if no localized resource matches
                                // its error value, so the cleared property stays empty.
                                if (errorDictionary.TryGetValue(errors.Key, out propertyName)) {
                                    PropertyInfo errorProperty = ViewModel.GetType().GetProperty(propertyName);
                                    if(errorProperty != null) {
                                        var key = ResourceKeyGenerator.MakeKey(errors.Value.ToString(), "Error");
                                        var message = TryFindResource(key) as string;
                                        if(!string.IsNullOrEmpty(message)) {
                                            errorProperty.SetValue(ViewModel, message);
                                        }
                                    }
                                }
                            }
                        }
                    } else {
                        // Neither a message nor field errors counts as success; the exit code
                        // comes from the SuccessCode resource, and FindResource throws if that
                        // resource is missing.
                        ViewModel.WriteToLog("Token valid - success.");
                        Application.Current.Shutdown((int)FindResource("SuccessCode"));
                    }
                }
            } catch (WebException ex) {
                // Only WebException is caught; any other exception escapes this async void
                // handler.
                MessageBox.Show(ex.Message, App.ApplicationName);
            }
        }

        protected override void OnClosed(EventArgs e) {
            // Drops the password values when the window closes and turns validation off.
            ViewModel.Password1 = ViewModel.Password2 = null;
            ViewModel.Validate = false;
            base.OnClosed(e);
        }

        private void CancelCanExecute(object sender, CanExecuteRoutedEventArgs e) {
            e.CanExecute = true;
        }

        private void CancelCommandExecuted(object sender, ExecutedRoutedEventArgs e) {
            Close();
        }

        private void CountryComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e) {
        }

        private void TitleComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e) {
        }

        private void JobRoleComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e) {
        }

        private void OnLoaded(object sender, RoutedEventArgs e) {
            // Starts with no errors shown and focus on the first personal-details field.
            ViewModel.ClearErrors();
            TitleComboBox.Focus();
        }

        private void OnSizeChanged(object sender, SizeChangedEventArgs e) {
            // Column widths depend only on width, so height-only changes are ignored.
            if (!e.WidthChanged) {
                return;
            }
            Grid grid = null;
            // Only the visible page's grid is resized; any other page value leaves grid null and
            // exits.
            switch(ViewModel.RegistrationPage) {
                case RegisterViewModel.RegPage.Personal:
                    grid = RegisterPersonalGrid;
                    break;
                case RegisterViewModel.RegPage.Account:
                    grid = RegisterAccountGrid;
                    break;
            }
            if(grid == null) {
                return;
            }
            var columnDefinitions = grid.ColumnDefinitions;
            var totalMargin = grid.Margin.Left + grid.Margin.Right;
            foreach(ColumnDefinition def in columnDefinitions) {
                // Example: a new width of 600 with left and right margins of 20 each, across 4
                // columns, gives each column (600 − 40) / 4 = 140.
                def.Width = new GridLength((e.NewSize.Width - totalMargin) / grid.ColumnDefinitions.Count);
            }
        }
    }
}
