using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Packaging;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using DxWrapper;
using OblaLio;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using Matrix = OblaLio.Geometry.Matrix;
using Vector = OblaLio.Geometry.Vector;
using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;
using BinaryStreamReader = DxWrapper.BinaryStreamReader;

namespace Preview
{

    public sealed partial class Scene : WpfInterop, IDisposable
    {
#region Nested types
/// <summary>
/// Adapts the scene's cancel flag to the ObjCancelProxy type that ObjReader polls, so an OBJ read
/// stops once StopPreview sets cancel.
/// </summary>
private class CancelProxy : ObjCancelProxy
{
internal Scene scene;

internal CancelProxy(Scene scene)
{
this.scene = scene;
}

/// <summary>
/// Reads the volatile field on each call, so a cancel set on the UI thread is seen by the loading
/// thread at its next poll.
/// </summary>
public override bool Canceled()
{
return scene.cancel;
}
}
public partial class StlReader: IDisposable
{
/// <summary>
/// Token kinds for ASCII STL keywords. ReadNext returns unknown for any word not in stlTokenMap,
/// which includes every number, and leaves the text in tokenString; the parsers also build the
/// combined kinds such as endloop or outerloop when one word is followed by a second.
/// </summary>
private enum StlTokens
{
unknown = -1,
delimiter,
solid,
facet,
normal,
outer,
loop,
vertex,
end,
endloop,
endfacet,
endsolid,
facetnormal,
outerloop
}

/// <summary>
/// Numbers are parsed with any NumberStyles and the invariant culture, so '.' is the decimal point;
/// ReadNext turns ',' into '.' before they get here.
/// </summary>
private static NumberStyles style = NumberStyles.Any;
private static CultureInfo culture = CultureInfo.InvariantCulture;

private LengthType lengthType;
internal Scene scene;
/// <summary>
/// Maps lower-cased keyword text to its token kind; Dispose clears it.
/// </summary>
private Dictionary<string, StlTokens> stlTokenMap;

// Files
private FileStream stlStream;

// File summary
private int solidCount;
/// <summary>
/// Vertices kept for the current solid; it always grows by three, one whole facet at a time, and
/// restarts at each endsolid.
/// </summary>
private int vertexCount;
private int facetCountAscii;
private int facetCountBin;
/// <summary>
/// Counts '\n' bytes read; the first degenerate facet is traced with this number.
/// </summary>
private int lineCount;
/// <summary>
/// Set by ReadNext at end of stream or when a token fills the token buffer, and cleared after each
/// complete token; both parsers stop when they see it.
/// </summary>
private bool done;

// Stream buffer
private int streamBufferIndex;
private int bytes;
/// <summary>
/// Each stream read fetches up to 4 KiB; bytes in streamBuffer from streamBufferIndex up to bytes
/// are still unread.
/// </summary>
private const int streamBufferSize = (4*1024);
private byte[] streamBuffer;

// Token buffer
private int tokenBufferIndex;
/// <summary>
/// A token or solid name that reaches 512 characters ends the parse: ReadNext sets done and
/// ReadName returns false.
/// </summary>
private const int tokenBufferSize = 512;
private char[] tokenBuffer;
private string tokenString;

/// <summary>
/// One pair per solid: the point array holds three corners per facet and the direction array one
/// normal per facet. IsAscii allocates the arrays at their final sizes, ReadAscii fills them, and
/// ReadBinary builds a single pair for the whole file.
/// </summary>
internal IList<Pair<Point3D[], Direction[]>> allVertices;

public static StlReader Create(Scene scene, string file, LengthType lengthType)
{
return new StlReader(scene, file, lengthType);
}

/// <summary>
/// Resets all counters, reads the first buffer and runs the ASCII scan. Returns false only when
/// there is no stream, the file is empty, or the scan threw; otherwise true, with isAscii telling
/// whether a valid ASCII structure with at least one closed solid was found, so text that breaks
/// the grammar is handed to ReadBinary.
/// </summary>
internal bool CheckFormat(out bool isAscii)
{
bool result = false;
lineCount = 0;
solidCount = 0;
vertexCount = 0;
facetCountAscii = 0;
facetCountBin = 0;
bytes = 0;
streamBufferIndex = 0;
tokenBufferIndex = 0;
isAscii = false;

if(stlStream != null)
{
bytes = stlStream.Read(streamBuffer, 0, streamBufferSize);
if(bytes > 0)
{
// The scan continues from the buffer just read; its return value becomes isAscii and its out value
// the overall result.
isAscii = IsAscii(out result);
}
}
return result;
}

/// <summary>
/// First pass over ASCII STL: a state machine checks the nesting of solid, facet normal, outer
/// loop, vertex, endloop, endfacet and endsolid, and counts the non-degenerate facets of each solid
/// so ReadAscii can fill arrays of the right size. Any grammar break returns false at once while
/// result stays true, which the caller treats as binary. An exception clears allVertices and sets
/// result to false, abandoning the file.
/// </summary>
private bool IsAscii(out bool result)
{
// Values of s: 0 outside a solid, HasSolid inside a solid between facets, HasFacet after facet
// normal, HasLoop inside outer loop.
const int HasSolid = 1;
const int HasFacet = 2;
const int HasLoop = 3;
int s = 0;

int readCount = 0, pointCount = 0;

bool firstMsg = true;
StlTokens t;
StlTokens nt;
string name;
double[] a;
Point3D[] points;

a = new double[3];
points = new Point3D[3];
done = false;
result = true;
try
{
while(!scene.cancel)
{

t = ReadNext();
// "end" is joined with the following word into endfacet, endloop or endsolid; any other follower
// means the text is not ASCII STL.
if (t == StlTokens.end)
{
nt = ReadNext();
if (nt == StlTokens.facet)
{
t = StlTokens.endfacet;
}
else if (nt == StlTokens.loop)
{
t = StlTokens.endloop;
}
else if (nt == StlTokens.solid)
{
t = StlTokens.endsolid;
}
else
{
return false;
}
}
else if (t == StlTokens.facet)
{
nt = ReadNext();
if (nt == StlTokens.normal)
{
t = StlTokens.facetnormal;
}
else
{
return false;
}
}
else if (t == StlTokens.outer)
{
nt = ReadNext();
if (nt == StlTokens.loop)
{
t = StlTokens.outerloop;
}
else
{
return false;
}
}
// A solid may not open inside another; the rest of its line, the name, is consumed and ignored.
if (t == StlTokens.solid)
{
if (s != 0)
{
return false;
}
if (ReadName(0, out name))
{
s = HasSolid;
}
else
{
return false;
}
}
else if (t == StlTokens.endsolid)
{
if (s != HasSolid)
{
return false;
}
// Closing a solid allocates its arrays: four kept facets leave vertexCount at 12, giving 12 points
// and 4 normals.
s = 0;
// A solid whose facets were all skipped gets an empty entry.
if (vertexCount > 0)
{
if(vertexCount % 3 == 0)
{
if (allVertices == null)
{
allVertices = new List<Pair<Point3D[], Direction[]>>();
}
Point3D[] v1 = new Point3D[vertexCount];
Direction[] d3 = new Direction[vertexCount/3];
allVertices.Add(new Pair<Point3D[], Direction[]>(v1,d3));
}
}
else
{
if (allVertices == null)
{
allVertices = new List<Pair<Point3D[], Direction[]>>();
}
allVertices.Add(new Pair<Point3D[], Direction[]>(new Point3D[0], new Direction[0]));
}
vertexCount = 0;
solidCount++;
}
else if (t == StlTokens.facetnormal)
{
// A facet may only begin between facets of an open solid. Its three normal numbers are skipped in
// this pass, because the normal array size follows from the vertex count.
if (s != 0 && s != HasSolid)
{
return false;
}
s = HasFacet;
for (int i = 0; i < 3; i++)
{
ReadNext();
if (done || scene.cancel)
{
return false;
}
}
}
else if (t == StlTokens.endfacet)
{
if (s != HasFacet)
{
return false;
}
s = HasSolid;
facetCountAscii++;
}
else if (t == StlTokens.outerloop)
{
if (s != HasFacet)
{
return false;
}
s = HasLoop;
// readCount counts vertex lines in this loop and pointCount the points parsed without error; both
// restart with each loop.
readCount = 0;
pointCount = 0;
}
else if (t == StlTokens.endloop)
{
if (s != HasLoop)
{
return false;
}
s = HasFacet;
}
else if (t == StlTokens.vertex)
{
if (s != HasLoop)
{
return false;
}
// A fourth vertex line in one loop ends the scan as not ASCII.
if (readCount++ >= 3)
{
return false;
}
// After the first unparsable number the rest of the line's tokens are still read, keeping the
// stream aligned, but the point is dropped, so the facet never reaches three points and is not
// counted.
bool hasError = false;
for (int i = 0; i < 3; i++)
{
ReadNext();
if (done)
{
return false;
}
double d;
if(hasError == false && double.TryParse(tokenString, style, culture,out d))
{
a[i] = d;
}
else
{
hasError = true;
}
}
if(!hasError)
{
points[pointCount++] = new Point3D(a[0], a[1], a[2]);
if(pointCount == 3)
{
// Facets with two equal corners are not counted, and only the first one is traced; ReadAscii skips
// the same facets, so its writes match the sizes allocated here.
if (!(points[0] != points[1]
&& points[0] != points[2]
&& points[1] != points[2]))
{
if(firstMsg)
{
Trace.WriteLine(string.Format("bad facet, line {0}", lineCount));
firstMsg = false;
}
}
else
{
vertexCount += 3;
}
}
}
}
// End of stream after a token ends the loop normally; the return below then reports whether any
// solid closed.
if (done)
{
break;
}
}
}
catch
{
allVertices = null;
result = false;
}
// A file with no endsolid leaves allVertices null and is therefore reported as not ASCII.
return allVertices != null;
}

/// <summary>
/// Second pass: rewinds the stream and walks the same grammar, writing each kept facet's corners
/// and normal into the arrays IsAscii sized for the current solid. It needs CheckFormat to have
/// reported ASCII, because allVertices[0] is read before any parsing.
/// </summary>
internal void ReadAscii()
{
const int HasSolid = 1;
const int HasFacet = 2;
const int HasLoop = 3;
int s = -1;

int readCount = 0, pointCount = 0;
lineCount = 0;
solidCount = 0;
vertexCount = 0;
facetCountAscii = 0;
bytes = 0;
// bytes and streamBufferIndex both at 0 make the first ReadNext refill the buffer from the rewound
// stream.
streamBufferIndex = 0;
StlTokens t;
StlTokens nt;
string name;
double[] a;
double[] v;
Point3D[] points;

a = new double[3];
v = new double[3];
points = new Point3D[3];
tokenBufferIndex = 0;
done = false;
Point3D[] vertices = allVertices[solidCount].First;
Direction[] normals = allVertices[solidCount].Second;

if (stlStream != null)
{
stlStream.Seek(0, SeekOrigin.Begin);
while (!done && !scene.cancel)
{
t = ReadNext();
if (t == StlTokens.end)
{
nt = ReadNext();
if (nt == StlTokens.facet)
{
t = StlTokens.endfacet;
}
else if (nt == StlTokens.loop)
{
t = StlTokens.endloop;
}
else if (nt == StlTokens.solid)
{
t = StlTokens.endsolid;
}
else
{
return;
}
}
else if (t == StlTokens.facet)
{
nt = ReadNext();
if (nt == StlTokens.normal)
{
t = StlTokens.facetnormal;
}
else
{
return;
}
}
else if (t == StlTokens.outer)
{
nt = ReadNext();
if (nt == StlTokens.loop)
{
t = StlTokens.outerloop;
}
else
{
return;
}
}
if (t == StlTokens.solid)
{
// A solid beyond the number counted by IsAscii stops the read; otherwise the next pair of arrays
// becomes the write target.
if (s > 0 || solidCount >= allVertices.Count)
{
return;
}
if (ReadName(1, out name))
{
vertices = allVertices[solidCount].First;
normals = allVertices[solidCount].Second;
s = HasSolid;
}
else
{
return;
}
}
else if (t == StlTokens.endsolid)
{
if (s == 0)
{
return;
}
// Moving solidCount on makes the next solid write into its own pair, starting at vertex 0.
s = 0;
vertexCount = 0;
solidCount++;
}
else if (t == StlTokens.facetnormal)
{
if (s != -1 && s != HasSolid)
{
return;
}
s = HasFacet;

// Unlike the first pass, the normal components are parsed into a; a failed parse leaves 0 there,
// so a bad normal becomes the zero direction and is recomputed below.
for (int i = 0; i < 3; i++)
{
ReadNext();
if (done)
{
return;
}
double d;
double.TryParse(tokenString, style, culture, out d);
a[i] = d;
}
}
else if (t == StlTokens.endfacet)
{
if (s != HasFacet)
{
return;
}
s = HasSolid;
facetCountAscii++;
}
else if (t == StlTokens.outerloop)
{
if (s != HasFacet)
{
return;
}
s = HasLoop;
readCount = 0;
pointCount = 0;
}
else if (t == StlTokens.endloop)
{
if (s != HasLoop)
{
return;
}
s = HasFacet;
}
else if (t == StlTokens.vertex)
{
if (s != HasLoop)
{
return;
}
if (readCount++ >= 3)
{
return;
}

bool hasError = false;
for (int i = 0; i < 3; i++)
{
ReadNext();
if (done || scene.cancel)
{
return;
}
double d;
if (!hasError && double.TryParse(tokenString, style, culture, out d))
{
v[i] = d;
}
else
{
hasError = true;
}
}
if (!hasError)
{
points[pointCount++] = new Point3D(v[0], v[1], v[2]);
// Same degenerate-facet test as IsAscii, so exactly the facets counted there are written here.
if (pointCount == 3 && points[0] != points[1]
&& points[0] != points[2]
&& points[1] != points[2])
{
Direction norm = new Direction(a[0], a[1], a[2]);
// A zero normal is replaced by the cross product of the two edges from the first corner: corners
// (0,0,0), (1,0,0), (0,1,0) give (1,0,0)×(0,1,0) = (0,0,1).
if(norm.IsZero)
{
Vector crossProduct = Vector.Cross(points[1] - points[0], points[2] - points[0]);
norm = crossProduct.Direction;
}
// vertexCount/3 is the facet index: after two facets vertexCount is 6, so the third facet's normal
// goes to slot 2 and its corners to slots 6 to 8.
normals[vertexCount / 3] = norm;
vertices[vertexCount++] = points[0];
vertices[vertexCount++] = points[1];
vertices[vertexCount++] = points[2];
}
}
}
}
}
}

/// <summary>
/// Tokenizer shared by both passes: returns the next blank- or newline-separated word, lower-cased
/// with the invariant culture and kept in tokenString, mapped to its kind or unknown. The buffer is
/// refilled whenever it is used up; at end of stream a pending word is still returned, with done
/// set. When cancel is set it returns unknown.
/// </summary>
private StlTokens ReadNext()
{
StlTokens result = StlTokens.unknown;
while (!scene.cancel)
{
if(streamBufferIndex == bytes)
{
streamBufferIndex = 0;
bytes = stlStream.Read(streamBuffer, 0, streamBufferSize);
if(bytes == 0)
{
result = StlTokens.unknown;
if (tokenBufferIndex != 0)
{
tokenString = new string(tokenBuffer, 0, tokenBufferIndex).ToLower(culture);
if (!stlTokenMap.TryGetValue(tokenString, out result))
{
result = StlTokens.unknown;
}
}
done = true;
break;
}
}
// Each byte is cast straight to a char, so only single-byte text is read correctly.
char c = (char)streamBuffer[streamBufferIndex];
// '\r' is dropped, so CRLF and LF line ends behave alike.
if (c == '\r')
{
streamBufferIndex++;
continue;
}
if (c == '\n')
{
lineCount++;
if (tokenBufferIndex != 0)
{
tokenString = new string(tokenBuffer, 0, tokenBufferIndex).ToLower(culture);
if (!stlTokenMap.TryGetValue(tokenString, out result))
{
result = StlTokens.unknown;
}
streamBufferIndex++;
tokenBufferIndex = 0;
done = false;
return result;
}
streamBufferIndex++;
continue;
}
// A blank right after a lone sign does not end the token, so "- 1.5" is read as "-1.5".
if (c == ' ' || c == '\t')
{
if (tokenBufferIndex != 0
&& tokenBuffer[tokenBufferIndex - 1] != '-'
&& tokenBuffer[tokenBufferIndex - 1] != '+'
)
{
tokenString = new string(tokenBuffer, 0, tokenBufferIndex).ToLower(culture);
if (!stlTokenMap.TryGetValue(tokenString, out result))
{
result = StlTokens.unknown;
}
streamBufferIndex++;
tokenBufferIndex = 0;
done = false;
return result;
}
streamBufferIndex++;
continue;
}
// A decimal comma becomes a point, so "1,5" parses as 1.5 under the invariant culture.
if (c == ',')
{
c = '.';
}
tokenBuffer[tokenBufferIndex++] = c;
if (tokenBufferIndex == tokenBufferSize)
{
done = true;
return StlTokens.unknown;
}

streamBufferIndex++;
}
return result;
}

/// <summary>
/// Consumes the rest of a solid line after the keyword. If the byte just before the current
/// position is the newline that ended "solid", there is no name and it returns at once. Otherwise
/// leading blanks are skipped and characters are stored up to the newline; it returns false at end
/// of stream or when the text reaches 512 characters.
/// </summary>
private bool ReadName(int pass, out string name)
{
name = string.Empty;
bool leadingDelimiter = true;
// ReadNext has just stepped past the delimiter that ended "solid", so the byte before the index is
// that delimiter.
if(streamBuffer[streamBufferIndex - 1] == (byte)('\n'))
{
return true;
}
// model name may contain spaces but not begin with them
while (true)
{
if (streamBufferIndex == bytes)
{
streamBufferIndex = 0;
bytes = stlStream.Read(streamBuffer, 0, streamBufferSize);
if (bytes == 0)
{
return false;
}
}
char c = (char)streamBuffer[streamBufferIndex];
if (c == '\r')
{
streamBufferIndex++;
continue;
}
if (c == '\n')
{
lineCount++;
streamBufferIndex++;
// Resetting tokenBufferIndex discards the name so the next token starts empty.
tokenBufferIndex = 0;
return true;
}
if (c == ' ' || c == '\t')
{
if (leadingDelimiter)
{
streamBufferIndex++;
continue;
}
}
else
{
leadingDelimiter = false;
}
tokenBuffer[tokenBufferIndex++] = c;
if (tokenBufferIndex == tokenBufferSize)
{
return false;
}

streamBufferIndex++;
}
}

/// <summary>
/// Reads the standard binary STL layout: an 80-byte header, a 32-bit facet count at offset 80, then
/// 50 bytes per facet (normal and three corners as twelve floats, then a 2-byte attribute count).
/// Every facet goes into one pair of arrays, and at least one full facet must follow the 84-byte
/// preamble.
/// </summary>
internal void ReadBinary()
{
if (stlStream.Length - 84 >= 50)
{
// Disposing the BinaryReader at the end of this block also closes stlStream.
using (var r = new BinaryReader(stlStream))
{
stlStream.Seek(80, SeekOrigin.Begin);
facetCountBin = r.ReadInt32();
if (facetCountBin < 0)
{
facetCountBin = 0;
}
else
{
// The stated count is clamped to what the file can hold: a 1,084-byte file holds (1084 - 84) / 50
// = 20 facets, so a header claiming 100 yields 20.
int c = (int)((stlStream.Length - 84) / 50);
if (facetCountBin > c)
{
facetCountBin = c;
}
}
// Counts above 0x1000000 (16,777,216 facets) are not read; at that limit ss is 50,331,648, still
// within int range.
if (facetCountBin > 0 && facetCountBin <= 0x1000000)
{
int ss = facetCountBin * 3;
// Cancel is checked before the large arrays are allocated.
if (scene.cancel) return;
allVertices = new List<Pair<Point3D[], Direction[]>>();
Point3D[] v = new Point3D[ss];
Direction[] n = new Direction[facetCountBin];
int i = 0;

while (i < ss && !scene.cancel)
{
// Normal vector
double normalX = r.ReadSingle();
double normalY = r.ReadSingle();
double normalZ = r.ReadSingle();
Direction direction = new Direction(normalX, normalY, normalZ);

// Vertices
double x1 = r.ReadSingle();
double y1 = r.ReadSingle();
double z1 = r.ReadSingle();
double x2 = r.ReadSingle();
double y2 = r.ReadSingle();
double z2 = r.ReadSingle();
double x3 = r.ReadSingle();
double y3 = r.ReadSingle();
double z3 = r.ReadSingle();
Point3D p1 = new Point3D(x1, y1, z1);
Point3D p2 = new Point3D(x2, y2, z2);
Point3D p3 = new Point3D(x3, y3, z3);

// As in ReadAscii, a zero normal is rebuilt from the corner order; degenerate facets are not
// filtered in this format.
if (direction.IsZero)
{
direction = Vector.Cross(p2 - p1, p3 - p1).Direction;
}

n[i/3] = direction;
v[i++] = p1;
v[i++] = p2;
v[i++] = p3;

// Attribute byte count.
r.ReadInt16();
}
// A cancelled read adds no pair, leaving allVertices as an empty list.
if(scene.cancel)
{
return;
}
allVertices.Add(new Pair<Point3D[], Direction[]>(v, n));
}
}
}
}

/// <summary>
/// Disposes StlReader
/// </summary>
public void Dispose()
{
// Acts only while the stream is open, so a second call does nothing.
if(stlStream != null)
{
stlTokenMap.Clear();
stlStream.Close();
stlStream.Dispose();
stlStream = null;
}
}

}
#endregion

/// <summary>
/// Delegate for file load complete
/// </summary>
/// <remarks>
/// If you attach an event handler during this event as FileLoaded += new Scene.FileLoadedEvent(),
/// you must also remove it when you are done with the event as FileLoaded -= new Scene.FileLoadedEvent().
/// Otherwise, FileLoaded will continue to refer to your object and prevent it from being destroyed.
/// </remarks>
public delegate void FileLoadedEvent();

/// <summary>
/// Raised after a document has been successfully loaded.
/// </summary>
/// <remarks>
/// If you attach an event handler during this event as FileLoaded += new Scene.FileLoadedEvent(),
/// you must also remove it when you are done with the event as FileLoaded -= new Scene.FileLoadedEvent().
/// Otherwise, FileLoaded will continue to refer to your object and prevent it from being destroyed.
/// </remarks>
public FileLoadedEvent FileLoaded = null;

/// <summary>
/// Ray under the mouse, rebuilt on each mouse down, move and up before the navigation handler runs,
/// so handlers always see the latest position.
/// </summary>
private CursorRay cursorRay;

public static Stopwatch Stopwatch;
internal Box sceneBox;
/// <summary>
/// Written by Cancel and Reset on the UI thread and polled by the loading thread and all loaders;
/// volatile so each read sees the latest write.
/// </summary>
internal volatile bool cancel;
/// <summary>
/// Raised by each StartPreview; OnFileLoaded drops a completion whose id no longer matches.
/// </summary>
private int loadId;
private string filePath;
private Thread loadThread;
/// <summary>
/// Passed to every BodyDisplay the loaders create.
/// </summary>
internal PartDisplay partDisplay;

/// <summary>
/// The XAML facet part is read only when its version equals 1.4 exactly.
/// </summary>
private static double xamlStreamVersion = 1.4;
/// <summary>
/// Pair of integers a binary facet stream must start with before its version number; any other
/// start makes LoadFacetsBin read nothing.
/// </summary>
private static Pair<int, int> FacetsBinStreamId = new Pair<int, int>(1701011814, 538997620);
/// <summary>
/// Versions 11 to 14 select the V1, V2 or V3 body reader; 13 and 14 both use V3.
/// </summary>
private static int FacetsBinStreamVersion1 = 11;
private static int FacetsBinStreamVersion2 = 12;
private static int FacetsBinStreamVersion3 = 13;
private static int FacetsBinStreamVersion4 = 14;

/// <summary>
/// Every loaded body keyed by document and object id; V3 instances share one BodyDisplay under
/// several keys. Clear disposes every value and empties this map and renderLists.
/// </summary>
internal Dictionary<TargetId<ObjectId>, BodyDisplay> bodyDisplays;
/// <summary>
/// The unresolved render list read for each document; BuildRenderList resolves only the top
/// document's entry.
/// </summary>
internal Dictionary<IDocument, RenderListIncomplete> renderLists;

internal int Width;
internal int Height;
/// <summary>
/// Shared by all scenes; UpdateGxResources sizes it to the largest visible scene.
/// </summary>
internal static GraphicsDevice graphicsDevice;
private RenderList renderList;

#region Input handling

public void OnAltKeyDown(System.Windows.Forms.KeyEventArgs e)
{
}

public void OnAltKeyUp(System.Windows.Forms.KeyEventArgs e)
{
}

public void OnKeyPress(System.Windows.Forms.KeyPressEventArgs e)
{
}

public void OnGotFocus(System.EventArgs e)
{
}

public void OnLostFocus(System.EventArgs e)
{
}

public void OnMouseEnter(System.EventArgs e)
{
}

public void OnMouseHover(System.EventArgs e)
{
}

public void OnMouseLeave(System.EventArgs e)
{
}

public void OnMouseCaptureChanged(System.EventArgs e)
{
}

public void OnMouseClick(System.Windows.Forms.MouseEventArgs e)
{
}

public void OnMouseDoubleClick(System.Windows.Forms.MouseEventArgs e)
{
}

public void OnMouseTripleClick(System.Windows.Forms.MouseEventArgs e)
{
}

public void OnMouseWheel(System.Windows.Forms.MouseEventArgs e)
{
ZoomOnMouseWheel(e);
}

public bool OnPreviewAltKeyDown(System.Windows.Forms.KeyEventArgs e)
{
return false;
}

public bool OnPreviewAltKeyUp(System.Windows.Forms.KeyEventArgs e)
{
return false;
}

/// <summary>
/// The Z key fits the model to the view and returns true to mark the key handled; with no model
/// loaded every key is passed on.
/// </summary>
public bool OnPreviewKeyDown(System.Windows.Forms.KeyEventArgs e)
{
if(sceneBox.IsEmpty)
{
return false;
}
if(e.KeyCode == Keys.Z)
{
ZoomExtents(true, false);
return true;
}
return false;
}

public bool OnPreviewKeyUp(System.Windows.Forms.KeyEventArgs e)
{
return false;
}

public void OnDragDrop(System.Windows.DragEventArgs dragEvent)
{
}

public void OnDragEnter(System.Windows.DragEventArgs dragEvent)
{
}

public void OnDragOver(System.Windows.DragEventArgs dragEvent, System.Windows.IInputElement relativeTo)
{
}

/// <summary>
/// All mouse and key handlers ignore input while the scene box is empty, which is the state after
/// Clear, so navigation needs a loaded model. Capturing the mouse on the WPF image keeps move and
/// up events coming when the pointer leaves it during a drag.
/// </summary>
public void OnMouseDown(MouseEventArgs e)
{
if(sceneBox.IsEmpty)
{
return;
}

if (this.wpfInterop)
{
this.wpfImage.Capture = true;
}

cursorRay = new CursorRay(this, e.Location);

UpdateViewNavigationOnMouseDown(e);
}

public void OnMouseMove(MouseEventArgs e)
{
if(sceneBox.IsEmpty)
{
return;
}

cursorRay = new CursorRay(this, e.Location);

UpdateViewNavigationOnMouseMove(e);
}

public void OnMouseUp(MouseEventArgs e)
{
if(sceneBox.IsEmpty)
{
return;
}

cursorRay = new CursorRay(this, e.Location);

UpdateViewNavigationOnMouseUp(e);

if (this.wpfInterop)
{
this.wpfImage.Capture = false;
}
}

public void OnKeyDown(KeyEventArgs e)
{
if(sceneBox.IsEmpty)
{
return;
}

// Only Shift and Ctrl reach the navigation switch, since these keys choose zoom and pan during a
// drag.
if (e.KeyCode == Keys.ShiftKey || e.KeyCode == Keys.ControlKey)
UpdateViewNavigationOnKeyDown(e);
}

public void OnKeyUp(KeyEventArgs e)
{
if(sceneBox.IsEmpty)
{
return;
}

if (e.KeyCode == Keys.ShiftKey || e.KeyCode == Keys.ControlKey)
UpdateViewNavigationOnKeyUp(e);
}

#endregion
#region Zooming on Canvas

/// <summary>
/// Zoom camera projection about a screen center and world center.
/// </summary>
/// <param name="scale">relative scale factor</param> 
/// <param name="downScreenPoint">screen point as  center of projection</param> 
/// <param name="downModelPoint">model point as center of projection</param> 
/// <param name="oldProjection">initial projection matrix</param>
public void ZoomView(double scale, Point downScreenPoint, Point3D downModelPoint, Matrix oldProjection)
{
// The resulting A33 term is held within 0.00001 to 100000; when clamped, scale is recomputed so
// the product lands on the bound: A33 = 0.00002 with scale 4 would give 0.000005, so it becomes
// 0.00001 and scale 2.
bool isMax = false;
double newA33 = oldProjection.A33 / scale;
if (newA33 <= 0.00001)
{
newA33 = 0.00001;
isMax = true;
}
if (newA33 >= 100000)
{
newA33 = 100000;
isMax = true;
}
if (isMax == true)
{
scale = oldProjection.A33 / newA33;
}
// The scale is applied first without a redraw; the screen point is then mapped to world under the
// new projection and the projection is shifted by p - downModelPoint, the gap from the model point
// recorded before zooming, and only this second step redraws.
this.SetProjectionInternal(oldProjection * Matrix.CreateScale(scale), false, false, false);

Point3D p = new Point3D(downScreenPoint.X, downScreenPoint.Y, 0);
Unproject(ref p);
this.SetProjectionInternal(this.Projection * Matrix.CreateTranslation(p - downModelPoint), false, true, true);
}

#endregion

/// <summary>
/// Always reports no point, with the origin as output.
/// </summary>
public bool TryFindSpinPoint(CursorRay cursorRay, out Point3D point)
{
point = Point3D.Origin;
return false;
}

public Box SceneBox
{
get { return sceneBox; }
}

public bool IsCanceled
{
get { return cancel; }
}

void LoadFacetsBin(Stream stream, IDocument doc)
{
// A 256 KiB buffered reader; an unknown identifier or version reads nothing and raises no error.
using (BinaryStreamReader reader = new BinaryStreamReader(stream, 256 * 1024))
{
Pair<int, int> id = new Pair<int, int>(reader.ReadInt32(), reader.ReadInt32());
if (id.First == FacetsBinStreamId.First &&
id.Second == FacetsBinStreamId.Second)
{
int version = reader.ReadInt32();
if (version == FacetsBinStreamVersion1)
{
LoadFacetsBinV1(reader, doc);
}
else if (version == FacetsBinStreamVersion2)
{
LoadFacetsBinV2(reader, doc);
}
else if (version == FacetsBinStreamVersion3)
{
LoadFacetsBinV3(reader, doc);
}
else if (version == FacetsBinStreamVersion4)
{
LoadFacetsBinV3(reader, doc);
}
}
}
}

private void LoadFacetsBinV1(BinaryStreamReader reader, IDocument document)
{
// Reads a body count and then that many bodies, each into a new BodyDisplay; the first failed read
// ends the loop and keeps the bodies already stored. A repeated object id replaces the earlier
// entry.
int bodyCount = reader.ReadInt32();
for (int i = 0; i < bodyCount; i++)
{
BodyDisplay bodyDisplay = (BodyDisplay.CreateBodyDisplay(partDisplay, false));
ObjectId objectId;
if (bodyDisplay.ReadBodyInfoV1(reader, this, out objectId) == false)
{
break;
}
TargetId<ObjectId> targetId = new TargetId<ObjectId>(document, objectId);
bodyDisplays[targetId] = bodyDisplay;
}
}

private void LoadFacetsBinV2(BinaryStreamReader reader, IDocument document)
{
// Same layout as V1, read through ReadBodyInfoV2.
int bodyCount = reader.ReadInt32();
for (int i = 0; i < bodyCount; i++)
{
BodyDisplay bodyDisplay = (BodyDisplay.CreateBodyDisplay(partDisplay, false));
ObjectId objectId;
if (bodyDisplay.ReadBodyInfoV2(reader, this, out objectId) == false)
{
break;
}
TargetId<ObjectId> targetId = new TargetId<ObjectId>(document, objectId);
bodyDisplays[targetId] = bodyDisplay;
}
}

void LoadFacetsBinV3(BinaryStreamReader reader, IDocument document)
{
// Each record starts with a token and an object id. When the token has the bit of value 8 set, the
// record names another object id stored earlier, and that same BodyDisplay is stored under this
// key too with its refCount raised; otherwise a new display reads its data using the token. A
// non-positive count reads nothing, and cancel is polled per body.
int bodyCount = reader.ReadInt32();
if (bodyCount <= 0) return;

for (int i = 0; i < bodyCount && !cancel; i++)
{
int token = reader.ReadInt32();
int a = reader.ReadInt32();
int b = reader.ReadInt32();
ObjectId objectId = new ObjectId(a, b);
TargetId<ObjectId> targetId = new TargetId<ObjectId>(document, objectId);
if ((token & 8) != 0)
{
a = reader.ReadInt32();
b = reader.ReadInt32();
TargetId<ObjectId> otherTargetId = new TargetId<ObjectId>(document, new ObjectId(a, b));
BodyDisplay bodyDisplay;
// The referenced body must already be in bodyDisplays, so such records must follow the body they
// point at.
bodyDisplays.TryGetValue(otherTargetId, out bodyDisplay);
bodyDisplay.refCount++;
bodyDisplays[targetId] = bodyDisplay;
}
else
{
BodyDisplay bodyDisplay = (BodyDisplay.CreateBodyDisplay(partDisplay, false));
bodyDisplay.ReadBodyInfoV3(token, reader, this);
bodyDisplays[targetId] = bodyDisplay;
}
}
}

void LoadFacetsXaml(Stream stream, IDocument document)
{
// Reads the XAML part by position: the first s:String's first attribute must be "Version:"
// followed by the version, and its text "Bodies:" and the count. Each body is an s:String whose
// first attribute splits by ':' with the two object id numbers at positions 2 and 3 and whose text
// is the body info, then a MeshGeometry3D whose attributes are a "Mesh" tag, positions, normals
// and indices. The first mismatch ends the loop; only bodies whose ReadFacets succeeds are stored.
using(XmlReader xr = XmlReader.Create(stream))
{
xr.ReadToFollowing("s:String");
if(xr.HasAttributes)
{
string[] v = xr[0].Split(':');
if (v[0] == "Version" && XmlConvert.ToDouble(v[1]) == xamlStreamVersion)
{
string[] info = xr.ReadString().Split(':');
if(info.Length == 2 && info[0] == "Bodies")
{
int nb = XmlConvert.ToInt32(info[1]);
for(int i = 0; i < nb; i++)
{
BodyDisplay bodyDisplay = (BodyDisplay.CreateBodyDisplay(partDisplay, false));
xr.ReadToFollowing("s:String");
info = xr[0].Split(':');
if (info[0] != "Body")
{
break;
}
int a = XmlConvert.ToInt32(info[2]);
int b = XmlConvert.ToInt32(info[3]);
ObjectId id = new ObjectId(a, b);
bodyDisplay.BodyInfoString = xr.ReadString();
xr.ReadToFollowing("MeshGeometry3D");
info = xr[0].Split(':');
if (info[0] != "Mesh")
{
break;
}
bodyDisplay.PositionsString = xr[1];
bodyDisplay.NormalsString = xr[2];
bodyDisplay.IndicesString = xr[3];
if (bodyDisplay.ReadFacets())
{
TargetId<ObjectId> targetId = new TargetId<ObjectId>(document, id);
bodyDisplays[targetId] = bodyDisplay;
}
}
}
}
}
}
}

void LoadRenderList(Stream stream, IDocument doc)
{
// Accepts only a RenderList element whose Version attribute is exactly 0.5 and takes its second
// attribute as the view count. Each View element's first attribute is a GUID and a number joined
// by ':', its second the number of render sets; views with sets are parsed by FromStream, and each
// success replaces the document's entry, so the last one read is kept.
using(XmlReader xr = XmlReader.Create(stream))
{
xr.ReadToFollowing("RenderList");
if (xr.HasAttributes)
{
double version = XmlConvert.ToDouble(xr.GetAttribute("Version"));
if (version != 0.5)
{
return;
}
int renderListCount = XmlConvert.ToInt32(xr[1]);
for (int i = 0; i < renderListCount && !cancel; i++)
{
xr.ReadToFollowing("View");
string[] info = xr[0].Split(':');
// new Guid throws FormatException on malformed text; it propagates to LoadFile's catch.
Guid guid = new Guid(info[0]);
int a = XmlConvert.ToInt32(info[1]);
PersistentId persistentId = new PersistentId(guid, a);
int RenderSetCount = XmlConvert.ToInt32(xr[1]);
if(RenderSetCount > 0)
{
RenderListIncomplete renderList = RenderListIncomplete.CreateForRetrieval(doc);
if(renderList.FromStream(this, xr, RenderSetCount))
{
renderLists[doc] = renderList;
}
}
}
}
}
}

void BuildRenderList(IDocument doc)
{
// Resolves the document's incomplete list into a drawable RenderList with an identity transform;
// its box becomes the scene box that fitting and input use. Without an entry for doc, renderList
// and sceneBox keep their values.
RenderListIncomplete renderListPart;
if (renderLists.TryGetValue(doc, out renderListPart))
{
renderList = new RenderList();
renderList.BuildRenderList(this, renderListPart, Matrix.Identity);
sceneBox = renderList.sceneBox;
}
}

/// <summary>
/// Loads a file
/// </summary>
/// <param name="path">Path to file to load</param>
public bool LoadFile(string path)
{
// Dispatches by lower-cased extension and counts a load as done only when at least one body and
// one render list were read, nothing cancelled it, and the built scene box is not empty. Any
// exception is traced and flagged, and after Clear(false) drops partial results a full garbage
// collection is forced.
bool isMemoryError = false;
bool done = false;
if (File.Exists(path))
{
try
{
Document doc = null;
string ext = Path.GetExtension(path).ToLower();
if (FileName.IsOblaLioFileExtension(ext))
{
doc = new Document(path);
LoadSCdocGraphics(doc);
}
else if (ext == ".stl")
{
doc = new Document(path);
// LoadStlGraphics opens the path held in filePath, which StartPreview sets, rather than doc.Path.
LoadStlGraphics(doc);
}
else if (ext == ".obj")
{
doc = new Document(path);
LoadObjGraphics(doc);
}

if (doc != null && !cancel && bodyDisplays.Count > 0 && renderLists.Count > 0)
{
BuildRenderList(doc);
if (!cancel && !sceneBox.IsEmpty)
{
// The world scale is set to the box diameter before any fitting uses it.
UpdateWorldScale(sceneBox);
done = true;
}
}
}
catch(Exception e)
{
isMemoryError = true;
System.Diagnostics.Trace.WriteLine(e.ToString());
}
}
if(!done)
{
Clear(false);
}
if (isMemoryError)
{
GC.Collect();
}
return done;
}

void LoadSCdocGraphics(IDocument doc)
{
// Opens the package read-only while allowing other readers, takes the first relationship of the
// main-document type, and walks the main part's relationships: external targets become external
// documents, facet relationships go to ReadFacets and render list relationships to ReadRenderList.
// Afterwards each external document is loaded the same way, recursively; the package is closed in
// the finally block even when loading throws.
Package package = Package.Open(doc.Path, FileMode.Open, FileAccess.Read, FileShare.Read);
try
{
PackagePart part = null;
foreach (PackageRelationship rel in package.GetRelationshipsByType("http://www.oblalio.com/relationships/internal/mainDocument"))
{
Uri target = GetTargetUri(rel);
part = package.GetPart(target);
break;
}
if (cancel == false && part != null)
{
// Extract all associated parts
string path = Path.GetDirectoryName(doc.Path);
foreach (PackageRelationship rel in part.GetRelationships())
{
if (rel.TargetMode == TargetMode.External)
{
string targetAbsolutePath;
int pathStepsUp;
int pathStepsDown;
Guid targetDocId;
Guid targetDocVersion;
DecodeTargetUri(path, rel.TargetUri, out targetAbsolutePath, out targetDocId, out targetDocVersion, out pathStepsUp, out pathStepsDown);

// An empty document id or a missing file leaves the reference out, so its graphics are not loaded.
if (targetDocId != Guid.Empty && File.Exists(targetAbsolutePath))
{
Document externalDoc = new Document(targetAbsolutePath);
doc.AddExternalDocument(rel.Id, externalDoc);
}
}
else if (rel.RelationshipType == "http://www.oblalio.com/relationships/internal/bodyFacets")
{
ReadFacets(rel, doc);
}
if (rel.RelationshipType == "http://www.oblalio.com/relationships/internal/renderlists")
{
ReadRenderList(rel, doc);
}
// Cancel is checked after each relationship and before each external document.
if (cancel)
break;
}
foreach (IDocument extdoc in doc.ExternalDocuments)
{
if (cancel)
break;
LoadSCdocGraphics(extdoc);
}
}
}
finally
{
package.Close();
}
}

void ReadFacets(PackageRelationship rel, IDocument doc)
{
// The fixed XAML part name selects the XAML reader; any other facet part is read as the binary
// stream.
Uri target = GetTargetUri(rel);
PackagePart part = rel.Package.GetPart(target);
if (target.OriginalString != null)
{
if (target.OriginalString == "/OblaLio/Graphics/facets.xaml")
{
using (Stream stream = part.GetStream(FileMode.Open, FileAccess.Read))
{
LoadFacetsXaml(stream, doc);
}
}
else
{
using (Stream stream = part.GetStream(FileMode.Open, FileAccess.Read))
{
LoadFacetsBin(stream, doc);
}
}
}
}

void ReadRenderList(PackageRelationship rel, IDocument doc)
{
Uri target = GetTargetUri(rel);
PackagePart part = rel.Package.GetPart(target);
if (part != null)
{
using (Stream stream = part.GetStream(FileMode.Open, FileAccess.Read))
{
LoadRenderList(stream, doc);
}
}
}

private static Uri GetTargetUri(PackageRelationship rel)
{
// Turns a relationship target into an absolute part name. An absolute target is returned as is, a
// target from the package root gets "/" in front, and otherwise it is joined to the source part's
// folder with backslashes from Path.Combine turned into "/": source "/a/b.xml" with target "c.bin"
// gives "/a/c.bin".
Uri uri = rel.TargetUri;
string target = uri.OriginalString;
if (target.StartsWith("/"))
{
return uri;
}
string source = rel.SourceUri.OriginalString;
if (source == "/")
{
return new Uri("/" + target, UriKind.Relative);
}
return new Uri(Path.Combine(Path.GetDirectoryName(source), target).Replace('\\', '/'), UriKind.Relative);
}

static void DecodeTargetUri(string path, Uri targetUri, out string targetAbsolutePath, out Guid docId, out Guid docVersion, out int pathStepsUp, out int pathStepsDown)
{
// Splits an external target of the form path#docId,docVersion[,up,down] at its last '#'; a target
// without '#' makes Substring throw. With fewer than four fragment parts, up and down are -1 and
// the stored absolute path is used unchanged.
int n = targetUri.OriginalString.LastIndexOf("#");
targetAbsolutePath = targetUri.OriginalString.Substring(0, n);
string fragment = targetUri.OriginalString.Substring(n + 1);
string[] tokens = fragment.Split(',');
docId = new Guid(tokens[0]);
docVersion = new Guid(tokens[1]);
if (tokens.Length > 3)
{
pathStepsUp = int.Parse(tokens[2], CultureInfo.InvariantCulture);
pathStepsDown = int.Parse(tokens[3], CultureInfo.InvariantCulture);
}
else
{
pathStepsUp = pathStepsDown = -1;
}

if (pathStepsUp >= 0)
{
string relativePath, fileName;

// Keeps the last down+1 path components and rebuilds them relative to the referring document: with
// stored path ...\lib\sub\p.ext, down 1 and up 2, the loop stops at the separator before "sub",
// fileName is sub\p.ext and the relative path is ..\..\sub\p.ext, joined to the referring folder
// and simplified.
int i = targetAbsolutePath.Length - 1;
for (int steps = 0; steps < pathStepsDown + 1; ++steps)
{
i = targetAbsolutePath.LastIndexOf(Path.DirectorySeparatorChar, i - 1);
}
fileName = targetAbsolutePath.Substring(i + 1);
if (pathStepsUp == 0)
{
relativePath = string.Format(".{0}{1}", Path.DirectorySeparatorChar, fileName);
}
else
{
StringBuilder builder = new StringBuilder();
string upDir = string.Format("..{0}", Path.DirectorySeparatorChar);
for (int steps = 0; steps < pathStepsUp; ++steps)
{
builder.Append(upDir);
}
builder.Append(fileName);
relativePath = builder.ToString();
}

targetAbsolutePath = PathHelper.Simplify(Path.Combine(path, relativePath));
}
}

public BodyDisplay CreateIncompleteBodyDisplay()
{
// The empty per-face dictionary lets the caller add face data before registering the display with
// AddBodyDisplay.
BodyDisplay bodyDisplay = BodyDisplay.CreateBodyDisplay(partDisplay, false);
bodyDisplay.perFaceInfo = new Dictionary<ObjectId, FaceInfo>();
return bodyDisplay;
}

public void AddBodyDisplay(TargetId<ObjectId> id, BodyDisplay bodyDisplay)
{
bodyDisplays[id] = bodyDisplay;
}

public void StopPreview()
{
// Cancel is set first so the loading thread leaves its loops, Join blocks until it has ended, and
// only then does Reset clear cancel and restore the camera and Clear dispose the bodies, so
// nothing is cleared while the thread still writes them.
if (this.loadThread != null)
{
this.Cancel();
this.loadThread.Join();
this.loadThread = null;
this.Reset();
Clear(false);
}
}

public void StartPreview(string file)
{
// Ignored while a load thread exists, so StopPreview must run before another file can be started.
if (this.loadThread == null)
{
this.Reset();
Clear(false);
this.filePath = file;
++this.loadId;
this.loadThread = new Thread(new ThreadStart(() => { this.LoadFile(this.loadId); }));
this.loadThread.Start();
}
}

private void LoadFile(int id)
{
// Runs on the load thread; on success it posts OnFileLoaded to the image's dispatcher at
// render-idle priority, so the fit and the FileLoaded handlers run on the UI thread.
if (!this.LoadFile(this.filePath) || this.cancel)
return;

this.wpfImage.BeginInvoke(RefreshPriority.RenderIdle, new Action(() => { this.OnFileLoaded(id); }));
}

private void OnFileLoaded(int id)
{
// Completions whose thread is gone or whose id is stale are dropped; the Join returns once the
// posting thread finishes.
if (this.loadThread == null || id != this.loadId)
return;
this.loadThread.Join();
this.loadThread = null;
this.ZoomExtents(true, true);
if (this.FileLoaded != null)
this.FileLoaded();
}

/// <summary>
/// Removes all loaded bodies and render lists.
/// </summary>
public void Clear(bool deleteCanvas)
{
// Disposes every stored display; with deleteCanvas also releases GPU resources. The empty scene
// box makes input handlers ignore events until the next successful load.
renderList = null;
foreach (BodyDisplay bodyDisplay in bodyDisplays.Values)
{
bodyDisplay.Dispose();
}
bodyDisplays.Clear();
renderLists.Clear();
if (deleteCanvas)
{
DeleteGxResources();
}
sceneBox = Box.Empty;
}

#region Camera Manipulation

public ViewNavigationType ViewNavigationType
{
get { return viewNavigation; }
set
{
// Setting the current mode again does nothing and keeps its handler; a new mode gets a fresh
// handler, and None drops the handler and empties the mode stack.
if (viewNavigation == value)
return;
viewNavigation = value;
switch (value)
{
case ViewNavigationType.None:
viewNavigationHandler = null;
viewNavigationStack.Clear();
break;
case ViewNavigationType.Rotate:
viewNavigationHandler = new NavigationSpinHandler(this);
break;
case ViewNavigationType.Pan:
viewNavigationHandler = new NavigationPanHandler(this);
break;
case ViewNavigationType.Zoom:
viewNavigationHandler = new NavigationZoomHandler(this);
break;
}
}
}

void UpdateViewNavigationOnMouseDown(System.Windows.Forms.MouseEventArgs e)
{
// A drag starts only when idle. Left or middle picks the mode from keys held at press time, Shift
// for zoom, else Ctrl for pan, else rotate; the right button always pans, and other buttons start
// nothing.
if (this.ViewNavigationType != ViewNavigationType.None)
return;
switch (e.Button)
{
case System.Windows.Forms.MouseButtons.Left:
case System.Windows.Forms.MouseButtons.Middle:
{
if ((System.Windows.Forms.Control.ModifierKeys & Keys.Shift) == Keys.Shift)
this.ViewNavigationType = ViewNavigationType.Zoom;
else if ((System.Windows.Forms.Control.ModifierKeys & Keys.Control) == Keys.Control)
this.ViewNavigationType = ViewNavigationType.Pan;
else
this.ViewNavigationType = ViewNavigationType.Rotate;
viewNavigationHandler.MouseDown(cursorRay);
break;
}
case System.Windows.Forms.MouseButtons.Right:
{
this.ViewNavigationType = ViewNavigationType.Pan;
viewNavigationHandler.MouseDown(cursorRay);
break;
}
default:
return;
}
}

void UpdateViewNavigationOnMouseUp(System.Windows.Forms.MouseEventArgs e)
{
// Releasing left, middle or right ends any active drag and returns to None.
switch (e.Button)
{
case System.Windows.Forms.MouseButtons.Left:
case System.Windows.Forms.MouseButtons.Middle:
{
if (this.ViewNavigationType == ViewNavigationType.None)
return;
viewNavigationHandler.MouseUp(cursorRay);
this.ViewNavigationType = ViewNavigationType.None;
break;
}
case System.Windows.Forms.MouseButtons.Right:
{
if (this.ViewNavigationType != ViewNavigationType.None)
{
viewNavigationHandler.MouseUp(cursorRay);
this.ViewNavigationType = ViewNavigationType.None;
}
break;
}
default:
return;
}
}

void UpdateViewNavigationOnMouseMove(MouseEventArgs e)
{
if (this.viewNavigation != ViewNavigationType.None)
{
viewNavigationHandler.MouseMove(cursorRay);
}
}

void UpdateViewNavigationOnKeyDown(KeyEventArgs e)
{
// Switches mode mid-drag: the current handler is ended at the cursor, its mode pushed, and the new
// mode started at the same ray. Rotating and pressing Shift pushes Rotate and starts Zoom;
// pressing Shift while already zooming changes nothing.
if (this.ViewNavigationType == ViewNavigationType.None)
return;
if (e.KeyCode == Keys.ShiftKey)
{
if (this.ViewNavigationType != ViewNavigationType.Zoom)
{
viewNavigationHandler.MouseUp(cursorRay);
viewNavigationStack.Push(this.ViewNavigationType);
this.ViewNavigationType = ViewNavigationType.Zoom;
viewNavigationHandler.MouseDown(cursorRay);
}
}
else if (e.KeyCode == Keys.ControlKey)
{
if (this.ViewNavigationType != ViewNavigationType.Pan)
{
viewNavigationHandler.MouseUp(cursorRay);
viewNavigationStack.Push(this.ViewNavigationType);
this.ViewNavigationType = ViewNavigationType.Pan;
viewNavigationHandler.MouseDown(cursorRay);
}
}
else if (this.ViewNavigationType != ViewNavigationType.Rotate)
{
viewNavigationHandler.MouseUp(cursorRay);
viewNavigationStack.Push(this.ViewNavigationType);
this.ViewNavigationType = ViewNavigationType.Rotate;
viewNavigationHandler.MouseDown(cursorRay);
}
}

void UpdateViewNavigationOnKeyUp(KeyEventArgs e)
{
// Undoes a key-down switch. Releasing Shift ends the handler and restarts the popped mode unless
// Ctrl is still held, in which case the current mode is kept; with an empty stack, Ctrl held gives
// Pan and otherwise Rotate. Ctrl release mirrors this with Shift and Zoom, and whenever a handler
// exists afterwards MouseDown is called again at the current ray.
if (this.ViewNavigationType == ViewNavigationType.None)
return;
if (e.KeyCode == Keys.ShiftKey)
{
if (this.ViewNavigationType != ViewNavigationType.None && !e.Control)
viewNavigationHandler.MouseUp(cursorRay);
if (viewNavigationStack.Count > 0)
{
ViewNavigationType type = viewNavigationStack.Pop();
if (!e.Control)
{
this.ViewNavigationType = type;
viewNavigationHandler.MouseDown(cursorRay);
}
}
else if (e.Control)
this.ViewNavigationType = ViewNavigationType.Pan;
else
this.ViewNavigationType = ViewNavigationType.Rotate;
if (this.viewNavigationHandler != null)
viewNavigationHandler.MouseDown(cursorRay);
}
else if (e.KeyCode == Keys.ControlKey)
{
if (this.ViewNavigationType != ViewNavigationType.None && !e.Shift)
viewNavigationHandler.MouseUp(cursorRay);
if (viewNavigationStack.Count > 0)
{
ViewNavigationType type = viewNavigationStack.Pop();
if (!e.Shift)
{
this.ViewNavigationType = type;
viewNavigationHandler.MouseDown(cursorRay);
}
}
else if (e.Shift)
this.ViewNavigationType = ViewNavigationType.Zoom;
else
this.ViewNavigationType = ViewNavigationType.Rotate;
if (this.viewNavigationHandler != null)
viewNavigationHandler.MouseDown(cursorRay);
}
}

void ZoomOnMouseWheel(System.Windows.Forms.MouseEventArgs e)
{
// The factor is 1.2 raised to ZoomSpeed and inverted by wheel direction: speed 2 gives 1.44, and
// with ZoomInWheelDirection set to Down a wheel delta of zero or more uses 1/1.44 ≈ 0.694. The
// world point under the cursor at the old projection anchors the zoom.
double scale = Math.Pow(1.2, OblaLio.UserSettings.Default.ZoomSpeed);
if (OblaLio.UserSettings.Default.ZoomInWheelDirection == ZoomInDirection.Down)
{
if (e.Delta >= 0)
{
scale = 1 / scale;
}
}
else
{
if (e.Delta <= 0)
{
scale = 1 / scale;
}
}

// use a 2D point to store the origin of the screen 
Point downScreenPoint = new Point(e.X, e.Y);

// use a 3D point to store the origin of source world coordinate
Point3D p = new Point3D((double)e.X, (double)e.Y, 0);
Unproject(ref p);

Matrix oldProjection = this.Projection;

this.ZoomView(scale, downScreenPoint, p, oldProjection);
}

private ViewNavigationType viewNavigation;
private NavigationHandler viewNavigationHandler;
/// <summary>
/// Modes displaced by Shift or Ctrl during a drag, restored in reverse order on key release.
/// </summary>
private Stack<ViewNavigationType> viewNavigationStack = new Stack<ViewNavigationType>();

#endregion

#region Load Object Geometry

bool LoadObjGraphics(IDocument doc)
{
// Reads the whole OBJ file with the cancel proxy and loads it as one body with object id (1, 1)
// plus a render list for it; returns false when reading or facet building fails.
CancelProxy proxy = new CancelProxy(this);
using (ObjReader reader = new ObjReader(1))
{
if (reader.ReadObj(doc.Path, proxy, null))
{
int ctr = 0;
var bodyObjectIdList = new List<Pair<BodyDisplay, ObjectId>>();
BodyDisplay bodyDisplay = BodyDisplay.CreateBodyDisplay(partDisplay, false);
if (bodyDisplay.ReadFacets(reader))
{
var objectId = new ObjectId(1, ++ctr + 0);
var targetId = new TargetId<ObjectId>(doc, objectId);
bodyDisplays[targetId] = bodyDisplay;
bodyObjectIdList.Add(new Pair<BodyDisplay, ObjectId>(bodyDisplay, objectId));
}
if (bodyObjectIdList.Count > 0)
{
var renderList = new RenderListIncomplete(doc);
renderList.BuildRenderList(bodyObjectIdList);
renderLists[doc] = renderList;
return true;
}
}
}
return false;
}

bool LoadStlGraphics(IDocument doc)
{
// Runs CheckFormat, then the ASCII second pass or the binary reader, and turns each solid into a
// BodyDisplay with object ids (1, 1), (1, 2) and so on in order. A solid is used only when its
// normal array is non-empty and holds one entry per three vertices, so solids without kept facets
// are skipped; cancel is checked after each stage and each solid.
using (StlReader reader = StlReader.Create(this, filePath, LengthType.M))
{
bool isAsciiStl;
var bodyObjectIdList = new List<Pair<BodyDisplay, ObjectId>>();
if (reader.CheckFormat(out isAsciiStl))
{
if (cancel)
return false;
if (isAsciiStl)
{
reader.ReadAscii();
}
else
{
reader.ReadBinary();
}
if (cancel)
{
return false;
}
if (reader.allVertices != null)
{
int ctr = 0;
foreach (var pair in reader.allVertices)
{
if (pair.First != null && pair.Second != null &&
pair.Second.Length != 0 && pair.Second.Length * 3 == pair.First.Length)
{
BodyDisplay bodyDisplay = BodyDisplay.CreateBodyDisplay(partDisplay, false);
if (bodyDisplay.ReadFacets(this, pair))
{
var objectId = new ObjectId(1, ++ctr + 0);
var targetId = new TargetId<ObjectId>(doc, objectId);
bodyDisplays[targetId] = bodyDisplay;
bodyObjectIdList.Add(new Pair<BodyDisplay, ObjectId>(bodyDisplay, objectId));
}
}
if (cancel)
{
return false;
}
}
if (cancel)
return false;
if (bodyObjectIdList.Count > 0)
{
var renderList = new RenderListIncomplete(doc);
renderList.BuildRenderList(bodyObjectIdList);
var id = new TargetId<PersistentId>(doc, PersistentId.Empty);
renderLists[doc] = renderList;
return true;
}
}
return false;
}
return false;
}
}
#endregion

#region Camera Matrices
/// <summary>
/// Whether to keep the current zoom extents projection in place
/// </summary>
/// <remarks>
/// Setting KeepZoomExtents to false also turns off KeepSelectedZoomExtents.
/// </remarks>
public bool KeepZoomExtents
{
get { return keepZoomExtents; }
set
{
keepZoomExtents = value;
if (!keepZoomExtents)
{
keepSelectedZoomExtents = false;
}
}
}

/// <summary>
/// Whether to keep the current zoom extents projection of selected items in place
/// </summary>
public bool KeepSelectedZoomExtents
{
get { return keepSelectedZoomExtents; }
set
{
keepSelectedZoomExtents = value;
}
}

private void Reset(object sender, EventArgs e)
{
}

#endregion

#region Per-frame scene box adjustment
/// <summary>
/// Invalidate the boundary box whenever something is changed 
/// </summary>
public void InvalidateSceneBox()
{
// The flag is consumed by EnsureSceneBoxAndMatrices or CheckAdjustProjection.
updateSceneBox = true;
}

/// <summary>
/// Returns the scene boundary box.
/// </summary>
public Box GetSceneBox(Matrix trans)
{
// Returns the stored box whatever trans is.
return sceneBox;
}

/// <summary>
/// Called once before painting each frame to get scene bounding box and camera center.
/// </summary>
public void EnsureSceneBoxAndMatrices()
{
if (updateSceneBox)
{
// Runs only when flagged; the projection is then rescaled to the new box's diameter.
sceneBox = GetSceneBox(Matrix.Identity);
updateSceneBox = false;
UpdateProjectionScale(sceneBox);
}
}

/// <summary>
/// Update the box if necessary then check center location in the scene
/// </summary>
private void CheckAdjustProjection()
{
if (updateSceneBox)
{
// After refreshing the world scale, the projection is combined with a Z translation that brings
// the box centre to depth 0: a centre projecting to z = 3 adds a translation of (0, 0, -3).
sceneBox = GetSceneBox(Matrix.Identity);
updateSceneBox = false;
UpdateWorldScale(sceneBox);
}

if (!sceneBox.IsEmpty)
{
Point3D p = projection * sceneBox.Center;
if (!Accuracy.LengthIsZero(p.Z))
{
Matrix trans = Matrix.CreateTranslation(Point3D.Origin - new Point3D(0, 0, p.Z));
projection = trans * projection;
projection = projection.WellFormed;
}
}
}

/// <summary>
/// Update projection scaling without moving the camera
/// </summary>
internal void UpdateProjectionScale(Box box)
{
// Only when the world scale changed: zoom becomes A33 over the new scale and worldProjection's A33
// term is replaced by that scale, so worldProjection tracks the model size while zoom holds the
// rest. A33 = 0.5 with a diameter of 10 gives zoom 0.05.
if (UpdateWorldScale(box))
{
zoom = projection.A33 / worldScale;
worldProjection = new Matrix(worldProjection.A00, worldProjection.A01, worldProjection.A02, worldProjection.A03, worldProjection.A10, worldProjection.A11, worldProjection.A12, worldProjection.A13, worldProjection.A20, worldProjection.A21, worldProjection.A22, worldProjection.A23, worldProjection.A30, worldProjection.A31, worldProjection.A32, worldScale);
SetupCameraInternal(OblaLio.Geometry.Vector.Zero);
}
}

/// <summary>
/// Update world scale with changes to a new box
/// </summary>
public bool UpdateWorldScale(Box box)
{
// The world scale is the box diameter; the result tells callers whether matrices must be rebuilt.
double newWorldScale = box.Diameter;
if (worldScale != newWorldScale)
{
worldScale = newWorldScale;
return true;
}
return false;
}
#endregion
#region Projection
/// <summary>
/// Returns the squared hit radius in model units corresponding to 10 pixels on the screen at the line given by ray.
/// </summary>
public double GetHitRadiusSquared(ILine ray)
{
// Projects the ray origin, steps 10 pixels right and unprojects; crossing the ray direction with
// that offset gives, for a unit direction, the square of the perpendicular distance.
double SamplingRateInPixels = 10;
Point3D o = ray.Origin;
Project(ref o);
Point3D p = new Point3D(o.X + SamplingRateInPixels, o.Y, 0);
Unproject(ref p);
return Vector.Cross(ray.Direction, p - ray.Origin).MagnitudeSquared;
}

/// <summary>
/// Projects a point from world space to device space.
/// </summary>
public void Project(ref Point3D point)
{
// World to clip space, then normalized -1..1 coordinates to pixels with Y flipped: on an 800×600
// canvas (0, 0) becomes (400, 300) and (1, 1) becomes (800, 0). Z stays as depth.
point = transWorld * transViewProj * point;
point.X = (1 + point.X) * (canvasWidth) / 2;
point.Y = (1 - point.Y) * (canvasHeight) / 2;
}

/// <summary>
/// Projects a length from world space to device space.
/// </summary>
public double Project(double length)
{
// Scales a length by the projection's x scale, divides by the A33 scale terms of view-projection
// and world, and turns normalized units into pixels with half the canvas width.
return length * transProj.A00 / transViewProj.A33 / transWorld.A33 * canvasWidth / 2;
}

/// <summary>
/// Unprojects a point from device space to world space.
/// </summary>
public void Unproject(ref Point3D point)
{
// Inverse of Project: pixels back to normalized coordinates, then through the cached inverse
// view-projection and inverse world; the input Z is read as normalized depth.
point.X = 2 * point.X / (canvasWidth) - 1;
point.Y = 1 - 2 * point.Y / (canvasHeight);
point = (transformViewProjInverse * transformWorldInverse) * point;
}

/// <summary>
/// The current projection matrix
/// </summary>
public Matrix Projection
{
get
{
return projection;
}
}

/// <summary>
/// Internal version of WorldToScreen that returns a transform4
/// </summary>
private Transform4 WorldToScreen(Matrix worldTrans)
{
// Builds the screen transform for a given world matrix from the current camera at zoom 1,
// perspective or orthographic; GetZoomExtentsProjection uses it to measure a candidate projection
// without touching the live matrices.
Transform4 trans = new Transform4(worldTrans);
if (perspectiveView)
{
Transform4 transView = Transform4.LookAtRH(cameraPosition, Point3D.Origin, new Vector(0, 1, 0));
Transform4 transProj = Transform4.PerspectiveRH(normalizedWidth, normalizedHeight, nearPlane, farPlane);
Transform4 transViewProj = transView * transProj;

trans *= transViewProj;
}
else
{
Transform4 transView = Transform4.LookAtRH(cameraPosition, Point3D.Origin, new Vector(0, 1, 0));
Transform4 transProj = Transform4.OrthoRH(normalizedWidth, normalizedHeight, nearPlane, farPlane);
Transform4 transViewProj = transView * transProj;
trans *= transViewProj;
}

return trans;
}

/// <summary>
/// Internal version of WorldToScreen with an explicit transform
/// </summary>
private void Project(ref Point3D point, Transform4 trans)
{
point = trans * point;
point.X = (1 + point.X) * (canvasWidth) / 2;
point.Y = (1 - point.Y) * (canvasHeight) / 2;
}

/// <summary>
/// Internal version of ScreenToWorld with an explicit transform
/// </summary>
private void UnProject(ref Point3D point, Transform4 trans)
{
point.X = 2 * point.X / (canvasWidth) - 1;
point.Y = 1 - 2 * point.Y / (canvasHeight);
point = trans * point;
}

/// <summary>
/// Internal version of ScreenRayToWorld that transforms a ray through the inverse screen transform
/// </summary>
private void UnprojectRay(ref Point3D point, ref Direction dir, Transform4 trans)
{
// A second point one unit along dir is unprojected with the first, and the direction between the
// results is the world ray direction.
Point3D locationTemp = point + dir.UnitVector;
UnProject(ref point, trans);
UnProject(ref locationTemp, trans);
dir = (locationTemp - point).Direction;
}

/// <summary>
/// Sets up the default camera
/// </summary>
public void SetCamera(bool perspective, bool adjustProj, bool setupMatrices)
{
// The camera sits on +Z looking at the origin: at z = 3 with near and far planes 1 and 5 for
// perspective, at z = 10 with planes 1 and 20 for orthographic.
this.perspectiveView = perspective;
if (this.perspectiveView)
{
cameraPosition = new Point3D(0, 0, 3);
cameraDirection = new Direction(cameraPosition, Point3D.Origin);
nearPlane = 1;
farPlane = 5;
}
else
{
cameraPosition = new Point3D(0, 0, 10);
cameraDirection = new Direction(cameraPosition, Point3D.Origin);
nearPlane = 1;
farPlane = 20;
}
if (setupMatrices)
{
SetupCameraInternal(Vector.Zero);
}
}

/// <summary>
/// Called whenever the view needs to be updated.
/// </summary>
private void SetupCameraInternal(Vector offsetView)
{
// Rebuilds view and projection from worldProjection, the camera position and up vector, and zoom;
// the frustum is the normalized size times zoom, shifted by offsetView. The world transform is
// reset to identity, the inverse view-projection is cached for Unproject, and pixelSize is
// recomputed since it depends on all of these; setupMatricesDone tells OnResize the camera was
// rebuilt.
if (normalizeViewSizeDone == false)
{
NormalizeViewSize(Width, Height);
}

if (perspectiveView)
{
Matrix m = Matrix.CreateTranslation(offsetView);
Transform4 offset = new Transform4(m);

transWorld = Transform4.Identity;
transformWorldInverse = Transform4.Identity;
Transform4 trans = new Transform4(worldProjection);

transCamera = Transform4.LookAtRH(cameraPosition, Point3D.Origin, this.cameraUp);
transView = trans * transCamera;
transProj = Transform4.PerspectiveRH(normalizedWidth * zoom, normalizedHeight * zoom, nearPlane, farPlane) * offset;

transformViewProjInverse = transViewProj = transView * transProj;
transformViewProjInverse.Invert();
}
else
{
Matrix m = Matrix.CreateTranslation(offsetView);
Transform4 offset = new Transform4(m);

transWorld = Transform4.Identity;
transformWorldInverse = Transform4.Identity;
Transform4 trans = new Transform4(worldProjection);

transCamera = Transform4.LookAtRH(cameraPosition, Point3D.Origin, this.cameraUp);
transView = trans * transCamera;
transProj = Transform4.OrthoRH(normalizedWidth * zoom, normalizedHeight * zoom, nearPlane, farPlane) * offset;

transformViewProjInverse = transViewProj = transView * transProj;
transformViewProjInverse.Invert();
}

// have to compute the pixel size at the current world transformation location
pixelSize = GetPixelSizeAtOrigin();
setupMatricesDone = true;
}

/// <summary>
/// Scales the camera to the extents of its world. 
/// </summary>
/// <param name="updateScene">Whether or not to update the scene after changing the view</param>
/// <param name="now">If updateScene, whether to update the scene now (true) or later (false)</param>
public void ZoomExtents(bool updateScene, bool now)
{
// Fits with a 10% margin and keeps KeepZoomExtents on, so later resizes refit the model.
Matrix proj = GetZoomExtentsProjection(sceneBox, Projection, true);
SetProjectionInternal(proj, true, updateScene, now);
}

/// <summary>
/// Pixel size at the given world space point.
/// </summary>
public double GetPixelSize(Point3D point)
{
// Projects the point, then unprojects the pixel to its right at depths 0 and 1 to get a view ray;
// the result is the distance from the world origin to that ray, taken as the cross product of the
// ray direction with its first point.
Project(ref point);
Point3D temp1 = new Point3D(point.X + 1, point.Y, 0);
Point3D temp2 = new Point3D(point.X + 1, point.Y, 1);
Unproject(ref temp1);
Unproject(ref temp2);
Vector temp = temp2 - temp1;
temp = Vector.Cross(temp.Direction, new Vector(temp1.X, temp1.Y, temp1.Z));
return temp.Magnitude;
}

/// <summary>
/// Pixel size at world space origin.
/// </summary>
public double GetPixelSizeAtOrigin()
{
// The same measure at the origin gives the world length of one pixel there; SetupCameraInternal
// caches it in pixelSize for SkipBody and the shaders.
Point3D t = Point3D.Origin;
Project(ref t);
Point3D temp1 = new Point3D(t.X + 1, t.Y, 0);
Point3D temp2 = new Point3D(t.X + 1, t.Y, 1);
Unproject(ref temp1);
Unproject(ref temp2);
Vector temp = temp2 - temp1;
temp = Vector.Cross(temp.Direction, new Vector(temp1.X, temp1.Y, temp1.Z));
return temp.Magnitude;
}

/// <summary>
/// Compute the extents projection
/// </summary>
/// <param name="box">The extents to be computed for</param>
/// <param name="projection">The viewing camera</param>
/// <param name="addMargin">Whether to fit just inside the extents (false) or add a margin (true)</param>
public Matrix GetZoomExtentsProjection(Box box, Matrix projection, bool addMargin)
{
// A box that fails IsSane returns the projection unchanged; an empty box or a zero-sized canvas
// returns it scaled by 1.
if (!box.IsSane)
{
return projection;
}
double scaleFactor = 1;

Matrix projectionCopy = projection;
if (canvasHeight != 0 && canvasWidth != 0 && !box.IsEmpty)
{
// position the camera so we see it all as best possible
projectionCopy = Matrix.CreateScale(1 / worldScale) * projectionCopy.TranslationElement * projectionCopy.RotationElement;
Box tempBox = projectionCopy * box;
projectionCopy = Matrix.CreateTranslation(Point3D.Origin - tempBox.Center) * projectionCopy;

Point3D screenMin = new Point3D(double.MaxValue, double.MaxValue, 0);
Point3D screenMax = new Point3D(double.MinValue, double.MinValue, 0);
Transform4 tf4 = WorldToScreen(projectionCopy);
Transform4 tf4Inv = tf4;
tf4Inv.Invert();

Point3D screenCenter = box.Center;
Project(ref screenCenter, tf4);

// The screen rectangle spanned by the box's corners under the candidate transform.
foreach (Point3D point in box.Corners)
{
Point3D temp = point;
Project(ref temp, tf4);
screenMin.X = Math.Min(temp.X, screenMin.X);
screenMin.Y = Math.Min(temp.Y, screenMin.Y);
screenMax.X = Math.Max(temp.X, screenMax.X);
screenMax.Y = Math.Max(temp.Y, screenMax.Y);
}

double screenWidth = screenMax.X - screenMin.X;
double screenHeight = screenMax.Y - screenMin.Y;

// A box that projects to a line or a point keeps scale 1.
if (Accuracy.LengthIsZero(screenWidth) || Accuracy.LengthIsZero(screenHeight))
{
scaleFactor = 1;
}
else
{
// Picks the limiting side so the box fills the canvas: on 800×600 a box 400×100 pixels is wider
// than tall, the canvas is not taller, the aspect is 0.75 and 100/400 = 0.25 is below it, so width
// limits and the scale is 800/400 = 2, or 1.8 with the margin.
double newScreenHeight = canvasHeight;
double newScreenWidth = canvasWidth;
if (screenWidth > screenHeight)
{
if (newScreenHeight > newScreenWidth)
{
// zoom by screenWidth
scaleFactor = newScreenWidth / screenWidth;
}
else
{
double fromAspectRatio = newScreenHeight / newScreenWidth;
if (screenHeight / screenWidth < fromAspectRatio)
{
// zoom by screenWidth
scaleFactor = newScreenWidth / screenWidth;
}
else
{
// zoom by screenHeight
scaleFactor = newScreenHeight / screenHeight;
}
}
}
else
{
if (newScreenWidth > newScreenHeight)
{
// zoom by screenHeight
scaleFactor = newScreenHeight / screenHeight;
}
else
{
double fromAspectRatio = newScreenWidth / newScreenHeight;
if (screenWidth / screenHeight < fromAspectRatio)
{
// zoom by screenHeight
scaleFactor = newScreenHeight / screenHeight;
}
else
{
// zoom by screenWidth
scaleFactor = newScreenWidth / screenWidth;
}
}
}
}
// screen to world tf for screen center

double dx = screenWidth / 2 - (screenCenter.X - screenMin.X);
// dx and dy are how far the rectangle's middle lies from the projected box centre; rays through
// the canvas centre and through the centre moved by that offset are cut with the plane through the
// origin facing the view, and the projection is translated by the difference of the two hits.
double dy = screenHeight / 2 - (screenCenter.Y - screenMin.Y);

Point3D p1Screen = new Point3D(Width / 2d, Height / 2d, 0);
Direction dir1Screen = new Direction(0, 0, 1);
UnprojectRay(ref p1Screen, ref dir1Screen, tf4Inv);
Line l1 = new Line(p1Screen, dir1Screen);
Point3D p2Screen = new Point3D(Width / 2d - dx, Height / 2d - dy, 0);
Direction dir2Screen = new Direction(0, 0, 1);

UnprojectRay(ref p2Screen, ref dir2Screen, tf4Inv);
Line l2 = new Line(p2Screen, dir2Screen);

Plane worldPlane = new Plane(Point3D.Origin, projectionCopy.Inverse.DirZ);

worldPlane.TryGetPointInPlane(l1, out p1Screen);
worldPlane.TryGetPointInPlane(l2, out p2Screen);
projectionCopy *= Matrix.CreateTranslation(p2Screen - p1Screen);
if (addMargin)
{
scaleFactor *= .9;
}
}
// The chosen scale is applied on top of the centred projection.
return Matrix.CreateScale(scaleFactor) * projectionCopy;
}

/// <summary>
/// Updates the scene.
/// </summary>
/// <param name="updateSceneType">The type of scene update to be performed</param>
/// <param name="clearRenderList">Whether to clear the render list as well</param>
/// <param name="now">For "redraw" options, whether to force an immediate screen refresh.</param>
public void UpdateScene(UpdateSceneType updateSceneType, bool clearRenderList, bool now)
{
bool invalidate = false;
// Priority bits are masked off. RedrawAll and RedrawEtc set their flags and invalidate, RedrawMsc
// only invalidates, and RedrawPending invalidates only if a redraw flag is already set; now gives
// a synchronous Refresh, otherwise a deferred Invalidate.
switch (updateSceneType & ~UpdateSceneType.PriorityMask)
{
case UpdateSceneType.RedrawAll:
redrawAll = true;
invalidate = true;
break;
case UpdateSceneType.RedrawEtc:
redrawEtc = true;
invalidate = true;
break;
case UpdateSceneType.RedrawMsc:
invalidate = true;
break;
case UpdateSceneType.RedrawPending:
invalidate = redrawAll || redrawEtc;
break;
}

if (invalidate)
{
if (now)
{
Refresh();
}
else
{
Invalidate(viewRect);
}
}
}

internal void Invalidate(Rectangle rect)
{
// Acts only in WPF interop mode, and the whole image is invalidated whatever rect is.
if (this.wpfInterop)
{
this.wpfImage.Invalidate();
}
}

internal void Refresh()
{
if (this.wpfInterop)
{
this.wpfImage.Refresh();
}
}
#endregion
#region Canvas
private DxWrapper.Surface deviceSurface;
private DxWrapper.Surface offscreenSurface;
private DxWrapper.Surface mainDepthBuffer;
private DxWrapper.Surface tempDepthBuffer;
private DxWrapper.Surface sectionSurface;
private DxWrapper.Texture sectionTexture;
private static bool debugSurface = false;

private DxWrapper.Surface[] hitTestSurface;
private DxWrapper.Texture[] hitTestTexture;

/// <summary>
/// Convenience function for converting colors
/// </summary>
public static System.Drawing.Color ValueToColor(float v)
{
// v from 0 to 1 maps to equal red, green and blue: 0.5 gives (int)127.5 = 127. Values outside that
// range give components FromArgb rejects with ArgumentException.
return System.Drawing.Color.FromArgb((int)(v * 255), (int)(v * 255), (int)(v * 255));
}

/// <summary>
/// Called whenever the device is to be set up or reset.
/// </summary>
private void UpdateGxResources(Rectangle rect)
{
// Releases old resources, grows the shared device to the largest visible scene while invisible
// scenes drop theirs, then creates the back-buffer view, two depth targets, an offscreen colour
// target and the section texture with its surface at device size and quality. On a lost device
// updateGxResources stays set, so the next BeginScene tries again.
DeleteGxResources();

int maxWidth = rect.Width;
int maxHeight = rect.Height;
this.deviceSurface = null;
// we use a device that will work for all of our graphics scenes
foreach (GraphicsScene graphicsScene in GraphicsSceneContext.GraphicsScenes.Values)
{
if (!graphicsScene.Visible)
{
graphicsScene.DeleteGxResources();
continue;
}
if (maxWidth < graphicsScene.Width)
maxWidth = graphicsScene.Width;
if (maxHeight < graphicsScene.Height)
maxHeight = graphicsScene.Height;
}
graphicsDevice.TryResizeDevice(maxWidth, maxHeight);
if (!graphicsDevice.IsDeviceLost)
{
int nSamples = Gx.Device.Quality;

maxWidth = Gx.Device.Width;
maxHeight = Gx.Device.Height;
this.deviceSurface = Gx.Device.GetBackBuffer(IntPtr.Zero, maxWidth, maxHeight);
this.mainDepthBuffer = Gx.Device.CreateDepthTarget(maxWidth, maxHeight, nSamples);
this.tempDepthBuffer = Gx.Device.CreateDepthTarget(maxWidth, maxHeight, nSamples);
this.offscreenSurface = Gx.Device.CreateRenderTarget(maxWidth, maxHeight, Gx.Device.ColorFormat, nSamples);
this.sectionTexture = Gx.Device.CreateTexture(maxWidth, maxHeight, 1, DxWrapper.Usage.RenderTarget, Gx.Device.ColorFormat);
this.sectionSurface = this.sectionTexture.GetSurfaceLevel(0);

this.updateGxResources = false;
this.updateGxResourcesDone = true;
}
}

private void FlipScene()
{
// Copies the view region of the back buffer into the section texture and draws it back as a
// four-vertex strip whose V coordinates are swapped (top vertices sample ty1, bottom ones 0),
// turning the image upside down. Every state it changes is restored at the end.
int depthState = Gx.Device.SetDepthState(DxWrapper.Device.DepthState0);
int blendState = Gx.Device.SetBlendState(DxWrapper.Device.BlendStateNoBlendDoWrite);
Gx.Device.CopyColorBuffer(this.deviceSurface, this.sectionSurface, viewRect);

float tx1 = (float)viewRect.Width / this.sectionTexture.Width;
float ty1 = (float)viewRect.Height / this.sectionTexture.Height;

DxWrapper.GraphicsBufferTransformedTextured vertices = Gx.Device.DynamicTransformedTextured;
Gx.Device.DynamicSmall.Lock(4, vertices);
vertices[0] = new DxWrapper.CustomVertex.TransformedTextured(0 - 0.5f, 0 - 0.5f, 0.0f, 1.0f, 0, ty1);
vertices[1] = new DxWrapper.CustomVertex.TransformedTextured(Width - 0.5f, 0 - 0.5f, 0.0f, 1.0f, tx1, ty1);
vertices[2] = new DxWrapper.CustomVertex.TransformedTextured(0 - 0.5f, Height - 0.5f, 0.0f, 1.0f, 0, 0);
vertices[3] = new DxWrapper.CustomVertex.TransformedTextured(Width - 0.5f, Height - 0.5f, 0.0f, 1.0f, tx1, 0);
Gx.Device.DynamicSmall.Unlock();

DxWrapper.EffectHandle programHandle = Gx.Device.SetProgram(DxWrapper.Device.ShaderImage);
DxWrapper.Texture prevTex = Gx.Device.SetTexture(0, this.sectionTexture);
Gx.Device.BeginProgram();
Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, DxWrapper.CustomVertex.TransformedTextured.StrideSize);
Gx.Device.DrawPrimitives(DxWrapper.PrimitiveType.TriangleStrip, 0, 4);
Gx.Device.EndProgram();
Gx.Device.SetTexture(0, prevTex);
Gx.Device.SetProgram(programHandle);
Gx.Device.SetBlendState(blendState);
Gx.Device.SetDepthState(depthState);
}

/// <summary>
/// Delete all directx resources
/// </summary>
internal void DeleteGxResources()
{
// Acts only once resources were created; the hit-test surfaces are released along with the section
// texture. Setting redrawAll and updateGxResources makes the next BeginScene rebuild everything
// and repaint.
if (this.updateGxResourcesDone)
{
// dissociate from the device
if (this.sectionSurface != null)
{
this.sectionSurface.Dispose();
this.sectionSurface = null;
this.sectionTexture.Dispose();
this.sectionTexture = null;

// in case we are dissociated from an interop graphics scene, we have to delete the hit testing bits
if (this.hitTestSurface != null)
{
foreach (DxWrapper.Surface surface in this.hitTestSurface)
{
surface.Dispose();
}
this.hitTestSurface = null;

foreach (DxWrapper.Texture texture in this.hitTestTexture)
{
texture.Dispose();
}
this.hitTestTexture = null;
}
}
if (this.mainDepthBuffer != null)
{
this.mainDepthBuffer.Dispose();
this.mainDepthBuffer = null;
}
if (this.tempDepthBuffer != null)
{
this.tempDepthBuffer.Dispose();
this.tempDepthBuffer = null;
}
if (this.offscreenSurface != null)
{
this.offscreenSurface.Dispose();
this.offscreenSurface = null;
}
this.redrawAll = true;
this.updateGxResourcesDone = false;
// force an update of the device the next time we need one
this.updateGxResources = true;
}
}

private void Dispose(bool disposing)
{
// Runs once. Static device event handlers are removed only on explicit Dispose, since a finalizer
// must not touch other managed objects; GPU resources are released in both paths.
if (!IsDisposed)
{
IsDisposed = true;
if (disposing)
{
// undo the events handlers for the static device
DxWrapper.Device.DeviceLost -= new DxWrapper.DeviceBeforeResetEventHandler(OnDeviceLost);
DxWrapper.Device.DeviceDestroying -= new EventHandler(OnDeviceDestroying);
}
DeleteGxResources();
}
}

~Scene()
{
Dispose(false);
}

public bool IsDisposed { get; private set; }
public void Dispose()
{
Dispose(true);
GC.SuppressFinalize(this);
}

private void OnDeviceLost(DxWrapper.DeviceResetType resetType)
{
// Resources tied to a lost or destroyed device are dropped so BeginScene recreates them.
DeleteGxResources();
}

private void OnDeviceDestroying(object sender, EventArgs e)
{
DeleteGxResources();
}
#endregion
#region Per-frame Execution
/// <summary>
/// Reset the camera back to its initial position.
/// </summary>
public void Reset()
{
// Clears cancel and returns both projection matrices to the fixed trimetric view; the camera
// transforms are not rebuilt here.
cancel = false;
projection = worldProjection = trimetric;
}

/// <summary>
/// Cancels any operations currently underway
/// </summary>
public void Cancel()
{
cancel = true;
}

/// <summary>
/// Sets the view size and aspect lock for the camera.
/// </summary>
/// <param name="viewWidth">Canvas width</param>
/// <param name="viewHeight">Canvas height</param>
public void NormalizeViewSize(int viewWidth, int viewHeight)
{
// The shorter side becomes 1: 800×600 gives 1.333… by 1, and equal sides give 1 by 1.
normalizedWidth = viewWidth < viewHeight ? 1 : viewWidth / (double)viewHeight;
normalizedHeight = viewHeight < viewWidth ? 1 : viewHeight / (double)viewWidth;

canvasWidth = viewWidth;
canvasHeight = viewHeight;
normalizeViewSizeDone = true;
}

private void PaintInternal()
{
// Guarded against reentry and skipped unless redrawAll is set. After BeginScene the target is
// cleared to transparent black; with bodies present both depth buffers are cleared, the main one
// is left bound, and opaque bodies, edges and then transparent bodies are drawn, so transparent
// surfaces blend over the finished opaque image. A failed BeginScene returns without EndScene, and
// the finally block always drops the guard.
if (insidePaintInternal || !redrawAll)
{
return;
}

insidePaintInternal = true;
try
{
if (!BeginScene())
{
return;
}

#region Do rendering
Gx.Device.SetRenderTarget(0, this.deviceSurface);
Gx.Device.Viewport = this.viewPort;
int backgroundColor = ColorValue.FromArgb(0, 0, 0, 0).Value;
Gx.Device.Clear(DxWrapper.ClearFlags.Target, backgroundColor, 1.0f, 0);
if (renderList != null)
{
if (renderList.bodies.Count + renderList.transparentBodies.Count > 0)
{
SetupRenderMatrices();
SetDepthBuffer(DepthBuffer.Temporary);
ClearDepthBuffer();
SetDepthBuffer(DepthBuffer.Main);
ClearDepthBuffer();
if (renderList != null)
{
if (renderList.bodies.Count > 0)
{
RenderOpaqueBodies();
}

RenderEdges();
if (renderList.transparentBodies.Count > 0)
{
RenderTransparentBodies();
}

// With debugSurface set, the frame is read back into a plain surface and saved as a PNG file.
if (debugSurface == true)
{
int m_w = (int)Width;
int m_h = (int)Height;
DxWrapper.Surface surface = Gx.Device.CreateOffscreenPlainSurface(m_w, m_h, Gx.Device.ColorFormat);
if (surface != null)
{
int depthState = Gx.Device.SetDepthState(DxWrapper.Device.DepthState0);
int blendState = Gx.Device.SetBlendState(DxWrapper.Device.BlendStateNoBlendDoWrite);
Gx.Device.CopyColorBuffer(this.deviceSurface, this.sectionSurface, viewRect);

Gx.Device.GetRenderTargetData(this.sectionSurface, surface);
using (DxWrapper.GraphicsBuffer surfaceBuffer = surface.Lock(null, DxWrapper.LockFlags.ReadOnly))
{
Bitmap newBitmap;

if (surfaceBuffer.Pitch != 0)
{
newBitmap = new Bitmap(m_w, m_h, surfaceBuffer.Pitch, System.Drawing.Imaging.PixelFormat.Format32bppPArgb, surfaceBuffer.DataBuffer);
newBitmap.Save("c:/tmp/000.png", System.Drawing.Imaging.ImageFormat.Png);
}
surface.Unlock();
}
surface.Dispose();
Gx.Device.SetDepthState(depthState);
Gx.Device.SetBlendState(blendState);
}
}

// for WPF composition we need to do a "flip" of our section of the surface
if (this.wpfImage != null && Gx.Device.Renderer == OblaLio.Renderer.OpenGL)
{
FlipScene();
}
}
}
}
if (debugSurface == true)
{
int m_w = Width;
int m_h = Height;
DxWrapper.Surface surface = Gx.Device.CreateOffscreenPlainSurface(m_w, m_h, Gx.Device.ColorFormat);
if (surface != null)
{
int depthState = Gx.Device.SetDepthState(DxWrapper.Device.DepthState0);
int blendState = Gx.Device.SetBlendState(DxWrapper.Device.BlendStateNoBlendDoWrite);
Gx.Device.CopyColorBuffer(this.deviceSurface, this.sectionSurface, viewRect);

Gx.Device.GetRenderTargetData(this.sectionSurface, surface);
using (DxWrapper.GraphicsBuffer surfaceBuffer = surface.Lock(null, DxWrapper.LockFlags.ReadOnly))
{
Bitmap newBitmap;

if (surfaceBuffer.Pitch != 0)
{
newBitmap = new Bitmap(m_w, m_h, surfaceBuffer.Pitch, System.Drawing.Imaging.PixelFormat.Format32bppArgb, surfaceBuffer.DataBuffer);
newBitmap.Save("c:/tmp/001.png", System.Drawing.Imaging.ImageFormat.Png);
}
surface.Unlock();
}
surface.Dispose();
Gx.Device.SetDepthState(depthState);
Gx.Device.SetBlendState(blendState);
}
}

#endregion

EndScene();
}
finally
{
insidePaintInternal = false;
}
}

void RenderOpaqueBodies()
{
// Each Set call returns the previous state, restored at the end. Items are grouped by part: when
// the part changes, its transform is loaded, or after a transformed part the base pushed at the
// start is restored with SetTransform(1). A body's own transform is pushed on top and popped after
// it; the material is set only when the colour changes, and SkipBody culls empty, sub-pixel and
// off-canvas bodies.
int renderState = Gx.Device.SetRenderState(DxWrapper.Device.RenderStateBias64Slope5Cullnone);
int depthState = Gx.Device.SetDepthState(DxWrapper.Device.DepthState3);
DxWrapper.EffectHandle programHandle = Gx.Device.SetProgram(this.techniqueInternal == Technique.Phong ? DxWrapper.Device.ShaderBodyPhong : DxWrapper.Device.ShaderSetPoint);
Gx.Device.BeginProgram();
Gx.Device.BeginDrawTriangleList();
ColorValue lastColor = ColorValue.Empty;
RenderPartItem lastItem = null;
bool lastTransform = false;
PushTransform();
foreach (RenderBodyItem item in renderList.bodies)
{
bool pushed = false;
if (lastItem != item.item)
{
lastItem = item.item;
if (lastItem.isTransformed)
{
lastTransform = true;
SetTransform(lastItem.transform);
}
else if (lastTransform)
{
lastTransform = false;
SetTransform(1);
}
}
if (item.transform != null)
{
pushed = true;
PushTransform();
AddTransform(item.transform);
}
BodyDisplay body = item.bodyDisplay;
body.EnsureBodyMesh(this, false);
if (!this.SkipBody(body))
{
if (lastColor != item.bodyColor)
{
this.SetBodyMaterial(item.bodyColor.Color, FinishStyle.MediumGloss, item.bodyColor.A);
Gx.Device.SetMaterial(this.material);
lastColor = item.bodyColor;
}
body.DrawMesh(Gx.Device);
}
if (pushed)
{
PopTransform();
}
}
Gx.Device.EndDrawPrimitives();
// lastTransform makes the pop reload the saved world only if a part transform is still applied;
// otherwise only the stack depth shrinks.
PopTransform(lastTransform);
Gx.Device.EndProgram();
Gx.Device.SetProgram(programHandle);
Gx.Device.SetRenderState(renderState);
Gx.Device.SetDepthState(depthState);
}

void RenderTransparentBodies()
{
DxWrapper.EffectHandle programHandle;
// Without Phong one pass is drawn with no culling. With Phong, blending is on, depth state 2 is
// used, and the bodies are drawn twice, first with counter-clockwise faces culled and then with
// clockwise ones, so each winding is drawn in its own pass.
int originalBlendState = Gx.Device.BlendState;
int originalDepthState = Gx.Device.DepthState;
int originalRenderState = 0;
if (this.techniqueInternal != Technique.Phong)
{
programHandle = DxWrapper.Device.ShaderSetPoint;
originalRenderState = Gx.Device.SetRenderState(DxWrapper.Device.RenderStateBias32Slope5Cullnone);
}
else
{
programHandle = DxWrapper.Device.ShaderBodyPhong;
originalRenderState = Gx.Device.SetRenderState(DxWrapper.Device.RenderStateBias32Slope5Cullccw);
Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);
Gx.Device.SetDepthState(DxWrapper.Device.DepthState2);
}
DxWrapper.EffectHandle prevProgram = Gx.Device.SetProgram(programHandle);
Gx.Device.BeginProgram();
for (int pass = 0; pass < 2; pass++)
{
Gx.Device.BeginDrawTriangleList();
ColorValue lastColor = ColorValue.Empty;
RenderPartItem lastItem = null;
bool lastTransform = false;
PushTransform();
foreach (RenderBodyItem item in renderList.transparentBodies)
{
if (lastItem != item.item)
{
lastItem = item.item;
if (lastItem.isTransformed)
{
lastTransform = true;
SetTransform(lastItem.transform);
}
else if (lastTransform)
{
lastTransform = false;
SetTransform(1);
}
}
BodyDisplay body = item.bodyDisplay;
body.EnsureBodyMesh(this, false);
if (!this.SkipBody(body))
{
if (lastColor != item.bodyColor)
{
this.SetBodyMaterial(item.bodyColor.Color, FinishStyle.MediumGloss, item.bodyColor.A);
Gx.Device.SetMaterial(this.material);
lastColor = item.bodyColor;
}
body.DrawMesh(Gx.Device);
}
}
Gx.Device.EndDrawPrimitives();
PopTransform(lastTransform);
if (this.techniqueInternal != Technique.Phong)
{
break;
}
Gx.Device.SetRenderState(DxWrapper.Device.RenderStateBias32Slope5Cullcw);
}
Gx.Device.EndProgram();
Gx.Device.SetProgram(prevProgram);
Gx.Device.SetRenderState(originalRenderState);
Gx.Device.SetBlendState(originalBlendState);
Gx.Device.SetDepthState(originalDepthState);
}

