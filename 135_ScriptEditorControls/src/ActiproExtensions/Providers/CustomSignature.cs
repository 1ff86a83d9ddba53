/*
 * Wraps a parameter-info source and a parsed type as an editor signature item that also serves as
 * its own popup content. Equality and hashing use only Type, so items with equal types compare
 * equal even when Info differs. GetContent asks Info for documentation about Type, retrying once
 * with the flag set to true if the first call throws. Empty or failed results give null.
 */
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using ScriptingContext.ParameterInfo;
using System;
using TypeDerivationContracts.Types;

namespace ScriptEditorControls.ActiproExtensions.Providers
{
    /// <summary>
    /// Provides an implementation of properties and methods required for a signature item.
    /// </summary>
    public sealed class CustomSignature : ISignatureItem, IContentProvider, IEquatable<CustomSignature>
    {
        #region Support Functions (7) 

        public CustomSignature(IParameterInfo info, IParsedType type)
        {
            Info = info;
            Type = type;
            // Tag starts as the same object as Info, and keeps it unless a caller assigns
            // something else.
            Tag = info;
        }

        public static bool operator == (CustomSignature left, CustomSignature right)
        {
            // Static object.Equals handles nulls first: two null operands are equal and one null
            // operand is not, before Equals(object) runs.
            return
                Equals(left, right);
        }

        public static bool operator != (CustomSignature left, CustomSignature right)
        {
            return
                !Equals(left, right);
        }

        public bool Equals(CustomSignature other)
        {
            if (other is null)
            {
                return
                    false;
            }

            if (ReferenceEquals(this, other))
            {
                return
                    true;
            }

            // Info is ignored here, which keeps equality consistent with GetHashCode.
            return
                Type.Equals(other.Type);
        }

        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return
                    false;
            }

            if (ReferenceEquals(this, obj))
            {
                return
                    true;
            }

            // Compares exact runtime types, so only another CustomSignature can pass.
            if (obj.GetType() != GetType())
            {
                return
                    false;
            }

            return
                Equals((CustomSignature) obj);
        }

        /// <summary>
        /// Gets the description of this signature item.
        /// </summary>
        /// <returns>The object that represents the content of the provider.</returns>
        public object GetContent()
        {
            // Take the signature for the standard type here.

            try
            {
                // Text is escaped through HtmlContentProvider.Escape so Info can emit markup
                // around it before it is rendered as HTML.
                var documentation = Info.GetDocumentation(Type, HtmlContentProvider.Escape, false);

                return
                    string.IsNullOrEmpty(documentation) ?
                        null :
                        new HtmlContentProvider(documentation).GetContent();
            }
            catch
            {
                // Any exception from the first call leads to one retry with the flag true. An
                // exception from the retry is swallowed, and control falls through to return null.
                try
                {
                    var documentation = Info.GetDocumentation(Type, HtmlContentProvider.Escape, true);

                    return
                        string.IsNullOrEmpty(documentation) ?
                            null :
                            new HtmlContentProvider(documentation).GetContent();
                }
                catch (Exception)
                {
                }
            }

            return
                null;
        }

        public override int GetHashCode()
        {
            // Hashing on Type alone keeps equal items in the same bucket.
            return Type.GetHashCode();
        }
        #endregion Support Functions 

        #region Properties (5) 

        /// <summary>
        /// Returns the content provider for the signature (in this case, itself).
        /// </summary>
        public IContentProvider ContentProvider => this;

        public IParameterInfo Info { get; }

        /// <summary>
        /// Recomputed by Info on every read rather than cached.
        /// </summary>
        public bool IsValid => Info.IsValid(Type);

        /// <summary>
        /// Gets or sets an object that contains data related to this signature item.
        /// </summary>
        public object Tag { get; set; }

        public IParsedType Type { get; }

        #endregion Properties 
    }
}
