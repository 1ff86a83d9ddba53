/*
 * Two contracts for custom licence forms. Controls load, validate and add prefixed fields in a
 * LicenseValuesDictionary. Forms are shown for a limit and page id and return a FormResult.
 */
namespace ZaltaVex.Licensing.v3
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using ZaltaVex.Licensing.v4;

    internal interface ICustomFormControl : IComponent, IDisposable
    {
        void AddValues(string prefix, LicenseValuesDictionary values);
        void InitializeFields(string prefix, LicenseValuesDictionary values);
        bool ValidateField(string field);

    }

    internal interface ICustomForm
    {
        FormResult Show(SecureLicenseContext context, Limit limit, string pageId);
    }
}