void RenderEdges()
{
// Edges of opaque and then transparent bodies are drawn as one line list with blending on, using
// the same part-transform grouping as RenderOpaqueBodies; the line colour changes only when it
// differs, and each kind of edge the mesh holds is drawn.
int blendState = Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);
int depthState = Gx.Device.SetDepthState(DxWrapper.Device.DepthState3);
DxWrapper.EffectHandle programHandle = Gx.Device.SetProgram(DxWrapper.Device.ShaderEdge);

ColorValue lastColor = ColorValue.Empty;
RenderPartItem lastItem = null;
bool lastTransform = false;

Gx.Device.BeginDrawLineList();
PushTransform();
foreach (RenderBodyItem item in renderList.bodies)
{
if (lastItem != item.item)
{
lastItem = item.item;
if (lastItem.isTransformed)
{
lastTransform = true;
SetTransform(lastItem.transform);
}
else if (lastTransform)
{
lastTransform = false;
SetTransform(1);
}
}
if (lastColor != item.edgeColor)
{
lastColor = ColorValue.FromColorValue(item.edgeColor.A, item.edgeColor);
Gx.Device.SetLineColor(lastColor);
}

BodyDisplay body = item.bodyDisplay;
body.EnsureBodyMesh(this, false);
if (body.HasRegularEdges)
body.DrawRegularEdges(Gx.Device);
if (body.HasLaminarEdges)
body.DrawLaminarEdges(Gx.Device);
if (body.HasTangentEdges)
body.DrawTangentEdges(Gx.Device);
if (body.HasSoftEdges)
body.DrawSoftEdges(Gx.Device);
if (body.HasOtherEdges)
body.DrawOtherEdges(Gx.Device);
}

