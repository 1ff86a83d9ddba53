/*
 * Declares a selection rule for a named parameter and feature: a description, the allowed
 * SelectionType flags, a count checked with a ValidationComparer, and an error message.
 */
using System;
using System.Collections.Generic;
namespace OblaLio.Scripting
{
    public interface ISelectionValidationAttribute
    {
        string ParameterName { get; }
       
        string FeatureName { get; }

        string Description { get; }

        SelectionType Type { get; }
        
        int Count { get; }

        ValidationComparer Comparer { get; }

        string ErrorMessage { get; }
    }
}
