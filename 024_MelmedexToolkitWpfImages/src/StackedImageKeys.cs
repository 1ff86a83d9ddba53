/*
 * Builds layered icon descriptions as read-only lists of ImageLayerDefinition, either by listing
 * layers directly or through the CreateStackedImageKey overloads. Those overloads place a main
 * image, merge the corner dictionary's keys into one flag value, give the main layer the cutout
 * geometry that StackedImageShapes returns for those flags, and then append the corner layers, so
 * the main layer comes first in their results. The object-valued overloads position each corner
 * from StackedImageConstants by its flag, while the definition-valued overloads append the
 * supplied definitions unchanged. The color methods either pass a Color as the main image key or
 * fill a closed path drawn in a 500 by 500 frame and stack a named icon over it. The public static
 * fields are fixed compositions built once during static initialization and shared by every
 * reader.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;

using Melmedex.Toolkit.Common.Extensions.Attributes;
using Melmedex.Toolkit.Wpf.Extensions;

using Color = System.Drawing.Color;
using FeatureName = Melmedex.Toolkit.Common.Extensions.Attributes.FeatureName;

namespace Melmedex.Toolkit.Wpf.Images
{
  /// <summary>
  /// Static class for standard stacked image layer keys
  /// </summary>
  public static class StackedImageKeys
  {
    /// <summary>
    /// A single bottom-right corner gives a two-entry result: the main icon with its bottom-right
    /// cut out, followed by the error icon placed at the bottom-right corner position with the
    /// shared corner size from StackedImageConstants.
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> BoxesComponentNodeWithErrorIcon = CreateStackedImageKey("BoxesComponentNodeIcon", new Dictionary<StackedImageCutoutLocations, object>()
    {
            { StackedImageCutoutLocations.BottomRight, "StatusErrorIcon2" }
    });

    /// <summary>
    /// With two keys the cutout flags combine to BottomRight | TopRight, so the main icon is cut at
    /// both corners and the result has three entries: the main icon first, then the lock and record
    /// icons in the dictionary's enumeration order, each at its own corner position.
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> BoxesComponentNodeWithLockIcon = CreateStackedImageKey("BoxesComponentNodeIcon", new Dictionary<StackedImageCutoutLocations, object>()
    {
            { StackedImageCutoutLocations.BottomRight, "LockIcon" },
            { StackedImageCutoutLocations.TopRight, "PlaybackRecordIcon" }
    });

    /// <summary>
    /// Creates a stacked image using the provided color as the main image, with a stacked plane layer in the top right corner.
    /// </summary>
    public static ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> CreateColorLayerStackedImage(Color color)
    {
      // The dictionary holds an image key rather than a definition, so the object-valued overload
      // is chosen and the corner is positioned and sized from StackedImageConstants instead of by
      // the caller.
      Dictionary<StackedImageCutoutLocations, object> imageLayers = new()
      {
        { StackedImageCutoutLocations.TopRight, "StackedPlaneLayerIcon" }
      };

      // The Color itself becomes the center image key at the standard centered corner and size;
      // the result is the Color layer with its top-right cut out, then the plane-layer icon at the
      // top-right position.
      return CreateStackedImageKey(color, imageLayers);
    }

    /// <summary>
    /// If the provided color is not transparent, a primary image will be layered with a custom color geometry. If there is no custom
    /// color, the passed void lines geometry will still be layered.
    /// </summary>
    public static ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> CreateFaceColorOverrideStackedImage(Color color)
    {
      // Unlike the standard centered placement, the main image here spans 0 to 0.7 horizontally
      // and 0.2 to 0.9 vertically, given the 0.7 by 0.7 size set next.
      Point cornerIconLocation = new(0, 0.2);
      Size cornerIconSize = new(0.7, 0.7);

      // This overlay covers the whole frame from (0, 0) at size 1 by 1; its dictionary key below
      // only decides which corner of the main image is cut out, not where the overlay is placed.
      Extensions.Images.ImageLayerDefinition voidLinesGeometry = new("FaceColorOverrideIcon", new Point(0, 0), new Size(1, 1));

      // Because the values are ImageLayerDefinition, the definition-valued overload is used, which
      // appends this layer unchanged instead of moving it to the bottom-right corner position and
      // corner size.
      Dictionary<StackedImageCutoutLocations, Extensions.Images.ImageLayerDefinition> imageLayers = new()
      {
        { StackedImageCutoutLocations.BottomRight, voidLinesGeometry }
      };

      // Result order: the Color main layer with a bottom-right cutout at the custom position and
      // size, then the full-frame overlay.
      return CreateStackedImageKey(color, cornerIconLocation, cornerIconSize, imageLayers);
    }

    /// <summary>
    /// If the provided color is not transparent, a primary image will be layered with a custom color geometry. If there is no custom
    /// color, the passed void lines geometry will still be layered.
    /// </summary>
    public static ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> CreateBodyColorOverrideStackedImage(Color color)
    {
      // A transparent square from the origin to (500, 500); the outline below only reaches x
      // 466.508 and spans y 8.992 to 463.286, so this square is what makes the paired geometries
      // cover the full 0 to 500 frame.
      RectangleGeometry viewbox = new(new Rect(new Size(500, 500)));
      // The figure begins on the rim of a round notch at (392.706, 268.645) and is closed, so the
      // outline ends back at this point after the last curve.
      PathFigure figure = new()
      {
        StartPoint = new Point(392.706, 268.645),
        IsClosed = true,
      };

      // Curves from the notch rim out to (465.82, 292.48), which is about 124.06 units from the
      // notch center (392.706, 392.705), the same distance as the start point; the trailing true
      // on each segment marks it as stroked.
      figure.Segments.Add(new BezierSegment(new Point(420.046, 268.645), new Point(445.316, 277.497), new Point(465.82, 292.48), true));
      // Short step onto the right edge at x 466.508.
      figure.Segments.Add(new LineSegment(new Point(466.508, 291.813), true));
      // Straight up the right edge to the top at y 8.992.
      figure.Segments.Add(new LineSegment(new Point(466.508, 8.992), true));
      // Along the top to (130.702, 8.992), where the top-left corner is cut off diagonally.
      figure.Segments.Add(new LineSegment(new Point(130.702, 8.992), true));
      // Diagonal down to the left edge at (0, 127.044).
      figure.Segments.Add(new LineSegment(new Point(0, 127.044), true));
      // Straight down the left edge to the bottom at y 463.286.
      figure.Segments.Add(new LineSegment(new Point(0, 463.286), true));
      // Along the bottom to (289.539, 463.286), stopping short of the notch.
      figure.Segments.Add(new LineSegment(new Point(289.539, 463.286), true));
      // Small step onto the lower end of the notch rim, again about 124.07 units from the notch
      // center.
      figure.Segments.Add(new LineSegment(new Point(290.22, 462.626), true));
      // Both closing curves trace a concave arc around (392.706, 392.705): this curve ends at
      // (268.646, 392.705), 124.06 units left of that center, so the bottom-right of the square is
      // left unfilled by a round notch rather than a straight corner.
      figure.Segments.Add(new BezierSegment(new Point(276.611, 442.717), new Point(268.646, 418.642), new Point(268.646, 392.705), true));
      // Finishes the arc at the figure's start; the control points (268.646, 324.189) and
      // (324.189, 268.645) are mirror images across the diagonal through the notch center, so the
      // arc is symmetric.
      figure.Segments.Add(new BezierSegment(new Point(268.646, 324.189), new Point(324.189, 268.645), new Point(392.706, 268.645), true));

      // With one closed figure, the nonzero rule fills the entire interior of the outline.
      PathGeometry pathGeometry = new()
      {
        FillRule = FillRule.Nonzero,
      };
      // A PathGeometry with no figures is empty, so the figure has to be added before the geometry
      // is paired with a color.
      pathGeometry.Figures.Add(figure);

      // The full square is paired with Colors.Transparent, so it contributes extent but no visible
      // fill.
      Extensions.Images.ImageGeometryColor backgroundPathLayer = new(Colors.Transparent, viewbox);
      // FromColor turns the System.Drawing.Color parameter into the color value ImageGeometryColor
      // takes, the same kind as Colors.Transparent above, and the outline is filled with it.
      Extensions.Images.ImageGeometryColor colorPathLayer = new(color.FromColor(), pathGeometry);

      // List order is kept: the transparent square, then the colored outline.
      List<Extensions.Images.ImageGeometryColor> imageGeometryColors = new() { backgroundPathLayer, colorPathLayer };

      // Two full-frame layers without any cutout: the colored geometry first, then the named icon
      // at the same position and size.
      return new Extensions.Images.ImageLayerCollection(new List<Extensions.Images.ImageLayerDefinition>()
            {
                new Extensions.Images.ImageLayerDefinition(imageGeometryColors, new Point(0, 0), new Size(1, 1)),
                new Extensions.Images.ImageLayerDefinition("BodyColorOverrideIcon", new Point(0, 0), new Size(1, 1))
            });
    }

    /// <summary>
    /// If the provided color is not transparent, a primary image will be layered with a custom color geometry. If there is no custom
    /// color, the passed void lines geometry will still be layered.
    /// </summary>
    public static ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> CreateEdgeColorOverrideStackedImage(Color color)
    {
      // Same transparent 500 by 500 square as the body variant; this outline spans x 32.065 to
      // 466.508 and y 0.001 to 499.999, so only the square covers the full width.
      RectangleGeometry viewbox = new(new Rect(new Size(500, 500)));
      // Starts on the notch rim directly above the notch center (392.706, 392.7), 124.863 units
      // away.
      PathFigure figure = new()
      {
        StartPoint = new Point(392.706, 267.837),
        IsClosed = true,
      };

      // Curves out to (466.414, 291.914), about the same 124.86 units from the notch center, just
      // before the right edge.
      figure.Segments.Add(new BezierSegment(new Point(420.277, 267.837), new Point(445.756, 276.78), new Point(466.414, 291.914), true));
      // Tiny joining step onto the right edge at x 466.508.
      figure.Segments.Add(new LineSegment(new Point(466.508, 291.813), true));
      // Straight up the right edge to (466.508, 124.11).
      figure.Segments.Add(new LineSegment(new Point(466.508, 124.11), true));
      // Slanted edge up to the top vertex near (251.156, 0).
      figure.Segments.Add(new LineSegment(new Point(251.156, 0.001), true));
      // Slanted edge down to the left side at (32.065, 126.48).
      figure.Segments.Add(new LineSegment(new Point(32.065, 126.48), true));
      // Straight down the left side to y 374.835.
      figure.Segments.Add(new LineSegment(new Point(32.065, 374.835), true));
      // Slanted edge to the bottom vertex near (251.234, 500).
      figure.Segments.Add(new LineSegment(new Point(251.234, 499.999), true));
      // Back up toward the notch, to (297.295, 473.454).
      figure.Segments.Add(new LineSegment(new Point(297.295, 473.454), true));
      // Tiny step onto the lower end of the notch rim.
      figure.Segments.Add(new LineSegment(new Point(297.392, 473.351), true));
      // The closing curves form a concave arc around (392.706, 392.7): this one ends at (267.842,
      // 392.7), 124.864 units left of the center, a slightly larger radius than the body outline's
      // 124.06.
      figure.Segments.Add(new BezierSegment(new Point(278.963, 451.593), new Point(267.842, 423.447), new Point(267.842, 392.7), true));
      // Ends at the figure's start; the control points are mirrored across the diagonal through
      // the notch center, as in the body outline.
      figure.Segments.Add(new BezierSegment(new Point(267.842, 323.74), new Point(323.746, 267.837), new Point(392.706, 267.837), true));

      // Nonzero fill of the single closed figure fills the whole outline interior.
      PathGeometry pathGeometry = new()
      {
        FillRule = FillRule.Nonzero,
      };
      // The figure is added before the geometry is used so the geometry is not empty.
      pathGeometry.Figures.Add(figure);

      // Transparent full square, listed before the colored outline as in the other color methods.
      Extensions.Images.ImageGeometryColor backgroundPathLayer = new(Colors.Transparent, viewbox);
      // The outline takes the converted caller color.
      Extensions.Images.ImageGeometryColor colorPathLayer = new(color.FromColor(), pathGeometry);

      // Square first, outline second.
      List<Extensions.Images.ImageGeometryColor> imageGeometryColors = new() { backgroundPathLayer, colorPathLayer };

      // Colored geometry layer, then the named edge icon, both full frame and without cutout.
      return new Extensions.Images.ImageLayerCollection(new List<Extensions.Images.ImageLayerDefinition>()
            {
                new Extensions.Images.ImageLayerDefinition(imageGeometryColors, new Point(0, 0), new Size(1, 1)),
                new Extensions.Images.ImageLayerDefinition("EdgeColorOverrideIcon", new Point(0, 0), new Size(1, 1))
            });
    }

    /// <summary>
    /// If the provided color is not transparent, a primary image will be layered with a custom color geometry. If there is no custom
    /// color, the passed void lines geometry will still be layered.
    /// </summary>
    public static ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> CreateMarkerDotStackedImage(Color color)
    {
      // Here the circle itself spans 0 to 500 on both axes, so its bounds coincide with this
      // transparent square.
      RectangleGeometry viewbox = new(new Rect(new Size(500, 500)));
      // Starts at the rightmost point of a circle centered at (250, 250) with radius 250.
      PathFigure figure = new()
      {
        StartPoint = new Point(500, 250),
        IsClosed = true,
      };

      // Each Bezier draws one quarter of the circle; control points sit 138.071 along the tangent
      // from each end, which is 250 times the common 0.5523 circle-approximation constant, and
      // 111.929 is 250 minus 138.071. This quarter runs from the right point to the bottom point
      // (250, 500).
      figure.Segments.Add(new BezierSegment(new Point(500, 388.071), new Point(388.071, 500), new Point(250, 500), true));
      // Bottom point to the left point (0, 250).
      figure.Segments.Add(new BezierSegment(new Point(111.929, 500), new Point(0, 388.071), new Point(0, 250), true));
      // Left point to the top point (250, 0).
      figure.Segments.Add(new BezierSegment(new Point(0, 111.929), new Point(111.929, 0), new Point(250, 0), true));
      // Top point back to the start, so the closed figure is the full circle.
      figure.Segments.Add(new BezierSegment(new Point(388.071, 0), new Point(500, 111.929), new Point(500, 250), true));

      // Nonzero fill fills the whole disc.
      PathGeometry pathGeometry = new()
      {
        FillRule = FillRule.Nonzero,
      };
      // The figure is added before the geometry is paired with a color.
      pathGeometry.Figures.Add(figure);

      // Transparent full square, first in the list.
      Extensions.Images.ImageGeometryColor backgroundPathLayer = new(Colors.Transparent, viewbox);
      // The disc takes the converted caller color.
      Extensions.Images.ImageGeometryColor colorPathLayer = new(color.FromColor(), pathGeometry);

      // Square first, disc second.
      List<Extensions.Images.ImageGeometryColor> imageGeometryColors = new() { backgroundPathLayer, colorPathLayer };

      // Same two full-frame layers as the other color methods, with the transparent block icon
      // stacked over the colored disc.
      return new Extensions.Images.ImageLayerCollection(new List<Extensions.Images.ImageLayerDefinition>()
            {
                new Extensions.Images.ImageLayerDefinition(imageGeometryColors, new Point(0, 0), new Size(1, 1)),
                new Extensions.Images.ImageLayerDefinition("TransparentBlockIcon", new Point(0, 0), new Size(1, 1))
            });
    }

    /// <summary>
    /// Creates a stacked image with only a centered main image.
    /// </summary>
    public static ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> CreateStackedImageKey(object centerImageKey)
    {
      // An empty dictionary leaves the cutout flags at None, so the result holds only the main
      // layer at the standard centered position and size.
      return CreateStackedImageKey(centerImageKey, new Dictionary<StackedImageCutoutLocations, object>());
    }

    /// <summary>
    /// Creates a stacked image with a centered main image and the given corner image keys.
    /// </summary>
    public static ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> CreateStackedImageKey(object centerImageKey, Dictionary<StackedImageCutoutLocations, object> cornerImages)
    {
      // Supplies the standard centered corner and size from StackedImageConstants and passes the
      // dictionary on unchanged, null included, so the object-valued overload below positions the
      // corners.
      return CreateStackedImageKey(centerImageKey, StackedImageConstants.CenteredIconTopLeftCorner, StackedImageConstants.CenteredIconSize, cornerImages);
    }

    /// <summary>
    /// Creates a stacked image with a centered main image and the given corner layer definitions.
    /// </summary>
    public static ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> CreateStackedImageKey(object centerImageKey, Dictionary<StackedImageCutoutLocations, Extensions.Images.ImageLayerDefinition> cornerImages)
    {
      // Same defaults as the object-valued version; the dictionary's value type selects the
      // overload that appends definitions unchanged.
      return CreateStackedImageKey(centerImageKey, StackedImageConstants.CenteredIconTopLeftCorner, StackedImageConstants.CenteredIconSize, cornerImages);
    }

    /// <summary>
    /// Creates a stacked image whose main image is cut out at the corners holding the given corner image keys.
    /// </summary>
    public static ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> CreateStackedImageKey(object mainImageKey, Point mainImageLocation, Size maingImageSize, Dictionary<StackedImageCutoutLocations, object> cornerImages)
    {
      // Collects the main layer first, then one layer per corner entry.
      List<Extensions.Images.ImageLayerDefinition> layers = new();
      // Starts at None so that with no entries, or a null dictionary, the main layer receives the
      // cutout for None.
      StackedImageCutoutLocations cutoutLocations = StackedImageCutoutLocations.None;

      // A null dictionary is accepted and treated as having no corners.
      if (cornerImages != null)
      {
        // OR-ing every key gives the union of cut corners; keys BottomRight and TopRight yield
        // BottomRight | TopRight, and a key that already combines flags contributes all of them.
        foreach (StackedImageCutoutLocations location in cornerImages.Keys)
        {
          cutoutLocations |= location;
        }
      }

      // The main layer carries both the cutout geometry for the combined flags and the flags
      // themselves, and it is added before any corner so it is always at index 0.
      Extensions.Images.ImageLayerDefinition mainLayer = new(mainImageKey, mainImageLocation, maingImageSize, StackedImageShapes.GetCutoutGeometry(cutoutLocations), cutoutLocations);
      layers.Add(mainLayer);

      // Second pass over the same dictionary, after the cutout has been fixed from all keys.
      if (cornerImages != null)
      {
        foreach (KeyValuePair<StackedImageCutoutLocations, object> cornerImage in cornerImages)
        {
          // Stays at its default, the point (0, 0), when a key has none of the four corner flags,
          // so such an entry is placed at the origin.
          Point cornerPosition = default;
          // The checks run BottomLeft, BottomRight, TopLeft, TopRight and stop at the first match,
          // so a single key of BottomRight | TopRight is placed only at the bottom-right position
          // even though both corners were cut out of the main image.
          if (cornerImage.Key.HasFlag(StackedImageCutoutLocations.BottomLeft))
          {
            cornerPosition = StackedImageConstants.BottomLeftCornerPositon;
          }
          else if (cornerImage.Key.HasFlag(StackedImageCutoutLocations.BottomRight))
          {
            cornerPosition = StackedImageConstants.BottomRightCornerPositon;
          }
          else if (cornerImage.Key.HasFlag(StackedImageCutoutLocations.TopLeft))
          {
            cornerPosition = StackedImageConstants.TopLeftCornerPositon;
          }
          else if (cornerImage.Key.HasFlag(StackedImageCutoutLocations.TopRight))
          {
            cornerPosition = StackedImageConstants.TopRightCornerPositon;
          }

          // Every corner gets the same CornerIconSize, whatever its location; a dictionary with
          // three entries therefore yields four layers.
          layers.Add(new Extensions.Images.ImageLayerDefinition(cornerImage.Value, cornerPosition, StackedImageConstants.CornerIconSize));
        }
      }

      // The list is wrapped in an ImageLayerCollection, which callers receive as the read-only
      // collection type.
      return new Extensions.Images.ImageLayerCollection(layers);
    }

    /// <summary>
    /// Creates a stacked image whose main image is cut out at the corners holding the given corner layer definitions.
    /// </summary>
    public static ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> CreateStackedImageKey(object mainImageKey, Point mainImageLocation, Size maingImageSize, Dictionary<StackedImageCutoutLocations, Extensions.Images.ImageLayerDefinition> cornerImages)
    {
      // Same layout as the object-valued version: main layer first, then the supplied definitions.
      List<Extensions.Images.ImageLayerDefinition> layers = new();
      // None when there are no entries, giving the main layer the cutout for None.
      StackedImageCutoutLocations cutoutLocations = StackedImageCutoutLocations.None;

      // A null dictionary means no corners here as well.
      if (cornerImages != null)
      {
        // The union of keys decides the cutout, exactly as in the object-valued version.
        foreach (StackedImageCutoutLocations location in cornerImages.Keys)
        {
          cutoutLocations |= location;
        }
      }

      // The cutout comes from the keys alone; the supplied definitions' own positions and sizes
      // play no part in it.
      Extensions.Images.ImageLayerDefinition mainLayer = new(mainImageKey, mainImageLocation, maingImageSize, StackedImageShapes.GetCutoutGeometry(cutoutLocations), cutoutLocations);
      layers.Add(mainLayer);

      // Null again means only the main layer is returned.
      if (cornerImages != null)
      {
        // Values are appended as given, in the dictionary's enumeration order, and their keys have
        // no effect on placement: a definition keyed BottomRight but located at (0, 0) with size 1
        // by 1 still covers the whole frame, as in CreateFaceColorOverrideStackedImage.
        foreach (Extensions.Images.ImageLayerDefinition cornerLayer in cornerImages.Values)
        {
          layers.Add(cornerLayer);
        }
      }

      // Wrapped the same way as the object-valued result.
      return new Extensions.Images.ImageLayerCollection(layers);
    }

    /// <summary>
    /// Warning badge at the top-right; only that corner of the main icon is cut out.
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> DisplacementWarningIcon = CreateStackedImageKey("SimulationDisplacementIcon", new Dictionary<StackedImageCutoutLocations, object>()
    {
            { StackedImageCutoutLocations.TopRight, "StatusWarningIcon7" }
    });

    /// <summary>
    /// Built directly, so neither layer gets a cutout and the plus sign overlaps the box: it starts
    /// at x 0.55 with width 0.45, ending flush with the right edge at 1.0, and spans 0 to 0.45
    /// vertically.
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> AddAdditivePartIcon = new(new List<Extensions.Images.ImageLayerDefinition>()
    {
            new Extensions.Images.ImageLayerDefinition("BoxFilledWireframeIcon4Alt", new Point(0, 0), new Size(1, 1)),
            new Extensions.Images.ImageLayerDefinition("PlusSignIcon3", new Point(0.55, 0), new Size(0.45, 0.45)),
    });

    /// <summary>
    /// Top-right corner entry, placed at StackedImageConstants.TopRightCornerPositon.
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> GravityWithWarning = CreateStackedImageKey("SimulationGravityIcon", new Dictionary<StackedImageCutoutLocations, object>()
    {
            { StackedImageCutoutLocations.TopRight, "StatusInfoIcon" }
    });

    /// <summary>
    /// Same corner layout as GravityWithWarning, over a different main icon.
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> MeshWithWarning = CreateStackedImageKey("MeshCubeNoOutlineWithHollowGearIcon", new Dictionary<StackedImageCutoutLocations, object>()
    {
            { StackedImageCutoutLocations.TopRight, "StatusInfoIcon" }
    });

    /// <summary>
    /// A corner value can be any image key, here a box icon drawn at corner size over the cut
    /// bottom-right.
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> PhysicsRegionIcon = CreateStackedImageKey("PhysicsIcon2", new Dictionary<StackedImageCutoutLocations, object>()
    {
      { StackedImageCutoutLocations.BottomRight, "BoxFilledWireframeIcon4Alt" }
    });

    /// <summary>
    /// Bottom-right eye badge; the result is the cut main icon, then the eye at corner size.
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> MeshWithEyeIcon = CreateStackedImageKey("BoxesWithMeshIcon", new Dictionary<StackedImageCutoutLocations, object>()
    {
            { StackedImageCutoutLocations.BottomRight, "ShowEyeIcon" }
    });

    /// <summary>
    /// Bottom-right plus sign, the same badge SharpMeshWithPlusIcon uses over a different mesh
    /// icon.
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> SmoothMeshWithPlusIcon = CreateStackedImageKey("MeshSmoothFacetsIcon", new Dictionary<StackedImageCutoutLocations, object>()
    {
            { StackedImageCutoutLocations.BottomRight, "PlusSignIcon3" }
    });

    /// <summary>
    /// This and the next field share the main icon and differ only in the bottom-right badge.
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> MeshWithPlayIcon = CreateStackedImageKey("MeshIcon", new Dictionary<StackedImageCutoutLocations, object>()
    {
            { StackedImageCutoutLocations.BottomRight, "PlayWithArrowsIcon" }
    });

    /// <summary>
    /// Pause counterpart of MeshWithPlayIcon, with the same cutout and position.
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> MeshWithPauseIcon = CreateStackedImageKey("MeshIcon", new Dictionary<StackedImageCutoutLocations, object>()
    {
            { StackedImageCutoutLocations.BottomRight, "PauseWithArrowsIcon" }
    });

    /// <summary>
    /// Same plus badge as SmoothMeshWithPlusIcon.
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> SharpMeshWithPlusIcon = CreateStackedImageKey("MeshSharpsIcon", new Dictionary<StackedImageCutoutLocations, object>()
    {
            { StackedImageCutoutLocations.BottomRight, "PlusSignIcon3" }
    });

    /// <summary>
    /// This and StopVariationsIcon share the main icon and the bottom-right cutout.
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> SolveVariationsIcon = CreateStackedImageKey("ListOfRectanglesIcon", new Dictionary<StackedImageCutoutLocations, object>()
    {
            { StackedImageCutoutLocations.BottomRight, "OnToggleIcon" }
    });

    /// <summary>
    /// Stop badge at the bottom-right.
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> StopVariationsIcon = CreateStackedImageKey("ListOfRectanglesIcon", new Dictionary<StackedImageCutoutLocations, object>()
    {
            { StackedImageCutoutLocations.BottomRight, "StopIcon" }
    });

    /// <summary>
    /// ProfileIcon is the main image for this and the next two fields; only the bottom-right key
    /// differs.
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> ReadOnlyIcon = CreateStackedImageKey("ProfileIcon", new Dictionary<StackedImageCutoutLocations, object>()
    {
      { StackedImageCutoutLocations.BottomRight, "LockIcon" }
    });

    /// <summary>
    /// Plus badge over the profile icon's bottom-right cutout.
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> ShareIconforCollaboration = CreateStackedImageKey("ProfileIcon", new Dictionary<StackedImageCutoutLocations, object>()
    {
            { StackedImageCutoutLocations.BottomRight, "PlusBadge" }
    });

    /// <summary>
    /// Materials icon at the bottom-right corner size.
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> UserDefinedMaterialIcon = CreateStackedImageKey("ProfileIcon", new Dictionary<StackedImageCutoutLocations, object>()
    {
            { StackedImageCutoutLocations.BottomRight, "MaterialsIcon" }
    });

    /// <summary>
    /// This and PassiveModePortIcon put the same bottom-right badge on different port icons.
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> PassiveCircuitPortIcon = CreateStackedImageKey("SimulationCircuitPortIcon", new Dictionary<StackedImageCutoutLocations, object>()
    {
            { StackedImageCutoutLocations.BottomRight, "SimulationEMagPassiveIcon" }
    });

    /// <summary>
    /// Same badge and corner as PassiveCircuitPortIcon.
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> PassiveModePortIcon = CreateStackedImageKey("SimulationModePortIcon", new Dictionary<StackedImageCutoutLocations, object>()
    {
            { StackedImageCutoutLocations.BottomRight, "SimulationEMagPassiveIcon" }
    });

    /// <summary>
    /// The four chart fields share the main icon and differ only in the bottom-right key.
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> CreateNewChartIcon = CreateStackedImageKey("ChartLineWithCrosshairIcon", new Dictionary<StackedImageCutoutLocations, object>()
    {
            { StackedImageCutoutLocations.BottomRight, "PlusSignIcon3" }
    });

    /// <summary>
    /// Pen badge at the bottom-right.
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> EditChartIcon = CreateStackedImageKey("ChartLineWithCrosshairIcon", new Dictionary<StackedImageCutoutLocations, object>()
    {
            { StackedImageCutoutLocations.BottomRight, "PenIcon" }
    });

    /// <summary>
    /// Line chart type badge at the bottom-right.
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> LineChartIcon = CreateStackedImageKey("ChartLineWithCrosshairIcon", new Dictionary<StackedImageCutoutLocations, object>()
    {
            { StackedImageCutoutLocations.BottomRight, "ChartTypeLineMonoIcon" }
    });

    /// <summary>
    /// Polar chart type badge at the bottom-right.
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> PolarChartIcon = CreateStackedImageKey("ChartLineWithCrosshairIcon", new Dictionary<StackedImageCutoutLocations, object>()
    {
            { StackedImageCutoutLocations.BottomRight, "ChartTypePolarMonoIcon" }
    });

    /// <summary>
    /// Smith chart type badge at the bottom-right.
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> SmithChartIcon = CreateStackedImageKey("ChartLineWithCrosshairIcon", new Dictionary<StackedImageCutoutLocations, object>()
    {
            { StackedImageCutoutLocations.BottomRight, "ChartTypeSmithMonoIcon" }
    });

    /// <summary>
    /// Two corners give the cutout BottomRight | TopLeft and three layers: the cut main icon, then
    /// the plus at the bottom-right position and the mesh icon at the top-left position, in
    /// enumeration order.
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> MeshFromTopoOpt = CreateStackedImageKey("PhysicsTypeTopologyOptimizationIcon", new Dictionary<StackedImageCutoutLocations, object>()
    {
            { StackedImageCutoutLocations.BottomRight, "PlusSignIcon3" },
            { StackedImageCutoutLocations.TopLeft, "BoxesWithMeshIcon" }
    });

    /// <summary>
    /// Same two corners as MeshFromTopoOpt, with a box icon at the top-left.
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> SolidFromTopoOpt = CreateStackedImageKey("PhysicsTypeTopologyOptimizationIcon", new Dictionary<StackedImageCutoutLocations, object>()
    {
            { StackedImageCutoutLocations.BottomRight, "PlusSignIcon3" },
            { StackedImageCutoutLocations.TopLeft, "BoxTrimetricIcon3" },
    });

    /// <summary>
    /// Same two corners again, with the SubD body icon at the top-left.
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> SubDFromTopoOpt = CreateStackedImageKey("PhysicsTypeTopologyOptimizationIcon", new Dictionary<StackedImageCutoutLocations, object>()
    {
            { StackedImageCutoutLocations.BottomRight, "PlusSignIcon3" },
            { StackedImageCutoutLocations.TopLeft, "SubDBodyIcon" },
    });

    #region IcePak simulation objects icons
    /// <summary>
    /// The attribute tags this field with the IcePak feature name; the four IcePak fields share the
    /// main icon and differ only in their bottom-right number icon.
    /// </summary>
    [Feature(FeatureName.IcePak)]
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> IcePakTypeZero = CreateStackedImageKey("BoxFilledWireframeIcon2Alt", new Dictionary<StackedImageCutoutLocations, object>()
    {
            { StackedImageCutoutLocations.BottomRight, "NumberZeroIcon" }
    });

    /// <summary>
    /// Number one badge, same layout as IcePakTypeZero.
    /// </summary>
    [Feature(FeatureName.IcePak)]
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> IcePakTypeOne = CreateStackedImageKey("BoxFilledWireframeIcon2Alt", new Dictionary<StackedImageCutoutLocations, object>()
    {
            { StackedImageCutoutLocations.BottomRight, "NumberOneIcon" }
    });

    /// <summary>
    /// Number two badge, same layout.
    /// </summary>
    [Feature(FeatureName.IcePak)]
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> IcePakTypeTwo = CreateStackedImageKey("BoxFilledWireframeIcon2Alt", new Dictionary<StackedImageCutoutLocations, object>()
    {
            { StackedImageCutoutLocations.BottomRight, "NumberTwoIcon" }
    });

    /// <summary>
    /// Number three badge, same layout.
    /// </summary>
    [Feature(FeatureName.IcePak)]
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> IcePakTypeThree = CreateStackedImageKey("BoxFilledWireframeIcon2Alt", new Dictionary<StackedImageCutoutLocations, object>()
    {
            { StackedImageCutoutLocations.BottomRight, "NumberThreeIcon" }
    });
    #endregion

    #region Structural simulation objects icons
    /// <summary>
    /// This and SheetMetalLightweightIcon share the bottom-right feather badge over different main
    /// icons.
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> SolidLightweightIcon = CreateStackedImageKey("BoxTrimetricShadedIcon", new Dictionary<StackedImageCutoutLocations, object>()
    {
            { StackedImageCutoutLocations.BottomRight, "FeatherLightWeightIcon" }
    });

    /// <summary>
    /// Same feather badge over the sheet metal icon.
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> SheetMetalLightweightIcon = CreateStackedImageKey("SheetMetalQuiltIcon", new Dictionary<StackedImageCutoutLocations, object>()
    {
            { StackedImageCutoutLocations.BottomRight, "FeatherLightWeightIcon" }
    });
    #endregion

    /// <summary>
    /// Workbench Two Way Geometry Transfer icon
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> WorkbenchTwoWayGeometryTransfer = new(new List<Extensions.Images.ImageLayerDefinition>()
    {
      new Extensions.Images.ImageLayerDefinition("WorkbenchMinLogo", new Point(0, 0), new Size(1, 1)),
      new Extensions.Images.ImageLayerDefinition("ArrowTwoWayGeometryTransferIcon", new Point(0, 0), new Size(0.35, 0.35)),
    });

    /// <summary>
    /// Mechanical Two Way Geometry Transfer icon
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> MechanicalTwoWayGeometryTransfer = new(new List<Extensions.Images.ImageLayerDefinition>()
    {
      new Extensions.Images.ImageLayerDefinition("MelmedexMechanicalMinLogo", new Point(0, 0), new Size(1, 1)),
      new Extensions.Images.ImageLayerDefinition("ArrowTwoWayGeometryTransferIcon", new Point(0, 0), new Size(0.35, 0.35)),
    });

    /// <summary>
    /// Fluent Two Way Geometry Transfer icon
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> FluentTwoWayGeometryTransfer = new(new List<Extensions.Images.ImageLayerDefinition>()
    {
      new Extensions.Images.ImageLayerDefinition("MelmedexFluentMinLogo", new Point(0, 0), new Size(1, 1)),
      new Extensions.Images.ImageLayerDefinition("ArrowTwoWayGeometryTransferIcon", new Point(0, 0), new Size(0.35, 0.35)),
    });

    /// <summary>
    /// Mechanical One Way Physics Transfer icon
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> MechanicalOneWayPhysicsTransfer = new(new List<Extensions.Images.ImageLayerDefinition>()
    {
      new Extensions.Images.ImageLayerDefinition("MelmedexMechanicalMinLogo", new Point(0, 0), new Size(1, 1)),
      new Extensions.Images.ImageLayerDefinition("ArrowOneWayPhysicsTransferIcon", new Point(0, 0), new Size(0.35, 0.35)),
    });

    /// <summary>
    /// Fluent One Way Physics Transfer icon
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> FluentOneWayPhysicsTransfer = new(new List<Extensions.Images.ImageLayerDefinition>()
    {
      new Extensions.Images.ImageLayerDefinition("MelmedexFluentMinLogo", new Point(0, 0), new Size(1, 1)),
      new Extensions.Images.ImageLayerDefinition("ArrowOneWayPhysicsTransferIcon", new Point(0, 0), new Size(0.35, 0.35)),
    });

    /// <summary>
    /// EMAG One Way Physics Transfer icon
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> EmagOneWayPhysicsTransfer = new(new List<Extensions.Images.ImageLayerDefinition>()
    {
      new Extensions.Images.ImageLayerDefinition("MelmedexEmagMinLogo", new Point(0, 0), new Size(1, 1)),
      new Extensions.Images.ImageLayerDefinition("ArrowOneWayPhysicsTransferIcon", new Point(0, 0), new Size(0.35, 0.35)),
    });

    /// <summary>
    /// Workbench One Way Physics Transfer icon
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> WorkbenchOneWayPhysicsTransfer = new(new List<Extensions.Images.ImageLayerDefinition>()
    {
      new Extensions.Images.ImageLayerDefinition("WorkbenchMinLogo", new Point(0, 0), new Size(1, 1)),
      new Extensions.Images.ImageLayerDefinition("ArrowOneWayPhysicsTransferIcon", new Point(0, 0), new Size(0.35, 0.35)),
    });

    /// <summary>
    /// Materials Source - Disco Premium
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> MaterialsDiscoPremium = CreateStackedImageKey("MaterialsMonoIcon", new Dictionary<StackedImageCutoutLocations, object>()
    {
            { StackedImageCutoutLocations.BottomRight, "AvailablePremiumIcon" }
    });

    /// <summary>
    /// Materials Source - User Defined
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> MaterialsUserDefined = CreateStackedImageKey("MaterialsMonoIcon", new Dictionary<StackedImageCutoutLocations, object>()
    {
            { StackedImageCutoutLocations.BottomRight, "ProfileColorIcon" }
    });

    /// <summary>
    /// Materials Source - Granta
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> MaterialsGranta = CreateStackedImageKey("MaterialsMonoIcon", new Dictionary<StackedImageCutoutLocations, object>()
    {
            { StackedImageCutoutLocations.BottomRight, "MelmedexGrantaMinLogo" }
    });

    /// <summary>
    /// Materials Source - Disco Default
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> MaterialsDiscoDefault = CreateStackedImageKey("MaterialsMonoIcon", new Dictionary<StackedImageCutoutLocations, object>()
    {
            { StackedImageCutoutLocations.BottomRight, "MelmedexDiscoveryTransparentLogo" }
    });

    /// <summary>
    /// Materials Source - Imported File
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> MaterialsImportedFile = CreateStackedImageKey("MaterialsMonoIcon", new Dictionary<StackedImageCutoutLocations, object>()
    {
            { StackedImageCutoutLocations.BottomRight, "ArrowOneWayPhysicsImportIcon" }
    });

    /// <summary>
    /// Icon for adding a materials file
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> MaterialsAddFile = CreateStackedImageKey("MaterialsMonoIcon", new Dictionary<StackedImageCutoutLocations, object>()
    {
            { StackedImageCutoutLocations.BottomRight, "PlusSignIcon3" }
    });

    /// <summary>
    /// Icon for removing a materials file
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> MaterialsRemoveFile = CreateStackedImageKey("MaterialsIcon", new Dictionary<StackedImageCutoutLocations, object>()
    {
            { StackedImageCutoutLocations.BottomRight, "MinusSignIcon" }
    });

    /// <summary>
    /// Materials Source - Shared File
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> MaterialsSharedFile = CreateStackedImageKey("MaterialsMonoIcon", new Dictionary<StackedImageCutoutLocations, object>()
    {
            { StackedImageCutoutLocations.BottomRight, "NetworkSharedIcon" }
    });

    /// <summary>
    /// Materials Source - Local File
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> MaterialsLocalFile = CreateStackedImageKey("MaterialsMonoIcon", new Dictionary<StackedImageCutoutLocations, object>()
    {
            { StackedImageCutoutLocations.BottomRight, "ExternalDependentBackground" }
    });

    /// <summary>
    /// Example icon on how to write a layered icon combining a pencil and the notes icon.
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> EditNoteIcon = new(new List<Extensions.Images.ImageLayerDefinition>()
    {
      new Extensions.Images.ImageLayerDefinition("PencilIcon", new Point(0.2, 0.25), new Size(0.55, 0.55)),
      new Extensions.Images.ImageLayerDefinition("NotesFrameIcon", location: new Point(0, 0), size: new Size(1, 1))
    });

    /// <summary>
    /// Built directly: the eye sits at 0.15 with size 0.7, ending at 0.85 and leaving a 0.15 margin
    /// on every side, and the full-frame bracket is listed after it rather than before.
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> FramedViewIcon = new(new List<Extensions.Images.ImageLayerDefinition>()
    {
      new Extensions.Images.ImageLayerDefinition("ShowEyeIcon", new Point(0.15, 0.15), new Size(0.7, 0.7)),
      new Extensions.Images.ImageLayerDefinition("BracketFrameIcon", location: new Point(0, 0), size: new Size(1, 1))
    });

    /// <summary>
    /// Parameter mode icon combining a parameter icon and a bracket frame.
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> ParameterModeIcon = new(new List<Extensions.Images.ImageLayerDefinition>()
    {
      new Extensions.Images.ImageLayerDefinition("ParameterIcon1", new Point(0.15, 0.15), new Size(0.7, 0.7)),
      new Extensions.Images.ImageLayerDefinition("BracketFrameIcon", location: new Point(0, 0), size: new Size(1, 1))
    });

    /// <summary>
    /// Discovery file adaptive-cards overlay, based on file adaptive-cards using the Discovery "family" logo
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> DiscoveryFileAdaptiveCardsIcon = new(new List<Extensions.Images.ImageLayerDefinition>()
    {
      new Extensions.Images.ImageLayerDefinition("FileAdaptiveCardsIcon", new Point(0, 0), new Size(1, 1)),
      new Extensions.Images.ImageLayerDefinition("DiscoveryFamilyIcon", new Point(0.23, 0.28), new Size(0.5, 0.5))
    });

    /// <summary>
    /// Icon for DeleteNote
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> DeleteNoteIcon = new(new List<Extensions.Images.ImageLayerDefinition>()
    {
      new Extensions.Images.ImageLayerDefinition("TrashCanIcon", new Point(0.1, 0.2), new Size(0.7, 0.7)),
      new Extensions.Images.ImageLayerDefinition("NotesFrameIcon", location: new Point(0, 0), size: new Size(1, 1))
    });

    /// <summary>
    /// Icon for AddNote
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> AddNoteIcon = new(new List<Extensions.Images.ImageLayerDefinition>()
    {
      new Extensions.Images.ImageLayerDefinition("PlusSignIcon3", new Point(0.2, 0.2), new Size(0.6, 0.6)),
      new Extensions.Images.ImageLayerDefinition("NotesFrameIcon", location: new Point(0, 0), size: new Size(1, 1))
    });

    /// <summary>
    /// Icon for AddComment
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> AddCommentIcon = new(new List<Extensions.Images.ImageLayerDefinition>()
    {
      new Extensions.Images.ImageLayerDefinition("PlusSignIcon3", new Point(0.2, 0.2), new Size(0.6, 0.6)),
      new Extensions.Images.ImageLayerDefinition("CommentsFrameIcon", location: new Point(0, 0), size: new Size(1, 1))
    });

    /// <summary>
    /// Icon for ShowComment
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> ShowCommentsIcon = new(new List<Extensions.Images.ImageLayerDefinition>()
    {
      new Extensions.Images.ImageLayerDefinition("SpeechBubbleLeftTailIcon", new Point(0.28, 0.28), new Size(0.5, 0.5)),
      new Extensions.Images.ImageLayerDefinition("CommentsFrameIcon", location: new Point(0, 0), size: new Size(1, 1))
    });

    /// <summary>
    /// Icon for CreateBeam
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> BeamsCreateIcon = new(new List<Extensions.Images.ImageLayerDefinition>()
    {
      new Extensions.Images.ImageLayerDefinition("Beams3DIsoStackBaseIcon", new Point(0.5, 0.5), new Size(0.65, 0.65)),
      new Extensions.Images.ImageLayerDefinition("PlusSignIcon", new Point(0, 0), new Size(0.75, 0.75))
    });

    /// <summary>
    /// Icon for Split Beam
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> BeamsSplitIcon = new(new List<Extensions.Images.ImageLayerDefinition>()
    {
      new Extensions.Images.ImageLayerDefinition("Beams3DIsoStackBaseIcon", new Point(0.5, 0.5), new Size(0.65, 0.65)),
      new Extensions.Images.ImageLayerDefinition("SketchSplitCurveIcon", new Point(0, 0), new Size(0.7, 0.7))
    });

    /// <summary>
    /// Icon for Beam Extract
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> BeamsExtractIcon = new(new List<Extensions.Images.ImageLayerDefinition>()
    {
      new Extensions.Images.ImageLayerDefinition("Beams3DIsoStackBaseIcon", new Point(0.5, 0.5), new Size(0.65, 0.65)),
      new Extensions.Images.ImageLayerDefinition("BeamsProfileIcon", new Point(0, 0), new Size(0.75, 0.75))
    });

    /// <summary>
    /// Icon for Connect Beam
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> BeamsConnectIcon = new(new List<Extensions.Images.ImageLayerDefinition>()
    {
      new Extensions.Images.ImageLayerDefinition("Beams3DIsoStackBaseIcon", new Point(0.5, 0.5), new Size(0.65, 0.65)),
      new Extensions.Images.ImageLayerDefinition("BeamsConnect2Icon", new Point(0, 0), new Size(0.75, 0.75))
    });

    /// <summary>
    /// Icon for orient beam
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> BeamsOrientIcon = new(new List<Extensions.Images.ImageLayerDefinition>()
    {
      new Extensions.Images.ImageLayerDefinition("Beams3DIsoStackBaseIcon", new Point(0.5, 0.5), new Size(0.65, 0.65)),
      new Extensions.Images.ImageLayerDefinition("ArrowCounterClockwiseIcon3", new Point(0, 0), new Size(0.75, 0.75))
    });

    /// <summary>
    /// Icon for UserDefinedBeam
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> UserDefinedBeamIcon = new(new List<Extensions.Images.ImageLayerDefinition>()
    {
      new Extensions.Images.ImageLayerDefinition("ProfileIcon", new Point(0.5, 0.5), new Size(0.55, 0.55)),
      new Extensions.Images.ImageLayerDefinition("BeamsProfileIcon", new Point(0, 0), new Size(0.7, 0.7))
    });

    /// <summary>
    /// Icon for ImportedBeam
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> ImportedBeamIcon = new(new List<Extensions.Images.ImageLayerDefinition>()
    {
      new Extensions.Images.ImageLayerDefinition("ArrowOneWayPhysicsImportIcon", new Point(0.5, 0.5), new Size(0.55, 0.55)),
      new Extensions.Images.ImageLayerDefinition("BeamsProfileIcon", new Point(0, 0), new Size(0.65, 0.65))
    });

    /// <summary>
    /// Icon for Bolts abstraction
    /// </summary>
    [Feature(FeatureName.MechanicalModeling)]
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> AbstractBoltsIcon = new(new List<Extensions.Images.ImageLayerDefinition>()
    {
      new Extensions.Images.ImageLayerDefinition("BoltAbstractionIcon", new Point(0, 0), new Size(0.75, 0.75)),
      new Extensions.Images.ImageLayerDefinition("BoltThreeDimensionalIcon", new Point(0.5, 0.5), new Size(0.65, 0.65))
    });

    /// <summary>
    /// Icon for Bolt Assignment
    /// </summary>
    [Feature(FeatureName.MechanicalModeling)]
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> AssignBoltsIcon = new(new List<Extensions.Images.ImageLayerDefinition>()
    {
      new Extensions.Images.ImageLayerDefinition("BoltAssignmentIcon", new Point(0, 0), new Size(0.75, 0.75)),
      new Extensions.Images.ImageLayerDefinition("BoltThreeDimensionalIcon", new Point(0.5, 0.5), new Size(0.65, 0.65))
    });

    /// <summary>
    /// Generic Preview icon
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> PreviewIcon = new(new List<Extensions.Images.ImageLayerDefinition>()
        {
            new Extensions.Images.ImageLayerDefinition("ShowEyeIcon", new Point(0.15, 0.15), new Size(0.5, 0.5)),
            new Extensions.Images.ImageLayerDefinition("MagnifierIcon", new Point(0, 0), new Size(1, 1)),
        });

    #region Columns Show/Hide/Mixed
    /// <summary>
    /// These three fields share the highlighted column icon and vary only the top-right eye state.
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> TableColumnShowIcon = CreateStackedImageKey("TableColumnHighlightIcon", new Dictionary<StackedImageCutoutLocations, object>()
    {
            { StackedImageCutoutLocations.TopRight, "ShowEyeIcon" }
    });

    /// <summary>
    /// Hidden-eye badge at the top-right.
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> TableColumnHideIcon = CreateStackedImageKey("TableColumnHighlightIcon", new Dictionary<StackedImageCutoutLocations, object>()
    {
            { StackedImageCutoutLocations.TopRight, "HideEyeIcon" }
    });

    /// <summary>
    /// Mixed-state badge at the top-right.
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> TableColumnMixedIcon = CreateStackedImageKey("TableColumnHighlightIcon", new Dictionary<StackedImageCutoutLocations, object>()
    {
            { StackedImageCutoutLocations.TopRight, "MixedStateShowHideIcon" }
    });

    /// <summary>
    /// This and the following five fields put the plane-layer icon at the top-right, the same
    /// corner and key CreateColorLayerStackedImage uses.
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> ShowEyeGeometryLayerIcon = CreateStackedImageKey("ShowEyeIcon", new Dictionary<StackedImageCutoutLocations, object>()
    {
            { StackedImageCutoutLocations.TopRight, "StackedPlaneLayerIcon" }
    });

    /// <summary>
    /// Plane-layer badge over the hidden-eye icon.
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> HideEyeGeometryLayerIcon = CreateStackedImageKey("HideEyeIcon", new Dictionary<StackedImageCutoutLocations, object>()
    {
            { StackedImageCutoutLocations.TopRight, "StackedPlaneLayerIcon" }
    });

    /// <summary>
    /// Plane-layer badge over the mixed show and hide icon.
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> MixedStateShowHideGeometryLayerIcon = CreateStackedImageKey("MixedStateShowHideIcon", new Dictionary<StackedImageCutoutLocations, object>()
    {
            { StackedImageCutoutLocations.TopRight, "StackedPlaneLayerIcon" }
    });

    /// <summary>
    /// Plane-layer badge over the include icon.
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> IncludeTreeGeometryLayerIcon = CreateStackedImageKey("IncludeTreeIcon", new Dictionary<StackedImageCutoutLocations, object>()
    {
            { StackedImageCutoutLocations.TopRight, "StackedPlaneLayerIcon" }
    });

    /// <summary>
    /// Plane-layer badge over the exclude icon.
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> ExcludeTreeGeometryLayerIcon = CreateStackedImageKey("ExcludeTreeIcon", new Dictionary<StackedImageCutoutLocations, object>()
    {
            { StackedImageCutoutLocations.TopRight, "StackedPlaneLayerIcon" }
    });

    /// <summary>
    /// Plane-layer badge over the mixed include and exclude icon.
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> MixedStateIncludeExcludeGeometryLayerIcon = CreateStackedImageKey("MixedStateIncludeExcludeIcon", new Dictionary<StackedImageCutoutLocations, object>()
    {
            { StackedImageCutoutLocations.TopRight, "StackedPlaneLayerIcon" }
    });
    #endregion

    /// <summary>
    /// Create New Mirror
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> MirrorNewIcon = CreateStackedImageKey("GeometryMirrorIcon", new Dictionary<StackedImageCutoutLocations, object>()
    {
            { StackedImageCutoutLocations.TopRight, "StarEightPointIcon" }
    });

    /// <summary>
    /// Melmedex Discovery Additive Focus Logo Icon
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> MelmedexDiscoveryAdditiveFocusLogoIcon = new(new List<Extensions.Images.ImageLayerDefinition>()
    {
      new Extensions.Images.ImageLayerDefinition("MelmedexDiscoveryTransparentLogo", new Point(0, 0), new Size(1, 1)),
      new Extensions.Images.ImageLayerDefinition("MelmedexAdditiveBadgeIcon", new Point(0.5, 0.5), new Size(0.5, 0.5)),
    });

    /// <summary>
    /// Melmedex Disocvery EMAG Focus Logo Icon
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> MelmedexDiscoveryEmagFocusLogoIcon = new(new List<Extensions.Images.ImageLayerDefinition>()
    {
      new Extensions.Images.ImageLayerDefinition("MelmedexDiscoveryTransparentLogo", new Point(0, 0), new Size(1, 1)),
      new Extensions.Images.ImageLayerDefinition("MelmedexEmagBadgeIcon", new               Point(0.5, 0.5), new Size(0.5, 0.5)),
    });

    /// <summary>
    /// Select SubD
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> SelectSubDIcon = new(new List<Extensions.Images.ImageLayerDefinition>()
    {
      new Extensions.Images.ImageLayerDefinition("SubDBodyIcon", new Point(0.3, 0.3), new Size(0.7, 0.7)),
      new Extensions.Images.ImageLayerDefinition("ArrowCursorLeftAlignedIcon", new Point(0, 0), new        Size(0.7, 0.7)),
    });

    /// <summary>
    /// Select Mesh
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> SelectMeshIcon = new(new List<Extensions.Images.ImageLayerDefinition>()
    {
      new Extensions.Images.ImageLayerDefinition("MeshFacetNodeIcon", new Point(0.3, 0.3), new Size(0.7,  0.7)),
      new Extensions.Images.ImageLayerDefinition("ArrowCursorLeftAlignedIcon", new Point(0, 0), new Size(0.7, 0.7)),
    });

    /// <summary>
    /// SubD Body Tree Mirror - SubD Body Style
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> SubDBodyTreeMirror = CreateStackedImageKey("SubDBodyIcon", new Dictionary<StackedImageCutoutLocations, object>()
    {
            { StackedImageCutoutLocations.BottomRight, "GeometryMirrorIcon" }
    });

    /// <summary>
    /// Open SubD Body Tree Mirror - SubD Body Style
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> SubDOpenBodyTreeMirror = CreateStackedImageKey("SubDBodyOpenIcon", new Dictionary<StackedImageCutoutLocations, object>()
    {
            { StackedImageCutoutLocations.BottomRight, "GeometryMirrorIcon" }
    });

    /// <summary>
    /// Geometry subsystem - Preview Mapping
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> PreviewGeometryMappingIcon = CreateStackedImageKey("GeometryMappingIcon", new Dictionary<StackedImageCutoutLocations, object>()
    {
            { StackedImageCutoutLocations.BottomRight, "MagnifierIcon" }
    });

    /// <summary>
    /// Geometry subsystem - Preview Shared Topo
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> PreviewSharedTopoIcon = CreateStackedImageKey("BoxesSharedTopologyIcon", new Dictionary<StackedImageCutoutLocations, object>()
    {
            { StackedImageCutoutLocations.BottomRight, "MagnifierIcon" }
    });

    /// <summary>
    /// Quick Parameter icon
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> QuickParameterIcon = CreateStackedImageKey("ParameterIcon1", new Dictionary<StackedImageCutoutLocations, object>()
    {
            { StackedImageCutoutLocations.BottomRight, "PlusBadge" }
    });

    /// <summary>
    /// MeshCubeFaceHighlightGridIcon and GearHollowIcon 
    /// </summary>
    public static readonly ReadOnlyCollection<Extensions.Images.ImageLayerDefinition> MeshCubeGridLocalFidelityIcon = CreateStackedImageKey("MeshCubeFaceHighlightGridIcon", new Dictionary<StackedImageCutoutLocations, object>()
    {
            { StackedImageCutoutLocations.BottomRight, "GearHollowIcon" }
    });
  }
}
