/*
 * Holds the state of a two-page WPF registration form, checks it and submits it. Each field setter
 * stores the value, clears that field's error, raises change notification and recomputes
 * RegisterEnabled through EnableRegister. Each error setter refreshes the page-level flag
 * Register1HasErrors or Register2HasErrors. RegisterAsync turns validation on, maps combo
 * selections through resource dictionaries into a RegisterRequest, sends it through Api and, when
 * a response comes back, writes the user details and activation token into Registry.
 * VerifyTokenAsync later reads that stored token back to check activation, and allows an offline
 * grace period when the HTTP call fails.
 */
using System;
using System.Net.Http;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Security;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

using IxdaNo.Resources;
using IxdaNo.Utilities;

using GarsaVo;
using GarsaVo.Requests;
using GarsaVo.Responses;
using System.Windows;

namespace IxdaNo.ViewModels
{
    /// <summary>
    /// View model bound by the registration window; Personal and Account are the two pages the
    /// fields are split across.
    /// </summary>
    public class RegisterViewModel : BaseViewModel<RegisterViewModel>, INotifyPropertyChanged
    {
        public enum RegPage { Personal, Account }

        /// <summary>
        /// Shared activation store: RegisterAsync writes the token and user details into it and
        /// VerifyTokenAsync reads the token back.
        /// </summary>
        private readonly IRegistryClient Registry;

        /// <summary>
        /// Chooses how RegisterAsync sends both passwords: hashed through ApiClient.HashPassword
        /// when true, or as the plain text from ApiClient.UndoSecureString when false.
        /// </summary>
        public bool hash = true;
        public string Mode = "live";

        private RegPage page;
        private string email;
        private string emailError;
        private string phone;
        private string firstName;
        private string firstNameError;
        private string lastName;
        private string lastNameError;
        private string username;
        private string usernameError;
        private SecureString password1;
        private string password1Error;
        private SecureString password2;
        private string password2Error;
        private string customerId;
        private string company;
        private string address;
        private string address2;
        private string city;
        private string state;
        private string postalCode;
        private KeyValuePair<string, string>? country;
        private string countryError;
        private KeyValuePair<string, string>? title;
        private string titleError;
        private string jobTitle;
        private KeyValuePair<string, string>? jobRole;
        private string jobRoleError;
        private string companyWebSite;
        private KeyValuePair<string, string>? referral;
        private bool isEditing;
        private bool isBusy;
        private bool termsAcknowledged;
        private string termsAcknowledgedError;
        private bool getNewsAndUpdates;
        /// <summary>
        /// Starts true and stays so until a field or Validate change first runs EnableRegister,
        /// because the constructor's ClearErrors only touches error properties.
        /// </summary>
        private bool registerEnabled = true;

        public RegisterViewModel(IResourceMapper mapper, IApiClient api, IRegistryClient registry)
            : base(mapper, api)
        {
            Registry = registry;
            // Sets every error to empty through the setters, so both page-level HasErrors flags
            // start out false and their change notifications fire.
            ClearErrors();
        }

        /// <summary>
        /// Uses string.Empty, while the field setters reset errors to null; both count as "no
        /// error" because Register1HasErrors and Register2HasErrors test with IsNullOrEmpty.
        /// </summary>
        public void ClearErrors()
        {
            this.TitleError = string.Empty;
            this.FirstNameError = string.Empty;
            this.LastNameError = string.Empty;
            this.CountryError = string.Empty;
            this.JobRoleError = string.Empty;
            this.EmailError = string.Empty;
            this.Password1Error = string.Empty;
            this.Password2Error = string.Empty;
            this.UsernameError = string.Empty;
            this.TermsAcknowledgedError = string.Empty;
        }

        /// <summary>
        /// Enables registration only when the base Error is exactly string.Empty and both passwords
        /// are set and at least MinPasswordLength long. For example, with a minimum of 8, passwords
        /// of length 8 and 7 give false. A null Error also gives false because it is compared to
        /// string.Empty rather than tested with IsNullOrEmpty.
        /// </summary>
        private void EnableRegister()
        {
            int minlen = Mapper.MapResource<int>("MinPasswordLength");
            RegisterEnabled =
                (Error == string.Empty)
                && (Password1 != null) && (Password1.Length >= minlen)
                && (Password2 != null) && (Password2.Length >= minlen);
        }