foreach (RenderBodyItem item in renderList.transparentBodies)
{
if (lastItem != item.item)
{
lastItem = item.item;
if (lastItem.isTransformed)
{
lastTransform = true;
SetTransform(lastItem.transform);
}
else if (lastTransform)
{
lastTransform = false;
SetTransform(1);
}
}
if (lastColor != item.edgeColor)
{
lastColor = ColorValue.FromColorValue(item.edgeColor.A, item.edgeColor);
Gx.Device.SetLineColor(lastColor);
}

BodyDisplay body = item.bodyDisplay;
body.EnsureBodyMesh(this, false);
if (body.HasRegularEdges)
body.DrawRegularEdges(Gx.Device);
if (body.HasLaminarEdges)
body.DrawLaminarEdges(Gx.Device);
if (body.HasTangentEdges)
body.DrawTangentEdges(Gx.Device);
if (body.HasSoftEdges)
body.DrawSoftEdges(Gx.Device);
if (body.HasOtherEdges)
body.DrawOtherEdges(Gx.Device);
}
Gx.Device.EndDrawPrimitives();
PopTransform(lastTransform);

Gx.Device.SetProgram(programHandle);
Gx.Device.SetBlendState(blendState);
Gx.Device.SetDepthState(depthState);
}

/// <summary>
/// Whether a body is empty, smaller than a pixel or outside the canvas.
/// </summary>
private bool SkipBody(BodyDisplay bodyDisplay)
{
// Uses the mesh box: empty boxes and boxes whose diameter is below pixelSize are skipped.
// Otherwise half the diameter is projected to a pixel radius around the projected centre, and the
// body is skipped when that circle lies wholly off one side: a centre at x = -30 with radius 20
// has -30 + 20 < 0.
Box box = bodyDisplay.meshBox;
if (box.IsEmpty)
{
return true;
}
double radius = box.Diameter;
if (radius < pixelSize)
{
return true;
}
radius = Project(radius / 2);
Point3D center = box.Center;
Project(ref center);
if (center.X + radius < 0 || center.X - radius > canvasWidth)
{
return true;
}
if (center.Y + radius < 0 || center.Y - radius > canvasHeight)
{
return true;
}
return false;
}

