/*
 * Declares named dictionary types that group render body items' face lists under a color or a
 * material, and that map object names, numeric ids, faces and evaluations to material data or
 * material-name strings. KeyShotMaterialInfo pairs a numeric id with an optional definition.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using OblaLio;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
  public class BodyFaceDictionary : Dictionary<RenderBodyItem, IList<IFaceInfo>>
  {
  }
  public class ColorDictionary : Dictionary<Color, BodyFaceDictionary>
  {
  }
  public class MaterialDictionary : Dictionary<IColorMaterial, BodyFaceDictionary>
  {
  }

  public class ObjectMaterialDictionary : Dictionary<String, KeyShotMaterialInfo>
  {
  }
  public class KeyShotMaterialInfo
  {
    /// <summary>
    /// The definition defaults to null and has a public setter, so a caller can create the entry
    /// with only an id and attach the definition later.
    /// </summary>
    public KeyShotMaterialInfo(long id, KeyShotMaterialDefinition materialDef = null)
    {
      Id = id;
      MaterialDef = materialDef;
    }

    public long Id { get; set; }
    public KeyShotMaterialDefinition MaterialDef { get; set; }
  }

  public class KeyShotMaterialDictionary : Dictionary<long, KeyShotMaterialDefinition>
  {
  }

  public class FaceMaterialDictionary : Dictionary<IFace, String>
  {
  }
  public class MeshMaterialDictionary : Dictionary<IEvaluation, String>
  {
  }
}
