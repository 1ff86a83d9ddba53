/*
 * Contract for a licence limit that can be extended. It combines a purchase URL and server list
 * with members that extend by code, extend at a server synchronously or asynchronously, or
 * initialise from a serial number. It also exposes the limit's extendable range, current value and
 * use description.
 */
namespace ZaltaVex.Licensing.v3
{
    using System;
    using System.ComponentModel;

    using ZaltaVex.Licensing.v4;
    internal interface IExtendableLimit : IPurchaseLimit, IServerLimit
    {
        bool ExtendByCode(SecureLicenseContext context, string code);
        /// <summary>
        /// EditorBrowsableState.Advanced lets IDEs hide this member from default completion lists.
        /// It takes the licence values and an extension amount.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        void UpdateAtServer(LicenseValuesDictionary values, int extensionAmount);

        bool CanExtend { get; set; }
        bool CanExtendByCode { get; }
        CodeAlgorithm CodeAlgorithm { get; set; }
        string CodeMask { get; set; }
        int ExtendableValue { get; set; }
        v4.ValidationResult ExtendAtServer(SecureLicenseContext context, bool reportError);
        AsyncValidationRequest ExtendAtServerAsync(SecureLicenseContext context, bool reportError, EventHandler completedHandler);
        int ExtensionAmount { get; set; }
        string GetUseDescription(SecureLicenseContext context);
        void GetUseRange(SecureLicenseContext context, out int min, out int max, out int current);
        bool InitializeFromSerialNumber(SecureLicenseContext context, string serialNumber, int index);
        bool IsSubscription { get; set; }
        SecureLicense License { get; }
        string LimitId { get; }
        int MaxExtendableValue { get; }
        int MinExtendableValue { get; }
        bool AutoExtend { get; set; }
        bool UseExtensionForm { get; set; }
        int GetCurrentValue();
    }
}