/// <summary>
/// SetBodyMaterial reads the entry at the finish style's integer value as the specular exponent.
/// </summary>
private int[] finishStyleData = {
15, 15, 15, 15,
11, 11, 11, 15,
0, 0, 0, 0,
8, 8, 0, 15,
8, 8, 4, 15,
15, 11, 15, 15,
15, 15, 7, 15,
15, 15, 15, 15,
8, 0, 0, 15,
4, 4, 0, 15,
4, 11, 11, 15,
};

/// <summary>
/// Updates body material for passed in color
/// </summary>
public void SetBodyMaterial(System.Drawing.Color color, FinishStyle finishStyle, int alpha)
{
// set current material
int specularExp = finishStyleData[(int)finishStyle];
// Diffuse and ambient both come from the body colour with its alpha; the specular colour carries
// the exponent in each colour channel.
this.material.Diffuse = ColorValue.FromColor(alpha, color);
this.material.Ambient = ColorValue.FromColor(alpha, color);
this.material.Specular = new ColorValue(15, specularExp, specularExp, specularExp);
}

/// <summary>
/// Call once at the beginning of each frame, before any other drawing operations.
/// </summary>
/// <returns>False if we were unable to begin the frame.</returns>
private bool BeginScene()
{
// Needs the static graphicsDevice, and rebuilds resources first when flagged. True only if the
// device is still not lost after setup, so a device lost mid-setup skips the frame.
bool result = false;
if (graphicsDevice != null)
{
if (this.updateGxResources)
{
UpdateGxResources(this.viewRect);
}

if (!graphicsDevice.IsDeviceLost)
{
this.viewPort = new DxWrapper.Viewport(this.viewRect.Size);
Gx.Device.BeginScene(viewRect.Width, viewRect.Height, zoom);
Gx.Device.SetSamplerState(0, DxWrapper.Device.SamplerStateUwVwFlA1);

SetupEnvironment();

DxWrapper.Vector2 viewSize = new DxWrapper.Vector2(viewRect.Width, viewRect.Height);
Gx.Device.SetViewSize(viewSize);
result = !graphicsDevice.IsDeviceLost;
}
}
return result;
}

