/*
 * Models a license limit whose ceiling, the extendable value, can be raised after issue by an
 * entered code, by a serial number, or by a reply from one of its servers, and whose settings
 * round-trip through XML attributes. The licence supplies the configured ceiling. The raised
 * ceiling, the floor and the current use are cached in fields that hold -1 until first read, and
 * they are loaded from and saved to persistent data. ExtendByCode and the server path both go
 * through UpdateValue, which accepts only a higher ceiling that current use still fits under.
 * TryExtend first tries one automatic server or online-form extension per context, then falls back
 * to the interactive extension form.
 */
namespace ZaltaVex.Licensing.v3
{
	using Microsoft.Win32;
	using System;
	using ZaltaVex.Licensing.v4;
    
	[Serializable]
	abstract class ExtendableLimit : SuperFormLimit, IExtendableLimit, IPurchaseLimit, IServerLimit
	{
		bool _canExtendByCode;
		bool _canExtend;
		UriCollection _servers;		
		/// <summary>
		/// Default of 1 is also what ReadFromXml restores when the attribute is absent, and
		/// WriteToXml omits it when unchanged.
		/// </summary>
		int _extensionAmount = 1;
		bool _useExtensionForm;
		string _codeMask;		
		CodeAlgorithm _codeAlgorithm;
		bool _isSubscription;
		bool _autoExtend;
		string _purchaseUrl;
		/// <summary>
		/// Configured ceiling read from the licence; the effective ceiling is the larger of this
		/// and the stored override.
		/// </summary>
		int _extendableValue;
		/// <summary>
		/// -1 means the stored override has not been loaded yet; ExtendableValue fills it on first
		/// read and Reset sets it back to -1.
		/// </summary>
		int _realExtendableValue = -1;
		/// <summary>
		/// -1 means the floor has not been loaded yet; it becomes current use whenever UpdateValue
		/// accepts an extension.
		/// </summary>
		int _minExtendableValue = -1;

		/// <summary>
		/// -1 means current use has not been loaded yet; GetCurrentValue loads it once.
		/// </summary>
		int _currentValue = -1;

		/// <summary>
		/// Subscribes to the server list so adding or removing servers is reported as a change to
		/// this limit under the name "Servers".
		/// </summary>
		protected ExtendableLimit()
		{
			_servers = new UriCollection();
			_servers.Changed += new v4.CollectionEventHandler(_servers_Changed);
		}

		private void _servers_Changed(object sender, v4.CollectionEventArgs e)
		{
			OnCollectionChanged(sender, "Servers", e);
		}

		public bool CanExtendByCode
		{
			// Code extension needs both flags, so clearing CanExtend also turns this off while
			// _canExtendByCode keeps its value.
			get { return _canExtendByCode && _canExtend; }
			set
			{
				AssertNotReadOnly();
				if (_canExtendByCode != value)
				{
					_canExtendByCode = value;
					OnChanged("CanExtendByCode");
				}
			}
		}

		public bool CanExtend
		{
			get { return _canExtend; }
			set
			{
				AssertNotReadOnly();
				if (_canExtend != value)
				{
					_canExtend = value;
					OnChanged("CanExtend");
				}
			}
		}

		public int ExtensionAmount
		{
			get { return _extensionAmount; }
			set
			{
				AssertNotReadOnly();
				if (_extensionAmount != value)
				{
					_extensionAmount = value;
					OnChanged("ExtensionAmount");
				}
			}
		}

		public UriCollection Servers
		{
			get { return _servers; }
		}		

		public bool UseExtensionForm
		{
			get { return _useExtensionForm; }
			set
			{
				AssertNotReadOnly();
				if (_useExtensionForm != value)
				{
					_useExtensionForm = value;
					OnChanged("UseExtensionForm");
				}
			}
		}

		public string CodeMask
		{
			get { return _codeMask; }
			set
			{
				AssertNotReadOnly();
				if (_codeMask != value)
				{
					_codeMask = value;
					OnChanged("CodeMask");
				}
			}
		}

		public CodeAlgorithm CodeAlgorithm
		{
			// An unset algorithm reads as Advanced; ReadFromXml defaults to Advanced and
			// WriteToXml writes neither Unknown nor Advanced.
			get { return _codeAlgorithm != CodeAlgorithm.Unknown ? _codeAlgorithm : CodeAlgorithm.Advanced; }
			set
			{
				AssertNotReadOnly();
				if (_codeAlgorithm != value)
				{
					_codeAlgorithm = value;
					OnChanged("CodeAlgorithm");
				}
			}
		}

