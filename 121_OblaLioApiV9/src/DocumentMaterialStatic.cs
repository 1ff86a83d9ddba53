/*
 * Implements the creation side of DocumentMaterial. Create builds a new material from a name and a
 * density, and CreateCopy builds one from an existing document or library material. Both check
 * their arguments first. Then, under RemoteObject write access, they find the document's settings,
 * reject a name already used by a material there, create a BodyMaterial and wrap it.
 */
using System.Linq;

namespace OblaLio.Api.V9
{
    internal class DocumentMaterialStatic : RemoteStatic
    {
        public DocumentMaterial Create(Document doc, string name, double density)
        {
            Argument.ObjectIsNotNull(nameof(doc), doc);
            Argument.StringIsNotEmpty(nameof(name), name);
            Argument.StringIsNotTrimmable(nameof(name), name);
            DocumentMaterial.ValidateDensity("density", density);

            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any,
                delegate
                {
                    var settings = DocumentSettings.GetDocumentSettings(DocManager.Instance.GetContext(Document.Unwrap(nameof(doc), doc)));
                    // Names are compared with ==, an ordinal, case-sensitive match, so "Steel" and
                    // "steel" can both exist in one document.
                    if (settings.Materials.Any(material => material.Name == name))
                        throw DocumentMaterial.NameAlreadyExists(nameof(name), name);
                    return DocumentMaterial.Wrap(BodyMaterial.Create(settings, name, density));
                });
        }

        public DocumentMaterial CreateCopy(Document doc, Material material)
        {
            Argument.ObjectIsNotNull(nameof(doc), doc);
            Argument.ObjectIsNotNull(nameof(material), material);

            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any,
                delegate
                {
                    var settings = DocumentSettings.GetDocumentSettings(DocManager.Instance.GetContext(Document.Unwrap(nameof(doc), doc)));
                    // The copy keeps the source's name, so copying a material into a document that
                    // already has a material with that name throws.
                    var name = material.Name;
                    if (settings.Materials.Any(otherMaterial => otherMaterial.Name == name))
                        throw DocumentMaterial.NameAlreadyExists(nameof(material), name);

                    double density;
                    // A DocumentMaterial source always reports its density. A library source whose
                    // density cannot be read gets BodyMaterial.UnknownMaterialDensity instead.
                    if (!material.TryGetDensity(out density))
                        density = BodyMaterial.UnknownMaterialDensity;

                    var newMaterial = BodyMaterial.Create(settings, name, density);
                    // The cloned source properties replace the new material's whole property set.
                    newMaterial.MaterialProperties = material.InternalProperties.Clone();
                    return DocumentMaterial.Wrap(newMaterial);
                });
        }
    }
}