/// <summary>
/// Call once at the end of each frame, before presenting the rendering to the screen.
/// </summary>
private void EndScene()
{
if (graphicsDevice != null)
{
// Unbinding the depth target makes the next frame's SetDepthBuffer see a change and bind it again.
SetDepthBuffer(DepthBuffer.Disabled);
Gx.Device.EndScene();
}
}

private Transform4 transformWorldInverse = Transform4.Identity;
private Transform4 transformViewProjInverse = Transform4.Identity;
#endregion

private DxWrapper.Material material;
/// <summary>
/// Set when device resources must be recreated before the next frame; UpdateGxResources clears it
/// once creation succeeds.
/// </summary>
private bool updateGxResources = false;
// indicates that directx resources have been primed
private bool updateGxResourcesDone = false;
private bool setupMatricesDone = false;

// redraw the canvas
private bool redrawAll = false;
/// <summary>
/// Set by UpdateScene for RedrawEtc and read by RedrawPending.
/// </summary>
private bool redrawEtc = false;

private Technique techniqueInternal = Technique.Phong;

/// <summary>
/// World-space eye point recomputed in each SetupRenderMatrices.
/// </summary>
internal Point3D Eye;
#region Canvas Size
/// <summary>
/// Updates the view for a new canvas size
/// </summary>
public void OnResize(int width, int height)
{
// Same size does nothing. The new size is stored and renormalized and setupMatricesDone is
// cleared; with KeepZoomExtents on the model is refit, and the fallback rebuild covers both the
// no-fit case and a fit that returned an unchanged projection, since SetProjectionInternal then
// skips the camera. Resources and a redraw are flagged for the next frame.
if (Width == width && Height == height)
{
return;
}
Width = width;
Height = height;
viewRect = new Rectangle(0, 0, (int)Width, (int)Height);
NormalizeViewSize(Width,Height);
setupMatricesDone = false;
if (KeepZoomExtents)
{
Matrix proj = GetZoomExtentsProjection(sceneBox, Projection, true);
KeepZoomExtents = true;
SetProjectionInternal(proj, true, false, false);
}
if (!setupMatricesDone)
{
SetupCameraInternal(OblaLio.Geometry.Vector.Zero);
}
redrawAll = true;
updateGxResources = true;
}