		public bool IsSubscription
		{
			get { return _isSubscription; }
			set
			{
				AssertNotReadOnly();
				if (_isSubscription != value)
				{
					_isSubscription = value;
					OnChanged("IsSubscription");
				}
			}
		}

		public bool AutoExtend
		{
			get { return _autoExtend; }
			set
			{
				AssertNotReadOnly();
				if (_autoExtend != value)
				{
					_autoExtend = value;
					OnChanged("AutoExtend");
				}
			}
		}

		public string PurchaseUrl
		{
			get { return _purchaseUrl; }
			set
			{
				AssertNotReadOnly();
				if (_purchaseUrl != value)
				{
					// Validation runs only when the value differs, and before it is stored and the
					// change raised.
					SharedToolbox.ValidateUrl(value, true);
					_purchaseUrl = value;
					OnChanged("PurchaseUrl");
				}
			}
		}

		int IExtendableLimit.ExtendableValue
		{
            get
            {
                // Without a licence, or while it is being edited, the configured value is returned
                // so editing never sees machine-stored extensions.
                if (License == null || License.IsEditing)
                    return _extendableValue;

                // The stored value is read once and cached; the result never drops below the
                // configured value, e.g. stored 150 with configured 100 gives 150, stored 50 gives
                // 100.
                if (_realExtendableValue == -1)
                {
                    object storedValue = GetPersistentData("ExtendableValue", _extendableValue, PersistentDataLocationType.SharedOrUser);

                    if (storedValue == null)
                        _realExtendableValue = _extendableValue;
                    else
                        _realExtendableValue = (int)storedValue; 
                }

                return Math.Max(_realExtendableValue, _extendableValue);
            }
            set
            {
                AssertNotReadOnly();
                if (_extendableValue != value)
                {
                    // Only the configured value changes here; an already cached override is kept.
                    _extendableValue = value;
                    OnChanged("ExtendableValue");
                }
            }
		}

		int IExtendableLimit.MaxExtendableValue
		{
			get { return int.MaxValue; }
		}

		int IExtendableLimit.MinExtendableValue
		{
			get
			{
                // Loaded once from persistent data, starting at 0 when nothing is stored.
                if (_minExtendableValue == -1)
                {
                    object storedValue = GetPersistentData("MinExtendableValue", 0, PersistentDataLocationType.SharedOrUser);

                    if (storedValue != null)
                        _minExtendableValue = (int)storedValue;
                    else
                        _minExtendableValue = 0;
                }

                return _minExtendableValue; 
			}
		}

		int IExtendableLimit.GetCurrentValue()
		{
			return GetCurrentValue();
		}

        protected virtual int GetCurrentValue()
        {
            if (!Check.CalledByThisType())
                return ((IExtendableLimit)this).MaxExtendableValue;

            // Loaded once; with nothing stored, current use starts at the floor.
            if (_currentValue == -1)
            {
                object storedValue = GetPersistentData("CurrentValue");

                if (storedValue != null)
                    _currentValue = (int)storedValue;
                else
                    _currentValue = ((IExtendableLimit)this).MinExtendableValue;
            }

            return _currentValue;
        }

		public virtual bool ExtendByCode(SecureLicenseContext context, string code)
		{
			int amount;

			// The context checks the code against this limit and outputs the new ceiling, which
			// UpdateValue then applies.
			if (context.CheckLicenseExtension(code, this, out amount))
				return UpdateValue(amount, false);

			return false;
		}

		private bool UpdateValue(int amount, bool fromServer)
		{
			if (!Check.CalledByThisType())
				return true;

			// The new ceiling must be strictly higher: with a present ceiling of 100, 100 is
			// refused and 101 can pass.
			if (amount <= ((IExtendableLimit)this).ExtendableValue || amount > ((IExtendableLimit)this).MaxExtendableValue)
				return false;

			// Refused also when current use is above the new ceiling or below the floor.
			if (CheckLimitReached(amount))
				return false;

			_realExtendableValue = amount;
			// The floor moves up to current use at the moment of extension, so later use cannot
			// count below it.
			_minExtendableValue = GetCurrentValue();

			// A server reply becomes the configured value and clears the stored override, because
			// the licence signature is then copied from the server's licence; a code extension
			// keeps the licence as is and stores the override instead.
			if (fromServer)
			{
				_extendableValue = amount;
				SetPersistentData("ExtendableValue", null);
			}
			else
				SetPersistentData("ExtendableValue", amount);

			SetPersistentData("MinExtendableValue", _minExtendableValue);
			return true;
		}

