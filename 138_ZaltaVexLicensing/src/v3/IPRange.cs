/*
 * Holds an IP range from First to Last, inclusive at both ends, and raises Changed when either
 * bound changes value. Membership uses IPAddressLimit.CompareIPAddresses against both bounds.
 * After MakeReadOnly both setters throw.
 */
namespace ZaltaVex.Licensing.v3
{
	using System;
	using System.Net;
	using ZaltaVex.Licensing.v4;

    [Serializable]
    sealed class IPRange : IChange
    {
        /// <summary>
        /// Owning collection; when it is read-only, the First setter refuses changes as well.
        /// </summary>
        internal IPRangeCollection _collection;
        private bool _isReadOnly;

        private System.Net.IPAddress _first;
        private System.Net.IPAddress _last;
        
        public event ChangeEventHandler Changed;

        void OnChanged(ChangeEventArgs e)
        {
            if (Changed != null)
                Changed(this, e);
        }

        public IPRange()
        {
        }

        public IPRange(IPAddress first, IPAddress last)
        {
            First = first;
            Last = last;
        }

        public IPAddress First
        {
            get { return _first; }
            set
            {
                AssertNotReadOnly();

                if (_collection != null && _collection.IsReadOnly)
                    throw new SecureLicenseException("E_LicenseReadOnly");

                // The None addresses are refused as bounds with E_InvalidIPRange.
                if (value == IPAddress.None || value == IPAddress.IPv6None)
                    throw new SecureLicenseException("E_InvalidIPRange");

                if (_first != value)
                {
                    _first = value;
                    OnChanged(new ChangeEventArgs("First", this));
                }
            }
        }

        public IPAddress Last
        {
            get { return _last; }
            set
            {
                AssertNotReadOnly();

                if (value == IPAddress.None || value == IPAddress.IPv6None)
                    throw new SecureLicenseException("E_InvalidIPRange");

                if (_last != value)
                {
                    _last = value;
                    OnChanged(new ChangeEventArgs("Last", this));
                }
            }
        }

        public bool Contains(IPAddress address)
        {
            // The address must compare at or after First and at or before Last.
            if (IPAddressLimit.CompareIPAddresses(address, _first) >= 0 && IPAddressLimit.CompareIPAddresses(address, _last) <= 0)
                return true;

            return false;
        }

        public override string ToString()
        {
            // With either bound unset, the default object text, the type name, is returned.
            if (_first != null && _last != null)
                return _first.ToString() + " - " + _last.ToString();

            return base.ToString();
        }

        void IChange.MakeReadOnly()
        {
            // The flag is never cleared, so the range stays read-only from here on.
            _isReadOnly = true;
        }

        private void AssertNotReadOnly()
        {
            if (_isReadOnly)
                throw new SecureLicenseException("E_ReadOnlyObject", "IPRange");
        }
    }
}
