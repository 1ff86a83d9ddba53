/*
 * Declares the display of mirror datums and faces: two collections to read, calls to update and
 * clear them, a per-datum display query, and a visibility setter.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
  public interface IMirrorDatumDisplay
  {
    ICollection<IDatum> MirrorDatums { get; }
    ICollection<INominalFace> MirrorFaces { get; }
    void ClearMirrorFaces();
    void UpdateMirrorFaces();
    bool IsMirrorInDisplay( IDatumBase datum );
    void UpdateMirrorDatums();
    void SetDatumDisplayVisibility( IDatum datum );
  }
}