		public virtual bool InitializeFromSerialNumber(SecureLicenseContext context, string serialNumber, int index)
		{
			Check.NotNull(serialNumber, "serialNumber");

			if (!Check.CheckCalledByThisAssembly())
				return false;

			// Serial-number initialisation needs both flags, as CanExtendByCode does.
			if (!_canExtend || !_canExtendByCode)
				return false;

			int newAmount;
			byte[] values;

			if (!context.CheckSerialNumber(serialNumber, License.SerialNumberInfo, out newAmount, out values))
				return false;

			// Four bytes of the decoded values at index give the new ceiling; the mask leaves a
			// non-negative number, the floor is reset to 0, and unlike UpdateValue there is no
			// check that the ceiling rises.
			int rawValue = BitConverter.ToInt32(values, index);
			_realExtendableValue = rawValue & 0x7FFFFFF;
			_minExtendableValue = 0;
			SetPersistentData("ExtendableValue", _realExtendableValue);
			SetPersistentData("MinExtendableValue", _minExtendableValue);
			return true;
		}

		public v4.ValidationResult ExtendAtServer(SecureLicenseContext context, bool reportError)
		{
			return ExtendAtServerInternal(context, reportError, null);
		}

		private v4.ValidationResult ExtendAtServerInternal(SecureLicenseContext context, bool reportError, object[] args)
		{
			// One record collects a sub-record per failed server and is reported only when no
			// server succeeds.
			ValidationRecord rec = new ValidationRecord("E_CannotExtendAtServer", this, null, ErrorSeverity.Normal);

			try
			{
				if (Servers.Count == 0)
				{
                    rec.SubRecords.Add("E_NoServersDefined", this, null, ErrorSeverity.Low);
				}
				else
				{
					// Servers are tried in order, and the first one whose reply is applied ends
					// the loop.
					foreach (string serverUri in Servers)
					{
						LicenseValuesDictionary inputs = new LicenseValuesDictionary();
	                    // Each extendable limit of the licence sends its ceiling and current use
	                    // under keys "LimitId.ExtendableValue" and "LimitId.CurrentValue", the
	                    // same keys UpdateAtServer reads.
	                    Limit[] extendableLimits = License.Limits.FindExtendableLimits();

	                    if (extendableLimits != null)
	                        foreach (Limit lim in extendableLimits)
	                        {
	                            IExtendableLimit iel = (IExtendableLimit)lim;
	                            lim.Peek(context);
	                            inputs[iel.LimitId + ".ExtendableValue"] = iel.ExtendableValue.ToString();
	                            inputs[iel.LimitId + ".CurrentValue"] = iel.GetCurrentValue().ToString();
	                        }
	               
						ServerResult result = context.CallServer("EXTEND", serverUri, this, null, inputs, false);

						if (result.Success)
						{
	                        if (result.Retry)
	                            return v4.ValidationResult.Retry;

							// The server's copy of the licence is searched for this limit by id;
							// if it lacks the limit, the context retries with the returned licence
							// file instead.
							IExtendableLimit limit = result.CopyLicense.Limits.FindLimitById(LimitId) as IExtendableLimit;

							if (limit != null)
							{
	                            // The value update and the signature copy are done together under
	                            // SecureLicenseManager.AsyncLock, which matters when this runs
	                            // through ExtendAtServerAsync.
	                            lock (SecureLicenseManager.AsyncLock)
	                            {    
								// If the reply's ceiling is refused, the loop moves to the next
								// server, and nothing is recorded unless the result also carries
								// an exception.
								bool updated = UpdateValue(limit.ExtendableValue, true);

								if (updated)
								{
									License.Signature = limit.License.Signature;
	                                return v4.ValidationResult.Valid;
								}
	                            }
							}
							else
	                            return context.RetryWith(result.CopyLicense.LicenseFile, result.CopyLicense.LicenseId);
	                    }

						// Errors are recorded per server with its URI, using the exception's own
						// error id when it has one.
						if (result.Exception != null)
						{
							SecureLicenseException sle = result.Exception as SecureLicenseException;

							if (sle != null)
								rec.SubRecords.Add(sle.ErrorId, this, result.Exception, ErrorSeverity.High, serverUri);
							else
								rec.SubRecords.Add("E_UnexpectedErrorFromServer", this, result.Exception, ErrorSeverity.High, serverUri);
						}
					}
				}
			}
			catch (System.Threading.ThreadAbortException x)
			{
				// An abort is recorded as a low-severity sub-record.
				rec.SubRecords.Add("E_AbortedByUser", this, x, ErrorSeverity.Low);
			}

			if (reportError)
				context.ReportError(rec);

			return v4.ValidationResult.Invalid;
		}

