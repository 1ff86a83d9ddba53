/*
 * Holds the settings for one license validation request: flags for cancelling, caching, trials,
 * forms and serial numbers, search paths, a simulated test date and dictionaries of registration
 * and server values. Some settings are guarded: once MakeReadOnly is called, the setters of
 * LicenseFile, OnlyCheckManualLicenseFile, DeveloperMode and ElevationCommand throw, while the
 * other setters stay writable. Search paths are added one at a time through AddSearchPath and read
 * back as an array that is rebuilt only after a change.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Xml.Serialization;
using ZaltaVex.Licensing.v4;

namespace ZaltaVex.Licensing.v3
{
    internal sealed class LicenseValidationRequestInfo
    {
        private bool _allowCancel;
        private bool _ignoreCachedLicenses;
        private bool _isReadOnly = false;
        private SupportInfo _supportInfo;
        /// <summary>
        /// Three states: 0 means never set, 1 means set to true and -1 means set to false.
        /// </summary>
        private int _showFinalErrorReport = 0;

        public bool AllowCancel
        {
            get { return _allowCancel; }
            set { _allowCancel = value; }
        }

        public bool IgnoreCachedLicenses
        {
            get { return _ignoreCachedLicenses; }
            set { _ignoreCachedLicenses = value; }
        }

        public SupportInfo SupportInfo
        {
            get { return _supportInfo; }
            set { _supportInfo = value; }
        }

        public bool ShowFinalErrorReport
        {
            // While unset, the value comes from SupportInfo when there is one; with no
            // SupportInfo, 0 != -1 makes the result true.
            get { return (_showFinalErrorReport == 0 && null != this.SupportInfo) ? this.SupportInfo.ShowFinalErrorReport : _showFinalErrorReport != -1; }
            set { _showFinalErrorReport = value ? 1 : -1; }
        }

        private LicenseFile _licenseFile;
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public LicenseFile LicenseFile
        {
            get { return _licenseFile; }
            set
            {
                // LicenseFile can be assigned once; assigning the value it already holds passes,
                // but a different value throws, as does any assignment after MakeReadOnly.
                if (_isReadOnly || (null != _licenseFile && _licenseFile != value))
                    throw new SecureLicenseException("E_ReadOnlyProperty", "LicenseFile");
                _licenseFile = value;
            }
        }
        private bool _onlyCheckManualLicenseFile;
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool OnlyCheckManualLicenseFile
        {
            get { return _onlyCheckManualLicenseFile; }
            set
            {
                if (_isReadOnly)
                    throw new SecureLicenseException("E_ReadOnlyProperty", "OnlyCheckManualLicenseFile");
                _onlyCheckManualLicenseFile = value;
            }
        }

        private string[] _serialNumbers;
        public bool ShouldGetNewSerialNumber
        {
            get { return _shouldGetNewSerialNumber; }
            set { _shouldGetNewSerialNumber = value; }
        }
        public bool ShouldSkip;
        private bool _shouldGetNewSerialNumber;
        public string[] SerialNumbers
        {
            get { return _serialNumbers; }
            set { _serialNumbers = value; }
        }

        private bool _shouldSkip;
        private bool _developerMode;
        private bool _shouldPersistCodes;
        public bool DeveloperMode
        {
            get { return _developerMode; }
            set
            {
                if (_isReadOnly)
                    throw new SecureLicenseException("E_ReadOnlyProperty", "DeveloperMode");
                _developerMode = value;
            }
        }

        public bool ShouldPersistCodes
        {
            get { return _shouldPersistCodes; }
            set { _shouldPersistCodes = value; }
        }

        private System.Collections.Specialized.StringCollection _searchPaths;
        /// <summary>
        /// Array copy of _searchPaths, kept until AddSearchPath clears it.
        /// </summary>
        private string[] _searchPaths_cached;

        public string[] SearchPaths
        {
            get
            {
                // Callers get the same array instance on every read until a path is added, so
                // changing its elements changes what later readers see.
                if (null != _searchPaths_cached)
                    return _searchPaths_cached;
                _searchPaths_cached = new string[_searchPaths.Count];
                _searchPaths.CopyTo(_searchPaths_cached, 0);
                return _searchPaths_cached;
            }
        }

        private LicenseValuesDictionary _registrationInfo;
        public LicenseValuesDictionary RegistrationInfo
        {
            get { return _registrationInfo; }
        }
        private LicenseValuesDictionary _additionalServerProperties;
        public LicenseValuesDictionary AdditionalServerProperties
        {
            get { return _additionalServerProperties; }
        }

        private bool _noDelayed;
        public bool NoDelayed
        {
            get { return _noDelayed; }
            set { _noDelayed = value; }
        }
        private bool _disableTrials;
        public bool DisableTrials
        {
            get { return _disableTrials; }
            set { _disableTrials = value; }
        }
        private string _elevationCommand;
        public string ElevationCommand
        {
            get { return _elevationCommand; }
            // Same once-only rule as LicenseFile: re-setting the current value passes, a different
            // value or any assignment after MakeReadOnly throws.
            set { if (_isReadOnly || (null != _elevationCommand && _elevationCommand != value)) throw new SecureLicenseException("E_ReadOnlyProperty", "ElevationCommand"); _elevationCommand = value; }
        }
        private bool _dontShowForms;
        public bool DontShowForms
        {
            get { return _dontShowForms; }
            set { _dontShowForms = value; }
        }
        private DateTime _testDate;
        private DateTime _testDateSet;
        public DateTime TestDate
        {
            get
            {
                // DateTime.MinValue marks that no test date was set, and it is returned unchanged.
                if (DateTime.MinValue == _testDate)
                    return _testDate;
                // The test date moves forward with real time; if it is set to a date ten days
                // ahead, an hour later this returns that date plus one hour.
                return _testDate + (DateTime.Now - _testDateSet);
            }
            set
            {
                // The value is converted to UTC before it is compared with DateTime.UtcNow, so a
                // test date earlier than the current time is rejected.
                value = value.ToUniversalTime();
                if (value < DateTime.UtcNow)
                    throw new SecureLicenseException("E_TestDateEarlierThanSystem");
                _testDate = value;
                // The local time of setting is kept as the start point for the elapsed time added
                // by the getter.
                _testDateSet = DateTime.Now;
            }
        }
        public void AddSearchPath(string path)
        {
            Check.NotNull(path, "path");
            // Clearing the cache makes the next SearchPaths read copy the collection again, so the
            // new path is included.
            _searchPaths_cached = null;
            _searchPaths.Add(path);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void MakeReadOnly()
        {
            // Nothing shown turns this flag back off, so the guarded setters stay locked for the
            // rest of this object's life.
            _isReadOnly = true;
        }
    }
}
