/*
 * A masked text box in which the mask character 'C' accepts only characters from CharacterSet,
 * upper-casing them when asked; other mask characters fall back to the base parser.
 */
using System;
using System.Windows.Forms;

namespace ZaltaVex.Licensing.v4
{
    [Serializable()]
    class LicenseCodeTextBox : PromptMaskedEdit
    {
        private string _characterSet;
        private string _characterSetUpper;

        public LicenseCodeTextBox()
            : base()
        {
        }

        public string CharacterSet
        {
            get
            {
                return this._characterSet;
            }
            set
            {
                this._characterSet = value;
                // Clears the cached upper-case copy so the next upper-case check rebuilds it from
                // the new set.
                this._characterSetUpper = null;
            }
        }

        internal override IsValidCharDelegate ParseMaskCharacter(char c, int position)
        {
            if (c == 'C')
                return new IsValidCharDelegate(IsValidCharacter);
            else
                return base.ParseMaskCharacter(c, position);
        }

        /// <summary>
        /// A null set rejects every character. In upper-case mode a character passes if it or its
        /// upper-case form is in the upper-cased set, and c is rewritten to upper case; with set
        /// "ab", 'a' becomes 'A'. The loop runs once and only gives the checks a break target.
        /// </summary>
        private bool IsValidCharacter(ref char c, CharacterCasing casing)
        {
            while (true)
            {
                if (this._characterSet == null)
                    break;

                if (casing == CharacterCasing.Upper)
                {
                    char up = char.ToUpper(c);
                    if (this._characterSetUpper == null)
                        this._characterSetUpper = this._characterSet.ToUpper();

                    if (this._characterSetUpper.IndexOf(c) != -1 || this._characterSetUpper.IndexOf(up) != -1)
                    {
                        c = up;
                        return true;
                    }
                    else
                        break;
                }
                else if (this._characterSet.IndexOf(c) != -1)
                    return true;
                else
                    break;
            }

            return false;
        }
    }
}