        #region Properties
        public RegPage RegistrationPage
        {
            get { return page; }
            // RegistrationPageTitle is computed from the page, so its change is raised here as
            // well for bindings to refresh.
            set { if (page != value) { page = value; NotifyPropertyChanged(); NotifyPropertyChanged("RegistrationPageTitle"); } }
        }

        public string RegistrationPageTitle
        {
            // Application.FindResource throws if the key is not in the application's resources, so
            // both title resources must exist.
            get { return (RegistrationPage == RegPage.Personal) ? Application.Current.FindResource("RegPersonalDetailsWindowTitle").ToString() : Application.Current.FindResource("RegAccountDetailsWindowTitle").ToString(); }
        }

        public override bool Validate
        {
            get { return base.Validate; }
            // Recomputes RegisterEnabled only on an actual change, which is why RegisterAsync also
            // calls EnableRegister directly after setting this.
            set { if (base.Validate != value) { base.Validate = value; EnableRegister(); } }
        }

        public string Email
        {
            get { return email; }
            // Same pattern as the other value setters: a new value clears this field's error
            // before notifying, so a stale message disappears as soon as the user edits.
            set { if (email != value) { email = value; EmailError = null; NotifyPropertyChanged(); EnableRegister(); } }
        }

        public string EmailError
        {
            get { return emailError; }
            // Email, username, both password and terms errors make up the account page, so they
            // refresh Register2HasErrors.
            set { if (emailError != value) { emailError = value; NotifyPropertyChanged(); NotifyPropertyChanged("Register2HasErrors"); } }
        }

        public string Phone
        {
            get { return phone; }
            set { if (phone != value) { phone = value; NotifyPropertyChanged(); EnableRegister(); } }
        }

        public string FirstName
        {
            get { return firstName; }
            set { if (firstName != value) { firstName = value; FirstNameError = null; NotifyPropertyChanged(); EnableRegister(); } }
        }

        public string FirstNameError
        {
            get { return firstNameError; }
            // Title, first name, last name, country and job role errors make up the personal page,
            // so they refresh Register1HasErrors.
            set { if (firstNameError != value) { firstNameError = value; NotifyPropertyChanged(); NotifyPropertyChanged("Register1HasErrors"); } }
        }

        public string LastName
        {
            get { return lastName; }
            set { if (lastName != value) { lastName = value; LastNameError = null; NotifyPropertyChanged(); EnableRegister(); } }
        }

        public string LastNameError
        {
            get { return lastNameError; }
            set { if (lastNameError != value) { lastNameError = value; NotifyPropertyChanged(); NotifyPropertyChanged("Register1HasErrors"); } }
        }

        public string Username
        {
            get { return username; }
            set { if (username != value) { username = value; UsernameError = null; NotifyPropertyChanged(); EnableRegister(); } }
        }

        public string UsernameError
        {
            get { return usernameError; }
            set { if (usernameError != value) { usernameError = value; NotifyPropertyChanged(); NotifyPropertyChanged("Register2HasErrors"); } }
        }

        public SecureString Password1
        {
            get { return password1; }
            // Also raises Password2 so that bindings on the other password box are re-evaluated
            // when this one changes; Password2 mirrors this by raising Password1.
            set { if (password1 != value) { password1 = value; Password1Error = null; NotifyPropertyChanged(); NotifyPropertyChanged("Password2"); EnableRegister(); } }
        }

        public string Password1Error
        {
            get { return password1Error; }
            set { if (password1Error != value) { password1Error = value; NotifyPropertyChanged(); NotifyPropertyChanged("Register2HasErrors"); } }
        }

        public SecureString Password2
        {
            get { return password2; }
            set { if (password2 != value) { password2 = value; Password2Error = null; NotifyPropertyChanged(); NotifyPropertyChanged("Password1"); EnableRegister(); } }
        }

        public string Password2Error
        {
            get { return password2Error; }
            set { if (password2Error != value) { password2Error = value; NotifyPropertyChanged(); NotifyPropertyChanged("Register2HasErrors"); } }
        }

        public string CustomerId
        {
            get { return customerId; }
            set { if (customerId != value) { customerId = value; NotifyPropertyChanged(); EnableRegister(); } }
        }

