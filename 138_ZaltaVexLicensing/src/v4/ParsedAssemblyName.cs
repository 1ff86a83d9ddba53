/*
 * Holds the parts of an assembly identity as plain strings and turns them into either an
 * AssemblyName or a display-name string. MakeAssemblyName converts the culture and hex token into
 * their framework forms, and MakeFullName joins the parts into text.
 */
using System;
using System.Text;
using System.Reflection;
namespace ZaltaVex.Licensing.v4
{
    internal sealed class ParsedAssemblyName
    {
        private string _name;
        private Version _version;
        private string _culture;
        private string _publicKeyToken;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public Version Version
        {
            get { return _version; }
            set { _version = value; }
        }

        public string Culture
        {
            get { return _culture; }
            set { _culture = value; }
        }

        public string PublicKeyToken
        {
            get { return _publicKeyToken; }
            set { _publicKeyToken = value; }
        }

        public AssemblyName MakeAssemblyName()
        {
            AssemblyName parsedAssemblyName = new AssemblyName();
            parsedAssemblyName.Name = this.Name;
            parsedAssemblyName.Version = this.Version;
            // A null culture or "neutral" leaves CultureInfo unset on the result.
            if (this.Culture != null && this.Culture != "neutral")
            {
                parsedAssemblyName.CultureInfo = new System.Globalization.CultureInfo(this.Culture);
            }
            // The literal "null" means no token, as in a display name with "PublicKeyToken=null".
            if (this.PublicKeyToken != null && this.PublicKeyToken != "null")
            {
                // Expects 16 hex digits; each pair at i and i+1 becomes byte i/2, so
                // "0123456789abcdef" gives ptk[0]=0x01 and ptk[7]=0xef.
                byte[] ptk = new byte[8];
                for (int i = 0; i < this.PublicKeyToken.Length; i += 2)
                {
                    byte b = (byte)System.Convert.ToInt32(this.PublicKeyToken.Substring(i, 2), 16);
                    ptk[i >> 1] = b;
                }
                parsedAssemblyName.SetPublicKeyToken(ptk);
            }
            return parsedAssemblyName;
        }

        public string MakeFullName()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            if (_name != null)
            {
                sb.Append(this._name);
                // Version, culture and token are written only when all three are set; otherwise
                // the result is the name alone.
                if (this._version != null && this._culture != null && this._publicKeyToken != null)
                {
                    sb.Append(", ");
                    if (this._version != null)
                    {
                        sb.Append("Version=");
                        sb.Append(this._version.ToString());
                    }
                    sb.Append(", ");
                    if (this._culture != null)
                    {
                        sb.Append("Culture=");
                        sb.Append(this._culture);
                    }
                    sb.Append(", ");
                    if (this._publicKeyToken != null)
                    {
                        sb.Append("PublicKeyToken=");
                        sb.Append(this._publicKeyToken);
                    }
                }
            }
            return sb.ToString();
        }
    }
}
