/*
 * Attribute that tags a code element with a FeatureName and an optional message, which stays null
 * when omitted.
 */
namespace Melmedex.Toolkit.Common.Extensions.Attributes
{
    using System;

    public class FeatureAttribute : Attribute
    {
        public FeatureAttribute(FeatureName name, string message = null)
        {
            Name = name;
            Message = message;
        }

        public FeatureName Name { get; }

        public string Message { get; }
    }
}