/// <summary>
/// Signifies that width/height have been assigned yet.
/// </summary>
private bool normalizeViewSizeDone = false;

/// <summary>
/// Normalized width of viewing frustum at znear.
/// </summary>
private double normalizedWidth;

/// <summary>
/// Normalized height of viewing frustum at znear.
/// </summary>
private double normalizedHeight;

/// <summary>
/// Scale of world coordinates used to normalize camera position to a constant radius.
/// </summary>
private double worldScale;

/// <summary>
/// Zoom factor.
/// </summary>
private double zoom;

/// <summary>
/// Viewable canvas width.
/// </summary>
private double canvasWidth;

/// <summary>
/// Viewable canvas height.
/// </summary>
private double canvasHeight;

/// <summary>
/// Internal flag signifying whether current view is perspective projection.
/// </summary>
bool perspectiveView = false;

/// <summary>
/// Whether to keep the current zoom extents projection in place
/// </summary>
private bool keepZoomExtents;

/// <summary>
/// Whether to keep the current zoom extents projection of selected items in place
/// </summary>
private bool keepSelectedZoomExtents;
#endregion

/// <summary>
/// Current depth buffer
/// </summary>
private DepthBuffer depthBuffer = OblaLio.DepthBuffer.Disabled;

/// <summary>
/// Sets the direct3d depth buffer of the specified type
/// </summary>
internal DepthBuffer SetDepthBuffer(DepthBuffer db)
{
// The device is called only when the binding changes; the previous binding is returned so callers
// can restore it.
DepthBuffer prevDepthBuffer = depthBuffer;
if (this.depthBuffer != db)
{
this.depthBuffer = db;
switch (db)
{
case OblaLio.DepthBuffer.Disabled:
Gx.Device.SetDepthTarget(null);
break;
case OblaLio.DepthBuffer.Main:
Gx.Device.SetDepthTarget(this.mainDepthBuffer);
break;
case OblaLio.DepthBuffer.Temporary:
Gx.Device.SetDepthTarget(this.tempDepthBuffer);
break;
}
}
return prevDepthBuffer;
}

