using System;
using System.Linq;
using System.IO;

namespace OblaLio
{
  /// <summary>
  /// Standard Field name helper.
  /// </summary>
  public static class StandardFieldNameHelper
  {
    /* note: the returned values are localized values.  */

    /// <summary>
    /// Gets the name of the field name title.
    /// </summary>
    /// <param name="fieldName">Name of the field.</param>
    public static string GetFieldNameTitle(StandardFieldName fieldName)
    {
      switch (fieldName)
      {
        // None has no title and falls through to the empty string.
        case StandardFieldName.None:
          break;
        case StandardFieldName.ModelName:
          return Properties.Resources.ModelName;
        case StandardFieldName.Units:
          return Properties.Resources.Units;
        case StandardFieldName.FileName:
          return Properties.Resources.FileName;
        case StandardFieldName.FileLocation:
          return Properties.Resources.FileLocation;
        case StandardFieldName.FileNameAndExtension:
          return Properties.Resources.FileNameAndExtension;
        case StandardFieldName.FileLocationAndNameAndExtension:
          return Properties.Resources.FileLocationAndNameAndExtension;
        default:
          break;
      }
      // An unknown or None field gets an empty title; TryGetFieldNameFromTitle below relies on
      // this.
      return string.Empty;
    }


    /// <summary>
    /// Tries the get field name from title.
    /// </summary>
    /// <param name="title">The title to convert, may include localized title.</param>
    /// <param name="fieldName">Name of the field.</param>
    public static bool TryGetFieldNameFromTitle(string title, out StandardFieldName fieldName)
    {
      // An empty title matches None, because None maps to the empty string; the first member whose
      // title matches wins.
      foreach (StandardFieldName name in Enum.GetValues(typeof (StandardFieldName)))
      {
        // Titles are localized, so only a title in the current UI language converts back to a
        // field.
        if (GetFieldNameTitle(name) == title)
        {
          fieldName = name;
          return true;
        }
      }
      return TryGetHelper.Failed(out fieldName);
    }

    /// <summary>
    /// Gets the units.
    /// </summary>
    /// <param name="parent">The parent.</param>
    /// <param name="reference">The reference.</param>
    /// <param name="name">The name.</param>
    public static bool GetUnits(IEvaluation parent, out IEvaluation reference, out string name)
    {
      // Check for a local units object that we can find 
      IObjectUnits objectUnit = DocumentUnitHelper.GetEffectiveUnitsEval(parent);
      // A local units object takes priority over the document units; only the local one is given
      // back as the reference.
      OblaLio.Numeric.IUnits units = objectUnit != null ? objectUnit.Units : DocumentUnitHelper.GetUnits(parent);

      // shouldn't happen, as there should always be a "Default" units object
      if (units == null)
        return TryGetHelper.Failed(out reference, out name);

      // Try to set the name to the most appopriate setting
      if (units.LengthProperties.Symbol.Length > 0)
        name = units.LengthProperties.Symbol;
      else
        name = units.LengthProperties.SecondSymbol;
      // The reference is null when the units came from the document rather than a local units
      // object.
      reference = objectUnit;
      // A null symbol fails the call even though units were found.
      return name != null;
    }

    /// <summary>
    /// Sets the name of the part name property command.
    /// </summary>
    /// <param name="part">The part.</param>
    /// <param name="value">The value.</param>
    public static void SetPartNamePropertyCommand(IPart part, object value)
    {
      if (part == null)
        return;
      if (value == null)
        return;
      // Any non-null object is accepted and renamed using its ToString text.
      string newName = value.ToString();
      string oldName = Part.GetPartName(part);

      // The rename runs as a named command with the old and new names, so it can be undone as one
      // step.
      DocumentPropertyHelper.ExecuteCommand(
        CaptionHelper.GetRenameCommandName( oldName, newName ),
        () =>
        {
          NominalHelper.SetName(part, oldName, newName);
        });
    }


    /// <summary>
    /// Gets the field from root object.
    /// </summary>
    /// <param name="eval">The eval.</param>
    /// <param name="fieldName">Name of the field.</param>
    public static object GetFieldFromRootObject(IEvaluation eval, StandardFieldName fieldName)
    {
      IEvaluation refEval;
      string inputValue;
      if (GetRawValueAndReference(eval, fieldName, out refEval, out inputValue))
      {
        return inputValue;
      }
      // A failed lookup shows as empty text, never as null.
      return String.Empty;
    }