        public string Company
        {
            get { return company; }
            set { if (company != value) { company = value; NotifyPropertyChanged(); EnableRegister(); } }
        }

        public string Address
        {
            get { return address; }
            set { if (address != value) { address = value; NotifyPropertyChanged(); EnableRegister(); } }
        }

        public string Address2
        {
            get { return address2; }
            set { if (address2 != value) { address2 = value; NotifyPropertyChanged(); EnableRegister(); } }
        }

        public string City
        {
            get { return city; }
            set { if (city != value) { city = value; NotifyPropertyChanged(); EnableRegister(); } }
        }

        public string State
        {
            get { return state; }
            set { if (state != value) { state = value; NotifyPropertyChanged(); EnableRegister(); } }
        }

        public string PostalCode
        {
            get { return postalCode; }
            set { if (postalCode != value) { postalCode = value; NotifyPropertyChanged(); EnableRegister(); } }
        }

        public KeyValuePair<string, string>? Country
        {
            get { return country; }
            // Nullable.Equals treats two empty selections as equal and otherwise compares the
            // key/value pairs by value, so picking the same entry again does not clear
            // CountryError.
            set { if (!Nullable.Equals(country, value)) { country = value; CountryError = null; NotifyPropertyChanged(); EnableRegister(); } }
        }

        public string CountryError
        {
            get { return countryError; }
            set { if (countryError != value) { countryError = value; NotifyPropertyChanged(); NotifyPropertyChanged("Register1HasErrors"); } }
        }

        public KeyValuePair<string, string>? Title
        {
            get { return title; }
            set { if (!Nullable.Equals(title, value)) { title = value; TitleError = null; NotifyPropertyChanged(); EnableRegister(); } }
        }

        public string TitleError
        {
            get { return titleError; }
            set { if (titleError != value) { titleError = value; NotifyPropertyChanged(); NotifyPropertyChanged("Register1HasErrors"); } }
        }

        public string JobTitle
        {
            get { return jobTitle; }
            set { if (jobTitle != value) { jobTitle = value; NotifyPropertyChanged(); EnableRegister(); } }
        }

        public KeyValuePair<string, string>? JobRole
        {
            get { return jobRole; }
            set { if (!Nullable.Equals(jobRole, value)) { jobRole = value; JobRoleError = null; NotifyPropertyChanged(); EnableRegister(); } }
        }

        public string JobRoleError
        {
            get { return jobRoleError; }
            set { if (jobRoleError != value) { jobRoleError = value; NotifyPropertyChanged(); NotifyPropertyChanged("Register1HasErrors"); } }
        }

        public string CompanyWebSite
        {
            get { return companyWebSite; }
            set { if (companyWebSite != value) { companyWebSite = value; NotifyPropertyChanged(); EnableRegister(); } }
        }

        public KeyValuePair<string, string>? Referral
        {
            get { return referral; }
            set { if (!ReferenceEquals(referral, value)) { referral = value; NotifyPropertyChanged(); EnableRegister(); } }
        }

        public bool RegisterEnabled
        {
            get { return registerEnabled; }
            // Has no EnableRegister call; RegisterAsync sets it directly to lock the button during
            // a request and to release it afterwards.
            set { if (registerEnabled != value) { registerEnabled = value; NotifyPropertyChanged(); } }
        }

        public bool IsEditing
        {
            get { return isEditing; }
            set { if (isEditing != value) { isEditing = value; NotifyPropertyChanged(); } }
        }

        public bool IsBusy
        {
            get { return isBusy; }
            set { if (isBusy != value) { isBusy = value; NotifyPropertyChanged(); } }
        }

        public bool TermsAcknowledged
        {
            get { return termsAcknowledged; }
            set { if (termsAcknowledged != value) { termsAcknowledged = value; TermsAcknowledgedError = null; NotifyPropertyChanged(); EnableRegister(); } }
        }

        public string TermsAcknowledgedError
        {
            get { return termsAcknowledgedError; }
            set { if (termsAcknowledgedError != value) { termsAcknowledgedError = value; NotifyPropertyChanged(); NotifyPropertyChanged("Register2HasErrors"); } }
        }

