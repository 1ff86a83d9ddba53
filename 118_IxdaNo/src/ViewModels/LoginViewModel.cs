/*
 * Backs a login form: it holds the entered username and password, recomputes LoginEnabled whenever
 * an input or the Validate flag changes, and exposes busy and option flags for binding. LoginAsync
 * first switches validation on, because the inherited Error is empty while validation is off, then
 * stops with null if any attribute fails. Otherwise it marks itself busy, sends the credentials
 * through the API client, copies user details from a successful response into the registry client,
 * and always restores the busy and enabled flags afterwards.
 */
using System;
using System.Threading.Tasks;
using System.Security;
using System.ComponentModel.DataAnnotations;
using System.Windows;
using System.Security.Cryptography;

using IxdaNo.Resources;

using GarsaVo;
using GarsaVo.Requests;
using GarsaVo.Responses;

namespace IxdaNo.ViewModels
{
    public class LoginViewModel : BaseViewModel<LoginViewModel>
    {
        #region PROPERTIES
        private readonly IRegistryClient registry;

        public string mode = "live";
        public bool hash = true;
        /// <summary>
        /// -1 marks "not loaded yet"; the real value comes lazily from application resources.
        /// </summary>
        private int minPasswordLength = -1;
        #endregion PROPERTIES

        #region FIELDS
        private string username;
        private SecureString password;
        private bool isBusy = false;
        private bool loginEnabled = true;
        private bool existingOnly = false;
        #endregion FIELDS

        #region METHODS
        public LoginViewModel(IResourceMapper mapper, IApiClient client, IRegistryClient registry) : base(mapper, client)
        {
            this.registry = registry;
        }

        /// <summary>
        /// LoginEnabled is true only when no validation error exists, a username is present, and
        /// the password is non-null and at least MinPasswordLength long; e.g. with a minimum of 8,
        /// a 7-character password gives false.
        /// </summary>
        public void EnableLogin()
        {
            this.LoginEnabled = this.Error == string.Empty
                && !string.IsNullOrEmpty(this.Username)
                && this.Password is not null
                && this.Password.Length >= this.MinPasswordLength;
        }

        /// <summary>
        /// Both are plain auto-properties, so clearing them raises no change notification.
        /// </summary>
        public void ClearErrors()
        {
            this.UsernameError = string.Empty;
            this.PasswordError = string.Empty;
        }

        public int MinPasswordLength
        {
            get
            {
                // FindResource throws if the key is missing, and the cast throws if the resource
                // is not an int.
                if (this.minPasswordLength < 0)
                {
                    this.minPasswordLength = (int)Application.Current.FindResource("MinPasswordLength");
                }

                return this.minPasswordLength;
            }
        }
        #endregion METHODS

        #region VALIDATION
        public override bool Validate
        {
            get
            {
                return base.Validate;
            }
            set
            {
                // The base setter raises the notifications; EnableLogin then re-evaluates the
                // button against the newly visible errors.
                if (base.Validate != value)
                {
                    base.Validate = value;

                    this.EnableLogin();
                }
            }
        }

        public string Username
        {
            get
            {
                return this.username;
            }
            set
            {
                if (this.username != value)
                {
                    this.username = value;

                    this.NotifyPropertyChanged(nameof(Username));

                    this.EnableLogin();
                }
            }
        }

        public string UsernameError { get; set; }

        public SecureString Password
        {
            get
            {
                return this.password;
            }
            set
            {
                // SecureString is compared by reference, so assigning a new instance with
                // identical content still counts as a change.
                if (this.password != value)
                {
                    this.password = value;

                    this.NotifyPropertyChanged(nameof(Password));

                    this.EnableLogin();
                }
            }
        }

        public string PasswordError { get; set; }

        /// <summary>
        /// Valid only for a non-null SecureString with at least one character; null fails because
        /// the type test is false.
        /// </summary>
        [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
        private sealed class PasswordRequired : ValidationAttribute
        {
            public override bool IsValid(object value)
            {
                return value is SecureString && ((SecureString)value).Length > 0;
            }
        }

        #endregion VALIDATION

        #region PROPERTIES
        public bool LoginEnabled
        {
            get
            {
                return loginEnabled;
            }
            set
            {
                // Notifies only on a real change, as do IsBusy and ExistingOnly below.
                if (this.loginEnabled != value)
                {
                    this.loginEnabled = value;

                    this.NotifyPropertyChanged(nameof(LoginEnabled));
                }
            }
        }

        public bool IsBusy
        {
            get
            {
                return this.isBusy;
            }
            set
            {
                if (this.isBusy != value)
                {
                    this.isBusy = value;

                    this.NotifyPropertyChanged(nameof(IsBusy));
                }
            }
        }

        public bool ExistingOnly
        {
            get
            {
                return this.existingOnly;
            }
            set
            {
                if (this.existingOnly != value)
                {
                    this.existingOnly = value;

                    this.NotifyPropertyChanged(nameof(ExistingOnly));
                }
            }
        }
        #endregion PROPERTIES

        /// <summary>
        /// Returns null, not a tuple, when validation fails, so callers must check for null before
        /// reading Item1 or Item2.
        /// </summary>
        public async Task<Tuple<LoginResponse, ErrorResponse>> LoginAsync()
        {
            // Setting Validate also calls EnableLogin through the override when the value changes;
            // the explicit call covers the case where it was already true.
            this.Validate = true;

            this.EnableLogin();

            if (this.Error != String.Empty)
            {
                return null;
            }

            try
            {
                // Both flags are set before the request is awaited, so bindings show the busy
                // state and disable login for its duration.
                this.IsBusy = true;
                this.LoginEnabled = false;

                LoginRequest request = new()
                {
                    Password = ApiClient.UndoSecureString(this.Password),
                    Username = this.Username
                };

                Tuple<LoginResponse, ErrorResponse> result = await Api.LoginAsync(request);

                LoginResponse response = result.Item1;

                // If Item1 is null or no registry was given, the registry keeps whatever values it
                // held before.
                if (response != null && this.registry != null)
                {
                    this.registry.UserId = response.UserId;
                    this.registry.Name = response.FirstName;
                    this.registry.License = response.License;
                    this.registry.Company = response.CompanyName;
                }

                return result;
            }
            finally
            {
                // Runs after a return or an exception alike and sets LoginEnabled to true
                // directly, without re-running EnableLogin's checks.
                this.LoginEnabled = true;
                this.IsBusy = false;
            }
        }
    }
}
