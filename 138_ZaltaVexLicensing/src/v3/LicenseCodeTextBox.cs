/*
 * A masked text box where the mask character 'C' accepts only characters found in CharacterSet,
 * and other mask characters go to the base parser. With upper casing, accepted input is converted
 * to upper case.
 */
using System;
using System.Windows.Forms;

namespace ZaltaVex.Licensing.v3
{
	[Serializable()] class LicenseCodeTextBox : PromptMaskedEdit
	{
		string _characterSet;
		string _characterSetUpper;

		public LicenseCodeTextBox()
		{
		}
	
		public string CharacterSet {
			get {
				return _characterSet;
			}
			set {
				this._characterSet = value;
				// Clearing the cached upper-case copy makes IsValidCharacter rebuild it from the
				// new set.
				this._characterSetUpper = null;
			}
		}

		internal override IsValidCharDelegate ParseMaskCharacter(char c, int position) {
			if (c == 'C')
				return new IsValidCharDelegate(IsValidCharacter);
			else
				return base.ParseMaskCharacter(c, position);		
		}

		private bool IsValidCharacter(ref char c, CharacterCasing casing) {
			while (true) {
				// A null set rejects every character.
				if (_characterSet == null)
					return false;
				if (casing == CharacterCasing.Upper) {
					char upper = char.ToUpper(c);
					if (_characterSetUpper == null)
						_characterSetUpper = _characterSet.ToUpper();
					// For example, with set "ab", typed 'a' matches 'A' in "AB", so c becomes 'A'.
					if (_characterSetUpper.IndexOf(c) != -1 || _characterSetUpper.IndexOf(upper) != -1) {
						c = upper;
						return true;
					} else
						return false;
				} else
					return _characterSet.IndexOf(c) != -1;            			
			} // while (true)
		}


	} 

}
