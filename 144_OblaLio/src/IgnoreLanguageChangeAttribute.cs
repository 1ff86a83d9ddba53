/*
 * Marker attribute allowed on fields only; it carries no data of its own.
 */
using System;
namespace OblaLio
{
    [AttributeUsage(AttributeTargets.Field)]
    public class IgnoreLanguageChangeAttribute : Attribute
    {
    }
}
