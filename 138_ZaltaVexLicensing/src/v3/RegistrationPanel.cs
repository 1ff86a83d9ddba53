using System;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Text.RegularExpressions;

using Microsoft.Win32;
using ZaltaVex.Licensing.v4;

namespace ZaltaVex.Licensing.v3 {
    internal class RegistrationPanel : SplitPanel {
    	private System.Windows.Forms.Timer _timer;
		 private System.Windows.Forms.ProgressBar _progressing;
        private TextBox _name, _organization;
        private LicenseCodeTextBox _serialNumber;
        private Button _register;
        private ShadowLabel _registerTitle;
        private SkinnedPanel _registrationPanel;
        private ShadowLabel _registrationNotice;
        private BufferedPanel _regControlsPanel;
        private ShadowLabel _fieldRequiredLabel;
        private ShadowLabel _privacyPolicyLink;
        private ShadowLabel _licenseAgreementLink;
        private System.Windows.Forms.CheckBox _activateOption;
        private ShadowLabel _serverNotice;

        /// <summary>
        /// Holds only the latest request. HandleRegisterComplete reads its result from this field,
        /// not from the sender.
        /// </summary>
        private AsyncValidationRequest _registerRequest;

        public RegistrationPanel( RegistrationLimit limit )
            : base( limit )
        {
            InitializeComponent();
        }
        private int _nextFieldTop = 12;
		

		        protected override void Dispose( bool disposing )
        {
        

            base.Dispose( disposing );
        }