		public AsyncValidationRequest ExtendAtServerAsync(SecureLicenseContext context, bool reportError, EventHandler completedHandler)
		{
			// Runs the same server extension as ExtendAtServer, wrapped in an
			// AsyncValidationRequest that calls completedHandler.
			return new AsyncValidationRequest(ExtendAtServerInternal, context, reportError, null, completedHandler);
		}

		public virtual void UpdateAtServer(LicenseValuesDictionary values, int extensionAmount)
		{
			AssertNotReadOnly();
			// Values the client did not send fall back to the configured ceiling and to 0 current
			// use; int.Parse throws on a non-numeric value.
			int extendableValue = _extendableValue;
			int currentValue = 0;

			if (values[LimitId + ".ExtendableValue"] != null)
				extendableValue = int.Parse(values[LimitId + ".ExtendableValue"]);

			if (values[LimitId + ".CurrentValue"] != null)
				currentValue = int.Parse(values[LimitId + ".CurrentValue"]);

            // -1 asks for the configured amount, negated: with ExtensionAmount 30 it becomes -30.
            if (extensionAmount == -1)
                extensionAmount = -_extensionAmount;

            // A negative amount counts from current use: current 12 with -30 gives a ceiling of
            // 42.
            if (extensionAmount < -1 && currentValue > 0)
            {
                _extendableValue = currentValue + -extensionAmount;
                return;
            }

            // Otherwise the amount is added to the reported ceiling, e.g. 100 and 30 give 130.
            _extendableValue = extendableValue + extensionAmount;
        }

		protected virtual bool CheckLimitReached(int maxAmount)
		{
			// True when current use lies outside floor..maxAmount: with floor 10 and maxAmount 50,
			// use 60 or 5 counts as reached.
			int current = GetCurrentValue();

			if (current > maxAmount)
				return true;
			else if (current < ((IExtendableLimit)this).MinExtendableValue)
				return true;

			return false;
		}

		protected override bool ReadFromXml(System.Xml.XmlReader reader)
		{
			// Flags are true only for the exact text "true"; this class's attributes are read
			// before the base's.
			_canExtendByCode = reader.GetAttribute("canExtendByCode") == "true";
			_canExtend = reader.GetAttribute("canExtend") == "true";
			_autoExtend = reader.GetAttribute("autoExtend") == "true";
			_isSubscription = reader.GetAttribute("isSubscription") == "true";
			_purchaseUrl = reader.GetAttribute("purchaseUrl");
			_useExtensionForm = reader.GetAttribute("useExtensionForm") == "true";
			_codeMask = reader.GetAttribute("codeMask");

			// Missing attributes reset to the same defaults that WriteToXml leaves out, so a
			// reused instance does not keep earlier values.
			string v = reader.GetAttribute("extendableValue");

			if (v != null)
				_extendableValue = Toolbox.FastParseInt32(v);
			else
				_extendableValue = 0;

			v = reader.GetAttribute("extensionAmount");

			if (v != null)
				_extensionAmount = Toolbox.FastParseInt32(v);
			else
				_extensionAmount = 1;

			v = reader.GetAttribute("codeAlgorithm");

			if (v != null)
				_codeAlgorithm = (CodeAlgorithm)Toolbox.FastParseInt32(v);
			else
				_codeAlgorithm = CodeAlgorithm.Advanced;

			return base.ReadFromXml(reader);
		}