/// <summary>
/// Clears the current depth buffer
/// </summary>
internal void ClearDepthBuffer()
{
// Clears depth to 1.0, the farthest value, and stencil to 0 in whichever buffer SetDepthBuffer
// bound last, so the order of calls in PaintInternal decides which buffer is cleared.
Gx.Device.Clear(DxWrapper.ClearFlags.ZBuffer | DxWrapper.ClearFlags.Stencil, 0, 1.0f, 0);
}

// true if we are inside PaintInternal
private bool insidePaintInternal;
#region Transformation Matrices

/// <summary>
/// transWorld and transWorldInv are kept in step; every setter updates both and sends both to the
/// device.
/// </summary>
internal Transform4 transWorld;
internal Transform4 transWorldInv;

//view/proj transform and inverse
private Transform4 transCamera;
private Transform4 transView;
private Transform4 transProj;
private Transform4 transViewProj;
private Transform4 transViewProjInv;

/// <summary>
/// √3.
/// </summary>
private const double root3 = 1.7320508075688772;
/// <summary>
/// Built from two unit directions: (√3/2, -1/4, √3/4) has squared length 3/4 + 1/16 + 3/16 = 1,
/// (1/2, √3/4, -3/4) has 1/4 + 3/16 + 9/16 = 1, and their dot product √3/4 - √3/16 - 3√3/16 is 0.
/// Reset starts the camera from it.
/// </summary>
private static readonly Matrix trimetric = Matrix.CreateRotation(
new Direction(root3 / 2, -.25, root3 / 4),
new Direction(.5, root3 / 4, -.75));

