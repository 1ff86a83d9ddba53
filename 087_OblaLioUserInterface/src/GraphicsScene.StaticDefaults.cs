/*
 * Sets the starting values of GraphicsScene's shared static state and registers the drawing and
 * selection helpers the scene uses, all inside one static constructor. The runtime runs that
 * constructor once, before the first access to any static member or the creation of the first
 * instance, so every value below is in place before any scene code can read it. Colors, alphas,
 * scales and flags come first. Glyph geometry tables, lighting directions and legend formats
 * follow, then draw-method extensions and selected-graphics helpers are added to their managers,
 * and the ambient-occlusion sample tables are built last. Several assignments read members set
 * earlier in the same body, so the order of the steps matters.
 */
using System.Runtime.InteropServices;
using OblaLio.Geometry;
using OblaLio.Win32;
using Color = System.Drawing.Color;
using Vector3 = DxWrapper.Vector3;

namespace OblaLio.UserInterface
{
	public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, OblaLio.INotifyDisposed, System.IDisposable
	{
		/// <summary>
		/// If any step below throws, the runtime wraps the error in a TypeInitializationException.
		/// Every later use of GraphicsScene then fails the same way for the rest of the process,
		/// and every assignment and registration after the failing step is left undone.
		/// </summary>
		static GraphicsScene()
		{
			// The loop body runs exactly once. It holds no continue, and the break at its end
			// leaves after the first pass, so it acts as a plain block, and code placed after the
			// break would never run.
			for (; ; )
			{
				// All four contact-pair switches start enabled for both the tree and the marker
				// source, while obscured highlight edges start hidden. These are static members,
				// so a value set later applies to every scene instance at once.
				GraphicsScene.PhysGlowContactPairsFromTree = true;
				GraphicsScene.PhysGlowContactPairsFromMarker = true;
				GraphicsScene.PhysEdgeContactPairsFromTree = true;
				GraphicsScene.PhysEdgeContactPairsFromMarker = true;
				GraphicsScene.PhysHighlightShowObscuredEdges = false;
				GraphicsScene.HighlightContactFacePairsColor = Color.Fuchsia;
				// The front and back colors share the first component, 255, and differ only in the
				// other three: all 255 for the front and all 0 for the back. PcRadius, set to 4.0,
				// goes with this pair.
				GraphicsScene.PcFrntColor = ColorValue.FromArgb(255, 255, 255, 255);
				GraphicsScene.PcBackColor = ColorValue.FromArgb(255, 0, 0, 0);
				GraphicsScene.PcRadius = 4.0;
				GraphicsScene.adjustspringSize = false;
				// These three values equal vScale, uScale and sDiam, set further down (0.125,
				// 0.31830987 and 22). The two sets are separate members, so changing one set
				// leaves the other unchanged.
				GraphicsScene.hvScale = 0.125f;
				GraphicsScene.huScale = 0.31830987f;
				GraphicsScene.hsDiam = 22f;
				// Both colors share the first component, 220, and differ only in the remaining
				// three.
				GraphicsScene.sColor = ColorValue.FromArgb(220, 240, 110, 255);
				GraphicsScene.sColor2 = ColorValue.FromArgb(220, 166, 153, 168);
				// The three edge values fall from 250 to 90 to 40. The next five, a1 to a5, are
				// independent integers from 20 to 140, in no sorted order.
				GraphicsScene.edgeA1 = 250;
				GraphicsScene.edgeA2 = 90;
				GraphicsScene.edgeA3 = 40;
				GraphicsScene.a1 = 90;
				GraphicsScene.a2 = 50;
				GraphicsScene.a3 = 80;
				GraphicsScene.a4 = 140;
				GraphicsScene.a5 = 20;
				GraphicsScene.sizeLegendShowCircle = false;
				GraphicsScene.sizeLegendShowCircleText = false;
				GraphicsScene.debugSelectFacets = false;
				// The saturation and the two light values are fractions between 0 and 1. The
				// selected face alpha, 150, is thirty times the unselected one, 5. The unselected
				// edge alphas, 15 for visible and 10 for hidden, sit just above the unselected
				// face value.
				GraphicsScene.ShareTopoSaturationInternal = 0.02f;
				GraphicsScene.ShareTopoLightInternal = 0.55f;
				GraphicsScene.ShareTopoLightInternal2 = 0.35f;
				GraphicsScene.ShareUnselectedFaceAlpha = 5;
				GraphicsScene.ShareSelectedFaceAlpha = 150;
				GraphicsScene.ShareUnselectedVisibleEdgeAlpha = 15;
				GraphicsScene.ShareUnselectedHiddenEdgeAlpha = 10;
				GraphicsScene.ShareSelectedGlowScale = 3;
				GraphicsScene.ShareGhostAlpaLight = 30;
				GraphicsScene.ShareGhostAlpaDark = 45;
				// The debug back color keeps the same last three components as the front, 255
				// each, and lowers only the first from 255 to 100.
				GraphicsScene.DebugBcFrntColor = ColorValue.FromArgb(255, 255, 255, 255);
				GraphicsScene.DebugBcBackColor = ColorValue.FromArgb(100, 255, 255, 255);
				GraphicsScene.DebugBcRadius = 4.0;
				GraphicsScene.DebugBcShowAnnotations = 2;
				// There are 20 points, taken two at a time. The first ten, at negative x, form a
				// shaft from the tip at x = -0.01345 to -0.01, then four strokes from the tip to
				// points at x = -0.01234 offset by 0.00035 in +y, +z, -y and -z. The last ten
				// mirror this at positive x, with the tip listed first in each pair and with the
				// shaft ends at 0.013454 and 0.010004 rather than exactly 0.01345 and 0.01.
				GraphicsScene.axisLines = new Vector3[]
				{
					new Vector3(-0.01345, 0.0, 0.0), new Vector3(-0.01, 0.0, 0.0), new Vector3(-0.01234, 0.00035, 0.0), new Vector3(-0.01345, 0.0, 0.0), new Vector3(-0.01234, 0.0, 0.00035), new Vector3(-0.01345, 0.0, 0.0), new Vector3(-0.01234, -0.00035, 0.0), new Vector3(-0.01345, 0.0, 0.0), new Vector3(-0.01234, 0.0, -0.00035), new Vector3(-0.01345, 0.0, 0.0),
					new Vector3(0.013454, 0.0, 0.0), new Vector3(0.010004, 0.0, 0.0), new Vector3(0.01345, 0.0, 0.0), new Vector3(0.01234, -0.00035, 0.0), new Vector3(0.01345, 0.0, 0.0), new Vector3(0.01234, 0.0, 0.00035), new Vector3(0.01345, 0.0, 0.0), new Vector3(0.01234, 0.00035, 0.0), new Vector3(0.01345, 0.0, 0.0), new Vector3(0.01234, 0.0, -0.00035)
				};
				// There are 12 points, all with z = 0. Six lie near x = -0.0179 and six near x =
				// +0.0179, and the two groups mirror each other in x, with y offsets of ±0.001682
				// and ±0.002242.
				GraphicsScene.upToLines = new Vector3[]
				{
					new Vector3(-0.017876, -0.001682, 0.0), new Vector3(-0.017055, -0.002242, 0.0), new Vector3(-0.017876, 0.001682, 0.0), new Vector3(-0.017876, -0.001682, 0.0), new Vector3(-0.017876, 0.001682, 0.0), new Vector3(-0.017055, 0.002242, 0.0), new Vector3(0.0178762, -0.001682, 0.0), new Vector3(0.0170555, -0.002242, 0.0), new Vector3(0.0178762, 0.001682, 0.0), new Vector3(0.0178762, -0.001682, 0.0),
					new Vector3(0.0178762, 0.001682, 0.0), new Vector3(0.0170555, 0.002242, 0.0)
				};
				// Taken in pairs, the points trace a closed outline A→B→C→D→E→A. A and B lie at y
				// = +0.000301, C and D at y = -0.000301, and the tip E is at x = 0.017206, y = 0.
				// The body is 0.000926 long (0.015565 - 0.014639) and the tip 0.001641 long
				// (0.017206 - 0.015565). The 11th point repeats A.
				GraphicsScene.rulerLines = new Vector3[]
				{
					new Vector3(0.015565, 0.000301, 0.0), new Vector3(0.014639, 0.000301, 0.0), new Vector3(0.014639, 0.000301, 0.0), new Vector3(0.014639, -0.000301, 0.0), new Vector3(0.014639, -0.000301, 0.0), new Vector3(0.015565, -0.000301, 0.0), new Vector3(0.015565, -0.000301, 0.0), new Vector3(0.017206, 0.0, 0.0), new Vector3(0.017206, 0.0, 0.0), new Vector3(0.015565, 0.000301, 0.0),
					new Vector3(0.015565, 0.000301, 0.0)
				};
				// Every point is the negation of a rulerLines point, so this is the same outline
				// reflected through the origin and pointing toward negative x. It is traversed
				// starting from the negated D.
				GraphicsScene.rulerLines2 = new Vector3[]
				{
					new Vector3(-0.015565, -0.000301, 0.0), new Vector3(-0.017206, 0.0, 0.0), new Vector3(-0.017206, 0.0, 0.0), new Vector3(-0.015565, 0.000301, 0.0), new Vector3(-0.015565, 0.000301, 0.0), new Vector3(-0.014639, 0.000301, 0.0), new Vector3(-0.014639, 0.000301, 0.0), new Vector3(-0.014639, -0.000301, 0.0), new Vector3(-0.014639, -0.000301, 0.0), new Vector3(-0.015565, -0.000301, 0.0),
					new Vector3(-0.015565, -0.000301, 0.0)
				};
				// This outline has the same shape as rulerLines: the same ±0.000301 half-height
				// and the same 0.001641 tip length (0.009116 - 0.007475). Its body is longer,
				// 0.004386 (0.007475 - 0.003089), and it sits closer to the origin.
				GraphicsScene.mirrorLines = new Vector3[]
				{
					new Vector3(0.007475, 0.000301, 0.0), new Vector3(0.003089, 0.000301, 0.0), new Vector3(0.003089, 0.000301, 0.0), new Vector3(0.003089, -0.000301, 0.0), new Vector3(0.003089, -0.000301, 0.0), new Vector3(0.007475, -0.000301, 0.0), new Vector3(0.007475, -0.000301, 0.0), new Vector3(0.009116, 0.0, 0.0), new Vector3(0.009116, 0.0, 0.0), new Vector3(0.007475, 0.000301, 0.0),
					new Vector3(0.007475, 0.000301, 0.0)
				};
				// Each point is the negation of the mirrorLines point at the same index, so the
				// outline is reflected through the origin while the point order stays the same.
				GraphicsScene.mirrorLines2 = new Vector3[]
				{
					new Vector3(-0.007475, -0.000301, 0.0), new Vector3(-0.003089, -0.000301, 0.0), new Vector3(-0.003089, -0.000301, 0.0), new Vector3(-0.003089, 0.000301, 0.0), new Vector3(-0.003089, 0.000301, 0.0), new Vector3(-0.007475, 0.000301, 0.0), new Vector3(-0.007475, 0.000301, 0.0), new Vector3(-0.009116, 0.0, 0.0), new Vector3(-0.009116, 0.0, 0.0), new Vector3(-0.007475, -0.000301, 0.0),
					new Vector3(-0.007475, -0.000301, 0.0)
				};
				// There are 144 points in 72 pairs. Within a pair, the two points differ only in x
				// (-0.00025 versus +0.00025). The y and z values lie on a circle of radius 0.014;
				// for example, 0.01395² + 0.00122² ≈ 0.014². The circle is stepped in 5-degree
				// increments, since 72 × 5 = 360, starting at y = -0.014 and going round through
				// z.
				GraphicsScene.circleLines = new Vector3[]
				{
					new Vector3(-0.00025, -0.014, 0.0), new Vector3(0.00025, -0.014, 0.0), new Vector3(-0.00025, -0.01395, -0.00122), new Vector3(0.00025, -0.01395, -0.00122), new Vector3(-0.00025, -0.01379, -0.00243), new Vector3(0.00025, -0.01379, -0.00243), new Vector3(-0.00025, -0.01352, -0.00362), new Vector3(0.00025, -0.01352, -0.00362), new Vector3(-0.00025, -0.01316, -0.00479), new Vector3(0.00025, -0.01316, -0.00479),
					new Vector3(-0.00025, -0.01269, -0.00592), new Vector3(0.00025, -0.01269, -0.00592), new Vector3(-0.00025, -0.01212, -0.007), new Vector3(0.00025, -0.01212, -0.007), new Vector3(-0.00025, -0.01147, -0.00803), new Vector3(0.00025, -0.01147, -0.00803), new Vector3(-0.00025, -0.01072, -0.009), new Vector3(0.00025, -0.01072, -0.009), new Vector3(-0.00025, -0.0099, -0.0099), new Vector3(0.00025, -0.0099, -0.0099),
					new Vector3(-0.00025, -0.009, -0.01072), new Vector3(0.00025, -0.009, -0.01072), new Vector3(-0.00025, -0.00803, -0.01147), new Vector3(0.00025, -0.00803, -0.01147), new Vector3(-0.00025, -0.007, -0.01212), new Vector3(0.00025, -0.007, -0.01212), new Vector3(-0.00025, -0.00592, -0.01269), new Vector3(0.00025, -0.00592, -0.01269), new Vector3(-0.00025, -0.00479, -0.01316), new Vector3(0.00025, -0.00479, -0.01316),
					new Vector3(-0.00025, -0.00362, -0.01352), new Vector3(0.00025, -0.00362, -0.01352), new Vector3(-0.00025, -0.00243, -0.01379), new Vector3(0.00025, -0.00243, -0.01379), new Vector3(-0.00025, -0.00122, -0.01395), new Vector3(0.00025, -0.00122, -0.01395), new Vector3(-0.00025, 0.0, -0.014), new Vector3(0.00025, 0.0, -0.014), new Vector3(-0.00025, 0.00122, -0.01395), new Vector3(0.00025, 0.00122, -0.01395),
					new Vector3(-0.00025, 0.00243, -0.01379), new Vector3(0.00025, 0.00243, -0.01379), new Vector3(-0.00025, 0.00362, -0.01352), new Vector3(0.00025, 0.00362, -0.01352), new Vector3(-0.00025, 0.00479, -0.01316), new Vector3(0.00025, 0.00479, -0.01316), new Vector3(-0.00025, 0.00592, -0.01269), new Vector3(0.00025, 0.00592, -0.01269), new Vector3(-0.00025, 0.007, -0.01212), new Vector3(0.00025, 0.007, -0.01212),
					new Vector3(-0.00025, 0.00803, -0.01147), new Vector3(0.00025, 0.00803, -0.01147), new Vector3(-0.00025, 0.009, -0.01072), new Vector3(0.00025, 0.009, -0.01072), new Vector3(-0.00025, 0.0099, -0.0099), new Vector3(0.00025, 0.0099, -0.0099), new Vector3(-0.00025, 0.01072, -0.009), new Vector3(0.00025, 0.01072, -0.009), new Vector3(-0.00025, 0.01147, -0.00803), new Vector3(0.00025, 0.01147, -0.00803),
					new Vector3(-0.00025, 0.01212, -0.007), new Vector3(0.00025, 0.01212, -0.007), new Vector3(-0.00025, 0.01269, -0.00592), new Vector3(0.00025, 0.01269, -0.00592), new Vector3(-0.00025, 0.01316, -0.00479), new Vector3(0.00025, 0.01316, -0.00479), new Vector3(-0.00025, 0.01352, -0.00362), new Vector3(0.00025, 0.01352, -0.00362), new Vector3(-0.00025, 0.01379, -0.00243), new Vector3(0.00025, 0.01379, -0.00243),
					new Vector3(-0.00025, 0.01395, -0.00122), new Vector3(0.00025, 0.01395, -0.00122), new Vector3(-0.00025, 0.014, 0.0), new Vector3(0.00025, 0.014, 0.0), new Vector3(-0.00025, 0.01395, 0.00122), new Vector3(0.00025, 0.01395, 0.00122), new Vector3(-0.00025, 0.01379, 0.00243), new Vector3(0.00025, 0.01379, 0.00243), new Vector3(-0.00025, 0.01352, 0.00362), new Vector3(0.00025, 0.01352, 0.00362),
					new Vector3(-0.00025, 0.01316, 0.00479), new Vector3(0.00025, 0.01316, 0.00479), new Vector3(-0.00025, 0.01269, 0.00592), new Vector3(0.00025, 0.01269, 0.00592), new Vector3(-0.00025, 0.01212, 0.007), new Vector3(0.00025, 0.01212, 0.007), new Vector3(-0.00025, 0.01147, 0.00803), new Vector3(0.00025, 0.01147, 0.00803), new Vector3(-0.00025, 0.01072, 0.009), new Vector3(0.00025, 0.01072, 0.009),
					new Vector3(-0.00025, 0.0099, 0.0099), new Vector3(0.00025, 0.0099, 0.0099), new Vector3(-0.00025, 0.009, 0.01072), new Vector3(0.00025, 0.009, 0.01072), new Vector3(-0.00025, 0.00803, 0.01147), new Vector3(0.00025, 0.00803, 0.01147), new Vector3(-0.00025, 0.007, 0.01212), new Vector3(0.00025, 0.007, 0.01212), new Vector3(-0.00025, 0.00592, 0.01269), new Vector3(0.00025, 0.00592, 0.01269),
					new Vector3(-0.00025, 0.00479, 0.01316), new Vector3(0.00025, 0.00479, 0.01316), new Vector3(-0.00025, 0.00362, 0.01352), new Vector3(0.00025, 0.00362, 0.01352), new Vector3(-0.00025, 0.00243, 0.01379), new Vector3(0.00025, 0.00243, 0.01379), new Vector3(-0.00025, 0.00122, 0.01395), new Vector3(0.00025, 0.00122, 0.01395), new Vector3(-0.00025, 0.0, 0.014), new Vector3(0.00025, 0.0, 0.014),
					new Vector3(-0.00025, -0.00122, 0.01395), new Vector3(0.00025, -0.00122, 0.01395), new Vector3(-0.00025, -0.00243, 0.01379), new Vector3(0.00025, -0.00243, 0.01379), new Vector3(-0.00025, -0.00362, 0.01352), new Vector3(0.00025, -0.00362, 0.01352), new Vector3(-0.00025, -0.00479, 0.01316), new Vector3(0.00025, -0.00479, 0.01316), new Vector3(-0.00025, -0.00592, 0.01269), new Vector3(0.00025, -0.00592, 0.01269),
					new Vector3(-0.00025, -0.007, 0.01212), new Vector3(0.00025, -0.007, 0.01212), new Vector3(-0.00025, -0.00803, 0.01147), new Vector3(0.00025, -0.00803, 0.01147), new Vector3(-0.00025, -0.009, 0.01072), new Vector3(0.00025, -0.009, 0.01072), new Vector3(-0.00025, -0.0099, 0.0099), new Vector3(0.00025, -0.0099, 0.0099), new Vector3(-0.00025, -0.01072, 0.009), new Vector3(0.00025, -0.01072, 0.009),
					new Vector3(-0.00025, -0.01147, 0.00803), new Vector3(0.00025, -0.01147, 0.00803), new Vector3(-0.00025, -0.01212, 0.007), new Vector3(0.00025, -0.01212, 0.007), new Vector3(-0.00025, -0.01269, 0.00592), new Vector3(0.00025, -0.01269, 0.00592), new Vector3(-0.00025, -0.01316, 0.00479), new Vector3(0.00025, -0.01316, 0.00479), new Vector3(-0.00025, -0.01352, 0.00362), new Vector3(0.00025, -0.01352, 0.00362),
					new Vector3(-0.00025, -0.01379, 0.00243), new Vector3(0.00025, -0.01379, 0.00243), new Vector3(-0.00025, -0.01395, 0.00122), new Vector3(0.00025, -0.01395, 0.00122)
				};
				// This is the first step that loads data instead of assigning a literal. If it
				// throws, the gizmo ring and everything below it, including all extension
				// registrations, stay unset.
				GraphicsScene.ring = GraphicsScene.LoadMoveGizmoRing();
				// The cylinder feature starts off, with no cylinder data. The capitalized and
				// lower-case radius pairs are separate members that both start at 0.002.
				GraphicsScene.TryCylinders = false;
				GraphicsScene.cylinders = null;
				GraphicsScene.CylindersRadius1 = 0.002f;
				GraphicsScene.CylindersRadius2 = 0.002f;
				GraphicsScene.CylindersSlices = 48;
				GraphicsScene.cylindersRadius1 = 0.002f;
				GraphicsScene.cylindersRadius2 = 0.002f;
				GraphicsScene.TestFacetOverlapEnabled = false;
				// The 1E-06 tolerance is stored even though both overlap tests start disabled, so
				// turning a test on later uses this value unless it is also changed.
				GraphicsScene.TestFacetOverlapTol = 1E-06;
				GraphicsScene.TestFaceOverlap = false;
				// The glTF export options start as pretty output with edges added and the binary
				// form off.
				GraphicsScene.gltfPretty = true;
				GraphicsScene.gltfAaddEdges = true;
				GraphicsScene.gltfBin = false;
				// The unmanaged byte size of the Win32 TOUCHINPUT layout is computed once here,
				// from a default instance. Code that needs the size per touch message can then
				// read a stored value instead of marshaling again.
				GraphicsScene.touchInputSize = Marshal.SizeOf<UnsafeNativeMethods.TOUCHINPUT>(default(UnsafeNativeMethods.TOUCHINPUT));
				// A30 is π/6 and A150 is 5π/6 radians, so the two add up to π.
				GraphicsScene.A30 = 0.5235987755982988;
				GraphicsScene.A150 = 2.6179938779914944;
				// Because the name marks a squared value, 160000 matches a distance of 400 when
				// compared against a squared distance (400² = 160000). This avoids a square root
				// on each test.
				GraphicsScene.moveThresholdSquared = 160000;
				GraphicsScene.zoomFactor = 320.0;
				// The eight directions step around the neighbours of a cell, 45 degrees apart,
				// starting at (0, -1) and ending at (-1, -1). The diagonal entries are not
				// normalized and have length √2.
				GraphicsScene.queryNextDirection = new Vector[]
				{
					new Vector(0.0, -1.0, 0.0), new Vector(1.0, -1.0, 0.0), new Vector(1.0, 0.0, 0.0), new Vector(1.0, 1.0, 0.0), new Vector(0.0, 1.0, 0.0), new Vector(-1.0, 1.0, 0.0), new Vector(-1.0, 0.0, 0.0), new Vector(-1.0, -1.0, 0.0)
				};
				GraphicsScene.DebugSaveGetPixelCountImage = false;
				GraphicsScene.ImagePreviewReduceDPI = true;
				// In the dark set, every axis uses Blue as its blend color. The X and Y label
				// colors are their main colors at alpha 160. The Z label uses pure blue (0, 0,
				// 255) at alpha 160 rather than RoyalBlue.
				GraphicsScene.AxisXMainColor = System.Drawing.Color.Red;
				GraphicsScene.AxisXSecondaryColor = System.Drawing.Color.LightPink;
				GraphicsScene.AxisXBlendColor = System.Drawing.Color.Blue;
				GraphicsScene.AxisXLabelColor = System.Drawing.Color.FromArgb(160, 255, 0, 0);
				GraphicsScene.AxisYMainColor = System.Drawing.Color.Green;
				GraphicsScene.AxisYSecondaryColor = System.Drawing.Color.LightGreen;
				GraphicsScene.AxisYBlendColor = System.Drawing.Color.Blue;
				GraphicsScene.AxisYLabelColor = System.Drawing.Color.FromArgb(160, 0, 128, 0);
				GraphicsScene.AxisZMainColor = System.Drawing.Color.RoyalBlue;
				GraphicsScene.AxisZSecondaryColor = System.Drawing.Color.LightBlue;
				GraphicsScene.AxisZBlendColor = System.Drawing.Color.Blue;
				GraphicsScene.AxisZLabelColor = System.Drawing.Color.FromArgb(160, 0, 0, 255);
				// The three-argument FromArgb gives opaque colors. In the light set, each label
				// color repeats its axis's main RGB, (220,0,0), (0,220,0) or (33,150,243), at
				// alpha 160.
				GraphicsScene.AxisXMainColorLight = System.Drawing.Color.FromArgb(220, 0, 0);
				GraphicsScene.AxisXSecondaryColorLight = System.Drawing.Color.LightPink;
				GraphicsScene.AxisXBlendColorLight = System.Drawing.Color.Blue;
				GraphicsScene.AxisXLabelColorLight = System.Drawing.Color.FromArgb(160, 220, 0, 0);
				GraphicsScene.AxisYMainColorLight = System.Drawing.Color.FromArgb(0, 220, 0);
				GraphicsScene.AxisYSecondaryColorLight = System.Drawing.Color.LightGreen;
				GraphicsScene.AxisYBlendColorLight = System.Drawing.Color.Blue;
				GraphicsScene.AxisYLabelColorLight = System.Drawing.Color.FromArgb(160, 0, 220, 0);
				GraphicsScene.AxisZMainColorLight = System.Drawing.Color.FromArgb(33, 150, 243);
				GraphicsScene.AxisZSecondaryColorLight = System.Drawing.Color.LightBlue;
				GraphicsScene.AxisZBlendColorLight = System.Drawing.Color.Blue;
				GraphicsScene.AxisZLabelColorLight = System.Drawing.Color.FromArgb(160, 33, 150, 243);
				// These AxisColor objects read the colors assigned just above, so they must stay
				// after those lines; placed earlier, they would receive the default, empty Color.
				// System.Drawing.Color is a struct, so later changes to the single color members
				// do not reach these objects.
				GraphicsScene.AxisXColorDark = new AxisColor(GraphicsScene.AxisXMainColor, GraphicsScene.AxisXSecondaryColor, GraphicsScene.AxisXBlendColor, GraphicsScene.AxisXLabelColor);
				GraphicsScene.AxisYColorDark = new AxisColor(GraphicsScene.AxisYMainColor, GraphicsScene.AxisYSecondaryColor, GraphicsScene.AxisYBlendColor, GraphicsScene.AxisYLabelColor);
				GraphicsScene.AxisZColorDark = new AxisColor(GraphicsScene.AxisZMainColor, GraphicsScene.AxisZSecondaryColor, GraphicsScene.AxisZBlendColor, GraphicsScene.AxisZLabelColor);
				GraphicsScene.AxisXColorLight = new AxisColor(GraphicsScene.AxisXMainColorLight, GraphicsScene.AxisXSecondaryColorLight, GraphicsScene.AxisXBlendColorLight, GraphicsScene.AxisXLabelColorLight);
				GraphicsScene.AxisYColorLight = new AxisColor(GraphicsScene.AxisYMainColorLight, GraphicsScene.AxisYSecondaryColorLight, GraphicsScene.AxisYBlendColorLight, GraphicsScene.AxisYLabelColorLight);
				GraphicsScene.AxisZColorLight = new AxisColor(GraphicsScene.AxisZMainColorLight, GraphicsScene.AxisZSecondaryColorLight, GraphicsScene.AxisZBlendColorLight, GraphicsScene.AxisZLabelColorLight);
				// The set must exist before the three Add calls further down, which would
				// otherwise dereference null during type initialization.
				GraphicsScene.drawSelectionFirstPass = new Collections.Set<System.Type>();
				GraphicsScene.invisibleLineAlpha = 80;
				GraphicsScene.visibleLineAlpha = 255;
				GraphicsScene.thinLineAlpha = 160;
				GraphicsScene.desaturate = 8f;
				GraphicsScene.DebugTryOldAppearanceProperties = true;
				// The default transparent body alpha of 102 is 40% of 255.
				GraphicsScene.DefaultTransparentBodyAlpha = 102;
				GraphicsScene.repaintEvenWhenOccluded = false;
				GraphicsScene.CameraFrustumAlpha = 30;
				GraphicsScene.zoomLegendShowCircle = false;
				GraphicsScene.zoomLegendShowCircleText = false;
				GraphicsScene.debugSectionSurface = false;
				// The occlusion sampling radius is 200, lineWidth is a negative -2.5, and the two
				// front line alphas are 200 and 60; the last is 30% of the first.
				GraphicsScene.OcclusionSamplingRadius = 200;
				GraphicsScene.lineWidth = -2.5;
				GraphicsScene.lineFrontAlpha = 200;
				GraphicsScene.lineFrontAlpha2 = 60;
				GraphicsScene.bodyVertexSizeDebug = 3.5;
				GraphicsScene.debugBlur = false;
				GraphicsScene.saveThumbNailPng = false;
				// Snapshot tiling starts at a tile size of 2000 with a size scale of exactly 1.0.
				GraphicsScene.ImageTileSizeInternal = 2000;
				// The handler set is shared by every scene. Being a HashSet, it ignores a handler
				// that is added a second time.
				GraphicsScene.snapshotOverlayHandlers = new System.Collections.Generic.HashSet<ISnapshotOverlayHandler>();
				GraphicsScene.SnapshotImageSizeScaleInternal = 1.0;
				GraphicsScene.debugClosestPoint = false;
				// These match hvScale, huScale and hsDiam set earlier, as separate members.
				GraphicsScene.vScale = 0.125f;
				GraphicsScene.uScale = 0.31830987f;
				GraphicsScene.sDiam = 22f;
				GraphicsScene.screenPlaneZ = 0f;
				// The orthographic planes span 1 to 20, and the perspective planes span only 1 to
				// 3, a far-to-near ratio of 3.
				GraphicsScene.oNearPlane = 1f;
				GraphicsScene.oFarPlane = 20f;
				GraphicsScene.pNearPlane = 1f;
				GraphicsScene.pFarPlane = 3f;
				GraphicsScene.DefaultFoV = 1.3962634015954636;
				// The watch list starts empty and is shared by all scenes rather than held per
				// instance.
				GraphicsScene.InputEventWatch = new System.Collections.Generic.List<OblaLio.UserInterface.InputEventWatch>();
				GraphicsScene.numSame = 0;
				GraphicsScene.highlightColor = Color.Empty;
				// This copies whatever value projectionSavedStackSize holds when this line runs.
				// Later changes to that member do not update projectionHistoryMaxSize.
				GraphicsScene.projectionHistoryMaxSize = GraphicsScene.projectionSavedStackSize;
				GraphicsScene.InnerMix = new ColorValue(51, 255, 0, 0);
				// Creating the array only makes three slots, each holding null; no render targets
				// are built here.
				GraphicsScene.overlapData = new Rendertarget[3];
				// The scene counter starts at 0 with an empty stack of saved counts.
				GraphicsScene.sceneCount = 0u;
				GraphicsScene.sceneCountStack = new System.Collections.Generic.Stack<uint>();
				// D24X8 is the Direct3D format with 24 depth bits and 8 unused bits, with no
				// stencil.
				GraphicsScene.hitTestFormat = DxWrapper.Format.D24X8;
				// All four trace counters start at zero.
				GraphicsScene.traceLostDeviceUpdatingGxCnt = 0u;
				GraphicsScene.traceStartDeviceRecoveryUpdatingGxCnt = 0u;
				GraphicsScene.traceExceptionUpdatingGxCnt = 0u;
				GraphicsScene.traceNoDeviceSurfaceUpdatingGxCnt = 0u;
				// The classic light directions are not unit length; the first, (-0.4, -3, -1), has
				// length √10.16 ≈ 3.19. All three have z = -1.
				GraphicsScene.ClassicLight = new Direction[]
				{
					new Direction(-0.4000000059604645, -3.0, -1.0), new Direction(2.4000000953674316, 1.2000000476837158, -1.0), new Direction(-1.7000000476837158, 1.5, -1.0)
				};
				// Each default light direction is near unit length; for the first, 0.239² + 0.87²
				// + 0.431² ≈ 1. All five have negative z, and the last two entries are equal.
				GraphicsScene.DefaultLight = new Direction[]
				{
					new Direction(-0.239, -0.87, -0.431), new Direction(-0.636, 0.638, -0.434), new Direction(0.87, 0.236, -0.433), new Direction(0.319, -0.324, -0.891), new Direction(0.319, -0.324, -0.891)
				};
				GraphicsScene.debugZoom = false;
				// The matrix is diagonal (-1, 1, -1, 1), so it negates x and z and keeps y and w.
				// This is a half turn about the y axis, and because it is diagonal it is the same
				// whether read by rows or by columns.
				GraphicsScene.pdfTrans = new Matrix(-1.0, 0.0, 0.0, 0.0, 0.0, 1.0, 0.0, 0.0, 0.0, 0.0, -1.0, 0.0, 0.0, 0.0, 0.0, 1.0);
				// The stopwatch is started during type initialization, so its elapsed time counts
				// from the first use of GraphicsScene, not from the creation of any particular
				// scene.
				GraphicsScene.Stopwatch = new System.Diagnostics.Stopwatch();
				GraphicsScene.Stopwatch.Start();
				// The draw-method extensions are registered here, so they are in place before any
				// scene draws. Some are shared Instance objects and the rest are new objects made
				// for this call. Because the static constructor runs once, each line registers
				// once per process.
				DrawMethods.Manager.AddExtension(new DesignEdgeDrawMethods());
				DrawMethods.Manager.AddExtension(new DesignBodyDrawMethods());
				DrawMethods.Manager.AddExtension(CurvePointDrawMethods.Instance);
				DrawMethods.Manager.AddExtension(EdgePointDrawMethods.Instance);
				DrawMethods.Manager.AddExtension(BeamPointDrawMethods.Instance);
				DrawMethods.Manager.AddExtension(ControlPointDrawMethods.Instance);
				DrawMethods.Manager.AddExtension(new SketchCurveDrawMethods());
				DrawMethods.Manager.AddExtension(new LeaderPointDrawMethods());
				DrawMethods.Manager.AddExtension(new DatumDrawMethods());
				DrawMethods.Manager.AddExtension(new CaptionDrawMethods());
				DrawMethods.Manager.AddExtension(new TransientPlaneDrawMethods());
				DrawMethods.Manager.AddExtension(new TransientPointDrawMethods());
				DrawMethods.Manager.AddExtension(new TransientTrimmedCurveDrawMethods());
				DrawMethods.Manager.AddExtension(new TransientNominalFaceDrawMethods());
				DrawMethods.Manager.AddExtension(new NoteDrawMethods());
				DrawMethods.Manager.AddExtension(new AnnotationLeaderDrawMethods());
				DrawMethods.Manager.AddExtension(new NoteHandleBoxDrawMethods());
				DrawMethods.Manager.AddExtension(new TerminalLeaderPointDrawMethods());
				DrawMethods.Manager.AddExtension(new AbstractJogLeaderPointDrawMethods());
				DrawMethods.Manager.AddExtension(new ParentTerminalLeaderPointDrawMethods());
				DrawMethods.Manager.AddExtension(new DimensionPresentationDrawMethods());
				DrawMethods.Manager.AddExtension(new DatumLineDrawMethods());
				DrawMethods.Manager.AddExtension(new DatumPointDrawMethods());
				DrawMethods.Manager.AddExtension(new GeneralNoteShoulderPointDrawMethods());
				DrawMethods.Manager.AddExtension(new DimensionCurveDrawMethods());
				DrawMethods.Manager.AddExtension(new VirtualSharpDrawMethods());
				DrawMethods.Manager.AddExtension(new VirtualSharpExtensionHandleDrawMethods());
				DrawMethods.Manager.AddExtension(new VirtualSharpExtensionPointHandleDrawMethods());
				DrawMethods.Manager.AddExtension(new DimensionExtensionLineHandleDrawMethods());
				DrawMethods.Manager.AddExtension(new DimensionExtensionLineJogHandleDrawMethods());
				DrawMethods.Manager.AddExtension(new DimensionExtensionCurveHandleDrawMethods());
				DrawMethods.Manager.AddExtension(CoordinateSystemDrawMethods.Instance);
				DrawMethods.Manager.AddExtension(CoordinateSystemAxisDrawMethods.Instance);
				DrawMethods.Manager.AddExtension(new PointPatternMemberDrawMethods());
				DrawMethods.Manager.AddExtension(new SpotWeldDrawMethods());
				DrawMethods.Manager.AddExtension(new WeldDrawMethods());
				DrawMethods.Manager.AddExtension(new WeldPointDrawMethods());
				DrawMethods.Manager.AddExtension(new CarGridPresentationDrawMethods());
				DrawMethods.Manager.AddExtension(CarGridExtentsHandleDrawMethods.Instance);
				DrawMethods.Manager.AddExtension(CarGridLineHandleDrawMethods.Instance);
				DrawMethods.Manager.AddExtension(new RefImageDrawMethods());
				DrawMethods.Manager.AddExtension(new BeamDrawMethods());
				DrawMethods.Manager.AddExtension(new BoltDrawMethods());
				DrawMethods.Manager.AddExtension(new SurfaceFinishDrawMethods());
				DrawMethods.Manager.AddExtension(new BlockInstanceDrawMethods());
				DrawMethods.Manager.AddExtension(new BlockInstanceHandleDrawMethods());
				DrawMethods.Manager.AddExtension(new TableDrawMethods());
				DrawMethods.Manager.AddExtension(new PenStrokeDrawMethods());
				DrawMethods.Manager.AddExtension(new SheetMetalJunctionDrawMethods());
				DrawMethods.Manager.AddExtension(new SheetMetalObjectDrawMethods());
				DrawMethods.Manager.AddExtension(new SheetMetalMarkerDrawMethods());
				DrawMethods.Manager.AddExtension(new SheetMetalCrossBreakDrawMethods());
				DrawMethods.Manager.AddExtension(new CustomObjectDrawMethods());
				DrawMethods.Manager.AddExtension(new ImplicitCustomObjectDrawMethods());
				DrawMethods.Manager.AddExtension(new PublishedPlanarCrossSectionDrawMethods());
				DrawMethods.Manager.AddExtension(new PatternDrawMethods());
				DrawMethods.Manager.AddExtension(new PatternMemberDrawMethods());
				DrawMethods.Manager.AddExtension(new HoleTableDrawMethods());
				DrawMethods.Manager.AddExtension(new HoleTableAxisHandleDrawMethods());
				DrawMethods.Manager.AddExtension(new HoleTableExtensionHandleDrawMethods());
				DrawMethods.Manager.AddExtension(new HoleTableAxisArrowHandleDrawMethods());
				DrawMethods.Manager.AddExtension(new HoleTableAxisLabelHandleDrawMethods());
				DrawMethods.Manager.AddExtension(new HoleTableHoleLabelHandleDrawMethods());
				DrawMethods.Manager.AddExtension(new HoleTableOriginHandleDrawMethods());
				DrawMethods.Manager.AddExtension(new BoltCircleDrawMethods());
				DrawMethods.Manager.AddExtension(new BoltCircleMemberCenterLineHandleDrawMethods());
				DrawMethods.Manager.AddExtension(new NominalHoleDrawMethods());
				DrawMethods.Manager.AddExtension(new DatumTargetDrawMethods());
				DrawMethods.Manager.AddExtension(new DatumTargetPresentationRectangleSideHandleDrawMethods());
				DrawMethods.Manager.AddExtension(new DatumTargetCirclePointHandleDrawMethods());
				DrawMethods.Manager.AddExtension(new DatumTargetLinePointHandleDrawMethods());
				DrawMethods.Manager.AddExtension(new DatumCalloutDrawMethods());
				DrawMethods.Manager.AddExtension(new PolylinesPMIDrawMethods());
				DrawMethods.Manager.AddExtension(new WeldingSymbolDrawMethods());
				DrawMethods.Manager.AddExtension(new ReferenceLineHandleDrawMethods());
				DrawMethods.Manager.AddExtension(new WeldHandleDrawMethods());
				DrawMethods.Manager.AddExtension(new WeldDimensionHandleDrawMethods());
				DrawMethods.Manager.AddExtension(new TailHandleDrawMethods());
				DrawMethods.Manager.AddExtension(new DatumFeatureDrawMethods());
				DrawMethods.Manager.AddExtension(new DatumFeatureSymbolDrawMethods());
				DrawMethods.Manager.AddExtension(new FeatureDrawMethods());
				DrawMethods.Manager.AddExtension(new FeatureControlFrameDrawMethods());
				DrawMethods.Manager.AddExtension(new FeatureControlFrameSymbolDrawMethods());
				DrawMethods.Manager.AddExtension(new GeometricCharacteristicSymbolHandleDrawMethods());
				DrawMethods.Manager.AddExtension(new ToleranceValueHandleDrawMethods());
				DrawMethods.Manager.AddExtension(new DatumFeatureWithModifierHandleDrawMethods());
				DrawMethods.Manager.AddExtension(new FeatureControlFrameSymbolTextHandleDrawMethods());
				DrawMethods.Manager.AddExtension(new DatumReferenceFrameDrawMethods());
				DrawMethods.Manager.AddExtension(new DatumReferenceFrameAxisArrowHandleDrawMethods());
				DrawMethods.Manager.AddExtension(new DimensionRepresentationDrawMethods());
				DrawMethods.Manager.AddExtension(new ToleranceValueElementHandleDrawMethods());
				DrawMethods.Manager.AddExtension(new DimensionBreakZigZagHandleDrawMethods());
				DrawMethods.Manager.AddExtension(new BarcodeLabelDrawMethods());
				DrawMethods.Manager.AddExtension(new PublishedCompositeCrossSectionDrawMethods());
				DrawMethods.Manager.AddExtension(new SketchCurveGroupProxyDrawMethods());
				DrawMethods.Manager.AddExtension(new SketchCurveGroupDrawMethods());
				DrawMethods.Manager.AddExtension(new SnippetDrawMethods());
				DrawMethods.Manager.AddExtension(NominalBoundaryConditionDrawMethods.Instance);
				DrawMethods.Manager.AddExtension(new SpecialResultsCalculationDrawMethods());
				DrawMethods.Manager.AddExtension(new SrVisualizationTooDataDrawMethods());
				DrawMethods.Manager.AddExtension(PhysicsConditionDrawMethods.Instance);
				DrawMethods.Manager.AddExtension(MarkerCollectionsDrawMethods.Instance);
				DrawMethods.Manager.AddExtension(new AnalysisMeshEdgeControlDrawMethods());
				DrawMethods.Manager.AddExtension(new AnalysisMeshFaceControlDrawMethods());
				DrawMethods.Manager.AddExtension(new AnalysisMeshFaceStyleControlDrawMethods());
				DrawMethods.Manager.AddExtension(new AnalysisMeshBoundaryLayersControlDrawMethods());
				DrawMethods.Manager.AddExtension(new AnalysisMeshMatchControlDrawMethods());
				DrawMethods.Manager.AddExtension(new BlockVertexDrawMethods());
				DrawMethods.Manager.AddExtension(new BlockEdgeDrawMethods());
				DrawMethods.Manager.AddExtension(new BlockEdgePointDrawMethods());
				DrawMethods.Manager.AddExtension(new BlockFaceDrawMethods());
				DrawMethods.Manager.AddExtension(new BlockVolumeDrawMethods());
				DrawMethods.Manager.AddExtension(new TracelineDrawMethods());
				DrawMethods.Manager.AddExtension(new TracelineHandleDrawMethods());
				DrawMethods.Manager.AddExtension(new ExtensionObjectDrawMethods());
				// Only these three types are put in the first-pass selection set.
				GraphicsScene.drawSelectionFirstPass.Add(typeof(NominalBody));
				GraphicsScene.drawSelectionFirstPass.Add(typeof(NominalFace));
				GraphicsScene.drawSelectionFirstPass.Add(typeof(RefImage));
				// Each selected-graphics helper is registered under an interface or curve type,
				// which is the key the manager is given for that helper.
				BuildSelectedGraphics.Manager.AddExtension(typeof(Sketch.ISketchCurve), new MasterSketchRenderingData.SelectedGraphicsHelper());
				BuildSelectedGraphics.Manager.AddExtension(typeof(IMeshPoint), new MeshSelectedGraphicsHelper());
				BuildSelectedGraphics.Manager.AddExtension(typeof(INominalFace), new SelectedFaceGraphicsHelper());
				BuildSelectedGraphics.Manager.AddExtension(typeof(INominalBody), new SelectedBodyGraphicsHelper());
				BuildSelectedGraphics.Manager.AddExtension(typeof(INominalBoundaryCondition), new SelectedBoundaryConditionGraphicsHelper());
				BuildSelectedGraphics.Manager.AddExtension(typeof(IPhysicsConditionDisplay), new SelectedPhysicsConditionGraphicsHelper());
				BuildSelectedGraphics.Manager.AddExtension(typeof(IMarkerCollectionDisplay), new SelectedMarkerCollectionGraphicsHelper());
				// The font is created once and kept for the life of the process. If the Courier
				// New family is not installed, GDI+ substitutes another font rather than throwing.
				GraphicsScene.messageFont = new System.Drawing.Font("Courier New", 12f, System.Drawing.FontStyle.Regular);
				// The metric zoom legend has 15 entries, the first two in nm and the last three in
				// km. Code that indexes this table must keep to that length.
				GraphicsScene.zoomLegendFormatMetric = new GraphicsScene.ZoomLegendFormat[]
				{
					new GraphicsScene.ZoomLegendFormat("nm", 1.0), new GraphicsScene.ZoomLegendFormat("nm", 10.0), new GraphicsScene.ZoomLegendFormat("µm", 0.1), new GraphicsScene.ZoomLegendFormat("µm", 1.0), new GraphicsScene.ZoomLegendFormat("µm", 10.0), new GraphicsScene.ZoomLegendFormat("mm", 0.1), new GraphicsScene.ZoomLegendFormat("mm", 1.0), new GraphicsScene.ZoomLegendFormat("mm", 10.0), new GraphicsScene.ZoomLegendFormat("cm", 10.0), new GraphicsScene.ZoomLegendFormat("m", 1.0),
					new GraphicsScene.ZoomLegendFormat("m", 10.0), new GraphicsScene.ZoomLegendFormat("m", 100.0), new GraphicsScene.ZoomLegendFormat("km", 1.0), new GraphicsScene.ZoomLegendFormat("km", 10.0), new GraphicsScene.ZoomLegendFormat("km", 100.0)
				};
				// The imperial zoom legend has 16 entries, one more than the metric table: seven
				// mil entries, four in, four ft and one mi. The two legend tables cannot be
				// indexed in step with each other past the shorter length.
				GraphicsScene.zoomLegendFormatImperial = new GraphicsScene.ZoomLegendFormat[]
				{
					new GraphicsScene.ZoomLegendFormat("mil", 100.0), new GraphicsScene.ZoomLegendFormat("mil", 100.0), new GraphicsScene.ZoomLegendFormat("mil", 100.0), new GraphicsScene.ZoomLegendFormat("mil", 100.0), new GraphicsScene.ZoomLegendFormat("mil", 100.0), new GraphicsScene.ZoomLegendFormat("mil", 100.0), new GraphicsScene.ZoomLegendFormat("mil", 100.0), new GraphicsScene.ZoomLegendFormat("in", 1.0), new GraphicsScene.ZoomLegendFormat("in", 1.0), new GraphicsScene.ZoomLegendFormat("in", 1.0),
					new GraphicsScene.ZoomLegendFormat("in", 1.0), new GraphicsScene.ZoomLegendFormat("ft", 1.0), new GraphicsScene.ZoomLegendFormat("ft", 1.0), new GraphicsScene.ZoomLegendFormat("ft", 1.0), new GraphicsScene.ZoomLegendFormat("ft", 1.0), new GraphicsScene.ZoomLegendFormat("mi", 1.0)
				};
				// The size legend tables have the same contents as the zoom legend tables but are
				// separate arrays, so editing one does not change the other.
				GraphicsScene.sizeLegendFormatMetric = new GraphicsScene.ZoomLegendFormat[]
				{
					new GraphicsScene.ZoomLegendFormat("nm", 1.0), new GraphicsScene.ZoomLegendFormat("nm", 10.0), new GraphicsScene.ZoomLegendFormat("µm", 0.1), new GraphicsScene.ZoomLegendFormat("µm", 1.0), new GraphicsScene.ZoomLegendFormat("µm", 10.0), new GraphicsScene.ZoomLegendFormat("mm", 0.1), new GraphicsScene.ZoomLegendFormat("mm", 1.0), new GraphicsScene.ZoomLegendFormat("mm", 10.0), new GraphicsScene.ZoomLegendFormat("cm", 10.0), new GraphicsScene.ZoomLegendFormat("m", 1.0),
					new GraphicsScene.ZoomLegendFormat("m", 10.0), new GraphicsScene.ZoomLegendFormat("m", 100.0), new GraphicsScene.ZoomLegendFormat("km", 1.0), new GraphicsScene.ZoomLegendFormat("km", 10.0), new GraphicsScene.ZoomLegendFormat("km", 100.0)
				};
				GraphicsScene.sizeLegendFormatImperial = new GraphicsScene.ZoomLegendFormat[]
				{
					new GraphicsScene.ZoomLegendFormat("mil", 100.0), new GraphicsScene.ZoomLegendFormat("mil", 100.0), new GraphicsScene.ZoomLegendFormat("mil", 100.0), new GraphicsScene.ZoomLegendFormat("mil", 100.0), new GraphicsScene.ZoomLegendFormat("mil", 100.0), new GraphicsScene.ZoomLegendFormat("mil", 100.0), new GraphicsScene.ZoomLegendFormat("mil", 100.0), new GraphicsScene.ZoomLegendFormat("in", 1.0), new GraphicsScene.ZoomLegendFormat("in", 1.0), new GraphicsScene.ZoomLegendFormat("in", 1.0),
					new GraphicsScene.ZoomLegendFormat("in", 1.0), new GraphicsScene.ZoomLegendFormat("ft", 1.0), new GraphicsScene.ZoomLegendFormat("ft", 1.0), new GraphicsScene.ZoomLegendFormat("ft", 1.0), new GraphicsScene.ZoomLegendFormat("ft", 1.0), new GraphicsScene.ZoomLegendFormat("mi", 1.0)
				};
				// Both cases of w, s, a, d, x and f are listed, twelve characters in all, so each
				// letter is matched whatever the shift state.
				GraphicsScene.ignoreMnemonicInFlyThrough = new System.Collections.Generic.HashSet<char>();
				GraphicsScene.ignoreMnemonicInFlyThrough.Add('w');
				GraphicsScene.ignoreMnemonicInFlyThrough.Add('W');
				GraphicsScene.ignoreMnemonicInFlyThrough.Add('s');
				GraphicsScene.ignoreMnemonicInFlyThrough.Add('S');
				GraphicsScene.ignoreMnemonicInFlyThrough.Add('a');
				GraphicsScene.ignoreMnemonicInFlyThrough.Add('A');
				GraphicsScene.ignoreMnemonicInFlyThrough.Add('d');
				GraphicsScene.ignoreMnemonicInFlyThrough.Add('D');
				GraphicsScene.ignoreMnemonicInFlyThrough.Add('x');
				GraphicsScene.ignoreMnemonicInFlyThrough.Add('X');
				GraphicsScene.ignoreMnemonicInFlyThrough.Add('f');
				GraphicsScene.ignoreMnemonicInFlyThrough.Add('F');
				// The key set holds eight keys: the four arrows and W, S, A and D. Keys values
				// carry no case, so one entry per letter is enough. X and F appear in the mnemonic
				// set above but not here.
				GraphicsScene.flyThroughKeys = new System.Collections.Generic.HashSet<System.Windows.Forms.Keys>();
				GraphicsScene.flyThroughKeys.Add(System.Windows.Forms.Keys.Up);
				GraphicsScene.flyThroughKeys.Add(System.Windows.Forms.Keys.Down);
				GraphicsScene.flyThroughKeys.Add(System.Windows.Forms.Keys.Left);
				GraphicsScene.flyThroughKeys.Add(System.Windows.Forms.Keys.Right);
				GraphicsScene.flyThroughKeys.Add(System.Windows.Forms.Keys.W);
				GraphicsScene.flyThroughKeys.Add(System.Windows.Forms.Keys.S);
				GraphicsScene.flyThroughKeys.Add(System.Windows.Forms.Keys.A);
				GraphicsScene.flyThroughKeys.Add(System.Windows.Forms.Keys.D);
				// The key stack starts empty.
				GraphicsScene.flyThroughKeyStack = new System.Collections.Generic.List<System.Windows.Forms.Keys>();
				// The fixed seed makes the random sequence, and so the occlusion kernel built from
				// it, the same on every run of the same runtime.
				System.Random random = new System.Random(37);
				// Hammersley fills all 80 entries of this array using the seeded generator. The
				// array must be allocated first, because its length sets how many samples are
				// written.
				GraphicsScene.aoKernel = new DxWrapper.Vector4[80];
				GraphicsScene.Hammersley(GraphicsScene.aoKernel, random);
				// The five blur taps are a center and two diagonal pairs at offsets ±1 and ±2,
				// each pair symmetric. Their third components add up to about one: 0.278216 + 2 ×
				// 0.230293 + 2 × 0.130598 = 0.999998.
				GraphicsScene.aoBlur = new DxWrapper.Vector4[]
				{
					new DxWrapper.Vector4(0.0, 0.0, 0.278216, 0.0), new DxWrapper.Vector4(-2.0, -2.0, 0.130598, 0.0), new DxWrapper.Vector4(2.0, 2.0, 0.130598, 0.0), new DxWrapper.Vector4(-1.0, -1.0, 0.230293, 0.0), new DxWrapper.Vector4(1.0, 1.0, 0.230293, 0.0)
				};
				// This break is the only exit from the loop. Without it, the body would repeat
				// forever, registering every extension again on each pass.
				break;
			}
		}
	}
}