    /// <summary>
    /// Gets the raw value and reference.
    /// </summary>
    /// <param name="parent">The parent.</param>
    /// <param name="fieldName">Name of the field.</param>
    /// <param name="reference">The reference.</param>
    /// <param name="rawValue">The raw value.</param>
    public static bool GetRawValueAndReference(IEvaluation parent, ExtensibleEnum<StandardFieldName> fieldName, out IEvaluation reference, out string rawValue)
    {
      if (parent == null)
        return TryGetHelper.Failed<IEvaluation, string>(out reference, out rawValue);

      if (fieldName.HasUnknownValue)
        return TryGetHelper.Failed(out reference, out rawValue);

      switch (fieldName.Value)
      {
        case StandardFieldName.None:
          return TryGetHelper.Failed(out reference, out rawValue);

        case StandardFieldName.ModelName:
          // The search climbs the parents until it finds a part, or a part provider that can
          // supply one, that has a name.
          for (IEvaluation eval = parent; eval != null; eval = eval.Parent)
          {
            IPart part = eval as IPart;
            if (part == null)
            {
              var partProvider = eval as IPartProvider;
              if (partProvider != null)
              {
                // A provider that fails must not leave a stale part behind, so part is reset to
                // null here.
                if (!partProvider.TryGetPart(out part))
                  part = null;
              }
            }
            if (part != null)
            {
              string name;
              string label;
              IEvaluation nameRef;
              if (Part.TryGetPartName(part, out name, out label, out nameRef))
              {
                reference = nameRef;
                rawValue = name;
                return true;
              }
            }
          }
          return TryGetHelper.Failed(out reference, out rawValue);

        // The reference comes from GetUnits and is null unless a local units object was found.
        case StandardFieldName.Units:
          string unitName;
          if (!GetUnits(parent, out reference, out unitName))
            return TryGetHelper.Failed(out reference, out rawValue);
          rawValue = unitName;
          return true;

        case StandardFieldName.FileName:
          {
            reference = null;
            IDocument doc = parent.Context.Document;
            string path = DocManager.Instance.GetDocumentName(doc);
            rawValue = path;
            // An unsaved document has no name; rawValue is still set, but false is returned.
            return !string.IsNullOrEmpty(path);
          }
        case StandardFieldName.FileLocation:
          {
            reference = null;
            IDocument doc = parent.Context.Document;
            string path = DocManager.Instance.GetDocumentPath(doc);
            if (string.IsNullOrEmpty(path))
              return TryGetHelper.Failed(out reference, out rawValue);
            // GetDirectoryName throws on malformed paths; such a path reports failure instead of
            // throwing.
            try
            {
              rawValue = Path.GetDirectoryName(path);
            }
            catch(Exception)
            {
              return TryGetHelper.Failed(out reference, out rawValue);
            }
            return true;
          }

        case StandardFieldName.FileNameAndExtension:
          {
            reference = null;
            IDocument doc = parent.Context.Document;
            string path = DocManager.Instance.GetDocumentPath(doc);
            if (string.IsNullOrEmpty(path))
              return TryGetHelper.Failed(out reference, out rawValue);
            try
            {
              rawValue = Path.GetFileName(path);
            }
            catch (Exception)
            {
              return TryGetHelper.Failed(out reference, out rawValue);
            }
            return true;
          }

        case StandardFieldName.FileLocationAndNameAndExtension:
          {
            reference = null;
            IDocument doc = parent.Context.Document;
            string path = DocManager.Instance.GetDocumentPath(doc);
            rawValue = path;
            return !string.IsNullOrEmpty(path);
          }
      }
      return TryGetHelper.Failed(out reference, out rawValue);
    }

    /// <summary>
    /// Determines whether this instance is editable the specified field name.
    /// </summary>
    /// <param name="fieldName">Name of the field.</param>
    /// <returns>
    ///   <c>true</c> if [is editable] [the specified field name]; otherwise, <c>false</c>.
    /// </returns>
    public static bool IsEditable(StandardFieldName fieldName)
    {
      // Only ModelName can be edited; every other field is read only.
      if (fieldName == StandardFieldName.ModelName)
        return true;
      return false;
    }

    /// <summary>
    /// Gets the type of the field.
    /// </summary>
    /// <param name="fieldName">Name of the field.</param>
    public static Type GetFieldType(StandardFieldName fieldName)
    {
      // all standard fields of all types are currently strings
      return typeof(string);
    }
  }
}
