using System;
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// A tool that shows its own properties in the properties panel instead of the selection's.
    /// </summary>
    public interface IHasToolProperties
    {
        DynamicPropertyList[] Properties { get; }

        bool Ignore { get; }

        event EventHandler PropertiesChanged;

        bool HandlePropertiesChanged(IList<Pair<PropertyData, object>> delegateList);
    }
}