/// <summary>
/// Applies a transform to the existing world matrix.
/// </summary>
public void AddTransform(OblaLio.Geometry.Matrix matrix)
{
// Premultiplies the world, recomputes its inverse and sends both to the device.
transWorld = matrix * transWorld;
this.transWorldInv = this.transWorld;
this.transWorldInv.Invert();
Gx.Device.SetWorldTransform(this.transWorld.Matrix4(), this.transWorldInv.Matrix4());
}

public void AddTransform(Transform4 matrix)
{
transWorld = matrix * transWorld;
this.transWorldInv = this.transWorld;
this.transWorldInv.Invert();
Gx.Device.SetWorldTransform(this.transWorld.Matrix4(), this.transWorldInv.Matrix4());
}

private void SetTransform(Matrix matrix)
{
this.transWorldInv = this.transWorld = new Transform4(matrix);
this.transWorldInv.Invert();
Gx.Device.SetWorldTransform(this.transWorld.Matrix4(), this.transWorldInv.Matrix4());
}

internal void SetTransform(int index)
{
// Index counts back from the top of the transform stack, 1 being the latest push: with three
// pushes, SetTransform(1) loads slot 2. It restores without popping.
index = this.projectionSavedStack - index;
transWorld = this.savedTransformWorld[index];
this.transWorldInv = this.savedTransformWorldInverse[index];
Gx.Device.SetWorldTransform(this.savedTransformWorldDx[index], savedTransformWorldInverseDx[index]);
}

#region Setup
public static Direction[] ClassicLight =
{
new Direction(-0.4f, -3, -1),
new Direction(2.4f, 1.2f, -1),
new Direction(-1.7f, 1.5f, -1),
};

internal LightingScheme lightingScheme = LightingScheme.Classic;
private DxWrapper.LightInfo[] lights;

public static int SelectedLight = 0;

/// <summary>
/// Default light directions.
/// </summary>
public static Direction[] DefaultLight = 
{
new Direction( -0.239,-0.87,-0.431 ),
new Direction( -0.636, 0.638,-0.434 ),
new Direction( 0.87, 0.236,-0.433 ),
new Direction( 0.319,-0.324,-0.891 ) ,
new Direction( 0.319,-0.324,-0.891 ) 
};

#endregion
#region Stack Handling
private const int projectionSavedStackSize = 32;
private DxWrapper.Transform4[] savedTransformWorld;
private DxWrapper.Transform4[] savedTransformWorldInverse;
private DxWrapper.Matrix4[] savedTransformWorldDx;
private DxWrapper.Matrix4[] savedTransformWorldInverseDx;

/// <summary>
/// Number of saved entries and next free slot of the four parallel arrays holding the world
/// transform, its inverse and device-format copies of both; pushes and pops must pair.
/// </summary>
private int projectionSavedStack;

/// <summary>
/// Pushes the current transform onto the transform stack.
/// </summary>
public void PushTransform()
{
// Device-format copies are stored too, so a restore hands saved matrices to the device without
// converting again.
this.savedTransformWorld[projectionSavedStack] = transWorld;
this.savedTransformWorldInverse[projectionSavedStack] = this.transWorldInv;
this.savedTransformWorldDx[projectionSavedStack] = transWorld.Matrix4();
this.savedTransformWorldInverseDx[projectionSavedStack] = this.transWorldInv.Matrix4();
projectionSavedStack++;
}

/// <summary>
/// Pops the last transform from the stack back into the world.
/// If "update" is false, does not actually update the world with the popped value.
/// </summary>
internal void PopTransform(bool update)
{
// With update false only the depth shrinks and the current world stays in place.
projectionSavedStack--;
if (update)
{
transWorld = this.savedTransformWorld[projectionSavedStack];
this.transWorldInv = this.savedTransformWorldInverse[projectionSavedStack];
Gx.Device.SetWorldTransform(this.savedTransformWorldDx[projectionSavedStack], this.savedTransformWorldInverseDx[projectionSavedStack]);
}
}

/// <summary>
/// Pops the last transform from the stack back into the world.
/// Forces transform to be reset.
/// </summary>
public void PopTransform()
{
projectionSavedStack--;
transWorld = this.savedTransformWorld[projectionSavedStack];
this.transWorldInv = this.savedTransformWorldInverse[projectionSavedStack];
Gx.Device.SetWorldTransform(this.savedTransformWorldDx[projectionSavedStack], this.savedTransformWorldInverseDx[projectionSavedStack]);
}

// The screen space projection matrix
private Matrix projection;

// the world projection (and camera) matrix
private Matrix worldProjection;
#endregion
#region Internal Render Matrices
private void SetupRenderMatrices()
{
// Sends per-frame camera data: the camera position taken into model space by the inverse
// worldProjection's rotation, a detail scale, the unprojected eye, the world and view-projection
// matrices with inverses, and the pixel size. The detail scale is the camera's model-space
// distance over twice the scene diameter, with the origin added to the box and a zero diameter
// taken as 1: distance 20 and a box 5 across give 2.
DxWrapper.Matrix4 platformMatrix = transWorld.Matrix4();
DxWrapper.Matrix4 platformMatrixInverse = transWorldInv.Matrix4();

float detailScale = 1.0f;
Matrix m = worldProjection.Inverse;
// eye position in model space
Point3D temp = m.RotationElement * cameraPosition;
DxWrapper.Vector3 eyePos = new DxWrapper.Vector3((float)temp.X, (float)temp.Y, (float)temp.Z);
// compute detail metrics
temp = m * cameraPosition;
Box tempSceneBox = sceneBox;
tempSceneBox += Point3D.Origin;
Vector sceneVector = new Vector(temp.X, temp.Y, temp.Z);
double diameter = tempSceneBox.Diameter;
if (diameter == 0)
{
diameter = 1;
}
detailScale = (float)(sceneVector.Magnitude / diameter / 2);
DxWrapper.Vector4 dirScale = new DxWrapper.Vector4((float)temp.X, (float)temp.Y, (float)temp.Z, 0);
Eye = new Point3D(canvasWidth / 2, canvasHeight / 2, -100);
this.Unproject(ref Eye);
// Normalized depth spans -1 to 1 under OpenGL and 0 to 1 under Direct3D, so the lowest screen Z
// depends on the renderer.
this.screenMinZ = (Gx.Device.Renderer == OblaLio.Renderer.OpenGL ? -1 : 0);
// After SetProjectionInternal or UpdateProjectionScale, worldProjection's A33 holds worldScale, so
// this is the near plane in world units.
this.nearPlaneW = nearPlane * worldProjection.A33;
DxWrapper.Vector4 eyePos4;
eyePos4 = new DxWrapper.Vector4(Eye.X, Eye.Y, Eye.Z, nearPlaneW);
Gx.Device.SetCamera(eyePos, dirScale, eyePos4);

Direction viewDir = m * Direction.DirZ;

eyePos = new DxWrapper.Vector3((float)viewDir.X, (float)viewDir.Y, (float)viewDir.Z);
Gx.Device.SetEnvScale(detailScale);
Gx.Device.SetWorldTransform(platformMatrix, platformMatrixInverse);
Gx.Device.SetViewProjTransform(transViewProj.Matrix4(), transformViewProjInverse.Matrix4());
Gx.Device.SetPixelSize((float)pixelSize);
}
#endregion

#region Camera variables
/// <summary>
/// The camera position of the view
/// </summary>
private Point3D cameraPosition;

/// <summary>
/// The camera up vector
/// </summary>
private Vector cameraUp;

/// <summary>
/// The direction of the camera.
/// </summary>
private Direction cameraDirection;

internal double screenMinZ;
internal double nearPlaneW;
private float nearPlane;
private float farPlane;

// size of the pixel at the origin of world space
private double pixelSize;
// if this is true, the scene box has to be recomputed
private bool updateSceneBox;
#endregion

#region Lighting
/// <summary>
/// The user settable lighting scheme options
/// </summary>
public enum LightingScheme
{
Classic,

Default,

Custom
}

/// <summary>
/// Sets up the lights for the current light setup
/// </summary>
private void SetupEnvironment()
{
// Lights are rebuilt each frame because their directions follow the inverse of the current
// worldProjection.
Matrix invTrans = this.worldProjection.Inverse;
SetupDefaultLights(invTrans);
Gx.Device.SetLight(lights, lights.Length);
}

/// <summary>
/// Sets up the default lights, rotated by the given transform.
/// </summary>
/// <param name="trans">The transform to apply to the light directions.</param>
private void SetupDefaultLights(Matrix trans)
{
int i = 0;
Direction dir;
if (lights == null || lights.Length != 5)
{
lights = new DxWrapper.LightInfo[5];
}
dir = trans * DefaultLight[i];
lights[i].Diffuse = ColorValue.FromColor(new ColorHsv(0, 0, 0));
lights[i].Ambient = ColorValue.FromColor(new ColorHsv(0, 0, 0));
lights[i].Specular = ColorValue.FromColor(new ColorHsv(0, 0, .75f));
lights[i].Direction.X = (float)dir.X;
lights[i].Direction.Y = (float)dir.Y;
lights[i].Direction.Z = (float)dir.Z;
i++;
dir = trans * DefaultLight[i];
lights[i].Diffuse = ColorValue.FromColor(new ColorHsv(0, 0, 0));
lights[i].Ambient = ColorValue.FromColor(new ColorHsv(0, 0, 0));
lights[i].Specular = ColorValue.FromColor(new ColorHsv(0, 0, .75f));
lights[i].Direction.X = (float)dir.X;
lights[i].Direction.Y = (float)dir.Y;
lights[i].Direction.Z = (float)dir.Z;
i++;
dir = trans * DefaultLight[i];
lights[i].Diffuse = ColorValue.FromColor(new ColorHsv(0, 0, 0));
lights[i].Ambient = ColorValue.FromColor(new ColorHsv(0, 0, 0));
lights[i].Specular = ColorValue.FromColor(new ColorHsv(0, 0, .75f));
lights[i].Direction.X = (float)dir.X;
lights[i].Direction.Y = (float)dir.Y;
lights[i].Direction.Z = (float)dir.Z;
i++;
dir = trans * DefaultLight[i];
lights[i].Diffuse = ColorValue.FromColor(new ColorHsv(0, 0, .7f));
lights[i].Ambient = ColorValue.FromColor(new ColorHsv(0, 0, .8f));
lights[i].Specular = ColorValue.FromColor(new ColorHsv(0, 0, .3f));
lights[i].Direction.X = (float)dir.X;
lights[i].Direction.Y = (float)dir.Y;
lights[i].Direction.Z = (float)dir.Z;
}
#endregion

/// <summary>
/// True between Attach and Detach; Invalidate, Refresh and mouse capture act only then.
/// </summary>
internal bool wpfInterop = false;
internal WpfImage wpfImage;
private Rectangle viewRect;
private DxWrapper.Viewport viewPort;
#endregion

public void Initialize()
{
}

/// <summary>
/// Attaches the scene to an image that displays it.
/// </summary>
public void Attach(WpfImage source)
{
// Binds to the image, adopts its size, sets an orthographic camera with matrices, forces resource
// creation and a repaint, and registers this scene as the image's interop object.
wpfImage = source;
wpfInterop = true;
Width = source.Width;
Height = source.Height;

viewRect = new Rectangle(0, 0, (int)Width, (int)Height);
NormalizeViewSize(Width, Height);
SetCamera(false, false, true);
redrawAll = true;
updateGxResources = true;
source.WpfInterop = this;
}

public void Detach()
{
if (wpfImage != null)
{
wpfImage.WpfInterop = null;
wpfImage = null;
}
wpfInterop = false;
}

public void OnRender()
{
// Paints when a redraw is pending, then presents the view rectangle to the image on every call.
PaintInternal();
Gx.Device.Present(IntPtr.Zero, this.wpfImage, viewRect, "");
}


internal void SetProjectionInternal(Matrix proj, bool keepZoom, bool updateScene, bool now)
{
// A projection equal to the current one is ignored, which also skips the camera rebuild. Otherwise
// a well-formed copy is stored and its scale split: worldProjection gets worldScale in A33 and
// zoom holds the rest, so A33 = 0.2 with worldScale 4 gives zoom 0.05; the camera is then rebuilt
// and a redraw optionally requested.
if (proj == projection)
{
return;
}
projection = proj;
projection = projection.WellFormed;
this.KeepZoomExtents = keepZoom;
worldProjection = new Matrix(projection.A00, projection.A01, projection.A02, projection.A03,
projection.A10, projection.A11, projection.A12, projection.A13,
projection.A20, projection.A21, projection.A22, projection.A23,
projection.A30, projection.A31, projection.A32, this.worldScale);
this.zoom = projection.A33 / worldScale;
SetupCameraInternal(OblaLio.Geometry.Vector.Zero);
if (updateScene)
{
UpdateScene(UpdateSceneType.RedrawAll, false, now);
}
}

internal void SetProjection(Matrix proj)
{
// Same scale split without well-forming, camera rebuild or redraw, so the camera matrices keep
// their old values until the next rebuild.
this.projection = proj;
this.zoom = projection.A33 / worldScale;
this.worldProjection = new Matrix(projection.A00, projection.A01, projection.A02, projection.A03,
projection.A10, projection.A11, projection.A12, projection.A13,
projection.A20, projection.A21, projection.A22, projection.A23,
projection.A30, projection.A31, projection.A32, this.worldScale);
}

}
}