        public bool GetNewsAndUpdates
        {
            get { return getNewsAndUpdates; }
            set { if (getNewsAndUpdates != value) { getNewsAndUpdates = value; NotifyPropertyChanged(); EnableRegister(); } }
        }
        #endregion

        #region Errors
        /// <summary>
        /// True when any personal-page error holds text; null and empty both count as clear.
        /// </summary>
        public bool Register1HasErrors
        {
            get { return !(string.IsNullOrEmpty(this.TitleError) && string.IsNullOrEmpty(this.FirstNameError) && string.IsNullOrEmpty(this.LastNameError) && string.IsNullOrEmpty(this.CountryError) && string.IsNullOrEmpty(this.JobRoleError)); }
        }

        /// <summary>
        /// True when any account-page error holds text, using the same null-or-empty rule as
        /// Register1HasErrors.
        /// </summary>
        public bool Register2HasErrors
        {
            get { return !(string.IsNullOrEmpty(this.EmailError) && string.IsNullOrEmpty(this.Password1Error) && string.IsNullOrEmpty(this.Password2Error) && string.IsNullOrEmpty(this.UsernameError) && string.IsNullOrEmpty(this.TermsAcknowledgedError)); }
        }
        #endregion

        /// <summary>
        /// Returns true when the stored activation token is confirmed by the server, or, when the
        /// server cannot be reached, while the activation is still within the OfflineDays grace
        /// period. Any other failure, a missing token or a null response returns false.
        /// </summary>
        public async Task<bool> VerifyTokenAsync()
        {
            string token = Registry.ActivationId;
            if (string.IsNullOrEmpty(token))
                Api.WriteToLog("Registry token is empty.");
            else
                Api.WriteToLog("Registry token is present.");

            if (!string.IsNullOrEmpty(token))
            {
                try
                {
                    // Api.VerifyTokenAsync returns a pair: Item1 is the success response and Item2
                    // the error response used when Item1 is null.
                    var check = await Api.VerifyTokenAsync(new CheckTokenRequest { Token = token });
                    var response = check.Item1;
                    if (response == null)
                    {
                        Api.WriteToLog(string.Format("Response was null. Error response is {0}: {1}", check.Item2.Code, check.Item2.Message));
                        return false;
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(check.Item1.Token))
                            Api.WriteToLog("Returned token is null.");
                        else
                            Api.WriteToLog("Returned token is present.");
                    }
                    // A response counts as valid only if it carries a non-empty token.
                    return !string.IsNullOrEmpty(response.Token);
                }
                catch (HttpRequestException)
                {
                    Api.WriteToLog("HttpRequestException - Checking activation date.");
                    // On a network failure the last recorded activation date decides instead of
                    // the server.
                    DateTime activationDate = Registry.ActivationDate;
                    // Duration makes the span absolute, so an activation date in the future is
                    // measured the same way as one in the past.
                    TimeSpan duration = (DateTime.Now - activationDate).Duration();
                    // For example, with OfflineDays of 30, an activation 10 days ago gives 10 < 30
                    // and returns true, while 30 days or more returns false.
                    return duration.TotalDays < Mapper.MapResource<int>("OfflineDays");
                }
                catch (Exception ex)
                {
                    // Exceptions other than HttpRequestException are logged and treated as failed
                    // verification.
                    Api.WriteToLog(string.Format("General exception: {0}.", ex.Message));
                    return false;
                }
            }
            else
            {
                Api.WriteToLog("Registry token is null.");
                return false;
            }
        }

