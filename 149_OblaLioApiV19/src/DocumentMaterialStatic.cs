using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace OblaLio.Api.V19
{
  /// <summary>
  /// A static helper class to create document materials
  /// </summary>
  internal class DocumentMaterialStatic : RemoteStatic
  {
    /// <summary>
    /// Creates a material in the document with the specified name and density
    /// </summary>
    /// <param name="doc"></param>
    /// <param name="name"></param>
    /// <exception cref="System.ArgumentNullException"><paramref name="doc"/> is null</exception>
    /// <exception cref="ArgumentStringIsEmptyException"><paramref name="name"/> is empty.</exception>
    /// <exception cref="ArgumentStringIsNotTrimmedException"><paramref name="name"/> contains leading or trailing whitespace.</exception>
    /// <exception cref="System.ArgumentException">A material with name <paramref name="name"/> already exists in <paramref name="doc"/>.</exception>
    /// <exception cref="System.ArgumentException">The density <paramref name="density"/> is not positive.</exception>
    public DocumentMaterial Create(Document doc, string name, double density)
    {
      // All argument checks run before the write access, so invalid input never takes a lock.
      Argument.ObjectIsNotNull("doc", doc);
      Argument.StringIsNotEmpty("name", name);
      Argument.StringIsNotTrimmable("name", name);
      DocumentMaterial.ValidateDensity("density", density);
      return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
      {
        IDocumentSettings settings = OblaLio.DocumentSettings.GetDocumentSettings(DocManager.Instance.GetContext(Document.Unwrap("doc",doc)));
        // Names are compared with plain equality, so the match is case-sensitive. Any material
        // with the same name rejects the call.
        if (System.Linq.Enumerable.Any<IMaterial>(settings.Materials, material => material.Name == name))
          throw DocumentMaterial.NameAlreadyExists("name", name);
        return DocumentMaterial.Wrap(OblaLio.BodyMaterial.Create(settings, name, density));
      });
    }

    /// <summary>
    /// Copies a Material into a new material document with the same name, non-transfer properties, and sets the material property "General.Density.Mass" to the same value as Material.Density property
    /// </summary>
    /// <param name="doc">The document to add the material to</param>
    /// <param name="material">The library material to copy</param>
    /// <exception cref="System.ArgumentNullException"><paramref name="doc"/> is null</exception>
    /// <exception cref="System.ArgumentNullException"><paramref name="material"/> is null</exception>
    /// <exception cref="System.ArgumentException">A material with name <paramref name="material"/>.name already exists in <paramref name="doc"/>.</exception>
    public DocumentMaterial CreateCopy(Document doc, Material material)
    {
      Argument.ObjectIsNotNull("doc", doc);
      Argument.ObjectIsNotNull("material", material);
      return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
      {
        IDocumentSettings settings = DocumentSettings.GetDocumentSettings(DocManager.Instance.GetContext(Document.Unwrap("doc", doc)));
        string name = material.Name;
        if (System.Linq.Enumerable.Any<IMaterial>((IEnumerable<IMaterial>)settings.Materials, (Func<IMaterial, bool>)(otherMaterial => otherMaterial.Name == name)))
          throw DocumentMaterial.NameAlreadyExists("material", name);
        double density;
        // A source without a readable density, such as a library entry with no parsable
        // "General.Density.Mass", gets BodyMaterial.UnknownMaterialDensity.
        if (!material.TryGetDensity(out density))
          density = BodyMaterial.UnknownMaterialDensity;
        IMaterial raw = BodyMaterial.Create(settings, name, density);
        // The source properties are cloned, so later edits to the copy never reach the source
        // material.
        raw.MaterialProperties = material.InternalProperties.Clone();
        return DocumentMaterial.Wrap(raw);
      });
    }
  }
}