		private void InitializeComponent()
        {
            this._regControlsPanel = new BufferedPanel();
            this._registerTitle = new ShadowLabel();
            this._registrationPanel = new SkinnedPanel();
            this._registrationNotice = new ShadowLabel();
            this._fieldRequiredLabel = new ShadowLabel();
            this._privacyPolicyLink = new ShadowLabel();
            this._licenseAgreementLink = new ShadowLabel();
            this._serverNotice = new ShadowLabel();
            this._activateOption = new System.Windows.Forms.CheckBox();
            this.SidePanel.SuspendLayout();
            this.BodyPanel.SuspendLayout();
            this._registrationPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // SidePanel
            // 
            this.SidePanel.Controls.Add(this._licenseAgreementLink);
            this.SidePanel.Controls.Add(this._serverNotice);
            this.SidePanel.Controls.Add(this._privacyPolicyLink);
            this.SidePanel.Location = new System.Drawing.Point( 0,  0);
            this.SidePanel.Size = new System.Drawing.Size( 170,  421);
            this.SidePanel.TabIndex = 0;
            this.SidePanel.Controls.SetChildIndex(this._privacyPolicyLink, 0);
            this.SidePanel.Controls.SetChildIndex(this._serverNotice, 0);
            this.SidePanel.Controls.SetChildIndex(this._licenseAgreementLink, 0);
            // 
            // BodyPanel
            // 
            this.BodyPanel.Controls.Add(this._activateOption);
            this.BodyPanel.Controls.Add(this._fieldRequiredLabel);
            this.BodyPanel.Controls.Add(this._registrationNotice);
            this.BodyPanel.Controls.Add(this._registrationPanel);
            this.BodyPanel.Controls.Add(this._registerTitle);
            this.BodyPanel.Location = new System.Drawing.Point( 170,  0);
            this.BodyPanel.Size = new System.Drawing.Size( 514,  421);
            // 
            // _regControlsPanel
            // 
            this._regControlsPanel.Anchor = (System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right);
            this._regControlsPanel.AutoScroll = true;
            this._regControlsPanel.AutoScrollMargin = new System.Drawing.Size( 0,  4);
            this._regControlsPanel.Location = new System.Drawing.Point( 13,  13);
            this._regControlsPanel.Name = "_regControlsPanel";
            this._regControlsPanel.Size = new System.Drawing.Size( 462,  0);
            this._regControlsPanel.TabIndex = 2;
            // 
            // _registerTitle
            // 
            this._registerTitle.AutoSize = true;
            this._registerTitle.BackColor = System.Drawing.Color.Transparent;
            this._registerTitle.Cursor = System.Windows.Forms.Cursors.Default;
            this._registerTitle.Location = new System.Drawing.Point( 16,  16);
            this._registerTitle.Name = "_registerTitle";
            this._registerTitle.Size = new System.Drawing.Size( 105,  15);
            this._registerTitle.TabIndex = 0;
            this._registerTitle.Text = "#UI_RegistrationTitle";
            this._registerTitle.Url = null;
            this._registerTitle.UseMediumFont = false;
            // 
            // _registrationPanel
            // 
            this._registrationPanel.Anchor = (System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this._registrationPanel.BackColor = System.Drawing.Color.Transparent;
            this._registrationPanel.Controls.Add(this._regControlsPanel);
            this._registrationPanel.Location = new System.Drawing.Point( 13,  105);
            this._registrationPanel.Name = "_registrationPanel";
            this._registrationPanel.PaintFakeBackground = true;
            this._registrationPanel.Size = new System.Drawing.Size( 491,  30);
            this._registrationPanel.TabIndex = 0;
            // 
            // _registrationNotice
            // 
            this._registrationNotice.BackColor = System.Drawing.Color.Transparent;
            this._registrationNotice.Cursor = System.Windows.Forms.Cursors.Default;
            this._registrationNotice.Location = new System.Drawing.Point( 16,  44);
            this._registrationNotice.Name = "_registrationNotice";
            this._registrationNotice.Size = new System.Drawing.Size( 482,  52);
            this._registrationNotice.TabIndex = 13;
            this._registrationNotice.Text = "UI_RegistrationNotice";
            this._registrationNotice.Url = null;
            this._registrationNotice.UseMediumFont = true;
            // 
            // _fieldRequiredLabel
            // 
            this._fieldRequiredLabel.BackColor = System.Drawing.Color.Transparent;
            this._fieldRequiredLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this._fieldRequiredLabel.Location = new System.Drawing.Point( 16,  386);
            this._fieldRequiredLabel.Name = "_fieldRequiredLabel";
            this._fieldRequiredLabel.Size = new System.Drawing.Size( 482,  26);
            this._fieldRequiredLabel.TabIndex = 4;
            this._fieldRequiredLabel.Text = "#UI_FieldRequired";
            this._fieldRequiredLabel.Url = null;
            this._fieldRequiredLabel.UseMediumFont = true;
            // 
            // _privacyPolicyLink
            // 
            this._privacyPolicyLink.BackColor = System.Drawing.Color.Transparent;
            this._privacyPolicyLink.Cursor = System.Windows.Forms.Cursors.Default;
            this._privacyPolicyLink.Location = new System.Drawing.Point( 20,  174);
            this._privacyPolicyLink.Name = "_privacyPolicyLink";
            this._privacyPolicyLink.Size = new System.Drawing.Size( 130,  18);
            this._privacyPolicyLink.TabIndex = 5;
            this._privacyPolicyLink.Text = "#UI_PrivacyPolicy";
            this._privacyPolicyLink.Url = null;
            this._privacyPolicyLink.UseMediumFont = false;
            this._privacyPolicyLink.LinkClicked += new System.EventHandler(this._privacyPolicyLink_LinkClicked);
            // 
            // _licenseAgreementLink
            // 
            this._licenseAgreementLink.BackColor = System.Drawing.Color.Transparent;
            this._licenseAgreementLink.Cursor = System.Windows.Forms.Cursors.Default;
            this._licenseAgreementLink.Location = new System.Drawing.Point( 20,  151);
            this._licenseAgreementLink.Name = "_licenseAgreementLink";
            this._licenseAgreementLink.Size = new System.Drawing.Size( 130,  18);
            this._licenseAgreementLink.TabIndex = 5;
            this._licenseAgreementLink.Text = "#UI_LicenseAgreement";
            this._licenseAgreementLink.Url = null;
            this._licenseAgreementLink.UseMediumFont = false;
            // 
            // _serverNotice
            // 
            this._serverNotice.BackColor = System.Drawing.Color.Transparent;
            this._serverNotice.Cursor = System.Windows.Forms.Cursors.Default;
            this._serverNotice.Location = new System.Drawing.Point( 20,  304);
            this._serverNotice.Name = "_serverNotice";
            this._serverNotice.Size = new System.Drawing.Size( 130,  82);
            this._serverNotice.TabIndex = 16;
            this._serverNotice.Text = "#UI_DeactivationServerNotice";
            this._serverNotice.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this._serverNotice.Url = null;
            this._serverNotice.UseMediumFont = false;
            // 
            // _activateOption
            // 
            this._activateOption.Anchor = (System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this._activateOption.BackColor = System.Drawing.Color.Transparent;
            this._activateOption.Location = new System.Drawing.Point( 24,  141);
            this._activateOption.Name = "_activateOption";
            this._activateOption.Size = new System.Drawing.Size( 430,  17);
            this._activateOption.TabIndex = 14;
            this._activateOption.Text = "#UI_ActivateAutoOnline";
            // 
            // RegistrationPanel
            // 
            this.Name = "RegistrationPanel";
            this.SidePanel.ResumeLayout(false);
            this.BodyPanel.ResumeLayout(false);
            this.BodyPanel.PerformLayout();
            this._registrationPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }



		public string getPreset(int i, string settxt)
		{
			string rtxt = "";
		    // Returns the text between the first "i<" and the next ">", with no "<" allowed
		    // inside. Example: i = 2 and "1<abc>2<def>" give "def". With no match, or nothing
		    // between the brackets, the result is "".
		    Match m = Regex.Match( settxt, @"(?:"+i+@"<)([^<]+?)(>)" );
			if ( m.Success )
		    {
		    	rtxt = m.Groups[1].Value;
		    }
			
			return rtxt;
		}

        private void _timer_Tick(object sender, System.EventArgs e)
        {
            try
            {
                _progressing.Increment( 1 );
                // Increment stops at Maximum, so the bar is reset by hand. With Maximum 10 and a
                // 1000 ms interval it fills in about ten seconds and then starts over.
                if ( _progressing.Value == _progressing.Maximum )
                {
                    _progressing.Value = _progressing.Minimum;
                }
                
                // Each tick disables Register again, so while the timer runs any re-enable lasts
                // at most one interval.
                _register.Enabled = false;
            }
            catch
            {
                
            }            
        }
        protected internal override void LoadPanel( SecureLicenseContext context )
        {
            base.LoadPanel( context );

            // This panel assumes Limit is a RegistrationLimit; rl is used without a null check
            // here and in every handler.
            RegistrationLimit rl = this.Limit as RegistrationLimit;

            if ( rl.LogoResource != null )
            {
                Logo = Toolbox.GetImage( rl.LogoResource );
            }
            if ( rl.IsMandatory )
            {
                _registrationNotice.Text = SR.GetString( "UI_RegistrationMandatoryNotice", _superForm.Context.SupportInfo.Product );
            }
            else
            {
                // An expiring trial changes the wording only. Once the trial can no longer
                // continue, the mandatory notice is shown even though the limit itself is not
                // mandatory.
                TrialLimit tl = rl.License.Limits.FindLimitByType( typeof( TrialLimit ), true ) as TrialLimit;
                if ( tl != null )
                {
                    if ( tl.CanContinueTrial( _superForm.Context ) )
                    {
                        _registrationNotice.Text = SR.GetString( "UI_RegistrationOrTrialNotice", _superForm.Context.SupportInfo.Product);
                    }
                    else
                    {
                        _registrationNotice.Text = SR.GetString( "UI_RegistrationMandatoryNotice", _superForm.Context.SupportInfo.Product );
                    }
                }
                else
                {
                    _registrationNotice.Text = SR.GetString( "UI_RegistrationNotice", _superForm.Context.SupportInfo.Product );
                }
            }

            _regControlsPanel.AutoScroll = true;
            // The marker image must be set here, before any field is added, because
            // AddRegistrationField copies _fieldRequiredLabel.Image into each required-field
            // marker; moving this below the field setup leaves the markers blank.
            _fieldRequiredLabel.Image = Images.Required_png;

            if ( rl.PrivacyPolicyAddress != null )
            {
                _privacyPolicyLink.Url = Toolbox.ResolveUrl( rl.PrivacyPolicyAddress, _superForm.Context ).ToString();
                _privacyPolicyLink.Image = Images.WebLink_png;
            }
            else
            {
                _privacyPolicyLink.Visible = false;
            }

            if ( rl.License.EulaAddress != null )
            {
                // The label only gets a placeholder Url; clicking it runs HandleEula through the
                // Click handler below.
                _licenseAgreementLink.Url = "#";
                _licenseAgreementLink.Image = Images.License_png;
                _licenseAgreementLink.Click += new System.EventHandler( _eulaLink_LinkClicked );
            }
            else
            {
                _licenseAgreementLink.Visible = false;
            }

            // No servers hides the notice. Otherwise the text says whether the server step can be
            // skipped.
            if ( rl.Servers.Count == 0 )
            {
                _serverNotice.Visible = false;
            }
            else if ( rl.CanSkipServer )
            {
                _serverNotice.Text = SR.GetString( "UI_RegistrationServerNotice" );
            }
            else
            {
                _serverNotice.Text = SR.GetString( "UI_RegistrationServerRequiredNotice" );
            }

            _activateOption.Visible = rl.ShowActivationOption;

            LicenseValuesDictionary values = _superForm.Context.RequestInfo.RegistrationInfo;

            _name = new TextBox();
            _name.Font = _superForm.MediumFont;
            _name.Text = values[ "name" ];
            AddRegistrationField( _name, "name", "UI_Name", rl.RequiredFields.Contains( "Name" ) );

            _organization = new TextBox();
            _organization.Font = _superForm.MediumFont;
            _organization.Text = values[ "organization" ];
            AddRegistrationField( _organization, "organization", "UI_Organization", rl.RequiredFields.Contains( "Organization" ) );

            _serialNumber = new LicenseCodeTextBox();
            _serialNumber.Mask = rl.SerialNumberMask;
            _serialNumber.CharacterSet = rl.License.SerialNumberInfo.CharacterSet;
            // Uses 14 pt when there is no mask or the mask is at most 40 characters, and 12 pt for
            // 41 or more.
            _serialNumber.Font = new Font( "Lucida Console", rl.SerialNumberMask == null || rl.SerialNumberMask.Length < 41 ? 14 : 12 , FontStyle.Regular );
        
            
            // The license's own serial takes precedence. The stored registration value is used
            // only when the license has none.
            _serialNumber.Text = rl.License.SerialNumber;
            if ( rl.License.SerialNumber == null )
            {
                _serialNumber.Text = values[ "serialnumber" ];
            }
            AddRegistrationField( _serialNumber, "serialNumber", "UI_SerialNumber", rl.RequiredFields.Contains( "SerialNumber" ) );
            foreach ( CustomRegistrationField field in rl.CustomFields )
            {
                AddCustomField( field );
            }
            // Unattended path. It hides the form, shows a looping progress bar and registers with
            // the values already held in RegistrationInfo. ValidateForm and CheckUpgradeSerial are
            // not run on this path.
            if ( context.RequestInfo.ShouldSkip )
            {
                // Only the direct children of _registrationPanel are hidden, which is the inner
                // panel holding every field.
                foreach ( Control ctrl in _registrationPanel.Controls )
                {
                    ctrl.Visible = false;
                }
                Label _regString = new Label();
                _regString.Name="RegLabel";
                _regString.Text = "Registering your license information...";
                _regString.Location = new Point( 10,  20 );
                _regString.Size = new Size( 0,  13 );
                _regString.AutoSize = true;
                _registrationPanel.Controls.Add(_regString);
                this._progressing = new ProgressBar();
				this._progressing.Location = new Point(30,  80);
				this._progressing.Maximum = 10;
				this._progressing.Name = "_progressing";
				this._progressing.Size = new Size(392,  23);
				this._progressing.TabIndex = 0;
				this._registrationPanel.Controls.Add(this._progressing);
				this._timer = new System.Windows.Forms.Timer();
				this._timer.Interval = 1000;
				this._timer.Tick += new System.EventHandler(this._timer_Tick);
				if(this._timer!=null)
              	{
              		this._timer.Enabled =true;
              	}
                
                _registerRequest = rl.RegisterAsync( context,  true, context.RequestInfo.RegistrationInfo, new EventHandler( HandleRegisterComplete ) );
                _registerTitle.Text = "Please wait...";
                _registrationNotice.Text = "";
            }
        }
        protected internal override void InitializePanel()
        {
            RegistrationLimit rl = this.Limit as RegistrationLimit;

            if ( rl.IsMandatory )
            {
                Button cancel = AddBottomButton( "UI_Cancel" , 30);
                cancel.Click += new EventHandler( _cancel_Click );
                _superForm.CancelButton = cancel;

                _register = AddBottomButton( "UI_Register" );
                _register.Click += new EventHandler( _register_Click );
                _superForm.AcceptButton = _register;
            }
            else if ( rl.License.IsTrial && ( _superForm.Context.Items[ "ManualRegistration" ] == null ) )
            {
                Button cancel = AddBottomButton( "UI_Try" , 30);
                cancel.Click += new EventHandler( _registerLater_Click );
                _superForm.CancelButton = cancel;
				_register = AddBottomButton( "UI_Register" );
                
                _register.Click += new EventHandler( _register_Click );
                _superForm.Load += new EventHandler( _regForm_Load );
                _superForm.AcceptButton = _register;
            }
            else
            {
                // If another license in the same file can be unlocked by a serial, Cancel
                // (Failure) is offered. Otherwise Register Later and Don't Register are offered
                // instead.
                bool canUnlockWithOtherSerial = false;
                foreach ( SecureLicense license in rl.License.LicenseFile.Licenses )
                {
                    if ( license.CanUnlockBySerial && license != rl.License )
                        canUnlockWithOtherSerial = true;
                }

                if ( canUnlockWithOtherSerial )
                {
                    Button cancel = AddBottomButton( "UI_Cancel" , 30);
                    cancel.Click += new EventHandler( _cancel_Click );
                    _superForm.CancelButton = cancel;
                }
				_register = AddBottomButton( "UI_Register", canUnlockWithOtherSerial ? 0 : 30 );
                _register.Click += new EventHandler( _register_Click );
                _superForm.Load += new EventHandler( _regForm_Load );
                _superForm.AcceptButton = _register;

                if ( !canUnlockWithOtherSerial )
                {
                    Button cancel = AddBottomButton( "UI_RegisterLater" );
                    cancel.Click += new EventHandler( _registerLater_Click );
                    _superForm.CancelButton = cancel;

                    cancel = AddBottomButton( "UI_DontRegister" );
                    cancel.Click += new EventHandler( _dontRegister_Click );
                }
            }

            if ( rl.PurchaseUrl != null )
            {
                Button buyNow = AddBottomButton( "UI_BuyNow" );
                buyNow.Click += new EventHandler( _buyNow_Click );
            }
        }
		
      
		
        protected virtual void HandlePrivacyPolicy()
        {
            ShowPanel( new InfoPanel( Toolbox.ResolveUrl( _privacyPolicyLink.Url, _superForm.Context ).ToString(), null ), null );
        }

        protected virtual void HandleDontRegister()
        {
            RegistrationLimit rl = this.Limit as RegistrationLimit;
            // The panel closes only when the limit accepts the choice; otherwise it stays open.
            if ( rl.DontRegister( _superForm.Context ) )
            {
                Return( FormResult.Incomplete );
            }
        }
        protected virtual void HandleRegisterLater()
        {
            
          RegistrationLimit rl = this.Limit as RegistrationLimit;
            if ( rl.RegisterLater( _superForm.Context ) )
            {
                Return( FormResult.Incomplete );
            }
        }
        /// <summary>
        /// Order matters: validate, copy the form into the context, then check the upgrade serial.
        /// That check may open UpgradePanel, whose Success result runs this method again from the
        /// top.
        /// </summary>
        protected virtual void HandleRegister()
        {
            if ( !ValidateForm() )
                return;

            LicenseValuesDictionary info = GetRegistrationInfo();

            if ( CheckUpgradeSerial( info ) )
                return;

            RegistrationLimit rl = this.Limit as RegistrationLimit;
            // With no servers, registration runs locally and asynchronously. The button and cursor
            // stay in the busy state until CompleteRegistration.
            if ( rl.Servers.Count == 0 )
            {
                _registerRequest = rl.RegisterAsync( _superForm.Context, true, info, new EventHandler( HandleRegisterComplete ) );
                _register.Enabled = false;
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            }
            else
            {
                ShowPanel( new RegisterOnlinePanel( this.Limit as RegistrationLimit, info ), new PanelResultHandler( HandleRegisterOnline ) );
            }
        }
        private void HandleRegisterOnline( FormResult result )
        {
            // Success, Failure and Retry close with that result. Incomplete keeps the panel open
            // with an error, and other values are ignored. Invoke then restores the button on the
            // control's thread.
            switch ( result )
            {
                case FormResult.Success:
                case FormResult.Failure:
                case FormResult.Retry:
                    Return( result );
                    break;
                case FormResult.Incomplete:
                    ShowMessageBox("E_InvalidSerialOrFailure",null,MessageBoxButtons.OK,MessageBoxIcon.Error);
                    break;
            }
            this.Invoke( (MethodInvoker) CompleteRegistration );
        }
        private void HandleUpgrade( FormResult result )
        {
            switch ( result )
            {
                case FormResult.Retry:
                    Return( FormResult.Retry );
                    break;
                case FormResult.Success:
                    HandleRegister();
                    break;
            }
        }

        /// <summary>
        /// Retry and Valid close the panel. Canceled restores the controls and reports failure. Any
        /// other result is first offered to OnErrorOccurred: if a handler marks it Handled, the
        /// form is only re-enabled; otherwise the error panel shows the latest validation record.
        /// </summary>
        private void HandleRegisterComplete( object sender, EventArgs e )
        {
            switch ( _registerRequest.GetResult() )
            {
                case v4.ValidationResult.Retry:
                    Return( FormResult.Retry );
                    break;
                case v4.ValidationResult.Valid:
                    Return( FormResult.Success );
                    break;
                case v4.ValidationResult.Canceled:
                    this.Invoke( (MethodInvoker) CompleteRegistration, null );
                    ShowMessageBox( "E_InvalidSerialOrFailure",null,MessageBoxButtons.OK,MessageBoxIcon.Error );
                    break;
                default:
                    LicenseEventArgs e2 = new LicenseEventArgs(this.Limit.License, _superForm.Context, _superForm.Context.LatestValidationRecord);
                    SecureLicenseManager.OnErrorOccurred( e2 );
                    if ( !e2.Handled )
                    {
                        ShowPanel( new ErrorReportPanel( null, null, SR.GetString("E_CouldNotRegister"),  new ValidationRecordCollection(new ValidationRecord[] {_superForm.Context.LatestValidationRecord}) ), null );
                    }
                    else
                        this.Invoke( (MethodInvoker) CompleteRegistration );
                    
                    break;
            }
        }

		private void HandleRegisterComplete2( object sender, EventArgs e )
        {
        }

		private void CompleteRegistration()
        {
            _register.Enabled = true;
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        protected virtual LicenseValuesDictionary GetRegistrationInfo()
        {
            // Writes into the context's own RegistrationInfo dictionary and returns that same
            // instance, so the entered values stay in the context after this call.
            LicenseValuesDictionary info = _superForm.Context.RequestInfo.RegistrationInfo;

            info[ "name" ] = _name.Text;
            info[ "organization" ] = _organization.Text;
            info[ "serialNumber" ] = _serialNumber.Text;

            // Only controls whose Tag is a CustomRegistrationField are read here. Labels, markers,
            // the three built-in fields and headers carry no such Tag and are skipped.
            foreach ( Control ctrl in _regControlsPanel.Controls )
            {
                CustomRegistrationField field = ctrl.Tag as CustomRegistrationField;
                if ( field != null )
                {
                    switch ( field.FieldType )
                    {
                        case CustomFieldType.Text:
                        case CustomFieldType.MultiLine:
                        case CustomFieldType.Password:
                            info[ field.Name ] = ((TextBox)ctrl).Text;
                            break;
                        case CustomFieldType.Checkbox:
                            info[ field.Name ] = ((CheckBox)ctrl).Checked.ToString();
                            break;
                        case CustomFieldType.Custom:
                            ((ICustomFormControl)ctrl).AddValues( field.Name, info );
                            break;
                    }
                }
            }

            RegistrationLimit rl = this.Limit as RegistrationLimit;
            // The key is added only when the option is both shown and checked.
            if ( rl.ShowActivationOption && _activateOption.Checked )
                info[ "_autoactivate" ] = "true";

            return info;
        }

        protected virtual bool CheckUpgradeSerial( LicenseValuesDictionary reginfo )
        {
            RegistrationLimit rl = this.Limit as RegistrationLimit;
            // An upgrade serial is needed only when the license matching the typed serial has an
            // UpgradeLimit. The value from the registration info wins; otherwise each limit is
            // asked in turn and the first non-empty answer is kept. Returning true tells the
            // caller that UpgradePanel has taken over.
            SecureLicense target = rl.FindTargetLicense( _superForm.Context, _serialNumber.Text );
            if ( target != null )
            {
                Limit[] upgradeLimits = target.Limits.FindLimitsByType( typeof( UpgradeLimit ), true );
                if ( upgradeLimits != null && upgradeLimits.Length > 0 )
                {
                    string upgradeSerial = reginfo[ "upgradeSerialNumber" ];
                    // A present but empty value skips the lookup below and still opens
                    // UpgradePanel.
                    if ( upgradeSerial == null )
                    {
                        foreach ( UpgradeLimit upgrade in upgradeLimits )
                        {
                            upgradeSerial = upgrade.GetUpgradeSerialFromContext( _superForm.Context );
                            if ( upgradeSerial != null && upgradeSerial.Length > 0 )
                                break;
                        }
                    }
                    if ( upgradeSerial == null || upgradeSerial.Length == 0 )
                    {
                        ShowPanel( new UpgradePanel( target, rl ), new PanelResultHandler( HandleUpgrade ) );
                        return true;
                    }
                    reginfo[ "upgradeSerialNumber" ] = upgradeSerial;
                }
            }
            return false;
        }

        protected virtual bool ValidateForm()
        {
            RegistrationLimit rl = this.Limit as RegistrationLimit;
            // Checks run in order: name, organization, serial, then custom fields in control
            // order. Only the first failure is reported and focused. Text made only of whitespace
            // counts as empty.
            if ( rl.RequiredFields.Contains( "name" ) && _name.Text.Trim().Length == 0 )
            {
                ShowMessageBox( SR.GetString( "UI_FieldRequiredNotice", SR.GetString( "UI_Name" ) ), null, MessageBoxButtons.OK, MessageBoxIcon.Error );
                _name.Select();
                return false;
            }
            if ( rl.RequiredFields.Contains( "organization" ) && _organization.Text.Trim().Length == 0 )
            {
                ShowMessageBox( SR.GetString( "UI_FieldRequiredNotice", SR.GetString( "UI_Organization" ) ), null, MessageBoxButtons.OK, MessageBoxIcon.Error );
                _organization.Select();
                return false;
            }
            if ( rl.RequiredFields.Contains( "serialNumber" ) && _serialNumber.Text.Trim().Length == 0 )
            {
                ShowMessageBox( SR.GetString( "UI_FieldRequiredNotice", SR.GetString( "UI_SerialNumber" ) ), null, MessageBoxButtons.OK, MessageBoxIcon.Error );
                _serialNumber.Select();
                return false;
            }

            foreach ( Control ctrl in _regControlsPanel.Controls )
            {
                CustomRegistrationField field = ctrl.Tag as CustomRegistrationField;
                if ( field != null && rl.RequiredFields.Contains( field.Name ) )
                {
                    bool isFieldValid = true;
                    switch ( field.FieldType )
                    {
                        case CustomFieldType.Text:
                        case CustomFieldType.MultiLine:
                        case CustomFieldType.Password:
                            isFieldValid = ((TextBox)ctrl).Text.Trim().Length > 0;
                            break;
                        case CustomFieldType.Checkbox:
                            isFieldValid = ((CheckBox)ctrl).Checked;
                            break;
                        // Custom controls decide for themselves whether their value is present.
                        case CustomFieldType.Custom:
                            ICustomFormControl custCtrl = ctrl as ICustomFormControl;
                            isFieldValid = custCtrl.ValidateField( field.Name );
                            break;
                    }
                    if ( !isFieldValid )
                    {
                        ShowMessageBox( SR.GetString( "UI_FieldRequiredNotice", SR.GetString( field.DisplayName ) ), null, MessageBoxButtons.OK, MessageBoxIcon.Error );
                        ctrl.Select();
                        return false;
                    }
                }
            }
            return true;
        }

        #region Event Handlers

        private void _cancel_Click( object sender, EventArgs e )
        {
            Return( FormResult.Failure );
        }

        private void _buyNow_Click( object sender, EventArgs e )
        {
            HandleBuyNow();
        }

        private void _eulaLink_LinkClicked( object sender, EventArgs e )
        {
            HandleEula();
        }

        private void _regControlsPanel_Scroll( object sender, ScrollEventArgs e )
        {
            _regControlsPanel.Invalidate( false );
        }

        private void _privacyPolicyLink_LinkClicked( object sender, EventArgs e )
        {
            HandlePrivacyPolicy();
        }

        private void _dontRegister_Click( object sender, EventArgs e )
        {
            HandleDontRegister();
        }

        private void _registerLater_Click( object sender, EventArgs e )
        {
            
            HandleRegisterLater();
        }

        private void _regForm_Load( object sender, EventArgs e )
        {
        }

        private void _register_Click( object sender, EventArgs e )
        {
            HandleRegister();
        }

        #endregion

        protected internal override void PanelShown( bool safeToChange )
        {
            base.PanelShown( safeToChange );

            // Moves focus forward in tab order from the fields panel, descending into nested
            // controls and wrapping around.
            SelectNextControl( _regControlsPanel, true, true, true, true );
        }

        /// <summary>
        /// Stacks fields top to bottom at _nextFieldTop, which is never reset, so fields appear in
        /// call order. A label takes its height plus 3 px and a control its height plus 2 px.
        /// Example: from 12, a 15 px label and 20 px box end at 52, making the panel 84 px high.
        /// </summary>
        protected void AddRegistrationField( Control ctrl, string field, string displayName, bool required )
        {
            // With no display name, no label is drawn, and no required marker either. Checkbox and
            // header fields rely on this.
            if ( displayName != null )
            {
                ShadowLabel label = new ShadowLabel();
                label.Text = SR.GetString( displayName );
                label.AutoSize = true;
                label.Location = new Point( 0, _nextFieldTop );
                label.BackColor = Color.Transparent;
                _regControlsPanel.Controls.Add( label );

                _nextFieldTop += label.Height + 3;

                if ( required )
                {
                    BufferedPictureBox pb = new BufferedPictureBox();
                    pb.Image = _fieldRequiredLabel.Image;
                    // Centres the 8x8 marker on the label. Example: a 15 px label gives (15 - 8) /
                    // 2 = 3, so the marker sits 3 px below the label's top.
                    pb.SetBounds( label.Right + 2, ( label.Height - 8 ) / 2 + label.Top , 8, 8 );
                    pb.BackColor = Color.Transparent;
                    _regControlsPanel.Controls.Add( pb );
                }
            }

            ctrl.SetBounds( 0, _nextFieldTop, _regControlsPanel.Width, ctrl.Height );

            ctrl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            ctrl.Name = field;
            _regControlsPanel.Controls.Add( ctrl );

            _nextFieldTop += ctrl.Height + 2;

            // The outer panel grows with its content up to 247 px; past that the inner panel's
            // AutoScroll takes over. The activation checkbox is moved to stay 4 px below it.
            _registrationPanel.Height = Math.Min( _nextFieldTop + 32, 247 );
            _activateOption.Top = _registrationPanel.Bottom + 4;
        }
		
        protected void AddCustomField( CustomRegistrationField field )
        {
            Control ctrl = null;
            switch ( field.FieldType )
            {
                case CustomFieldType.Text:
                    ctrl = new TextBox{ Font = _superForm.MediumFont };
                    ctrl.Text = _superForm.Context.RequestInfo.RegistrationInfo[ field.Name ];
                    break;
                case CustomFieldType.MultiLine:
                    // Sized to four lines of the medium font.
                    ctrl = new TextBox{ Font = _superForm.MediumFont, Multiline = true, Height = _superForm.MediumFont.Height * 4, AcceptsReturn = true, ScrollBars = ScrollBars.Vertical };
                    ctrl.Text = _superForm.Context.RequestInfo.RegistrationInfo[ field.Name ];
                    break;
                case CustomFieldType.Password:
                    ctrl = new TextBox{ PasswordChar = '●', Font = _superForm.MediumFont };
                    ctrl.Text = _superForm.Context.RequestInfo.RegistrationInfo[ field.Name ];
                    break;
                case CustomFieldType.Checkbox:
                    CheckBox checkBox = new CheckBox();
                    checkBox.Text = field.DisplayName;
                    checkBox.Font = _superForm.MediumFont;
                    checkBox.BackColor = Color.Transparent;
                    checkBox.Tag = field;
                    // The checkbox carries its own text, so no label is passed, and no required
                    // marker is drawn even when the field is required.
                    checkBox.Checked = _superForm.Context.RequestInfo.RegistrationInfo[ field.Name ] == "true";
                    AddRegistrationField( checkBox, field.Name, null, ((RegistrationLimit)Limit).RequiredFields.Contains(field.Name) );
                    return;
                case CustomFieldType.Header:
                    ShadowLabel headerLabel = new ShadowLabel();
                    headerLabel.Text = field.DisplayName;
                    headerLabel.Font = _superForm.HeaderFont;
                    headerLabel.Height = 24;
                    headerLabel.TextAlign = ContentAlignment.BottomLeft;
                    AddRegistrationField( headerLabel, field.Name, null, false );
                    return;
                case CustomFieldType.Custom:
                    // Throws for an empty type name, an unknown type, or a type that is not both
                    // an ICustomFormControl and a Control. Activator needs a public parameterless
                    // constructor.
                    Type customType = field.CustomTypeName == null || field.CustomTypeName.Length == 0 ? null : TypeHelper.FindType( field.CustomTypeName, false );
                    if ( customType == null )
                        throw new SecureLicenseException("E_CannotCreateCustomControl",  field.Name );
                    ICustomFormControl customCtrl = Activator.CreateInstance( customType ) as ICustomFormControl;
                    if ( customCtrl == null )
                        throw new SecureLicenseException("E_CannotCreateCustomControl",  field.Name );

                    ctrl = customCtrl as Control;
                    if ( ctrl == null )
                        throw new SecureLicenseException("E_CannotCreateCustomControl", field.Name);

                    customCtrl.InitializeFields( field.Name, _superForm.Context.RequestInfo.RegistrationInfo );
                    break;
            }
            ctrl.Tag = field;
            AddRegistrationField( ctrl, field.Name, field.DisplayName, ((RegistrationLimit)Limit).RequiredFields.Contains(field.Name) );
        }

        protected internal override void UpdateFromTheme()
        {
            base.UpdateFromTheme();
            // Rebuilt on each theme change: bold and 5 pt larger than the panel font.
            _registerTitle.Font = new Font( this.Font.FontFamily, this.Font.Size + 5.0F, FontStyle.Bold );
        }
    }
}