        /// <summary>
        /// Returns the API's response/error pair, or null when validation leaves Error non-empty or
        /// when any exception is thrown during the request.
        /// </summary>
        public async Task<Tuple<RegisterResponse, ErrorResponse>> RegisterAsync()
        {
            // Turning validation on makes the base Error reflect every rule, so the check below
            // sees the full set of problems.
            Validate = true;
            // Called explicitly because the Validate setter skips EnableRegister when Validate was
            // already true.
            EnableRegister();
            if (this.Error != string.Empty) return null;

            try
            {
                IsBusy = true;
                // Disables the button for the duration of the call; the finally block restores it.
                RegisterEnabled = false;

                // Maps the selected combo key to the matching entry in the master title
                // dictionary; the value stays null when nothing is selected, the resource is
                // missing or the key is not present. Country and job role below follow the same
                // steps.
                string title = null;
                if (Title.HasValue)
                {
                    string key = Title.Value.Key;
                    var dict = Application.Current.FindResource("MasterRegTitleCombo") as StringDictionary;
                    if (dict != null && dict.ContainsKey(key))
                        title = dict[key];
                }

                string country = null;
                if (Country.HasValue)
                {
                    string key = Country.Value.Key;
                    var dict = Application.Current.FindResource("MasterRegCountryCombo") as StringDictionary;
                    if (dict != null && dict.ContainsKey(key))
                        country = dict[key];
                }

                string jobRole = null;
                if (JobRole.HasValue)
                {
                    string key = JobRole.Value.Key;
                    var dict = Application.Current.FindResource("MasterRegJobRoleCombo") as StringDictionary;
                    if (dict != null && dict.ContainsKey(key))
                        jobRole = dict[key];
                }

                // Fills the request from the bound fields; unset optional fields pass through as
                // null, and the two flags become 1 or 0.
                RegisterRequest request = new RegisterRequest
                {
                    Password = (hash) ? ApiClient.HashPassword(Password1) : ApiClient.UndoSecureString(Password1),
                    ConfirmPassword = (hash) ? ApiClient.HashPassword(Password2) : ApiClient.UndoSecureString(Password2),
                    Username = Username,
                    EmailAddress = Email,
                    Title = title,
                    FirstName = FirstName,
                    LastName = LastName,
                    CountryOfResidence = (country != null) ? CountryCodes.TwoLetterCode(country) : string.Empty,
                    JobTitle = JobTitle,
                    JobRole = jobRole,
                    Address1 = Address,
                    Address2 = Address2,
                    AddressCity = City,
                    AddresProvince = State,
                    AddressPostCode = PostalCode,
                    AddressContactNumber = Phone,
                    SoldTo = CustomerId,
                    CompanyName = Company,
                    CompanyWebsite = CompanyWebSite,
                    RecieveNewsAndUpdates = (GetNewsAndUpdates) ? 1 : 0,
                    AgreeToTerms = (TermsAcknowledged) ? 1 : 0
                };

                // Item1 holds the RegisterResponse on success and Item2 the ErrorResponse
                // otherwise; both are handed back unchanged to the caller.
                var register = await Api.RegisterAsync(request);

                RegisterResponse response = register.Item1;
                // Registry is written only for a non-null response, so a failed registration
                // leaves any earlier activation data in place.
                if (response != null && Registry != null)
                {
                    Registry.UserId = this.Username;
                    // The token stored here is what VerifyTokenAsync later sends back, and the
                    // activation date set next is what its offline fallback measures against.
                    Registry.ActivationId = response.Token;
                    Registry.ActivationDate = DateTime.Now;
                    Registry.Company = this.Company;
                    Registry.Name = this.FirstName;
                    Registry.Surname = this.LastName;
                    // Registry.JobTitle takes the display value of the selected job role, not the
                    // free-text JobTitle field.
                    Registry.JobTitle = this.JobRole.Value.Value;

                    Registry.TermsLink = Mapper.MapResource<Uri>("LinkTermsOfUseUri").ToString();
                }
                return register;
            }
            catch (Exception)
            {
                // Any failure, including one raised while filling Registry, is reported to the
                // caller only as a null result.
                return null;
            }
            finally
            {
                // Runs on every exit after validation passes, so the button and busy indicator are
                // always reset after a request attempt.
                RegisterEnabled = true;
                IsBusy = false;
            }
        }

        private KeyValuePair<string, string>? LookupKey(string resourceKey, string key)
        {
            // Casting to the nullable pair makes FirstOrDefault return null when no entry has the
            // key, instead of a default pair with null key and value.
            return MapResource<Dictionary<string, string>>(resourceKey).Cast<KeyValuePair<string, string>?>().FirstOrDefault(x => { return x.Value.Key == key; });
        }

        public void Load(LoginResponse response, SecureString password)
        {
            // A null login response leaves the form unchanged.
            if (response == null)
                return;

            IsEditing = true;
            // Turns validation on for the loaded form; through the Validate setter this also
            // recomputes RegisterEnabled.
            Validate = true;
        }
    }
}
