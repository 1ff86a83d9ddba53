using System.Collections.Generic;
using System.IO;
using OblaLio.Modeler;
using OblaLio.TranslatorUtilities;

namespace OblaLio.Translator
{  
  class TranslatorOptions
  {
    public TranslatorOptions ()
    {
    }
  }
  public interface ITranslatorLabeler
  {
    TranslatorLabelerType LabelerType { get; }

    /// <summary>
    /// Parameter is a binary writer, not a file path; whatever this writes, LoadFromStream must
    /// read back in the same order.
    /// </summary>
    void SaveToStream(BinaryWriter path);
    void LoadFromStream(BinaryReader path);

    void LabelEntities(IList<TranUtil.DataArray> datas, bool appendPartName);

    string GetBodyUniqueName(ISolidBody body);
    string GetFaceUniqueName(IFace face);
    string GetEdgeUniqueName(IEdge edge);
  }
  public enum TranslatorLabelerType
  {
    /// <summary>
    /// Zero is the enum default, so an unset labeler type reads as UnknownLabeler.
    /// </summary>
    UnknownLabeler = 0,
    WelsaZaLabeler = 1,
    SpatialIOpLabeler = 2,
  };
}
