using System.ComponentModel;
using OblaLio.UserInterface;

namespace OblaLio
{
  /// <summary>
  /// Whether mesh back faces are shown in their own colour. The "Initial" copy is the value of the
  /// last reset: ShouldSerialize compares against it, so the property grid shows the setting as
  /// changed only when it differs from that.
  /// </summary>
  [TypeConverter(typeof(ExpandableObjectConverter))]
  class MeshBackFaceSettings
  {
    internal bool enabled;
    bool enabledInitial;

    public MeshBackFaceSettings()
    {
      enabledInitial = enabled = UserSettings.Default.MeshBackFaceColorEnabled;
    }

    public bool ShouldSerializeMeshBackFaceSettings()
    {
      return enabled != enabledInitial;
    }
  }
}
