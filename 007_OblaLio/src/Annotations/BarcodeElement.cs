using System;
using System.Collections.Generic;

namespace OblaLio.Annotations
{
  /// <summary>
  /// Represents a single barcode polyline in a serialized barcode.
  /// </summary>
  [Serializable]
  public class BarcodePolyline
  {
    /// <summary>
    /// Interleaved x,y pairs; set by the public constructors and not reassigned afterwards.
    /// </summary>
    private readonly double[] coords;

    /// <summary>
    /// Hide empty ctor
    /// </summary>
    private BarcodePolyline()
    {
    }

    /// <summary>
    /// Initializes a new instance of the
    /// <see cref="BarcodePolyline"/> class.
    /// </summary>
    /// <param name="coords">
    /// The coords of the polyline.
    /// </param>
    public BarcodePolyline(params double[] coords)
    {
      Argument.IsNotNull("coords", coords);
      // Needs at least three vertices (six values) and an even count so every x has a matching y;
      // for example, 8 values give 4 vertices.
      Argument.IsTrue(
        "coords.Length > 0 && coords.Length % 2 == 0",
          (coords.Length >= 6) && (0 == coords.Length%2));
      // Copies into a private array so later changes to the caller's array do not alter this
      // polyline.
      this.coords = new double[coords.Length];
      coords.CopyTo(this.coords, 0);
    }

    /// <summary>
    /// Initializes a new instance of the
    /// <see cref="BarcodePolyline"/> class.
    /// </summary>
    /// <param name="coords">
    /// The coords of the Polyline.
    /// </param>
    public BarcodePolyline(ICollection<double> coords)
    {
      Argument.IsNotNull("coords", coords);
      Argument.IsTrue(
        "coords.Length > 0 && coords.Length % 2 == 0",
          (coords.Count >= 6) && (0 == coords.Count%2));
      // Same copy for collections; Count sizes the array before CopyTo fills it from index 0.
      this.coords = new double[coords.Count];
      coords.CopyTo(this.coords, 0);
    }

    /// <summary>
    /// Gets the number of vertices in the polyline.
    /// </summary>
    /// <value>
    /// The number of vertices in the polyline.
    /// </value>
    public int VerticesCount
    {
      // Exact because the constructors require an even count; the result is at least 3.
      get { return coords.Length/2; }
    }

    /// <summary>
    /// Indexer property to access individual x and y polyline coordinates
    /// </summary>
    /// <param name="index">
    /// The index of the X or Y coord.
    /// </param>
    /// <returns>
    /// The coordinate of the current index.
    /// </returns>
    public double this[int index]
    {
      // Raw index into the interleaved layout: even indices are X and odd indices are Y, so index
      // 5 is the Y of vertex 2.
      get { return coords[index]; }
    }

    /// <summary>
    /// Gets the X coordinate at the specified vertex index
    /// </summary>
    /// <param name="index">
    /// The vertex index of the X coord.
    /// </param>
    /// <returns>
    /// The X coordinate of the current vertex index.
    /// </returns>
    public double X(int index)
    {
      // The X of vertex i sits at 2*i, so vertex 3 reads coords[6]; a vertex index outside
      // 0..VerticesCount-1 throws IndexOutOfRangeException.
      return coords[2*index];
    }

    /// <summary>
    /// Gets the Y coordinate at the specified vertex index
    /// </summary>
    /// <param name="index">
    /// The vertex index of the Y coord.
    /// </param>
    /// <returns>
    /// The Y coordinate of the specified vertex index.
    /// </returns>
    public double Y(int index)
    {
      // The Y follows its X, so vertex 3 reads coords[7].
      return coords[2*index + 1];
    }

    /// <summary>
    /// Gets the polyline coordinates
    /// </summary>
    public ICollection<double> Coords
    {
      get { return coords; }
    }
  }

  /// <summary>
  /// Represents a single barcode text entity in a serialized barcode.
  /// Pairs text with the location parameters of that text: vertical and horizontal parameters
  /// </summary>
  [Serializable]
  public class BarcodeText
  {
    private readonly double horzParam;
    private readonly double vertParam;
    private readonly string text;

    /// <summary>
    /// Hide empty ctor
    /// </summary>
    private BarcodeText()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="BarcodeText"/> class.
    /// </summary>
    /// <param name="horzParam">
    /// The horizontal param.
    /// </param>
    /// <param name="vertParam">
    /// The vertical param.
    /// </param>
    /// <param name="text">
    /// The text.
    /// </param>
    public BarcodeText(double horzParam, double vertParam, string text)
    {
      // Only null is rejected; an empty string is accepted as text.
      Argument.IsNotNull("text", text);

      this.horzParam = horzParam;
      this.vertParam = vertParam;
      this.text = text;
    }

    /// <summary>
    /// Gets the Horizontal Parameter.
    /// </summary>
    public double HorzParam
    {
      get { return horzParam; }
    }

    /// <summary>
    /// Gets the Vertical Parameter.
    /// </summary>
    public double VertParam
    {
      get { return vertParam; }
    }

    /// <summary>
    /// Gets the Barcode text.
    /// </summary>
    public string Text
    {
      get { return text; }
    }
  }
}