		protected override bool WriteToXml(System.Xml.XmlWriter writer, LicenseSaveType signing)
		{
			// Each attribute is written only when it differs from the default ReadFromXml assumes,
			// so a round trip restores the same values.
			if (_extendableValue != 0)
				writer.WriteAttributeString("extendableValue", _extendableValue.ToString());

			if (_canExtendByCode)
				writer.WriteAttributeString("canExtendByCode", "true");

			if (_canExtend)
				writer.WriteAttributeString("canExtend", "true");

			if (_isSubscription)
				writer.WriteAttributeString("isSubscription", "true");

			if (_autoExtend)
				writer.WriteAttributeString("autoExtend", "true");
            
            if (_extensionAmount != 1)
                writer.WriteAttributeString("extensionAmount", _extensionAmount.ToString());
			
            if (_useExtensionForm)
				writer.WriteAttributeString("useExtensionForm", "true");

			if (_codeMask != null)
				writer.WriteAttributeString("codeMask", _codeMask);

			if (_codeAlgorithm != CodeAlgorithm.Unknown && _codeAlgorithm != CodeAlgorithm.Advanced)
				writer.WriteAttributeString("codeAlgorithm", ((int)_codeAlgorithm).ToString());

			if (_purchaseUrl != null)
				writer.WriteAttributeString("purchaseUrl", _purchaseUrl);
            
			return base.WriteToXml(writer, signing);
		}

        public virtual void GetUseRange(SecureLicenseContext context, out int min, out int max, out int current)
		{
			// The range is the floor, the effective ceiling and current use.
			min = ((IExtendableLimit)this).MinExtendableValue;
			max = ((IExtendableLimit)this).ExtendableValue;
			current = GetCurrentValue();
		}

        public abstract string GetUseDescription(SecureLicenseContext context);

		/// <summary>
		/// Forgets what was stored of the limit's extensions and use on this machine, so that the limit reads
		/// them again (the licence's configured value). <paramref name="value"/> is what a derived limit resets
		/// its own count to.
		/// </summary>
		public virtual void Reset(SecureLicenseContext context, int value)
		{
			// Clearing the caches makes the next reads of the ceiling, floor and current use go
			// back to persistent data.
			_realExtendableValue = -1;
			_minExtendableValue = -1;
			_currentValue = -1;
			SetPersistentData("ExtendableValue", null);
			SetPersistentData("MinExtendableValue", null);
		}
	
		protected override SuperFormPanel CreatePanel(string pageId, SecureLicenseContext context)
		{
            // The built-in panels are used only without a custom form, and both get the extendable
            // limits found in the parent collection; other page ids go to the base.
            if (CustomForm == null)
            {
                switch (pageId)
                {
                    case "DEFAULT":
                        return new ExtensionPanel(true, ParentCollection.FindExtendableLimits(true));

                    case "AUTOONLINE":
                        return new ExtendOnlinePanel(ParentCollection.FindExtendableLimits(true));

                }
            }

			return base.CreatePanel(pageId, context);
		}

		protected v4.ValidationResult TryExtend(SecureLicenseContext context)
		{
			// make sure we do a stealth extension only once
			if (AutoExtend && context.Items[UniqueId + ".TriedAuto"] == null)
			{
				// Keying the flag by UniqueId in context.Items limits the automatic attempt to one
				// per limit per context.
				context.Items[UniqueId + ".TriedAuto"] = true;

                // The online form is used only when the super form is already visible; otherwise
                // the server is called directly with error reporting on.
                if (UseExtensionForm && CanExtend && context.CanShowWindowsForm && context.IsSuperFormVisible)
                {
                    FormResult formResult = ShowForm(context, "AUTOONLINE");

                    switch (formResult)
                    {
                        case FormResult.Success:
                            return v4.ValidationResult.Valid;
                        case FormResult.Retry:
                            return v4.ValidationResult.Retry;
                    }
                }
                else
                {
                    v4.ValidationResult vr = ExtendAtServerInternal(context, true, null);

                    // Valid or Retry is returned at once; Invalid falls through to the interactive
                    // form.
                    if (vr != v4.ValidationResult.Invalid)
                        return vr;
                }
			}
			
			// if we got here, we can't do it in the background so ask the user
			if (UseExtensionForm && CanExtend && context.CanShowWindowsForm)
            {
                // Any form result other than Success or Retry ends as Invalid.
                FormResult formResult = ShowForm(context, "DEFAULT");

                switch (formResult)
                {
                    case FormResult.Success:
                        return v4.ValidationResult.Valid;
                    case FormResult.Retry:
                        return v4.ValidationResult.Retry;
                }
            }

            return v4.ValidationResult.Invalid;
		}
	}
}
