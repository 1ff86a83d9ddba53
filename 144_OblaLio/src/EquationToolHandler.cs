/*
 * Drives an equation-based modeling tool with three modes: sketch curves from X, Y and Z
 * expressions in t, parametric surfaces in u and v, and solids meshed from an implicit F(x, y, z).
 * Each activation refills the static preset and custom bundle lists for the current mode and
 * creates one equation options panel, parametric or implicit, which writes the chosen bundle, its
 * intervals and its parameter values into the shared cache _mainCache. UpdatePreview turns that
 * cache into a command that is not executed, and Render draws that command's preview curves or
 * surface. Completing the tool executes the same kind of command, or for solids meshes the
 * implicit field. Selecting an existing equation curve or surface loads its data into the cache
 * for editing, custom bundles are saved to and read from per-mode XML files through proxy objects,
 * and HUD panels, when they exist, are kept in step with the main panel through isFromHud and the
 * sync methods.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.Sketch;
using OblaLio.Treatments;
using OblaLio.UICommands;
using OblaLio.UserInterface;

using Color = System.Drawing.Color;
using KeyEventArgs = System.Windows.Forms.KeyEventArgs;
using Keys = System.Windows.Forms.Keys;
using IDynamicToolOptionsPanel = OblaLio.UserInterface.IDynamicToolOptionsPanel;
using IOptionGroup = OblaLio.UserInterface.IOptionGroup;
using IOption = OblaLio.UserInterface.IOption;
using EquationType = OblaLio.Geometry.EquationType;

namespace OblaLio
{
    /// <summary>
    /// One instance serves one tool in one window, but the bundle lists, the combo index and the UV
    /// grid settings are static fields, so every instance reads and writes the same values and they
    /// outlive a single activation of the tool.
    /// </summary>
    internal class EquationToolHandler : BaseToolHandler
    {
        #region ReferencesAndVariables

        #region References

        #region References_Options
        /// <summary>
        /// Buttons that switch between surface and solid equations. They are created only in those
        /// two modes when IncubatorOptions.SolidEquation is set, kept across mode switches, and
        /// disposed and nulled when the tool options are turned off.
        /// </summary>
        private EquationToolOptionsGroup optionsGroup;
        /// <summary>
        /// UV grid check box and grid line-scale slider. They are made once for surface or solid
        /// mode and disposed with the options.
        /// </summary>
        private EquationToolDisplayOptionsGroup displayOptionsGroup;
        /// <summary>
        /// The active equation panel: EquationToolOptionsParametric in curve and surface modes,
        /// EquationToolOptionsImplicit in solid mode. Most handler methods act through it, so it
        /// must exist before the selection loaders or UpdatePreview touch its inputs.
        /// ClearOptionsEquations is the one place that releases it.
        /// </summary>
        private EquationToolOptionsGroupBase _optionsEquation;
        /// <summary>
        /// Saved by InitializeToolOptions so that a mode switch can rebuild the options inside the
        /// same panel without being passed it again.
        /// </summary>
        private IDynamicToolOptionsPanel _optionsPanel;
        #endregion

        #region References_HUD_Options
        /// <summary>
        /// HUD mirror panels. This class never assigns them, so every use tests them for null
        /// first. The methods that sync panels write into them whenever they are present.
        /// </summary>
        public HudEquationCommonOptionsPanel hudCommonEquationOptionsPanel;
        public HudEquationPrimaryOptionsPanel primaryEquationOptionsPanel;
        #endregion

        #endregion

        #region Constants

        /// <summary>
        /// True while the change being handled came from a HUD panel. options_ValueChanged and
        /// InputWithSlider.UpdateValue reset it on each change. It makes surface preset lookup
        /// case-insensitive, chooses which combo supplies the bundle name in UpdateEquationFromUI,
        /// and decides the sync direction: from the HUD into the main panel, or from the cache into
        /// the main panel.
        /// </summary>
        protected bool isFromHud;

        /// <summary>
        /// Raised only while an equation edit sets the HUD primary combo to Custom. Any change
        /// event that arrives during that window is handled by options_ValueChanged by copying the
        /// index to the main combo, and nothing else.
        /// </summary>
        protected bool ignoreTypeChange;

        /// <summary>
        /// Static, so the UV grid toggle and its line scale stay the same across tool activations
        /// and across handler instances.
        /// </summary>
        private static bool showUVgrid = true;
        private static float uvScale = 1f;
        /// <summary>
        /// Parameter names whose sliders snap to whole numbers in InputWithSlider.UpdateValue. The
        /// Epicycloid and Hypocycloid presets use k this way.
        /// </summary>
        private static readonly string[] IntegerParameters = new string[] { "k" };
        /// <summary>
        /// Names treated as constants. The parameter lists put them after the ordinary names, and
        /// their inputs are created without a slider. The parameter code reads only the keys of
        /// this dictionary; the values shown for PI come from each preset's ParameterDefaults.
        /// </summary>
        private static readonly Dictionary<string, double> Constants = new Dictionary<string, double>
            {
                { "PI", Math.PI },
                { "e", Math.E },
            };

        #endregion

        #region Helper variables

        /// <summary>
        /// Raised while the tool changes the selection or the section site itself. UpdatePreview
        /// and Window_SelectionChanged return at once while it is set, so those changes neither
        /// reload the selection into the cache nor rebuild the preview halfway through.
        /// </summary>
        private Flag pauseUpdatePreview = false;

        internal bool ShowUVgrid { get => showUVgrid; set => showUVgrid = value; }
        internal float UVScale { get => uvScale; set => uvScale = value; }
        #endregion

        #region Data Caches

        /// <summary>
        /// Holds the current bundle, its t interval or u and v ranges, and the parameter values.
        /// Panels write into it, and the commands and UI refresh methods read from it. Each
        /// SetMainCache overload replaces only the parts it takes and leaves the rest as they were.
        /// </summary>
        private CompleteEquationCache _mainCache;
        #endregion

        #region EquationTool
        /// <summary>
        /// Owns the mode (Curve, Surface or Solid) and the dynamic plane state that nearly every
        /// method here branches on.
        /// </summary>
        private EquationTool _tool;
        #endregion

        /// <summary>
        /// The handler of an equation tool in a window; its equation cache starts empty.
        /// </summary>
        public EquationToolHandler(IInteractionWindow window, EquationTool tool)
            : base(window)
        {
            _tool = tool;
            // The cache starts with no bundle. The UI refresh methods dereference eqCache, so
            // SetDefaults or a selection loader must fill it before any of them runs.
            _mainCache = new CompleteEquationCache();
        }

        #region Serialization 

        /// <summary>
        /// Path of the preset file in the library folder, which the preset serializer and
        /// deserializer use.
        /// </summary>
        private static readonly string SketchEquationPresetsFileName =
            Path.Combine(LoadDocumentWorker.OblaLioLibraryFolder, "SketchEquationPresetsV15.xml");
        /// <summary>
        /// Custom bundles are stored per mode in the user's application data folder, curves in this
        /// file and surfaces in the next. Solid mode has no customs file.
        /// </summary>
        private static readonly string SketchCurveEquationCustomsFileName =
             Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), 
                                                                                    "OblaLio", "SketchCurveEquationCustoms.xml");
        private static readonly string SurfaceEquationCustomsFileName =
             Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), 
                                                                                    "OblaLio", "SurfaceEquationCustoms.xml");

        #endregion

        #region ExpressionBundle
        /// <summary>
        /// Position of the chosen item in the enumeration order of AllExpressionBundles, which is
        /// also the order of the combo items. It is static, so it survives panel rebuilds, and
        /// SetUpAndRunSolidCommand later reads it to pick the parameter defaults.
        /// </summary>
        public static int CurrentExpressionBundleIndex = 0;

        /// <summary>
        /// The ordered list behind every preset combo: customs first, then presets, as
        /// OrderExpressionBundles arranges them. Code looks items up by combo position, so its
        /// enumeration order must stay the same as the list given to the combos.
        /// </summary>
        public static readonly ICollection<ExpressionBundle> AllExpressionBundles = new Set<ExpressionBundle>();

        /// <summary>
        /// Built-in bundles of the current mode. Every Build...ExpressionBundles call clears and
        /// refills it.
        /// </summary>
        public static readonly ICollection<ExpressionBundle> Presets = new Set<ExpressionBundle>();

        /// <summary>
        /// User-saved bundles of the current mode. The builders clear it, and DeSerializeCustoms or
        /// SaveCall add to it.
        /// </summary>
        public static readonly ICollection<ExpressionBundle> Customs = new Set<ExpressionBundle>();
        #endregion

        #region Preview
        /// <summary>
        /// Curves from the last curve-mode UpdatePreview. Render draws them, UpdateSectionMode
        /// tests them against the plane, and the complete command is enabled outside surface mode
        /// only when at least one exists.
        /// </summary>
        private ICollection<ITrimmedCurve> previewCurves;

        /// <summary>
        /// Temporary body for the surface preview. The handler disposes it when it rebuilds or
        /// clears the preview, unless it was first handed to a command; in that case the field is
        /// set to null so it is not disposed.
        /// </summary>
        private ISolidBody _previewSurface;

        /// <summary>
        /// Faceted display of _previewSurface. Render creates it again whenever the body it wraps
        /// is no longer the preview body, and disabling the tool disposes it.
        /// </summary>
        private BodyDisplayTmp previewSurfaceDisplay;
        #endregion

        #region Sketch/Surface
        /// <summary>
        /// Set while an existing equation curve (or face, below) is being edited. When null,
        /// completing the tool creates a new object instead of updating one.
        /// </summary>
        private SketchCurve _actingCurve;
        private INominalFace _actingSurface;
        #endregion

        #region Transform
        /// <summary>
        /// Transform of the last coordinate system picked as the origin. CurrentFrameTransform
        /// returns it in surface mode.
        /// </summary>
        private Matrix BodyTransform;
        /// <summary>
        /// Set by the set-plane tool guide, so that the next section change recomputes the section
        /// mode once and then clears the flag.
        /// </summary>
        private bool toolGuidePlaneChange;
        #endregion

        #region World_Origin
        /// <summary>
        /// The sketch curve last loaded for editing. Its selection drawing is turned off so the
        /// preview shows in its place, and it is turned back on when the tool is disabled.
        /// </summary>
        private IEvaluation selectedCurve;
        /// <summary>
        /// Origin visibility saved before curve mode changed it. It is restored on disable only
        /// when a value was saved.
        /// </summary>
        private bool? worldOriginPrevState;
        #endregion

        #endregion

        #region Serialization
        /// <summary>
        /// Writes every preset under a single ExpressionBundleList root. Each proxy is serialized
        /// on its own, using a serializer made for the proxy type. The readers deserialize that
        /// root as an array of proxies, so each item must be written with the element name the
        /// array serializer expects for its items. XmlWriter.Create replaces any existing file.
        /// </summary>
        private static void SerializePresets()
        {
            using (var xmlWriter = XmlWriter.Create(SketchEquationPresetsFileName))
            {
                xmlWriter.WriteStartDocument();
                xmlWriter.WriteStartElement("ExpressionBundleList");
                foreach (var bundle in Presets)
                {
                    var proxy = new ExpressionBundleXmlSerializeProxy(bundle);
                    var ser = new XmlSerializer(proxy.GetType());
                    ser.Serialize(xmlWriter, proxy);
                }
                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndDocument();
            }
        }
        /// <summary>
        /// Replaces Presets with the bundles in the preset file and rebuilds each bundle's
        /// ParameterDefaults from the saved name and value pairs. FileMode.Open throws when the
        /// file is missing, and Dictionary.Add throws when a parameter name is saved twice. Returns
        /// whether at least one bundle was read.
        /// </summary>
        private bool DeSerializePresets()
        {
            Presets.Clear();
            var ser = new XmlSerializer(typeof(ExpressionBundleXmlSerializeProxy[]), new XmlRootAttribute("ExpressionBundleList"));
            using (var file = new FileStream(SketchEquationPresetsFileName, FileMode.Open))
            {
                var proxylist = ser.Deserialize(file) as ExpressionBundleXmlSerializeProxy[];
                foreach (var proxy in proxylist)
                {
                    // The conversion factor comes from the active window's current length units,
                    // so an active window with a root context must exist when this runs.
                    var bundle = new ExpressionBundle(proxy._name, (EquationType)proxy._type, proxy._equations, null, Units.LengthConversionFactorToModeler(InteractionWindow.ActiveWindow.RootContext.Units.LengthProperties.Type));
                    var paramDict = new Dictionary<string, double>();
                    foreach (var item in proxy._parameterDefaults)
                    {
                        paramDict.Add(item._name, item._value);
                    }
                    bundle.ParameterDefaults = paramDict;
                    Presets.Add(bundle);
                }
            }
            return Presets.Count > 0;
        }

        /// <summary>
        /// Writes Customs to the current mode's file in the same layout as SerializePresets,
        /// replacing what was there. SaveCall calls it after each addition, so the file receives
        /// the whole list and not only the new bundle. Solid mode writes nothing.
        /// </summary>
        public void SerializeCustoms()
        {
            // Curve and surface customs go to separate files, so saving in one mode never touches
            // the other mode's customs.
            if(_tool.Mode == EquationTool.ToolMode.Curve)
            {
                using (var xmlWriter = XmlWriter.Create(SketchCurveEquationCustomsFileName))
                {
                    xmlWriter.WriteStartDocument();
                    xmlWriter.WriteStartElement("ExpressionBundleList");
                    foreach (var bundle in Customs)
                    {
                        var proxy = new ExpressionBundleXmlSerializeProxy(bundle);
                        var ser = new XmlSerializer(proxy.GetType());
                        ser.Serialize(xmlWriter, proxy);
                    }
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteEndDocument();
                }
            }
            if (_tool.Mode == EquationTool.ToolMode.Surface)
            {
                using (var xmlWriter = XmlWriter.Create(SurfaceEquationCustomsFileName))
                {
                    xmlWriter.WriteStartDocument();
                    xmlWriter.WriteStartElement("ExpressionBundleList");
                    foreach (var bundle in Customs)
                    {
                        var proxy = new ExpressionBundleXmlSerializeProxy(bundle);
                        var ser = new XmlSerializer(proxy.GetType());
                        ser.Serialize(xmlWriter, proxy);
                    }
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteEndDocument();
                }
            }

        }
        /// <summary>
        /// Clears Customs and then fills it from the current mode's file; in solid mode it stays
        /// empty. The builders call it only after File.Exists succeeds, because FileMode.Open
        /// throws on a missing file. Returns whether any custom was loaded.
        /// </summary>
        private bool DeSerializeCustoms()
        {
            Customs.Clear();
            if(_tool.Mode == EquationTool.ToolMode.Curve)
            {
                var ser = new XmlSerializer(typeof(ExpressionBundleXmlSerializeProxy[]), new XmlRootAttribute("ExpressionBundleList"));
                using (var file = new FileStream(SketchCurveEquationCustomsFileName, FileMode.Open))
                {
                    var proxylist = ser.Deserialize(file) as ExpressionBundleXmlSerializeProxy[];
                    foreach (var proxy in proxylist)
                    {
                        // Curve customs use the constructor that takes the equations third and
                        // null fourth, and they get the current length conversion factor.
                        var bundle = new ExpressionBundle(proxy._name, (EquationType)proxy._type, proxy._equations, null, Units.LengthConversionFactorToModeler(InteractionWindow.ActiveWindow.RootContext.Units.LengthProperties.Type));
                        var paramDict = new Dictionary<string, double>();
                        foreach (var item in proxy._parameterDefaults)
                        {
                            paramDict.Add(item._name, item._value);
                        }
                        bundle.ParameterDefaults = paramDict;
                        Customs.Add(bundle);
                    }
                }
            }
            if(_tool.Mode == EquationTool.ToolMode.Surface)
            {
                var ser = new XmlSerializer(typeof(ExpressionBundleXmlSerializeProxy[]), new XmlRootAttribute("ExpressionBundleList"));
                using (var file = new FileStream(SurfaceEquationCustomsFileName, FileMode.Open))
                {
                    var proxylist = ser.Deserialize(file) as ExpressionBundleXmlSerializeProxy[];
                    foreach (var proxy in proxylist)
                    {
                        // Surface customs pass the saved _space in the position where
                        // BuildSurfaceExpressionBundles passes 2, with the equations after it.
                        var bundle = new ExpressionBundle(proxy._name, (EquationType)proxy._type, proxy._space ,proxy._equations, Units.LengthConversionFactorToModeler(InteractionWindow.ActiveWindow.RootContext.Units.LengthProperties.Type));
                        var paramDict = new Dictionary<string, double>();
                        foreach (var item in proxy._parameterDefaults)
                        {
                            paramDict.Add(item._name, item._value);
                        }
                        bundle.ParameterDefaults = paramDict;
                        Customs.Add(bundle);
                    }
                }
            }

            return Customs.Count > 0;
        }
        #endregion

        #region Expression_Bundles
        /// <summary>
        /// Fills Presets with the implicit F(x, y, z) equations offered in solid mode and empties
        /// Customs; no customs file is read for this mode. Each bundle has one expression, and its
        /// defaults include x, y and z, which SetUpAndRunSolidCommand skips when it applies
        /// parameters because ImplicitSurface sets them for each sample. The length conversion
        /// factor is read from the active window when each bundle is built.
        /// </summary>
        private void BuildImplicitSurfaceExpressionBundles()
        {
            Presets.Clear();
            Customs.Clear();
            ExpressionBundle tempBundle;
            // EquationToolOptionsImplicit.SetDefaults looks this preset up by the name Test, so
            // the name must stay.
            tempBundle = new ExpressionBundle("Test", EquationType.Implicit, 1, new string[] { "([x]+[y]+[z])" },
                                       Units.LengthConversionFactorToModeler(InteractionWindow.ActiveWindow.RootContext.Units.LengthProperties.Type));
            tempBundle.ParameterDefaults = new Dictionary<string, double> { { "x", 1.0 }, { "y", 1.0 }, { "z", 1.0 } };
            Presets.Add(tempBundle);

            // The constant 0.0001 is 0.01 squared, so F is zero on a sphere of radius 0.01.
            tempBundle = new ExpressionBundle("Sphere", EquationType.Implicit, 1, new string[] { "([x]*[x]+[y]*[y]+[z]*[z] - 0.0001)"},
                                       Units.LengthConversionFactorToModeler(InteractionWindow.ActiveWindow.RootContext.Units.LengthProperties.Type));
            tempBundle.ParameterDefaults = new Dictionary<string, double> { { "x", 1.0 }, { "y", 1.0 }, { "z", 1.0 } };
            Presets.Add(tempBundle);

            tempBundle = new ExpressionBundle("Gyroid", EquationType.Implicit, 1, new string[] { "Sin([x])*Cos([y]) + Sin([y])*Cos([z]) + Sin([z])*Cos([x])" },
                                       Units.LengthConversionFactorToModeler(InteractionWindow.ActiveWindow.RootContext.Units.LengthProperties.Type));
            tempBundle.ParameterDefaults = new Dictionary<string, double> { { "x", 1.0 }, { "y", 1.0 }, { "z", 1.0 } };
            Presets.Add(tempBundle);

            // The extra parameters a and b both default to 1, which makes F equal to x² − y² − z.
            tempBundle = new ExpressionBundle("Hyperbolic paraboloid", EquationType.Implicit, 1, new string[] { "([x]*[x])/([a]*[a]) - ([y]*[y])/([b]*[b]) - [z]" },
                                       Units.LengthConversionFactorToModeler(InteractionWindow.ActiveWindow.RootContext.Units.LengthProperties.Type));
            tempBundle.ParameterDefaults = new Dictionary<string, double> { { "x", 1.0 }, { "y", 1.0 }, { "z", 1.0 }, { "a", 1.0 }, { "b", 1.0 } };
            Presets.Add(tempBundle);
        }

        /// <summary>
        /// Fills Presets with parametric surfaces in u and v, each with three expressions and 2 as
        /// the constructor's third argument, then loads the saved surface customs when their file
        /// exists. Bracketed names other than u and v become parameter inputs. A name that has no
        /// default starts at 1.0 in UpdateParametersUI unless the cache lists a value for it.
        /// </summary>
        private void BuildSurfaceExpressionBundles()
        {
            Presets.Clear();
            Customs.Clear();
            ExpressionBundle tempBundle;

            // With the default r = 2 and u from 0 to 1 (GetSurfaceIntervals), the radius u + r
            // runs from 2 to 3 while Z rises by c for each radian of v.
            tempBundle = new ExpressionBundle("Helicoid", EquationType.Parametric, 2,
                                              new string[] { "([u]+[r])*Cos([v])", "([u]+[r])*Sin([v])",
                                                             "[c]*[v]" }, 
                                              Units.LengthConversionFactorToModeler(InteractionWindow.ActiveWindow.RootContext.Units.LengthProperties.Type));
            tempBundle.ParameterDefaults = new Dictionary<string, double> { { "c", 1.0 }, { "r", 2.0 } };
            Presets.Add(tempBundle);

            // Catenoid's v range is −1 to 1 and its u range is 0 to 2π, so each ring has radius
            // c·Cosh(v/c).
            tempBundle = new ExpressionBundle("Catenoid", EquationType.Parametric, 2,
                                              new string[] { "[c]*Cosh([v]/[c])*Cos([u])", "[c]*Cosh([v]/[c])*Sin([u])", "[v]" }, 
                                              Units.LengthConversionFactorToModeler(InteractionWindow.ActiveWindow.RootContext.Units.LengthProperties.Type));
            tempBundle.ParameterDefaults = new Dictionary<string, double> { { "c", 1.0 } };
            Presets.Add(tempBundle);

            tempBundle = new ExpressionBundle("One-Sheeted Hyperboloid", EquationType.Parametric, 2,
                                              new string[] { "[a]*Sqrt(1.0+[u]*[u])*Cos([v])", "[a]*Sqrt(1.0+[u]*[u])*Sin([v])",
                                                             "[c]*[u]" }, 
                                              Units.LengthConversionFactorToModeler(InteractionWindow.ActiveWindow.RootContext.Units.LengthProperties.Type));
            tempBundle.ParameterDefaults = new Dictionary<string, double> { { "c", 1.0 }, { "a", 1.0 } };
            Presets.Add(tempBundle);

            // No defaults are set: only u and v appear, so no parameter inputs are made.
            tempBundle = new ExpressionBundle("Hyperbolic Paraboloid", EquationType.Parametric, 2,
                                              new string[] { "[u]", "[v]", "[u]*[v]" }, 
                                              Units.LengthConversionFactorToModeler(InteractionWindow.ActiveWindow.RootContext.Units.LengthProperties.Type));
            Presets.Add(tempBundle);
            
            tempBundle = new ExpressionBundle("Paraboloid", EquationType.Parametric, 2,
                                              new string[] { "[u]*Cos([v])", "[u]*Sin([v])", "[u]*[u]" }, 
                                              Units.LengthConversionFactorToModeler(InteractionWindow.ActiveWindow.RootContext.Units.LengthProperties.Type));
            Presets.Add(tempBundle);

            tempBundle = new ExpressionBundle("Radial Wave", EquationType.Parametric, 2,
                                              new string[] { "[r]*[u]", "[r]*[v]", "[r]*Cos(Sqrt([u]*[u]+[v]*[v]))" }, 
                                              Units.LengthConversionFactorToModeler(InteractionWindow.ActiveWindow.RootContext.Units.LengthProperties.Type));
            tempBundle.ParameterDefaults = new Dictionary<string, double> { { "r", 2.0 } };
            Presets.Add(tempBundle);

            // This name must stay Custom. OrderExpressionBundles puts it last, and the panels
            // treat the last combo item as the equation the user is editing.
            tempBundle = new ExpressionBundle("Custom", EquationType.Parametric, 2,
                                              new string[] { "[u]", "[v]", "0.0" }, 
                                              Units.LengthConversionFactorToModeler(InteractionWindow.ActiveWindow.RootContext.Units.LengthProperties.Type));
            Presets.Add(tempBundle);
            

            // Customs are read only when the file exists, because DeSerializeCustoms opens the
            // file without checking.
            if (File.Exists(SurfaceEquationCustomsFileName))
            {
                DeSerializeCustoms();
            }
        }

        /// <summary>
        /// Fills Presets with parametric curves in t, each with three expressions and 1 as the
        /// constructor's third argument. A Z expression of 0 gives a flat curve in the tool's
        /// frame. Curve customs are loaded after them when their file exists.
        /// OrderExpressionBundles matches Sine Wave, Cosine Wave and Custom by name, and
        /// SetDefaults matches Archimedes Spiral, so renaming any of these changes the combo order
        /// or the default choice.
        /// </summary>
        private void BuildSketchCurveExpressionBundles()
        {
            Presets.Clear();
            Customs.Clear();
            ExpressionBundle tempBundle;
            // Sine Wave and Cosine Wave are placed at the top of the combo by
            // OrderExpressionBundles.
            tempBundle = new ExpressionBundle("Sine Wave", EquationType.Parametric, 1,
                                              new string[] { "([t])", "[A]*Sin([t]/[P])", "0" }, 
                                              Units.LengthConversionFactorToModeler(InteractionWindow.ActiveWindow.RootContext.Units.LengthProperties.Type));
            tempBundle.ParameterDefaults = new Dictionary<string, double> { { "A", 1.0 }, { "P", 1.0 } };
            Presets.Add(tempBundle);

            tempBundle = new ExpressionBundle("Cosine Wave", EquationType.Parametric, 1,
                                              new string[] { "([t])", "[A]*Cos([t]/[P])", "0" }, 
                                              Units.LengthConversionFactorToModeler(InteractionWindow.ActiveWindow.RootContext.Units.LengthProperties.Type));
            tempBundle.ParameterDefaults = new Dictionary<string, double> { { "A", 1.0 }, { "P", 1.0 } };
            Presets.Add(tempBundle);

            tempBundle = new ExpressionBundle("Trochoid", EquationType.Parametric, 1,
                                              new string[] { "[a]*([t] - [b]*Sin([t]))", "[a]*(1.0 - [b]*Cos([t]))", "0" }, 
                                              Units.LengthConversionFactorToModeler(InteractionWindow.ActiveWindow.RootContext.Units.LengthProperties.Type));
            tempBundle.ParameterDefaults = new Dictionary<string, double> { { "a", 1.0 }, { "b", 1.0 } };
            Presets.Add(tempBundle);

            tempBundle = new ExpressionBundle("Epitrochoid", EquationType.Parametric, 1,
                                              new string[] { "([R]+[r])*Cos([t]) - [d]*Cos(([R]+[r])/[r]*[t])",
                                                             "([R]+[r])*Sin([t]) - [d]*Sin(([R]+[r])/[r]*[t])", "0" }, 
                                              Units.LengthConversionFactorToModeler(InteractionWindow.ActiveWindow.RootContext.Units.LengthProperties.Type));
            tempBundle.ParameterDefaults = new Dictionary<string, double> { { "R", 3.0 }, { "r", 1.0 }, { "d", 0.5 } };
            Presets.Add(tempBundle);

            // GetCurveInterval reads this default r. With r = 3, the t range runs from 0 to 6π.
            tempBundle = new ExpressionBundle("Hypotrochoid", EquationType.Parametric, 1,
                                              new string[] { "([R]-[r])*Cos([t]) + [d]*Cos(([R]-[r])/[r]*[t])", 
                                                             "([R]-[r])*Sin([t]) - [d]*Sin(([R]-[r])/[r]*[t])", "0" }, 
                                              Units.LengthConversionFactorToModeler(InteractionWindow.ActiveWindow.RootContext.Units.LengthProperties.Type));
            tempBundle.ParameterDefaults = new Dictionary<string, double> { { "R", 5.0 }, { "r", 3.0 }, { "d", 5.0 } };
            Presets.Add(tempBundle);

            // k is listed in IntegerParameters, so its slider moves in whole steps from the
            // rounded start value.
            tempBundle = new ExpressionBundle("Epicycloid", EquationType.Parametric, 1,
                                              new string[] { "[r]*([k]+1)*Cos([t]) - [r]*Cos(([k]+1)*[t])",
                                                             "[r]*([k]+1)*Sin([t]) - [r]*Sin(([k]+1)*[t])", "0" }, 
                                              Units.LengthConversionFactorToModeler(InteractionWindow.ActiveWindow.RootContext.Units.LengthProperties.Type));
            tempBundle.ParameterDefaults = new Dictionary<string, double> { { "r", 1.0 }, { "k", 5.0 } };
            Presets.Add(tempBundle);

            tempBundle = new ExpressionBundle("Hypocycloid", EquationType.Parametric, 1,
                                              new string[] { "[r]*([k]-1)*Cos([t]) + [r]*Cos(([k]-1)*[t])",
                                                             "[r]*([k]-1)*Sin([t]) - [r]*Sin(([k]-1)*[t])", "0" }, 
                                              Units.LengthConversionFactorToModeler(InteractionWindow.ActiveWindow.RootContext.Units.LengthProperties.Type));
            tempBundle.ParameterDefaults = new Dictionary<string, double> { { "r", 1.0 }, { "k", 5.0 } };
            Presets.Add(tempBundle);
            
            // PI appears in the defaults and is also in Constants, so its input is listed last and
            // has no slider. With a = 3, the radius grows by 3 for each full turn of t.
            tempBundle = new ExpressionBundle("Archimedes Spiral", EquationType.Parametric, 1,
                                              new string[] { "[a]*[t]*Cos([t])/(2.0*[PI])", "[a]*[t]*Sin([t])/(2.0*[PI])", "0" }, 
                                              Units.LengthConversionFactorToModeler(InteractionWindow.ActiveWindow.RootContext.Units.LengthProperties.Type));
            tempBundle.ParameterDefaults = new Dictionary<string, double> { { "a", 3.0 }, { "PI", Math.PI } };
            Presets.Add(tempBundle);

            tempBundle = new ExpressionBundle("Logarithmic Spiral", EquationType.Parametric, 1,
                                              new string[] { "[a]*Exp([b]*[t])*Cos([t])", "[a]*Exp([b]*[t])*Sin([t])", "0" }, 
                                              Units.LengthConversionFactorToModeler(InteractionWindow.ActiveWindow.RootContext.Units.LengthProperties.Type));
            tempBundle.ParameterDefaults = new Dictionary<string, double> { { "a", 1.0 }, { "b", 1.0 } };
            Presets.Add(tempBundle);

            tempBundle = new ExpressionBundle("Limaçon", EquationType.Parametric, 1,
                                              new string[] { "([b] + [a]*Cos([t]))*Cos([t])", "([b] + [a]*Cos([t]))*Sin([t])", "0" }, 
                                              Units.LengthConversionFactorToModeler(InteractionWindow.ActiveWindow.RootContext.Units.LengthProperties.Type));
            tempBundle.ParameterDefaults = new Dictionary<string, double> { { "a", 1.0 }, { "b", 1.0 } };
            Presets.Add(tempBundle);

            tempBundle = new ExpressionBundle("Lemniscate (Bernoulli)", EquationType.Parametric, 1,
                                              new string[] { "[a]*Pow(2.0, 0.5)*Cos([t])/(Sin([t])*Sin([t])+1.0)", 
                                                             "[a]*Pow(2.0, 0.5)*Cos([t])*Sin([t])/(Sin([t])*Sin([t])+1.0)", "0" }, 
                                              Units.LengthConversionFactorToModeler(InteractionWindow.ActiveWindow.RootContext.Units.LengthProperties.Type));
            tempBundle.ParameterDefaults = new Dictionary<string, double> { { "a", 1.0 } };
            Presets.Add(tempBundle);

            tempBundle = new ExpressionBundle("Catenary", EquationType.Parametric, 1,
                                              new string[] { "[t]", "[a]*(Exp([t]/[a])+Exp(-[t]/[a]))*0.5", "0" }, 
                                              Units.LengthConversionFactorToModeler(InteractionWindow.ActiveWindow.RootContext.Units.LengthProperties.Type));
            tempBundle.ParameterDefaults = new Dictionary<string, double> { { "a", 1.0 } };
            Presets.Add(tempBundle);

            tempBundle = new ExpressionBundle("Involute of Circle", EquationType.Parametric, 1,
                                              new string[] { "[r]*(Cos([t]) + [t]*Sin([t]))", "[r]*(Sin([t]) - [t]*Cos([t]))", "0" }, 
                                              Units.LengthConversionFactorToModeler(InteractionWindow.ActiveWindow.RootContext.Units.LengthProperties.Type));
            tempBundle.ParameterDefaults = new Dictionary<string, double> { { "r", 1.0 } };
            Presets.Add(tempBundle);

            tempBundle = new ExpressionBundle("Tractrix", EquationType.Parametric, 1,
                                              new string[] { "[t] - (Exp([t])-Exp(-[t]))/(Exp([t])+Exp(-[t]))", 
                                                             "2.0/(Exp([t])+Exp(-[t]))", "0" }, 
                                              Units.LengthConversionFactorToModeler(InteractionWindow.ActiveWindow.RootContext.Units.LengthProperties.Type));
            tempBundle.ParameterDefaults = new Dictionary<string, double> { { "a", 1.0 } };
            Presets.Add(tempBundle);

            tempBundle = new ExpressionBundle("Lissajous", EquationType.Parametric, 1,
                                              new string[] { "[a]*Sin([m]*[t]+[d])", "[b]*Sin([n]*[t])", "0" }, 
                                              Units.LengthConversionFactorToModeler(InteractionWindow.ActiveWindow.RootContext.Units.LengthProperties.Type));
            // With d = π/2 the X expression equals 5·Cos(t), and the Y expression runs three times
            // as fast.
            tempBundle.ParameterDefaults = new Dictionary<string, double> { { "a", 5.0 }, { "b", 5.0 }, { "d", Math.PI / 2.0 }, 
                                                                            { "m", 1.0 }, { "n", 3.0 } };
            Presets.Add(tempBundle);

            tempBundle = new ExpressionBundle("Normal Distribution", EquationType.Parametric, 1,
                                              new string[] { "[t]", "[A]*Exp(-([t]-[m])*([t]-[m])/(2.0*[s]*[s]))/([s]*Pow(2.0*[PI], 0.5))", "0" }, 
                                              Units.LengthConversionFactorToModeler(InteractionWindow.ActiveWindow.RootContext.Units.LengthProperties.Type));
            // PI is again a constant input. With m = 0 and s = 1 the peak at t = 0 is A/√(2π),
            // about 0.399 when A = 1.
            tempBundle.ParameterDefaults = new Dictionary<string, double> { { "A", 1.0 }, { "m", 0.0 }, { "s", 1.0 }, { "PI", Math.PI } };
            Presets.Add(tempBundle);

            // Only t appears, so UpdateParametersUI hides the parameters label for this preset.
            tempBundle = new ExpressionBundle("Line", EquationType.Parametric, 1,
                                              new string[] { "[t]", "[t]", "[t]" }, 
                                              Units.LengthConversionFactorToModeler(InteractionWindow.ActiveWindow.RootContext.Units.LengthProperties.Type));
            Presets.Add(tempBundle);

            // The default t range of 0 to 2π gives one turn of radius r that rises by c·2π.
            tempBundle = new ExpressionBundle("Helix", EquationType.Parametric, 1,
                                              new string[] { "[r]*Cos([t])", "[r]*Sin([t])", "[c]*[t]" }, 
                                              Units.LengthConversionFactorToModeler(InteractionWindow.ActiveWindow.RootContext.Units.LengthProperties.Type));
            tempBundle.ParameterDefaults = new Dictionary<string, double> { { "r", 1.0 }, { "c", 1.0 } };
            Presets.Add(tempBundle);

            tempBundle = new ExpressionBundle("Viviani's", EquationType.Parametric, 1,
                                              new string[] { "[a]*(1.0 + Cos([t]))", "[a]*Sin([t])", "2.0*[a]*Sin([t]/2.0)" }, 
                                              Units.LengthConversionFactorToModeler(InteractionWindow.ActiveWindow.RootContext.Units.LengthProperties.Type));
            tempBundle.ParameterDefaults = new Dictionary<string, double> { { "a", 1.0 } };
            Presets.Add(tempBundle);

            tempBundle = new ExpressionBundle("Conical Spiral", EquationType.Parametric, 1,
                                              new string[] { "[t]*[r]*Cos([a]*[t])", "[t]*[r]*Sin([a]*[t])", "[t]" }, 
                                              Units.LengthConversionFactorToModeler(InteractionWindow.ActiveWindow.RootContext.Units.LengthProperties.Type));
            tempBundle.ParameterDefaults = new Dictionary<string, double> { { "a", 1.0 }, { "r", 1.0 } };
            Presets.Add(tempBundle);

            tempBundle = new ExpressionBundle("Slinky", EquationType.Parametric, 1,
                                              new string[] { "([r]+[a]*Cos([w]*[t]))*Cos([t])",
                                                             "([r]+[a]*Cos([w]*[t]))*Sin([t])",
                                                             "[h]*[t]+[a]*Sin([w]*[t])" }, 
                                              Units.LengthConversionFactorToModeler(InteractionWindow.ActiveWindow.RootContext.Units.LengthProperties.Type));
            // The centre circle of radius 3 is traced once while the offset a = 0.4 cycles 40
            // times, and Z rises h = 0.2 for each radian of t.
            tempBundle.ParameterDefaults = new Dictionary<string, double> { { "r", 3.0 }, { "w", 40.0 }, { "a", 0.4 }, { "h", 0.2 } };
            Presets.Add(tempBundle);

            // The curve-mode Custom, which OrderExpressionBundles always moves to the end of the
            // combo.
            tempBundle = new ExpressionBundle("Custom", EquationType.Parametric, 1,
                                              new string[] { "[t]", "[t]", "0" }, 
                                              Units.LengthConversionFactorToModeler(InteractionWindow.ActiveWindow.RootContext.Units.LengthProperties.Type));
            Presets.Add(tempBundle);
            

            // Only an existing file is read, since DeSerializeCustoms would throw on a missing
            // one.
            if (File.Exists(SketchCurveEquationCustomsFileName))
            {
                DeSerializeCustoms();
            }
        }
        #endregion

        /// <summary>
        /// Binds or unbinds the type-switch button commands to this handler. Calls come in pairs
        /// from SetCommandHandlers, with add true on enable and false on disable.
        /// </summary>
        protected void SetToolOptionCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers("EquationToolTypeSurface", EquationToolTypeSurface_Execute,
                                               EquationToolTypeSurface_Update, add);
            UICommandHelper.SetCommandHandlers("EquationToolTypeSolid", EquationToolTypeSolid_Execute,
                                               EquationToolTypeSolid_Update, add);
        }
        /// <summary>
        /// On enable, clears the previews, builds the current mode's bundles and its equation
        /// panel, then fills the cache from the selected equation object (edit) or from the panel's
        /// defaults. Surface and solid modes also get the type group (when IncubatorOptions allows
        /// it) and the display group. On disable, both groups and the equation panel are disposed.
        /// The mode-switch handlers call this again with the saved panel after releasing the old
        /// equation panel.
        /// </summary>
        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                _optionsPanel = optionsPanel;
                // Removes the previous mode's preview before the bundles are rebuilt, so nothing
                // from that mode stays drawn.
                ClearPreviews();
                if (_tool.Mode == EquationTool.ToolMode.Solid || _tool.Mode == EquationTool.ToolMode.Surface)
                {
                    // The group is kept across calls, and the null test stops a second copy from
                    // being created on a mode switch.
                    if (IncubatorOptions.SolidEquation && optionsGroup == null)
                    {
                        optionsGroup = new EquationToolOptionsGroup(optionsPanel, this);
                    }
                }
                if (_tool.Mode == EquationTool.ToolMode.Curve)
                {
                    BuildSketchCurveExpressionBundles();
                    _optionsEquation = new EquationToolOptionsParametric(optionsPanel, this, false);
                    // A selected sketch curve is loaded only when it holds an equation curve; any
                    // other curve leaves the panel on its defaults.
                    var selectedSketchCurve = CurrentContext.Selection.OfType<SketchCurve>().LastOrDefault();
                    if (selectedSketchCurve != null)
                    {
                        var equationCurve = (selectedSketchCurve as ISketchCurve).TrimmedCurve.Curve as EquationCurve;
                        if ((equationCurve as EquationCurve) != null)
                        {
                            UpdatePreviewBasedOnSelectedCurve();
                            // UpdatePreviewBasedOnSelectedCurve does not attach the value-changed
                            // handler that SetDefaults attaches, so it is attached here.
                            _optionsEquation.SetValueChangedHandler();
                        }
                        else
                        {
                            _optionsEquation.SetDefaults();
                        }
                    }
                    else
                    {
                        _optionsEquation.SetDefaults();
                    }
                }
                if (_tool.Mode == EquationTool.ToolMode.Surface)
                {
                    BuildSurfaceExpressionBundles();
                    _optionsEquation = new EquationToolOptionsParametric(optionsPanel, this, false);
                    // This only tests that some IEquationSurface is selected;
                    // UpdatePreviewBasedOnSelectedSurface then reads the last selected body on its
                    // own.
                    var selectedBody = CurrentContext.Selection.OfType<IEquationSurface>().LastOrDefault();
                    if (selectedBody != null)
                    {
                        UpdatePreviewBasedOnSelectedSurface();
                    }
                    else
                    {
                        _optionsEquation.SetDefaults();
                    }
                }
                if (_tool.Mode == EquationTool.ToolMode.Solid)
                {
                    BuildImplicitSurfaceExpressionBundles();
                    // Solid mode always starts from the implicit defaults, and a selected body is
                    // not loaded into the panel.
                    _optionsEquation = new EquationToolOptionsImplicit(optionsPanel, this);
                    _optionsEquation.SetDefaults();
                }
                if ((_tool.Mode == EquationTool.ToolMode.Solid || _tool.Mode == EquationTool.ToolMode.Surface) && displayOptionsGroup == null)
                {
                    displayOptionsGroup = new EquationToolDisplayOptionsGroup(optionsPanel, this);
                }
            }
            else
            {
                // Disable path: the groups are disposed and nulled so that the next enable creates
                // fresh ones for the new panel.
                if (optionsGroup != null)
                {
                    optionsGroup.Dispose();
                    optionsGroup = null;
                }
                if (displayOptionsGroup != null)
                {
                    displayOptionsGroup.Dispose();
                    displayOptionsGroup = null;
                }
                ClearOptionsEquations();
            }
        }
        #region Helpers

        /// <summary>
        /// Pushes the current equation texts into any open editor forms. It does nothing before an
        /// equation panel exists.
        /// </summary>
        private void UpdateEditorWindows()
        {
            if (_optionsEquation == null)
            {
                return;
            }
            _optionsEquation.UpdateEquationEditorWindows();
        }
        /// <summary>
        /// Hides or brings back the panel's editor forms; each panel remembers which forms were
        /// open.
        /// </summary>
        public void ShowEditorWindows(bool show)
        {
            if (_optionsEquation != null)
            {
                _optionsEquation.ShowEditorWindows(show);
            }
        }
        /// <summary>
        /// Empties the preview curves and disposes the preview body unless it was already deleted.
        /// The field is nulled in both cases, so Render draws nothing until UpdatePreview builds a
        /// new preview.
        /// </summary>
        private void ClearPreviews()
        {
            previewCurves.Clear();
            if (_previewSurface != null && !_previewSurface.IsDeleted)
            {
                _previewSurface.Dispose();
            }
            _previewSurface = null;
        }
        /// <summary>
        /// Unbinds the panel's commands, removes its value handler and disposes its editor forms,
        /// then disposes the panel itself. The handlers refer to the panel, so they are removed
        /// before the panel goes.
        /// </summary>
        private void ClearOptionsEquations()
        {
            if (_optionsEquation == null)
            {
                return;
            }
            _optionsEquation.SetCommandHandlers(false);
            _optionsEquation.UndoCallbacks();
            _optionsEquation.Dispose();
            _optionsEquation = null;
        }
        /// <summary>
        /// Switches to surface mode. Coming from the implicit panel, which cannot show u and v
        /// equations, the whole options area is rebuilt. Coming from a parametric panel, the panel
        /// is kept and only its bundles, their order and the defaults are redone before the preview
        /// is rebuilt.
        /// </summary>
        private void EquationToolTypeSurface_Execute(object sender, UICommandEventArgs e)
        {
            if (_tool.Mode == EquationTool.ToolMode.Surface)
            {
                return;
            }
            _tool.Mode = EquationTool.ToolMode.Surface;
            if (_optionsEquation is EquationToolOptionsImplicit)
            {
                ClearOptionsEquations();
                InitializeToolOptions(_optionsPanel, true);
                UpdatePreview();
                // Realigns the panel after the new panel's rows have been added.
                _optionsEquation.UpdateAlignment();
            }
            else
            {
                ClearPreviews();
                BuildSurfaceExpressionBundles();
                // Reordering must come after BuildSurfaceExpressionBundles, because SetDefaults
                // picks its bundle from AllExpressionBundles.
                _optionsEquation.OrderExpressionBundles();
                _optionsEquation.SetDefaults();
                UpdatePreview();
            }

        }
        /// <summary>
        /// Shows the surface button as checked while the tool is in surface mode.
        /// </summary>
        private void EquationToolTypeSurface_Update(object sender, EventArgs e)
        {
            var uiCommand = sender as UICommand;
            if (uiCommand == null)
            {
                return;
            }
            uiCommand.Checked = _tool.Mode == EquationTool.ToolMode.Surface;
        }
        /// <summary>
        /// Switches to solid mode by rebuilding everything, since solid mode uses the implicit
        /// panel. ClearOptionsEquations runs first so the old panel's handlers are gone before
        /// InitializeToolOptions creates the new panel.
        /// </summary>
        private void EquationToolTypeSolid_Execute(object sender, UICommandEventArgs e)
        {
            if (_tool.Mode == EquationTool.ToolMode.Solid)
            {
                return;
            }
            _tool.Mode = EquationTool.ToolMode.Solid;
            ClearOptionsEquations();
            InitializeToolOptions(_optionsPanel, true);
            UpdatePreview();
        }
        /// <summary>
        /// Shows the solid button as checked while the tool is in solid mode.
        /// </summary>
        private void EquationToolTypeSolid_Update(object sender, EventArgs e)
        {
            var uiCommand = sender as UICommand;
            if (uiCommand == null)
            {
                return;
            }
            uiCommand.Checked = _tool.Mode == EquationTool.ToolMode.Solid;
        }

        /// <summary>
        /// Curve form: replaces the bundle, the t interval and the parameters. The u and v ranges
        /// keep their previous values.
        /// </summary>
        public void SetMainCache(ExpressionBundle bundle, Interval interval, IList<Tuple<string, double>> parameters)
        {
            _mainCache.eqCache = bundle;
            _mainCache.intervalT = interval;
            _mainCache.parameters = parameters;
        }
        /// <summary>
        /// Surface form: replaces the bundle, both ranges and the parameters. The t interval keeps
        /// its previous value.
        /// </summary>
        public void SetMainCache(ExpressionBundle bundle, Interval intervalU, Interval intervalV, IList<Tuple<string, double>> parameters)
        {
            _mainCache.eqCache = bundle;
            _mainCache.intervalU = intervalU;
            _mainCache.intervalV = intervalV;
            _mainCache.parameters = parameters;
        }
        /// <summary>
        /// Implicit form: replaces only the bundle and the parameters, since solid mode has no
        /// intervals.
        /// </summary>
        public void SetMainCache(ExpressionBundle bundle, IList<Tuple<string, double>> parameters)
        {
            _mainCache.eqCache = bundle;
            _mainCache.parameters = parameters;
        }
        /// <summary>
        /// Returns the live cache object. It is a reference type, since callers assign its members
        /// through this return value, so their writes change the handler's state directly.
        /// </summary>
        public CompleteEquationCache GetMainCache()
        {
            return _mainCache;
        }
        /// <summary>
        /// Curve mode works in the section plane's frame; the other modes use the root part's world
        /// origin frame. Returns null when there is no window.
        /// </summary>
        public IFrame CurrentFrame
        {
            get
            {
                if (Window == null) { return null; }
                if(_tool.Mode != EquationTool.ToolMode.Curve)
                {
                    return CurrentPartHelper.GetRootPart(Window).WorldOrigin.Frame;
                }
                else
                {
                    return Window.SectionPlane.Frame;
                }
            }
        }
        /// <summary>
        /// The transform given to new commands: into the section frame for curves, the last picked
        /// coordinate system for surfaces, and identity for solids. Before any coordinate system
        /// has been picked, BodyTransform still holds its default value.
        /// </summary>
        public Matrix CurrentFrameTransform
        {
            get
            {
                if (Window == null) { return null; }
                if(_tool.Mode == EquationTool.ToolMode.Curve)
                {
                    return Matrix.CreateTransformToFrame(Window.SectionPlane.Frame);
                }
                else if(_tool.Mode == EquationTool.ToolMode.Surface)
                {
                    return BodyTransform;
                }
                else
                {
                    return Matrix.Identity;
                }
            }
        }
        /// <summary>
        /// The surface and solid hints follow NextSelectionAlt, the flag that the select-body and
        /// select-origin tool guides set.
        /// </summary>
        public override string Hint
        {
            get
            {
                if(_tool.Mode == EquationTool.ToolMode.Curve)
                {
                    return HintResources.EquationToolSelectCurve;
                }
                else if (_tool.Mode == EquationTool.ToolMode.Surface || _tool.Mode == EquationTool.ToolMode.Solid)
                {
                    if (Window.NextSelectionAlt)
                    {
                        return HintResources.EquationToolSelectOrigin;
                    }
                    else
                    {
                        return HintResources.EquationToolSelectBody;
                    }
                }
                return base.Hint;
            }
        }
        /// <summary>
        /// Enabling binds commands and window events, saves and sets the origin visibility in curve
        /// mode, builds the preview, and warns when curve mode produced no curve. Disabling unbinds
        /// the same events, gives the edited curve its selection drawing back, restores the origin
        /// visibility, drops the surface display and clears the previews. Event subscriptions are
        /// paired with this setter, so it must be called with alternating values.
        /// </summary>
        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                base.IsEnabled = value;
                // SetCommandHandlers picks the commands by the current mode, so enable and disable
                // must see the same mode to unbind exactly what was bound.
                SetCommandHandlers(value);

                if (value)
                {
                    Window.PreselectionHitListChanged += WindowOnPreselectionHitListChanged;
                    Window.SelectionChanged += Window_SelectionChanged;
                    Window.ShowSectionChanged += Window_ShowSectionChanged;
                    Window.KeyDown += WindowOnKeyDown;
                    if (_tool.Mode == EquationTool.ToolMode.Curve)
                    {
                        // The previous visibility is saved before SetWorldOriginVisibility changes
                        // it, so disabling can put it back.
                        worldOriginPrevState = Window.ShowOrigin;
                        SetWorldOriginVisibility();
                    }
                }
                else
                {
                    Window.PreselectionHitListChanged -= WindowOnPreselectionHitListChanged;
                    Window.SelectionChanged -= Window_SelectionChanged;
                    Window.ShowSectionChanged -= Window_ShowSectionChanged;
                    Window.KeyDown -= WindowOnKeyDown;
                    if (selectedCurve.IsAlive())
                    {
                        Window.SetSkipDrawSelection(selectedCurve, false);
                    }
                    if (worldOriginPrevState.HasValue)
                    {
                        Window.ShowOrigin = worldOriginPrevState.Value;
                    }
                    if (previewSurfaceDisplay != null)
                    {
                        previewSurfaceDisplay.Dispose();
                        previewSurfaceDisplay = null;
                    }
                }

                // Passed on so that the panel's persistent equation options follow the tool's
                // enabled state.
                if (_optionsEquation != null)
                {
                    _optionsEquation.IsEnabled = value;
                }
                if (value)
                {
                    UpdatePreview();
                    // When curve mode is not paused and has no preview curve, no curve could be
                    // placed, and the message names the sketch plane as the cause.
                    if (!pauseUpdatePreview && previewCurves.Count == 0 && _tool.Mode == EquationTool.ToolMode.Curve)
                    {
                        Session.Current.StatusQueue.ReportStatus(string.Format("Unknown sketch plane"), StatusMessageType.Warning);
                    }
                    

                }
                else
                {
                    ClearPreviews();
                }
            }
        }
        public EquationTool.ToolMode EquationToolMode { get => _tool.Mode; }
        /// <summary>
        /// Exposes the ordered bundle list itself, not a copy.
        /// </summary>
        public ICollection<ExpressionBundle> OrderedExpressionBundles
        {
            get => AllExpressionBundles;
        }
        /// <summary>
        /// Exposes Presets itself; the items are bundles, not strings.
        /// </summary>
        public ICollection<ExpressionBundle> PresetStrings
        {
            get => Presets;
        }
        /// <summary>
        /// The collection produced by the last curve preview. Each curve UpdatePreview replaces it.
        /// </summary>
        public ICollection<ITrimmedCurve> PreviewCurves
        {
            get => previewCurves;
        }

        /// <summary>
        /// Enter completes the tool in the same way as the complete tool guide button.
        /// </summary>
        private void WindowOnKeyDown(object sender, KeyEventArgs keyEventArgs)
        {
            if (keyEventArgs.KeyCode == Keys.Return)
            {
                ToolGuideScriptComplete_Execute(sender, UICommandEventArgs.Empty);
            }
        }
        /// <summary>
        /// Reacts to the curve selection. If the last selected sketch curve holds an equation
        /// curve, the tool enters edit mode: the preset combos are locked, the cache takes the
        /// curve's bundle, trimmed interval and parameters, the section plane moves to the curve's
        /// own frame, and the curve's selection drawing is hidden under the preview. With no sketch
        /// curve selected, it returns to create mode using the combo's preset, or the first preset
        /// when none has that name. A selected sketch curve without an equation changes nothing.
        /// </summary>
        private void UpdatePreviewBasedOnSelectedCurve()
        {
            selectedCurve = CurrentContext.Selection.OfType<ISketchCurve>().LastOrDefault();
            if(selectedCurve != null)
            {
                var trimmed = (selectedCurve as ISketchCurve).TrimmedCurve;
                if (trimmed != null && trimmed.Curve as EquationCurve != null)
                {
                    _actingCurve = selectedCurve as SketchCurve;
                    // The preset cannot change while editing, because the bundle comes from the
                    // curve.
                    _optionsEquation.PresetInput.Enabled = false;
                    if (_optionsEquation.PrimaryPresetInput != null)
                    {
                        _optionsEquation.PrimaryPresetInput.Enabled = false;
                    }
                    var equationObject = trimmed.Curve as EquationCurve;
                    var bundle = equationObject.GetEquationCache();
                    // The cache is filled before the Update...UI calls below, because each of them
                    // reads it.
                    _mainCache.eqCache = bundle as ExpressionBundle;
                    _mainCache.intervalT = trimmed.Interval;
                    _mainCache.parameters = equationObject.GetParameters();
                    _optionsEquation.UpdateEquationUI();
                    _optionsEquation.UpdateIntervalUI();
                    _optionsEquation.UpdateParametersUI();
                    _optionsEquation.UpdatePresetComboBox(bundle.Name);
                    _optionsEquation.UpdateVisibility();
                    _optionsEquation.UpdateScaleUI();
                    // Moves the sketch grid to the curve's frame while pauseUpdatePreview is
                    // raised, so the preview is built once, by the UpdatePreview call below.
                    SetSketchGrid(equationObject);
                    Window.SetSkipDrawSelection(selectedCurve, true);
                    UpdatePreview();
                }
            }
            else
            {
                _actingCurve = null;
                _optionsEquation.PresetInput.Enabled = true;
                if (_optionsEquation.PrimaryPresetInput != null)
                {
                    _optionsEquation.PrimaryPresetInput.Enabled = true;
                }
                // This is an exact, case-sensitive match on the combo text.
                _mainCache.eqCache = Presets.FirstOrDefault(b => b.Name == _optionsEquation.PresetInput.Value);
                if (_mainCache.eqCache == null)
                {
                    // Falls back to the first preset in enumeration order when no preset has that
                    // name, for example when a saved custom is selected.
                    _mainCache.eqCache = Presets.ToList().ElementAt(0);
                }
                // The t range comes from the combo text, not from the fallback bundle's name; an
                // unknown name gets 0 to 2π.
                _mainCache.intervalT = EquationToolOptionsParametric.GetCurveInterval(_optionsEquation.PresetInput.Value);
                _mainCache.parameters = _mainCache.eqCache.GetParameterDefaultsAsList();
                _optionsEquation.UpdateEquationUI();
                _optionsEquation.UpdateIntervalUI();
                _optionsEquation.UpdateParametersUI();
                _optionsEquation.UpdateScaleUI();
                UpdatePreview();
            }
        }
        /// <summary>
        /// The surface counterpart. The first face of the last selected body is checked for
        /// equation data. If it has some, the tool edits that face, taking the u and v ranges from
        /// the modeler face's parameterization and switching the section mode to Solid for
        /// three-equation bundles. With no body selected, it returns to create mode. A selected
        /// body without equation data changes nothing.
        /// </summary>
        private void UpdatePreviewBasedOnSelectedSurface()
        {
            var selectedBody = CurrentContext.Selection.OfType<INominalBody>().LastOrDefault();
            if (selectedBody != null)
            {
                // Only the body's first face is examined.
                var selectedFace = selectedBody.Faces.First();
                var eqFaceInfo = EquationSurfaceInfoHelper.GetEquationSurfaceInfo(selectedFace);
                if (eqFaceInfo != null)
                {
                    _actingSurface = selectedFace as INominalFace;
                    _optionsEquation.PresetInput.Enabled = false;
                    if (_optionsEquation.PrimaryPresetInput != null)
                    {
                        _optionsEquation.PrimaryPresetInput.Enabled = false;
                    }
                    var bundle = eqFaceInfo.Bundle;
                    _mainCache.eqCache = bundle as ExpressionBundle;
                    // In edit mode the ranges are taken from the face's actual parameterization,
                    // not from the preset table.
                    _mainCache.intervalU = (selectedFace as IDesignFace).ModelerFace.ParameterizationU.Range;
                    _mainCache.intervalV = (selectedFace as IDesignFace).ModelerFace.ParameterizationV.Range;
                    _mainCache.parameters = eqFaceInfo.Parameters;
                    _optionsEquation.UpdateEquationUI();
                    _optionsEquation.UpdateIntervalUI();
                    _optionsEquation.UpdateParametersUI();
                    _optionsEquation.UpdateScaleUI();
                    if (eqFaceInfo.Bundle.Equations.Length == 3 && Window.SectionMode != SectionMode.Solid)
                    {
                        Window.SectionMode = SectionMode.Solid;
                    }
                    UpdatePreview();
                }
            }
            else
            {
                _actingSurface = null;

                _optionsEquation.PresetInput.Enabled = true;
                if (_optionsEquation.PrimaryPresetInput != null)
                {
                    _optionsEquation.PrimaryPresetInput.Enabled = true;
                }
                if (isFromHud)
                {
                    // HUD preset names may differ in letter case from the bundle names, so changes
                    // from the HUD match without regard to case.
                    _mainCache.eqCache = Presets.FirstOrDefault(b => b.Name.ToLower() == _optionsEquation.PresetInput.Value.ToLower());
                }
                else 
                {
                    _mainCache.eqCache = Presets.FirstOrDefault(b => b.Name == _optionsEquation.PresetInput.Value);
                }
                
                if (_mainCache.eqCache == null)
                {
                    _mainCache.eqCache = Presets.ToList().ElementAt(0);
                }
                // Here the ranges come from the chosen bundle's name, so the fallback bundle gets
                // ranges that match it.
                var intervals = EquationToolOptionsParametric.GetSurfaceIntervals(_mainCache.eqCache.Name);
                _mainCache.intervalU = intervals.Item1;
                _mainCache.intervalV = intervals.Item2;
                _mainCache.parameters = _mainCache.eqCache.GetParameterDefaultsAsList();
                _optionsEquation.UpdateEquationUI();
                _optionsEquation.UpdateIntervalUI();
                _optionsEquation.UpdateParametersUI();
                _optionsEquation.UpdateScaleUI();
                UpdatePreview();
            }
        }
        /// <summary>
        /// Places the section plane at the curve's stored transform, relative to the root part's
        /// world origin, so the curve being edited appears in its own plane. Nothing happens when
        /// either the root part or the transform is missing.
        /// </summary>
        private void SetSketchGrid(EquationCurve equationCurve)
        {
            var masterRoot = CurrentPartHelper.GetRootPart(Window);
            var transMatrix = equationCurve.GetTransform();
            if (masterRoot != null && transMatrix != null)
            {
                if (Window.SectionMode != SectionMode.Plane)
                {
                    // The section is switched to plane mode first, so the new site is shown as a
                    // plane.
                    Window.SectionMode = SectionMode.Plane;
                }
                var newFrame = new Frame(masterRoot.WorldOrigin.Frame, transMatrix);
                var newInfSectPlane = SectionPlane.Create(masterRoot, new Plane(newFrame.Origin, newFrame.DirX, newFrame.DirY));
                // While pauseUpdatePreview is raised, the section change neither rebuilds the
                // preview nor reloads the selection.
                using (new SetFlag(pauseUpdatePreview, true))
                {
                    Window.SetSectionSite(newInfSectPlane);

                }
            }
        }
        /// <summary>
        /// In surface and solid modes, preselecting a face highlights its whole body, in line with
        /// IsValid, which accepts bodies there.
        /// </summary>
        private void WindowOnPreselectionHitListChanged(object sender, PreselectionHitListEventArgs preselectionHitListEventArgs)
        {
            if (_tool.Mode == EquationTool.ToolMode.Surface || _tool.Mode == EquationTool.ToolMode.Solid)
            {
                ToolHelper.UpselectFacesToBodies(preselectionHitListEventArgs);
            }
        }
        /// <summary>
        /// Order of steps: a coordinate system in the secondary selection first sets BodyTransform
        /// and rebuilds the preview, then the mode's selection loader runs and may rebuild it
        /// again. Solid mode reacts only to coordinate systems.
        /// </summary>
        private void Window_SelectionChanged(object sender, SelectionEventArgs e)
        {
            if (pauseUpdatePreview)
            {
                return;
            }
            if (_tool.Mode == EquationTool.ToolMode.Surface || _tool.Mode == EquationTool.ToolMode.Solid)
            {
                var setOriginCS = CurrentContext.SecondarySelection.LastOrDefault(s => s is ICoordinateSystem);
                if (setOriginCS != null)
                {
                    BodyTransform = (setOriginCS as ICoordinateSystem).TransformToFrame;
                    UpdatePreview();
                }
            }
            if (_tool.Mode == EquationTool.ToolMode.Curve)
            {
                UpdatePreviewBasedOnSelectedCurve();
            }
            if (_tool.Mode == EquationTool.ToolMode.Surface)
            {
                UpdatePreviewBasedOnSelectedSurface();
            }
        }
        /// <summary>
        /// Curve mode only. Turning the section on rebuilds the preview. After the set-plane guide,
        /// the section mode is recomputed once for the new plane. The origin visibility is
        /// refreshed every time.
        /// </summary>
        private void Window_ShowSectionChanged(object sender, EventArgs e)
        {
            if (_tool.Mode != EquationTool.ToolMode.Curve) { return; }
            if (Window.ShowSection)
            {
                UpdatePreview();
            }
            if (toolGuidePlaneChange)
            {
                UpdateSectionMode();
                toolGuidePlaneChange = false;
            }
            SetWorldOriginVisibility();
        }
        /// <summary>
        /// The origin is shown while a plane is being hunted, or when the sketch plane's origin is
        /// away from the world origin. A sketch plane whose origin is the world origin hides it.
        /// </summary>
        private void SetWorldOriginVisibility()
        {
            Window.ShowOrigin = _tool.DynamicPlaneMode || (Frame.World.Origin != Window.SectionPlane.Frame.Origin);
        }
        /// <summary>
        /// While a plane is being hunted, every target is accepted. Curve mode accepts only sketch
        /// curves that hold an equation curve. Surface and solid modes accept coordinate systems
        /// when NextSelectionAlt is set, and nominal bodies otherwise. Everything else is rejected.
        /// </summary>
        public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
        {
            if (_tool.DynamicPlaneMode) { return true; }
            if (_tool.Mode == EquationTool.ToolMode.Curve)
            {
                var sketchCurve = target as ISketchCurve;
                if (sketchCurve == null) { return false; }
                if (sketchCurve.TrimmedCurve != null && sketchCurve.TrimmedCurve.Curve is IEquationCurve)
                {
                    return true;
                }
            }
            if (_tool.Mode == EquationTool.ToolMode.Surface || _tool.Mode == EquationTool.ToolMode.Solid)
            {
                if (Window.NextSelectionAlt)
                {
                    if (target as ICoordinateSystem != null)
                    {
                        return true;
                    }
                }
                else
                {
                    if (target as INominalBody != null)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Clicks go straight to selection; IsValid decides what can be picked.
        /// </summary>
        public override void StartClick(ILine cursorRay)
        {
            Window.HandleSelection();
        }
        /// <summary>
        /// Adds the mode's selection buttons; the complete button is added last in every mode.
        /// </summary>
        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            if (_tool.Mode == EquationTool.ToolMode.Surface || _tool.Mode == EquationTool.ToolMode.Solid)
            {
                dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideEquationToolSelectBody"));
                dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideEquationToolSelectOrigin"));
            }
            if (_tool.Mode == EquationTool.ToolMode.Curve)
            {
                dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideEquationSelectCurve"));
                dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideEquationSetPlane"));
            }

            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideEquationToolComplete"));
        }
        /// <summary>
        /// Draws nothing while a plane is being hunted. In curve mode it draws the section frame's
        /// three axes with their labels. Then it draws any preview curves as polylines and the
        /// preview surface through a cached display, and finally the base class's rendering.
        /// </summary>
        public override bool Render(IGraphics graphics, double pixelSize, bool highLight)
        {
            if (_tool.DynamicPlaneMode) { return false; }

            if (_tool.Mode == EquationTool.ToolMode.Curve)
            {
                var sectionFrame = CurrentFrame;
                CoordinateSystemAxisDrawMethods.DrawAxis(graphics, AxisId.X, sectionFrame.Origin, sectionFrame.DirX, 50, 15);
                CoordinateSystemDrawMethods.DrawLabel(graphics, AxisId.X, sectionFrame.Origin, sectionFrame.DirX, 50, 15);
                CoordinateSystemAxisDrawMethods.DrawAxis(graphics, AxisId.Y, sectionFrame.Origin, sectionFrame.DirY, 50, 15);
                CoordinateSystemDrawMethods.DrawLabel(graphics, AxisId.Y, sectionFrame.Origin, sectionFrame.DirY, 50, 15);
                CoordinateSystemAxisDrawMethods.DrawAxis(graphics, AxisId.Z, sectionFrame.Origin, sectionFrame.DirZ, 50, 15);
                CoordinateSystemDrawMethods.DrawLabel(graphics, AxisId.Z, sectionFrame.Origin, sectionFrame.DirZ, 50, 15);
                
            }
            if (previewCurves != null && previewCurves.Count > 0)
            {
                // Makes one polyline per curve at the scene's tessellation quality.
                var linearisedpreviews = previewCurves.Select(t => t.GetPolyline((PolylineAccuracy)GraphicsSceneContext.TessellationQuality)).ToList();
                var i = 0;
                foreach (var c in previewCurves)
                {
                    // A polyline with two points or fewer, for example only the end points, is
                    // replaced by 101 points sampled at proportions 0, 0.01, up to 1, so a curved
                    // preview is not drawn as one straight segment.
                    if (linearisedpreviews[i].Count() <= 2)
                    {
                        var pp = new Point3D[101];
                        for (int j = 0; j <= 100; j++)
                        {
                            pp[j] = c.EvalProportion(j / 100.0).Point;
                        }
                        linearisedpreviews[i] = pp;
                    }
                    i++;
                }
                LineAppearance linep = LineAppearance.EquationCurvePreview;
                // Backgrounds with brightness below 0.45 use the line appearance made for dark
                // backgrounds.
                if(Window.ActiveView.BackgroundColor.GetBrightness() < 0.45f) 
                {
                    linep = LineAppearance.EquationCurveDarkBgPreview;
                }
                Window.ActiveView.DrawLines(linearisedpreviews, linep);
            }
            if (_previewSurface != null && !_previewSurface.IsDeleted)
            {
                // The display is rebuilt only when the preview body has changed, and the old
                // display is disposed first.
                if (previewSurfaceDisplay == null || previewSurfaceDisplay.SolidBody != _previewSurface)
                {
                    if (previewSurfaceDisplay != null) { previewSurfaceDisplay.Dispose(); }
                    previewSurfaceDisplay = new BodyDisplayTmp(_previewSurface);
                    previewSurfaceDisplay.EnsureBodyFaceting();
                    previewSurfaceDisplay.ValidateBodyMesh(DxWrapper.CustomVertex.PositionNormalTextured.StrideSize);
                }
                Color drawColor = Window.RootContext.CurrentLayer.Color;
                // The grid line width shrinks as the body grows and follows UVScale: a bounding
                // diameter of 10 with UVScale 1 gives 3, and with UVScale 0.5 gives 1.5.
                float lineWidth = (float)(30.0 / previewSurfaceDisplay.BoundingBox.Diameter * UVScale);
                GraphicsScene.DrawEquationSurfacePreview(graphics, previewSurfaceDisplay, drawColor, ShowUVgrid, lineWidth, Color.Black);
            }
            return base.Render(graphics, pixelSize, highLight);
        }

        /// <summary>
        /// Binds or unbinds the commands of the current mode, the complete command, the type
        /// switches and the equation panel's own commands, all with the same add flag.
        /// </summary>
        private void SetCommandHandlers(bool add)
        {
            if (_tool.Mode == EquationTool.ToolMode.Surface || _tool.Mode == EquationTool.ToolMode.Solid)
            {
                UICommandHelper.SetCommandHandlers("ToolGuideEquationToolSelectBody", ToolGuideEquationToolSelectBody_Execute,
                                                   ToolGuideEquationToolSelectBody_Update, add);
                UICommandHelper.SetCommandHandlers("ToolGuideEquationToolSelectOrigin", ToolGuideEquationToolSelectOrigin_Execute,
                                                   ToolGuideEquationToolSelectOrigin_Update, add);
                UICommandHelper.SetCommandHandlers("EquationShowUVgrid", EquationShowUVgrid_Execute,
                                                   EquationShowUVgrid_Update, add);
            }
            if (_tool.Mode == EquationTool.ToolMode.Curve)
            {
                UICommandHelper.SetCommandHandlers("ToolGuideEquationSelectCurve", ToolGuideEquationToolSelectCurve_Execute,
                                                   ToolGuideEquationToolSelectCurve_Update, add);
                UICommandHelper.SetCommandHandlers("ToolGuideEquationSetPlane", ToolGuideEquationSetPlane_Execute,
                                                   ToolGuideEquationSetPlane_Update, add);
            }
            UICommandHelper.SetCommandHandlers("ToolGuideEquationToolComplete", ToolGuideScriptComplete_Execute, ToolGuideScriptComplete_Update, add);

            SetToolOptionCommandHandlers(add);
            if (_optionsEquation != null)
            {
                _optionsEquation.SetCommandHandlers(add);
            }
        }

        /// <summary>
        /// The same field as the Sphere preset, zero at radius 0.01, computed directly instead of
        /// through a bundle.
        /// </summary>
        private float ImplicitSuraceSphere(float x, float y, float z)
        {
            return (float)(x * x + y * y + z * z - 0.0001);
        }
        /// <summary>
        /// A field of fixed size built from R = 0.02 and r = 0.019: c = √(R² − r²) ≈ 0.00624 and a
        /// = c + 0.001 ≈ 0.00724, and the returned value is q² − 4p² − 4r²y² with q and p as
        /// computed below.
        /// </summary>
        private float ImplicitSurfaceDupin(float x, float y, float z)
        {
            float R = 0.02f;
            float r = 0.019f;
            float c = (float)Math.Sqrt(R * R - r * r);
            float a = c + 0.001f;
            var q = x * x + y * y + z * z + r * r - a * a;
            float p = R * x - c * a;

            return (float)(q * q - 4.0f * p * p - 4.0f * r * r * y * y);
        }

        /// <summary>
        /// Leaves plane hunting and recomputes the section mode. When no plane is being hunted,
        /// curve selection is already active, so nothing changes.
        /// </summary>
        private void ToolGuideEquationToolSelectCurve_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            var uiCommand = sender as UICommand;
            if (uiCommand == null)
            {
                return;
            }
            if (_tool.DynamicPlaneMode)
            {
                _tool.CancelDynamicPlaneMode(false);
                UpdateSectionMode();
            }
        }
        private void ToolGuideEquationToolSelectCurve_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            var uiCommand = sender as UICommand;
            if (uiCommand == null)
            {
                return;
            }
            // Checked whenever no plane is being hunted.
            uiCommand.Checked = !_tool.DynamicPlaneMode;
        }
        /// <summary>
        /// Starts plane hunting, shows the origin, and marks the plane change so that
        /// Window_ShowSectionChanged recomputes the section mode once.
        /// </summary>
        private void ToolGuideEquationSetPlane_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            var uiCommand = sender as UICommand;
            if (uiCommand == null)
            {
                return;
            }
            _tool.StartDynamicPlaneHunting(false);
            Window.ShowOrigin = true;
            toolGuidePlaneChange = true;
        }
        private void ToolGuideEquationSetPlane_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            var uiCommand = sender as UICommand;
            if (uiCommand == null)
            {
                return;
            }
            uiCommand.Checked = _tool.DynamicPlaneMode;
        }
        /// <summary>
        /// Clearing NextSelectionAlt makes IsValid accept bodies again.
        /// </summary>
        private void ToolGuideEquationToolSelectBody_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            var uiCommand = sender as UICommand;
            if (uiCommand == null)
            {
                return;
            }
            Window.NextSelectionAlt = false;
        }
        private void ToolGuideEquationToolSelectBody_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            var uiCommand = sender as UICommand;
            if (uiCommand == null)
            {
                return;
            }
            uiCommand.Checked = !Window.NextSelectionAlt;
        }
        /// <summary>
        /// Setting NextSelectionAlt makes IsValid accept coordinate systems, and
        /// Window_SelectionChanged turns the one picked into BodyTransform.
        /// </summary>
        private void ToolGuideEquationToolSelectOrigin_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            var uiCommand = sender as UICommand;
            if (uiCommand == null)
            {
                return;
            }
            Window.NextSelectionAlt = true;
        }
        private void ToolGuideEquationToolSelectOrigin_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            var uiCommand = sender as UICommand;
            if (uiCommand == null)
            {
                return;
            }
            uiCommand.Checked = Window.NextSelectionAlt;
        }
        /// <summary>
        /// Toggles the static grid flag and redraws, so that Render passes the new value to the
        /// surface preview.
        /// </summary>
        private void EquationShowUVgrid_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            var uiCommand = sender as UICommand;
            if (uiCommand == null)
            {
                return;
            }
            ShowUVgrid = !ShowUVgrid;
            Window.UpdateScenes(UpdateSceneType.DirtyCachedView, false, false);
        }
        private void EquationShowUVgrid_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            var uiCommand = sender as UICommand;
            if (uiCommand == null)
            {
                return;
            }
            uiCommand.Checked = ShowUVgrid;
        }
        /// <summary>
        /// Completes the tool for the current mode. Curves get an update command when one is being
        /// edited, otherwise a create command, both built from the cache. Surfaces hand the preview
        /// body to the command, and the field is nulled before UpdatePreview so the rebuild does
        /// not dispose the body the command now holds. Solids run the implicit mesh command.
        /// Afterwards the next pick is a body again.
        /// </summary>
        private void ToolGuideScriptComplete_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            if (_tool.Mode == EquationTool.ToolMode.Curve)
            {
                SketchEquationCommand command;
                if (_actingCurve != null)
                {
                    command = SetUpSketchCurveCommandForUpdate();
                }
                else
                {
                    command = SetUpSketchCurveCommand();
                }
                Session.Current.ExecuteCommand(command);
            }
            else if (_tool.Mode == EquationTool.ToolMode.Surface)
            {
                var command = SetUpSurfaceCommand(_previewSurface);
                Session.Current.ExecuteCommand(command);
                _previewSurface = null;
                UpdatePreview();
            }
            else if (_tool.Mode == EquationTool.ToolMode.Solid)
            {
                SetUpAndRunSolidCommand();
            }
            Window.NextSelectionAlt = false;
        }
        /// <summary>
        /// Surface mode needs a preview body; every other mode needs at least one preview curve.
        /// The sender is cast directly, so it must be a UICommand.
        /// </summary>
        private void ToolGuideScriptComplete_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            var uiCommand = (UICommand)sender;
            if (_tool.Mode == EquationTool.ToolMode.Surface)
            {
                if (_previewSurface != null)
                {
                    uiCommand.Enabled = true;
                }
                else
                {
                    uiCommand.Enabled = false;
                }
            }
            else
            {
                if (previewCurves.Count > 0)
                {
                    uiCommand.Enabled = true;
                }
                else
                {
                    uiCommand.Enabled = false;
                }
            }
        }

        /// <summary>
        /// The field given to the mesher. It evaluates the cached bundle at (x, y, z) and returns
        /// |F| − 0.1, which is zero where |F| = 0.1, so the mesh follows a thin shell around F = 0.
        /// For example, F = 0.05 gives −0.05 and F = 0.3 gives 0.2. With no bundle, every point
        /// gives 0.
        /// </summary>
        private float ImplicitSurface(float x, float y, float z)
        {
            float result = 0f;
            if (_mainCache.eqCache != null)
            {
                _mainCache.eqCache.SetParam("x", x);
                _mainCache.eqCache.SetParam("y", y);
                _mainCache.eqCache.SetParam("z", z);
                result = Math.Abs(Convert.ToSingle(_mainCache.eqCache.Evaluate(0.0))) - 0.1f;
            }
            return result;
        }
        /// <summary>
        /// Builds a one-expression bundle from the current F text, applies the parameter values of
        /// the preset at CurrentExpressionBundleIndex, and runs a command that meshes the field
        /// into the current part over the box from −2.5 to 2.5 on each axis. The bundle's name is
        /// fixed; only its equation and parameters take part.
        /// </summary>
        private void SetUpAndRunSolidCommand()
        {
            var implicitOption = _optionsEquation as EquationToolOptionsImplicit;
            _mainCache.eqCache = new ExpressionBundle("Dummy", EquationType.Implicit, 1, new string[] { implicitOption.EquationImplicitInput.Value },
                                                       Units.LengthConversionFactorToModeler(InteractionWindow.ActiveWindow.RootContext.Units.LengthProperties.Type));
            // The solid reuses the parameter defaults of the preset at
            // CurrentExpressionBundleIndex. That index comes from the combo box and is applied
            // here to the same display order.
            _mainCache.eqCache.ParameterDefaults = AllExpressionBundles.ToArray()[CurrentExpressionBundleIndex].ParameterDefaults;
            // ImplicitSurface sets x, y and z for each sample, so their defaults are skipped here.
            foreach (var item in _mainCache.eqCache.ParameterDefaults)
            {
                if (item.Key == "x" || item.Key == "y" || item.Key == "z")
                {
                    continue;
                }
                _mainCache.eqCache.SetParam(item.Key, Convert.ToSingle(item.Value));
            }

            Session.Current.ExecuteCommand("Create sample implicit surface", new Task(() =>
            {
                var part = CurrentPartHelper.GetCurrentPart(Window);
                Point3D minimum = new Point3D(-2.5, -2.5, -2.5);
                Point3D maximum = new Point3D(2.5, 2.5, 2.5);
                // The facet count of 100 and the tracker's 4 steps are passed to MeshBodyHelper as
                // given.
                double facetCount = 100;
                using (var tracker = new ProgressTrackerTask("Generate implicit surface mesh", 4, false))
                {
                    if (!MeshBodyHelper.MeshImplicitSurface(part, ImplicitSurface, minimum, maximum, facetCount, tracker))
                    {
                        // A failed mesh throws a CommandException, which ends the task before the
                        // section is hidden.
                        throw CommandException.Create("Failed to make implicit surface mesh");
                    }
                    Window.ShowSection = false;
                }
            }));



        }
        /// <summary>
        /// Create command built from the cache: the bundle, t as [start, end], the parameters and
        /// the current frame transform. UpdatePreview builds one without executing it; completion
        /// executes one.
        /// </summary>
        private SketchEquationCommand SetUpSketchCurveCommand()
        {
            return new SketchEquationCommand(Window, GetMainCache().eqCache, new double[] { GetMainCache().intervalT.Start, GetMainCache().intervalT.End },
                                                 GetMainCache().parameters, this.CurrentFrameTransform);
        }
        /// <summary>
        /// Update command. When a curve is being edited, the curve's own stored transform is used,
        /// so the edited curve keeps its place instead of moving to the current section frame.
        /// </summary>
        private SketchEquationCommand SetUpSketchCurveCommandForUpdate()
        {
            if (_actingCurve == null)
            {
                return new SketchEquationCommand(Window, _actingCurve, GetMainCache().eqCache, new double[] { GetMainCache().intervalT.Start, GetMainCache().intervalT.End },
                                                     GetMainCache().parameters, this.CurrentFrameTransform);
            }
            else
            {
                var transmax = (_actingCurve.TrimmedCurve.Curve.Geometry as EquationCurve).GetTransform();
                return new SketchEquationCommand(Window, _actingCurve, GetMainCache().eqCache, new double[] { GetMainCache().intervalT.Start, GetMainCache().intervalT.End },
                                                     GetMainCache().parameters, transmax);
            }
        }
        /// <summary>
        /// Preview form with no body. UpdatePreview calls UpdatePreviewSurface on it and keeps the
        /// body it produces.
        /// </summary>
        private SurfaceEquationCommand SetUpSurfaceCommand()
        {
            return new SurfaceEquationCommand(Window, GetMainCache().eqCache, new double[] { GetMainCache().intervalU.Start, GetMainCache().intervalU.End },
                                                        new double[] { GetMainCache().intervalV.Start, GetMainCache().intervalV.End },
                                                         GetMainCache().parameters, this.CurrentFrameTransform, null);

        }

        /// <summary>
        /// Completion form. Creating a surface hands over the preview body with the current frame
        /// transform. Editing also hands it over, with identity as the transform, after nulling
        /// _previewSurface and clearing the selection while pauseUpdatePreview is raised, so the
        /// selection change neither reloads the face nor rebuilds the preview.
        /// </summary>
        private SurfaceEquationCommand SetUpSurfaceCommand(ISolidBody body)
        {
            if (_actingSurface == null)
            {
                return new SurfaceEquationCommand(Window, GetMainCache().eqCache, new double[] { GetMainCache().intervalU.Start, GetMainCache().intervalU.End },
                                                        new double[] { GetMainCache().intervalV.Start, GetMainCache().intervalV.End },
                                                         GetMainCache().parameters, this.CurrentFrameTransform, body);
            }
            else
            {
                var previewSurf = _previewSurface;
                _previewSurface = null;
                pauseUpdatePreview = true;
                CurrentContext.Selection = new List<IEvaluation>();
                pauseUpdatePreview = false;
                return new SurfaceEquationCommand(Window, _actingSurface, GetMainCache().eqCache, new double[] { GetMainCache().intervalU.Start, GetMainCache().intervalU.End },
                                                        new double[] { GetMainCache().intervalV.Start, GetMainCache().intervalV.End },
                                                         GetMainCache().parameters, Matrix.Identity, previewSurf);
            }
        }

        /// <summary>
        /// After a slider moves, the panel it belongs to reads all its inputs back into the cache.
        /// HUD sliders go to the HUD common panel, the others to the main parametric panel, which
        /// is null in solid mode, so nothing happens there.
        /// </summary>
        public void UpdateSliderInput(bool isHudSlider)
        {
            if (isHudSlider)
            {
                if(hudCommonEquationOptionsPanel != null)
                {
                    hudCommonEquationOptionsPanel.UpdateEquationFromUI();
                }
            }
            else
            {
                CurrentToolOptionsPanel?.UpdateEquationFromUI();
            }
        }

        /// <summary>
        /// Rebuilds the preview from the cache through a command that is not executed. It is
        /// skipped while a plane is being hunted or while paused. Curve mode replaces
        /// previewCurves, updates the section mode and redraws. Surface mode disposes the old body
        /// first and keeps the new preview body. Solid mode has no branch here.
        /// </summary>
        private void UpdatePreview()
        {
            if (_tool.DynamicPlaneMode || pauseUpdatePreview) return;
            if (_tool.Mode == EquationTool.ToolMode.Curve)
            {
                SketchEquationCommand command = null;
                if (_actingCurve == null)
                {
                    command = this.SetUpSketchCurveCommand();
                }
                else
                {
                    command = this.SetUpSketchCurveCommandForUpdate();
                }
                // The command computes its curves without executing, so nothing is added to the
                // document.
                command.UpdatePreviewCurves();
                previewCurves = command.PreviewCurves;
                UpdateSectionMode();
                

                Window.UpdateScenes(UpdateSceneType.DirtyCachedView, false, true);
            }
            if (_tool.Mode == EquationTool.ToolMode.Surface)
            {
                if (_previewSurface != null && !_previewSurface.IsDeleted)
                {
                    _previewSurface.Dispose();
                }
                _previewSurface = null;
                SurfaceEquationCommand command = null;

                command = this.SetUpSurfaceCommand();

                command.UpdatePreviewSurface();
                _previewSurface = command.PreviewSurface;
                Window.UpdateScenes(UpdateSceneType.DirtyCachedView, false, true);
            }
        }
        private void UpdateSectionMode()
        {
            // The section becomes Solid when any preview curve leaves the section plane, for
            // example one whose Z expression varies, and Plane otherwise. With no curves, Any is
            // false, so the result is Plane.
            Window.SectionMode = previewCurves.Any(c => !Window.SectionPlane.ContainsCurve(c)) ? SectionMode.Solid : SectionMode.Plane;
        }
        #endregion
        #region Base Class

        /// <summary>
        /// The main equation panel as a parametric panel; it is null in solid mode.
        /// </summary>
        internal EquationToolOptionsParametric CurrentToolOptionsPanel => _optionsEquation as EquationToolOptionsParametric;

        #region EquationOptionsPanel
        /// <summary>
        /// Options for curve and surface modes: the preset combo, the X, Y and Z text inputs with
        /// editor forms, the t interval or the u and v ranges, the scale, and one slider input per
        /// parameter. The main panel and the HUD subclasses share this code, so many methods here
        /// also update the other panels the handler holds. Edits flow from the inputs into the
        /// handler's cache and then to UpdatePreview.
        /// </summary>
        public class EquationToolOptionsParametric : EquationToolOptionsGroupBase
        {
            private InputWithSlider intervalStartInput;
            private InputWithSlider intervalEndInput;
            private InputWithSlider uStartInput;
            private InputWithSlider uEndInput;
            private InputWithSlider vStartInput;
            private InputWithSlider vEndInput;
            private InputWithSlider scaleInput;

            protected ITextInputOption equationXInput;
            protected ITextInputOption equationYInput;
            protected ITextInputOption equationZInput;

            /// <summary>
            /// Parameter inputs keyed by parameter name. UpdateParametersUI replaces all of them
            /// whenever it runs.
            /// </summary>
            protected IDictionary<string, InputWithSlider> paramInputs;
            protected IOptionGroup equationZContainer;
            protected IOptionGroup uvRangeContainer;
            protected IOptionGroup intervalContainer;
            protected IOptionGroup scaleContainer;

            private EditEquationForm editEquationFormX;
            private EditEquationForm editEquationFormY;
            private EditEquationForm editEquationFormZ;

            /// <summary>
            /// Persisted equation texts. They are written only while Custom, the last item, is
            /// selected, or when an editor form sets them.
            /// </summary>
            private readonly PersistentToolOption<string> equationX;
            private readonly PersistentToolOption<string> equationY;
            private readonly PersistentToolOption<string> equationZ;
            private readonly TextInputPersistentToolOption scale;

            private ILabelOption parametersLabel;
            /// <summary>
            /// Next position number for created options. UpdateParametersUI decreases it for each
            /// input it removes, so new inputs reuse those positions.
            /// </summary>
            private int index;
            private bool isEnabled;
            protected IButtonOption editEquationXButtonItem;
            protected IButtonOption editEquationYButtonItem;
            protected IButtonOption editEquationZButtonItem;

            private string EquationX
            {
                get => equationX.CurrentValue;
                set => equationX.CurrentValue = value;
            }
            private string EquationY
            {
                get => equationY.CurrentValue;
                set => equationY.CurrentValue = value;
            }
            private string EquationZ
            {
                get => equationZ.CurrentValue;
                set => equationZ.CurrentValue = value;
            }
            private double Scale
            {
                get => scale.CurrentValue;
                set => scale.CurrentValue = value;
            }

            /// <summary>
            /// Names of the editor forms (X, Y, Z) that ShowEditorWindows hid, so that showing
            /// again reopens only those.
            /// </summary>
            private ICollection<string> hiddenEditorWindows;

            /// <summary>
            /// The preset combo box and save button, the rows of the X, Y and Z equations with their
            /// edit buttons, the interval of t, the U and V ranges, the scale and the parameters
            /// label (the parameters' own inputs come with UpdateParametersUI). isHud: the HUD panel
            /// places the controls itself, so they are not added to this group.
            /// </summary>
            public EquationToolOptionsParametric(IDynamicToolOptionsPanel panel, EquationToolHandler handler, bool isHud)
                : base(panel, handler)
            {
                equationX = new PersistentToolOption<string>("EquationToolEquationX", string.Empty);
                equationY = new PersistentToolOption<string>("EquationToolEquationY", string.Empty);
                equationZ = new PersistentToolOption<string>("EquationToolEquationZ", string.Empty);
                scale = new TextInputPersistentToolOption("EquationToolScale", 1.0);
                paramInputs = new Dictionary<string, InputWithSlider>();
                hiddenEditorWindows = new List<string>();

                var top = CreateItemContainer(OptionGroupOrientation.Vertical);
                // The combo items are taken from AllExpressionBundles as it stands when the panel
                // is built; UpdatePresetComboBox refreshes them later.
                presetInput = CreateComboInput(top.SubItems,
                    () => handler.EquationToolMode == EquationTool.ToolMode.Curve ? Properties.Resources.EquationToolOptionsCurveTypeLabel : Properties.Resources.EquationToolOptionsSurfaceTypeLabel,
                    AllExpressionBundles.Select(b => b.Name).ToList(), handler, index++);
                saveEquationButton = CreateButton("SaveEquation");
                top.SubItems.Add(saveEquationButton);

                var xContainer = CreateItemContainer(OptionGroupOrientation.Horizontal);
                equationXInput = CreateStringTextInput(xContainer.SubItems, () => "X =", handler, index++);
                editEquationXButtonItem = CreateButton("EditEquationX");
                xContainer.SubItems.Add(editEquationXButtonItem);
                var yContainer = CreateItemContainer(OptionGroupOrientation.Horizontal);
                equationYInput = CreateStringTextInput(yContainer.SubItems, () => "Y =", handler, index++);
                editEquationYButtonItem = CreateButton("EditEquationY");
                yContainer.SubItems.Add(editEquationYButtonItem);
                equationZContainer = CreateItemContainer(OptionGroupOrientation.Horizontal);
                equationZInput = CreateStringTextInput(equationZContainer.SubItems, () => "Z =", handler, index++);
                editEquationZButtonItem = CreateButton("EditEquationZ");
                equationZContainer.SubItems.Add(editEquationZButtonItem);
                top.SubItems.Add(xContainer);
                top.SubItems.Add(yContainer);
                top.SubItems.Add(equationZContainer);

                intervalContainer = CreateItemContainer(OptionGroupOrientation.Vertical);
                intervalContainer.SubItems.Add(CreateLabel(() => Properties.Resources.EquationToolOptionsIntervalLabel));
                intervalStartInput = InputWithSlider.Create(() => Properties.Resources.EquationToolOptionsIntervalStartLabel, intervalContainer, this, handler, index++, Indent, sliderScale: 0.01);
                intervalEndInput = InputWithSlider.Create(() => Properties.Resources.EquationToolOptionsIntervalEndLabel, intervalContainer, this, handler, index++, Indent, sliderScale: 0.01);
                top.SubItems.Add(intervalContainer);

                // Three options for U, then three for V (the HUD splits them so).
                uvRangeContainer = CreateItemContainer(OptionGroupOrientation.Vertical);
                uvRangeContainer.SubItems.Add(CreateLabel(() => Properties.Resources.EquationToolURangeLabel));
                uStartInput = InputWithSlider.Create(() => Properties.Resources.EquationToolURangeStartLabel, uvRangeContainer, this, handler, index++, Indent, sliderScale: 0.01);
                uEndInput = InputWithSlider.Create(() => Properties.Resources.EquationToolURangeEndLabel, uvRangeContainer, this, handler, index++, Indent, sliderScale: 0.01);
                uvRangeContainer.SubItems.Add(CreateLabel(() => Properties.Resources.EquationToolVRangeLabel));
                vStartInput = InputWithSlider.Create(() => Properties.Resources.EquationToolVRangeStartLabel, uvRangeContainer, this, handler, index++, Indent, sliderScale: 0.01);
                vEndInput = InputWithSlider.Create(() => Properties.Resources.EquationToolVRangeEndLabel, uvRangeContainer, this, handler, index++, Indent, sliderScale: 0.01);
                top.SubItems.Add(uvRangeContainer);

                scaleContainer = CreateItemContainer(OptionGroupOrientation.Vertical);
                scaleInput = InputWithSlider.Create(() => Properties.Resources.EquationToolOptionsScaleLabel, scaleContainer, this, handler, index++, 0, false, 0.01, OptionValueType.Positive);
                top.SubItems.Add(scaleContainer);

                parametersLabel = CreateLabel(() => Properties.Resources.EquationToolOptionsParametersLabel);
                parametersLabel.Visible = false;
                top.SubItems.Add(parametersLabel);
                if (!isHud)
                {
                    SubItems.Add(top);
                }
            }

            /// <summary>
            /// Rebuilds AllExpressionBundles: customs by name, then Sine Wave and Cosine Wave, then
            /// the other presets by name, and Custom last. In surface mode the two waves are
            /// absent, so the nulls inserted for them are filtered out. For the surface presets
            /// this gives Catenoid, Helicoid, Hyperbolic Paraboloid, One-Sheeted Hyperboloid,
            /// Paraboloid, Radial Wave, Custom. Code that tests Count() − 1 depends on Custom being
            /// last.
            /// </summary>
            public override void OrderExpressionBundles()
            {
                var customBundles = EquationToolHandler.Customs.OrderBy(b => b.Name);
                var secondaryOrdered = new List<ExpressionBundle>();
                var primaryOrdered = new List<ExpressionBundle>();
                ExpressionBundle sineWave = null;
                ExpressionBundle cosineWave = null;
                ExpressionBundle custom = null;
                foreach (var item in Presets.OrderBy(b => b.Name))
                {
                    if (item.Name == "Sine Wave")
                    {
                        sineWave = item;
                    }
                    else if (item.Name == "Cosine Wave")
                    {
                        cosineWave = item;
                    }
                    else if(item.Name == "Custom")
                    {
                        custom = item;
                    }
                    else
                    {
                        primaryOrdered.Add(item);
                    }
                    
                }
                primaryOrdered.Insert(0, sineWave);
                primaryOrdered.Insert(1, cosineWave);
                primaryOrdered.Add(custom);
                secondaryOrdered.AddRange(customBundles);
                secondaryOrdered.AddRange(primaryOrdered);
                AllExpressionBundles.Clear();
                // The two waves and Custom may each be null when the mode has no such preset, so
                // nulls are removed before the list is filled.
                var nonNullOrdered = secondaryOrdered.Where(b => b != null);
                AllExpressionBundles.AddUnique(nonNullOrdered);
            }
            /// <summary>
            /// Hiding records which forms were visible; showing reopens only those and then forgets
            /// the list, so a hide followed by a show restores the earlier state.
            /// </summary>
            public override void ShowEditorWindows(bool show)
            {
                if (!show)
                {
                    if (editEquationFormX != null && editEquationFormX.Visible)
                    {
                        hiddenEditorWindows.Add("X");
                        editEquationFormX.Visible = false;
                    }
                    if (editEquationFormY != null && editEquationFormY.Visible)
                    {
                        hiddenEditorWindows.Add("Y");
                        editEquationFormY.Visible = false;
                    }
                    if (editEquationFormZ != null && editEquationFormZ.Visible)
                    {
                        hiddenEditorWindows.Add("Z");
                        editEquationFormZ.Visible = false;
                    }
                }
                else
                {
                    foreach (var item in hiddenEditorWindows)
                    {
                        switch (item)
                        {
                            case "X":
                                if (editEquationFormX == null) { break; }
                                editEquationFormX.Visible = true;
                                break;
                            case "Y":
                                if (editEquationFormY == null) { break; }
                                editEquationFormY.Visible = true;
                                break;
                            case "Z":
                                if (editEquationFormZ == null) { break; }
                                editEquationFormZ.Visible = true;
                                break;
                            default:
                                break;
                        }
                    }
                    hiddenEditorWindows.Clear();
                }
            }
            /// <summary>
            /// Shows the u and v ranges only in surface mode and the t interval otherwise. The
            /// panel is hidden during the change and refreshed afterwards.
            /// </summary>
            public override void UpdateVisibility()
            {
                panel.Visible = false;
                uvRangeContainer.Visible = handler._tool.Mode == EquationTool.ToolMode.Surface ? true : false;
                intervalContainer.Visible = !uvRangeContainer.Visible;
                panel.Visible = true;
                panel.Refresh();
            }
            public override void SetCommandHandlers(bool add)
            {
                UICommandHelper.SetCommandHandlers("SaveEquation", SaveEquation_Execute, SaveEquation_Update, add);
                UICommandHelper.SetCommandHandlers("EditEquationX", EditEquationX_Execute, EditEquationX_Update, add);
                UICommandHelper.SetCommandHandlers("EditEquationY", EditEquationY_Execute, EditEquationY_Update, add);
                UICommandHelper.SetCommandHandlers("EditEquationZ", EditEquationZ_Execute, EditEquationZ_Update, add);
            }
            /// <summary>
            /// Picks Archimedes Spiral for curves or Helicoid for surfaces from
            /// AllExpressionBundles, falling back to its first item. It fills the cache with that
            /// bundle's default interval or ranges and its parameters, refreshes every part of the
            /// UI, selects the name in the combos and attaches the value handler.
            /// </summary>
            public override void SetDefaults()
            {
                ExpressionBundle bundle = null;
                if (handler._tool.Mode == EquationTool.ToolMode.Curve)
                {
                    foreach (var item in EquationToolHandler.AllExpressionBundles)
                    {
                        if (item.Name == "Archimedes Spiral")
                        {
                            bundle = item;
                            break;
                        }
                    }
                }
                if (handler._tool.Mode == EquationTool.ToolMode.Surface)
                {
                    foreach (var item in EquationToolHandler.AllExpressionBundles)
                    {
                        if (item.Name == "Helicoid")
                        {
                            bundle = item;
                            break;
                        }
                    }
                }
                if(bundle == null)
                {
                    // The fallback needs AllExpressionBundles to have at least one item.
                    bundle = EquationToolHandler.AllExpressionBundles.ToList()[0];
                }
                if (handler._tool.Mode == EquationTool.ToolMode.Curve)
                {
                    var interval = GetCurveInterval(bundle.Name);
                    handler.SetMainCache(bundle, interval, bundle.GetParameterDefaultsAsList());
                }
                if (handler._tool.Mode == EquationTool.ToolMode.Surface)
                {
                    var intervals = GetSurfaceIntervals(bundle.Name);
                    handler.SetMainCache(bundle, intervals.Item1, intervals.Item2,
                                         bundle.GetParameterDefaultsAsList());
                }
                UpdateIntervalUI();
                UpdateScaleUI();
                UpdateEquationUI();
                UpdateParametersUI();
                UpdateVisibility();
                UpdatePresetComboBox(bundle.Name);

                SetValueChangedHandler();
            }
            /// <summary>
            /// Each call adds one more subscription, and UndoCallbacks removes one, so the two must
            /// be balanced to avoid handling a change twice.
            /// </summary>
            public override void SetValueChangedHandler()
            {
                ValueChanged += options_ValueChanged;
            }
            
            /// <summary>
            /// Removes the value handler and disposes whichever of the three editor forms exist.
            /// </summary>
            public override void UndoCallbacks()
            {
                ValueChanged -= options_ValueChanged;
                if (editEquationFormX != null) editEquationFormX.Dispose();
                if (editEquationFormY != null) editEquationFormY.Dispose();
                if (editEquationFormZ != null) editEquationFormZ.Dispose();
            }
            /// <summary>
            /// Only visible editor forms receive the current texts.
            /// </summary>
            public override void UpdateEquationEditorWindows()
            {
                if (editEquationFormX != null)
                {
                    if (editEquationFormX.Visible)
                    {
                        editEquationFormX.SetValue(EquationXInput.Value);
                    }
                }
                if (editEquationFormY != null)
                {
                    if (editEquationFormY.Visible)
                    {
                        editEquationFormY.SetValue(EquationYInput.Value);
                    }
                }
                if (editEquationFormZ != null)
                {
                    if (editEquationFormZ.Visible)
                    {
                        editEquationFormZ.SetValue(EquationZInput.Value);
                    }
                }
            }
            public override void UpdateAlignment()
            {
                panel.UpdateAlignment();
            }
            /// <summary>
            /// Copies all three intervals from the cache to this panel, then to the main panel
            /// unless the change came from the HUD, and to the HUD common panel when IsDisco is set
            /// and that panel exists.
            /// </summary>
            public override void UpdateIntervalUI()
            {
                IntervalStartInput.Value = handler.GetMainCache().intervalT.Start;
                IntervalEndInput.Value = handler.GetMainCache().intervalT.End;
                UStartInput.Value = handler.GetMainCache().intervalU.Start;
                UEndInput.Value = handler.GetMainCache().intervalU.End;
                VStartInput.Value = handler.GetMainCache().intervalV.Start;
                VEndInput.Value = handler.GetMainCache().intervalV.End;
                if (!handler.isFromHud && handler.CurrentToolOptionsPanel != null)
                {
                    handler.CurrentToolOptionsPanel.intervalStartInput.Value = handler.GetMainCache().intervalT.Start;
                    handler.CurrentToolOptionsPanel.IntervalEndInput.Value = handler.GetMainCache().intervalT.End;
                    handler.CurrentToolOptionsPanel.UStartInput.Value = handler.GetMainCache().intervalU.Start;
                    handler.CurrentToolOptionsPanel.UEndInput.Value = handler.GetMainCache().intervalU.End;
                    handler.CurrentToolOptionsPanel.VStartInput.Value = handler.GetMainCache().intervalV.Start;
                    handler.CurrentToolOptionsPanel.VEndInput.Value = handler.GetMainCache().intervalV.End;
                }
                if (ApplicationHelper.Instance.IsDisco && handler.hudCommonEquationOptionsPanel != null)
                {
                    handler.hudCommonEquationOptionsPanel.intervalStartInput.Value = handler.GetMainCache().intervalT.Start;
                    handler.hudCommonEquationOptionsPanel.IntervalEndInput.Value = handler.GetMainCache().intervalT.End;
                    handler.hudCommonEquationOptionsPanel.UStartInput.Value = handler.GetMainCache().intervalU.Start;
                    handler.hudCommonEquationOptionsPanel.UEndInput.Value = handler.GetMainCache().intervalU.End;
                    handler.hudCommonEquationOptionsPanel.VStartInput.Value = handler.GetMainCache().intervalV.Start;
                    handler.hudCommonEquationOptionsPanel.VEndInput.Value = handler.GetMainCache().intervalV.End;
                }

            }
            /// <summary>
            /// The same three-way copy for the bundle's normalized scale, read from the cached
            /// bundle, which must be set.
            /// </summary>
            public override void UpdateScaleUI()
            {
                ScaleInput.Value = handler.GetMainCache().eqCache.NormalizedScale;
                if (!handler.isFromHud && handler.CurrentToolOptionsPanel != null)
                {
                    handler.CurrentToolOptionsPanel.ScaleInput.Value = handler.GetMainCache().eqCache.NormalizedScale;
                }
                if (ApplicationHelper.Instance.IsDisco && handler.hudCommonEquationOptionsPanel != null)
                {
                    handler.hudCommonEquationOptionsPanel.ScaleInput.Value = handler.GetMainCache().eqCache.NormalizedScale;
                }
            }
            /// <summary>
            /// Recreates every parameter input from the cached bundle's parameter names. All old
            /// inputs are deleted, then the ordinary names are added in sorted order and the
            /// constant names after them, and the reserved variable (t, or u and v) gets no input.
            /// Each new input starts at the value the cache's parameter list gives for its name,
            /// with the last match winning, or 1.0 otherwise. Helix, for example, lists c, r and t,
            /// so inputs c = 1 and r = 1 are made.
            /// </summary>
            public override void UpdateParametersUI()
            {
                using (new SetFlag(programmaticChange, true))
                {
                    var removableInputs = paramInputs.Keys.ToList();
                    if (removableInputs.Any())
                    {
                        foreach (var paramName in removableInputs)
                        {
                            InputWithSlider option;
                            if (paramInputs.TryGetValue(paramName, out option))
                            {
                                paramInputs.Remove(paramName);
                                option.Delete();
                                index--;
                            }
                        }
                    }
                    var usedparams = handler.GetMainCache().eqCache.Parameters.Where((p) => !Constants.Keys.Contains(p)).OrderBy((n) => n).ToList();
                    var constantParams = handler.GetMainCache().eqCache.Parameters.Where((p) => Constants.Keys.Contains(p)).OrderBy((n) => n);
                    usedparams.AddRange(constantParams);
                    // The count includes the reserved variable, so a bundle that uses only t, such
                    // as Line or Custom, hides the label.
                    if (usedparams.Count > 1)
                    {
                        parametersLabel.Visible = true;
                    }
                    else
                    {
                        parametersLabel.Visible = false;
                    }
                    foreach (var parameterName in usedparams)
                    {
                            InputWithSlider input;
                        // All old inputs were already removed, so the lookup only stops a name
                        // listed twice from getting two inputs.
                        if (!IsReservedParameter(parameterName) && !paramInputs.TryGetValue(parameterName, out input))
                        {
                            var isAnInt = IntegerParameters.Contains(parameterName);
                            var constant = Constants.Keys.Contains(parameterName);
                            IOptionGroup spesificContainer = null;
                            // Inputs of the HUD common panel go into its parameter container; the
                            // others go straight into this group.
                            if (this is HudEquationCommonOptionsPanel)
                            {
                                spesificContainer = handler.hudCommonEquationOptionsPanel.parameterHudContainer;
                            }
                            var inputWithSlider = InputWithSlider.Create(() => parameterName + " =", spesificContainer, this, handler, index++,
                                                                            0, constant, sliderScale: 0.01,
                                                                            valueType: OptionValueType.Real, snapToInteger: isAnInt);
                            double defaultValue = 1.0;
                            foreach (var defPair in handler.GetMainCache().parameters)
                            {
                                if (defPair.Item1 == parameterName)
                                {
                                    defaultValue = defPair.Item2;
                                }
                            }
                            inputWithSlider.Value = defaultValue;
                            paramInputs.Add(parameterName, inputWithSlider);
                        }
                    }
                    UpdateAlignment();
                    if (ApplicationHelper.Instance.IsDisco && handler.hudCommonEquationOptionsPanel != null)
                    {
                        // The HUD parameter container is shown only when at least one input
                        // exists.
                        handler.hudCommonEquationOptionsPanel.parameterHudContainer.Visible = paramInputs.Any();
                    }
                }
            }
            /// <summary>
            /// Writes the cached X, Y and Z texts into this panel, then into the main and HUD
            /// panels. programmaticChange is raised so options_ValueChanged does not treat the
            /// writes as typing, and ignoreUpdates is raised around each set of writes. The bundle
            /// must have at least three equations.
            /// </summary>
            public override void UpdateEquationUI()
            {
                using (new SetFlag(programmaticChange, true))
                {
                    using (var flag = new SetFlag(ignoreUpdates, true))
                    {
                        EquationXInput.Value = handler.GetMainCache().eqCache.Equations[0];
                        EquationYInput.Value = handler.GetMainCache().eqCache.Equations[1];
                        EquationZInput.Value = handler.GetMainCache().eqCache.Equations[2];
                    }
                    if (!handler.isFromHud && handler.CurrentToolOptionsPanel != null)
                    {
                        using (var flag = new SetFlag(ignoreUpdates, true))
                        {
                            handler.CurrentToolOptionsPanel.EquationXInput.SetValue(handler.GetMainCache().eqCache.Equations[0]);
                            handler.CurrentToolOptionsPanel.EquationYInput.SetValue(handler.GetMainCache().eqCache.Equations[1]);
                            handler.CurrentToolOptionsPanel.EquationZInput.SetValue(handler.GetMainCache().eqCache.Equations[2]);
                        }
                    }
                    if (ApplicationHelper.Instance.IsDisco && handler.hudCommonEquationOptionsPanel != null)
                    {
                        using (var flag = new SetFlag(ignoreUpdates, true))
                        {
                            handler.hudCommonEquationOptionsPanel.EquationXInput.SetValue(handler.GetMainCache().eqCache.Equations[0]);
                            handler.hudCommonEquationOptionsPanel.EquationYInput.SetValue(handler.GetMainCache().eqCache.Equations[1]);
                            handler.hudCommonEquationOptionsPanel.EquationZInput.SetValue(handler.GetMainCache().eqCache.Equations[2]);
                        }
                    }
                }
            }
            /// <summary>
            /// Refills every existing preset combo from AllExpressionBundles and selects name in
            /// it. ignoreUpdates stops the refill from being handled as a preset choice.
            /// </summary>
            public override void UpdatePresetComboBox(string name = null)
            {
                using (new SetFlag(ignoreUpdates, true))
                {
                    if (handler.CurrentToolOptionsPanel != null)
                    {
                        handler.CurrentToolOptionsPanel.PresetInput.SetItems(AllExpressionBundles.Select(a => a.Name).ToList(), name);
                    }
                    if (handler.hudCommonEquationOptionsPanel != null)
                    {
                        handler.hudCommonEquationOptionsPanel.PresetInput.SetItems(AllExpressionBundles.Select(a => a.Name).ToList(), name);
                    }
                    if (handler.primaryEquationOptionsPanel != null)
                    {
                        PrimaryPresetInput.SetItems(AllExpressionBundles.Select(a => a.Name).ToList(), name);
                    }

                }

            }
            /// <summary>
            /// The HUD primary combo supplies the name when the change came from the HUD.
            /// </summary>
            private string GetCurrentUIComboBoxName()
            {
                if (!handler.isFromHud)
                {
                    return PresetInput.Value;
                }
                return PrimaryPresetInput.Value;
            }
            /// <summary>
            /// Copies this panel's values, those of a HUD panel, into the main panel. Equation
            /// texts are copied only when they are not null. A parameter the main panel lacks is
            /// added as this panel's own InputWithSlider object, so both dictionaries then hold the
            /// same input.
            /// </summary>
            private void UpdateParametricPanelOptionsUI()
            {
                var panel = handler.CurrentToolOptionsPanel;
                if (panel == null)
                {
                    return;
                }
                panel.IntervalStartInput.Value = IntervalStartInput.Value;
                panel.IntervalEndInput.Value = IntervalEndInput.Value;
                panel.UStartInput.Value = UStartInput.Value;
                panel.UEndInput.Value = UEndInput.Value;
                panel.VStartInput.Value = VStartInput.Value;
                panel.VEndInput.Value = VEndInput.Value;
                panel.ScaleInput.Value = ScaleInput.Value;
                if (EquationXInput.Value != null)
                {
                    panel.EquationXInput.SetValue(EquationXInput.Value);
                }
                if (EquationYInput.Value != null)
                {
                    panel.EquationYInput.SetValue(EquationYInput.Value);
                }
                if (EquationZInput.Value != null)
                {
                    panel.EquationZInput.SetValue(EquationZInput.Value);
                }
                if (ParamInputs.Any())
                {
                    foreach (var item in ParamInputs)
                    {
                        if (panel.ParamInputs.ContainsKey(item.Key))
                        {
                            panel.ParamInputs[item.Key].Value = item.Value.Value;
                        }
                        else
                        {
                            panel.ParamInputs.Add(item.Key, item.Value);
                        }
                    }
                }
            }
            /// <summary>
            /// Rebuilds the cache from the panel inputs. A cached preset or custom is copied first,
            /// so edits never change the stored bundles. With no equationInput, all three texts are
            /// taken; with one of the three inputs, only its text; any other input returns before
            /// the rebuild. The bundle is then rebuilt and renamed after the combo, the parameters
            /// are replaced by the current inputs, the scale is set, and the interval (u and v in
            /// surface mode, t otherwise) is taken with reversed bounds swapped.
            /// </summary>
            public void UpdateEquationFromUI(bool updatePanelParameters = false, ITextInputOption equationInput = null)
            {
                if (Presets.Contains(handler.GetMainCache().eqCache) || Customs.Contains(handler.GetMainCache().eqCache))
                {
                    handler.GetMainCache().eqCache = handler.GetMainCache().eqCache.Copy();
                }
                if (equationInput == null)
                {
                    string[] arrEq = { EquationXInput.Value, EquationYInput.Value, EquationZInput.Value };
                    handler.GetMainCache().eqCache.Equations = arrEq;
                }
                else if (equationInput == EquationXInput)
                {
                    handler.GetMainCache().eqCache.Equations[0] = EquationXInput.Value;
                }
                else if (equationInput == EquationYInput)
                {
                    handler.GetMainCache().eqCache.Equations[1] = EquationYInput.Value;
                }
                else if (equationInput == EquationZInput)
                {
                    handler.GetMainCache().eqCache.Equations[2] = EquationZInput.Value;
                }
                else
                {
                    return;
                }
                handler.GetMainCache().eqCache.Rebuild();
                // The bundle takes the combo's current name, which is Custom after a typed edit.
                handler.GetMainCache().eqCache.Name = GetCurrentUIComboBoxName();


                if (updatePanelParameters)
                {
                    // With updatePanelParameters set, the inputs are recreated first, so names the
                    // edit added or removed are reflected in the list built below.
                    UpdateParametersUI();
                }
                var newParamList = new List<Tuple<string, double>>();
                foreach (var item in ParamInputs)
                {
                    newParamList.Add(new Tuple<string, double>(item.Key, item.Value.Value));
                }

                handler.GetMainCache().parameters = newParamList;
                handler.GetMainCache().eqCache.NormalizedScale = ScaleInput.Value;

                if (handler._tool.Mode == EquationTool.ToolMode.Surface)
                {
                    // Reversed bounds are swapped in the inputs as well: a start of 5 and an end
                    // of 2 become 2 and 5, giving the interval [2, 5].
                    if (UStartInput.Value > UEndInput.Value)
                    {
                        var temp = UStartInput.Value;
                        UStartInput.Value = UEndInput.Value;
                        UEndInput.Value = temp;
                    }
                    handler.GetMainCache().intervalU = new Interval(UStartInput.Value, UEndInput.Value);
                    if (VStartInput.Value > VEndInput.Value)
                    {
                        var temp = VStartInput.Value;
                        VStartInput.Value = VEndInput.Value;
                        VEndInput.Value = temp;
                    }
                    handler.GetMainCache().intervalV = new Interval(VStartInput.Value, VEndInput.Value);
                }
                else
                {
                    if (IntervalStartInput.Value > IntervalEndInput.Value)
                    {
                        var temp = IntervalStartInput.Value;
                        IntervalStartInput.Value = IntervalEndInput.Value;
                        IntervalEndInput.Value = temp;
                    }
                    handler.GetMainCache().intervalT = new Interval(IntervalStartInput.Value, IntervalEndInput.Value);
                }

                // An edit made in the HUD is mirrored into the main panel.
                if (handler.isFromHud)
                {
                    UpdateParametricPanelOptionsUI();
                }
            }
            /// <summary>
            /// The variable of the mode, t for curves and u and v for surfaces, which gets no
            /// parameter input. Solid mode reserves no name.
            /// </summary>
            private bool IsReservedParameter(string parameterName)
            {
                if (handler._tool.Mode == EquationTool.ToolMode.Curve)
                {
                    return parameterName == "t";
                }
                else if (handler._tool.Mode == EquationTool.ToolMode.Surface)
                {
                    return parameterName == "u" || parameterName == "v";
                }
                return false;
            }
            /// <summary>
            /// Saves a copy of the cached bundle under name as a custom, writes the mode's customs
            /// file, rebuilds the order and selects the new name in the combos. It always returns
            /// true.
            /// </summary>
            private bool SaveCall(string name)
            {
                var bundleCopy = handler.GetMainCache().eqCache.Copy();
                bundleCopy.Name = name;
                Customs.Add(bundleCopy);
                handler.SerializeCustoms();
                OrderExpressionBundles();
                UpdatePresetComboBox(name);
                return true;
            }
            /// <summary>
            /// HUD labels lose their trailing colons: "Start:" becomes "Start", and every trailing
            /// colon is removed, so "A::" becomes "A".
            /// </summary>
            private string DisplayLabel(string name, bool forHud)
            {
                if (!forHud) { return name; }
                return name.TrimEnd(':');
            }
            /// <summary>
            /// Setting the value also moves the three persistent equation texts in step with the
            /// enabled state.
            /// </summary>
            public override bool IsEnabled
            {
                get
                {
                    return isEnabled;
                }
                set
                {
                    isEnabled = value;
                    equationX.TransferValue(this, value);
                    equationY.TransferValue(this, value);
                    equationZ.TransferValue(this, value);
                }
            }
            /// <summary>
            /// The central handler for this panel's input changes; the branch depends on which
            /// input changed. A preset choice loads that bundle with its default intervals and
            /// parameters. An equation text edit selects Custom and updates only that equation. Any
            /// other change, such as an interval, the scale or a parameter, reads all inputs back.
            /// Each branch ends by rebuilding the preview.
            /// </summary>
            public void options_ValueChanged(object sender, InputValueChangedEventArgs e)
            {
                if (ignoreUpdates) { return; }
               

                // This is the echo of the HUD primary combo being set during an equation edit;
                // only the index is copied to the main combo.
                if (sender is HudEquationPrimaryOptionsPanel && handler.ignoreTypeChange)
                {
                    CurrentExpressionBundleIndex = PrimaryPresetInput.SelectedIndex;
                    using (new SetFlag(ignoreUpdates, true))
                    {
                        handler._optionsEquation.PresetInput.SelectedIndex = CurrentExpressionBundleIndex;
                    }
                    panel.Refresh();
                    return;
                }
                // Recomputed for every change from the sender's type.
                handler.isFromHud = false;

                if (sender is HudEquationPrimaryOptionsPanel || sender is HudEquationCommonOptionsPanel)
                {
                    handler.isFromHud = true;
                }
                if (e.Source.Equals(PresetInput) || (handler.isFromHud && e.Source.Equals(PrimaryPresetInput)))
                {
                    // The index is taken from the combo that raised the change and used on
                    // AllExpressionBundles, whose order the combo items follow.
                    CurrentExpressionBundleIndex = handler.isFromHud ? PrimaryPresetInput.SelectedIndex : PresetInput.SelectedIndex;
                    var orderList = AllExpressionBundles.ToList();
                    if (handler._tool.Mode == EquationTool.ToolMode.Surface)
                    {
                        var intervals = GetSurfaceIntervals(orderList[CurrentExpressionBundleIndex].Name);
                        handler.SetMainCache(orderList[CurrentExpressionBundleIndex],
                                             intervals.Item1, intervals.Item2, orderList[CurrentExpressionBundleIndex].GetParameterDefaultsAsList());
                    }
                    if (handler._tool.Mode == EquationTool.ToolMode.Curve)
                    {
                        var interval = GetCurveInterval(orderList[CurrentExpressionBundleIndex].Name);
                        handler.SetMainCache(orderList[CurrentExpressionBundleIndex], interval, orderList[CurrentExpressionBundleIndex].GetParameterDefaultsAsList());
                    }
                    UpdateIntervalUI();
                    UpdateEquationUI();
                    UpdateEquationEditorWindows();
                    UpdateParametersUI();

                    // From the HUD, the common panel rebuilds its own parameter inputs and the
                    // main combo follows the HUD's choice.
                    if (handler.isFromHud)
                    {
                        handler.hudCommonEquationOptionsPanel.UpdateParametersUI();
                        using (new SetFlag(ignoreUpdates, true))
                        {
                            presetInput.SelectedIndex = CurrentExpressionBundleIndex;
                        }
                    }
                    handler.UpdatePreview();
                }
                else if (e.Source.Equals(EquationXInput) || e.Source.Equals(EquationYInput) || e.Source.Equals(EquationZInput))
                {
                    // A typed edit selects the last item, Custom, without raising another preset
                    // change.
                    if (!programmaticChange)
                    {
                        using (new SetFlag(ignoreUpdates, true))
                        {
                            PresetInput.SelectedIndex = AllExpressionBundles.Count() - 1;
                            if (handler.isFromHud)
                            {
                                handler.ignoreTypeChange = true;
                                PrimaryPresetInput.SelectedIndex = AllExpressionBundles.Count() - 1;
                                handler.ignoreTypeChange = false;
                            }
                        }
                        UpdateEquationEditorWindows();
                    }
                    // Texts are persisted only while Custom is selected.
                    if (PresetInput.SelectedIndex == AllExpressionBundles.Count() - 1)
                    {
                        if (e.Source.Equals(EquationXInput))
                        {
                            EquationX = EquationXInput.Value;
                        }
                        if (e.Source.Equals(EquationYInput))
                        {
                            EquationY = EquationYInput.Value;
                        }
                        if (e.Source.Equals(EquationZInput))
                        {
                            EquationZ = EquationZInput.Value;
                        }
                    }
                    ITextInputOption sourceInput = null;
                    if (e.Source.Equals(EquationXInput)) { sourceInput = EquationXInput; }
                    if (e.Source.Equals(EquationYInput)) { sourceInput = EquationYInput; }
                    if (e.Source.Equals(EquationZInput)) { sourceInput = EquationZInput; }
                    UpdateEquationFromUI(true, sourceInput);
                    handler.UpdatePreview();
                }
                else
                {
                    // Interval, scale and parameter changes: all inputs are read back into the
                    // cache before the preview is rebuilt.
                    UpdateEquationFromUI();
                    handler.UpdatePreview();
                    // After the rebuild, curve mode with no curve while not paused is reported as
                    // an unknown sketch plane, and the handler stops there.
                    if (!handler.pauseUpdatePreview && handler.previewCurves.Count == 0 && handler.EquationToolMode == EquationTool.ToolMode.Curve)
                    {
                        Session.Current.StatusQueue.ReportStatus(string.Format("Unknown sketch plane"), StatusMessageType.Warning);
                        return;
                    }
                    if(handler._tool.Mode == EquationTool.ToolMode.Curve && handler.previewCurves.Count == 0)
                    {
                        Session.Current.StatusQueue.ReportStatus(string.Format("Parameters make a singular curve"), StatusMessageType.Warning);
                    }
                }
            }
            /// <summary>
            /// Default u and v ranges by preset name. Both capitalizations are accepted, including
            /// the implicit preset's "Hyperbolic paraboloid". Names not listed, such as Paraboloid,
            /// Custom or a saved custom, get 0 to 2π for both.
            /// </summary>
            public static Tuple<Interval, Interval> GetSurfaceIntervals(string name)
            {
                switch (name)
                {
                    case "Catenoid":
                        return new Tuple<Interval, Interval>(new Interval(0.0, 2.0 * Math.PI), new Interval(-1.0, 1.0));
                    case "Helicoid":
                        return new Tuple<Interval, Interval>(new Interval(0.0, 1.0), new Interval(0.0, 2.0 * Math.PI));
                    case "Hyperbolic paraboloid":
                    case "Hyperbolic Paraboloid":
                        return new Tuple<Interval, Interval>(new Interval(-1.0, 1.0), new Interval(-1.0, 1.0));
                    case "One-Sheeted hyperboloid":
                    case "One-Sheeted Hyperboloid":
                        return new Tuple<Interval, Interval>(new Interval(-1.0, 1.0), new Interval(0.0, 2.0 * Math.PI));
                    case "Radial wave":
                    case "Radial Wave":
                        return new Tuple<Interval, Interval>(new Interval(-2.0 * Math.PI, 2.0 * Math.PI), new Interval(-2.0 * Math.PI, 2.0 * Math.PI));
                    default:
                        return new Tuple<Interval, Interval>(new Interval(0.0, 2.0 * Math.PI), new Interval(0.0, 2.0 * Math.PI));
                }
            }
            /// <summary>
            /// Default t range by preset name; names not listed get 0 to 2π.
            /// </summary>
            public static Interval GetCurveInterval(string type)
            {
                double startInterval;
                double endInterval;
                var val = 1.0;
                switch (type)
                {
                    case "Hypotrochoid":
                        startInterval = 0.0;
                        // Reads the preset's default r, not the value in the input: with r = 3 the
                        // range ends at 3·2π ≈ 18.85. Without an r entry it ends at 2π.
                        var prms = Presets.FirstOrDefault(x => x.Name == type).GetParameterDefaultsAsList();
                        for (int i = 0; i < prms.Count; i++)
                        {
                            if (prms[i].Item1 == "r") { val = prms[i].Item2; break; }
                        }
                        endInterval = val * 2.0 * Math.PI;
                        break;
                    case "Normal Distribution":
                        // Normal Distribution's range of ±3 covers three standard deviations for
                        // the default s = 1.
                        startInterval = -3.0;
                        endInterval = 3.0;
                        break;
                    case "Catenary":
                        startInterval = -4.0;
                        endInterval = 4.0;
                        break;
                    case "Tractrix":
                        startInterval = -10.0;
                        endInterval = 10.0;
                        break;
                    case "Viviani's":
                        startInterval = -2.0 * Math.PI;
                        endInterval = 2.0 * Math.PI;
                        break;
                    default:
                        startInterval = 0.0;
                        endInterval = 2.0 * Math.PI;
                        break;
                }
                return new Interval(startInterval, endInterval);
            }
            #region Callbacks
            /// <summary>
            /// A null or empty name from the dialog cancels the save.
            /// </summary>
            private void SaveEquation_Execute(object sender, UICommandEventArgs e)
            {
                var name = NameCustomEquationForm.GetName();
                if (string.IsNullOrEmpty(name))
                {
                    return;
                }

                SaveCall(name);

            }
            /// <summary>
            /// Saving is offered only while Custom, the last item, is selected.
            /// </summary>
            private void SaveEquation_Update(object sender, EventArgs e)
            {
                var uiCommand = sender as UICommand;
                if (uiCommand == null) { return; }
                uiCommand.Enabled = PresetInput.SelectedIndex == AllExpressionBundles.Count() - 1;
            }
            /// <summary>
            /// Creates the X form when none exists or the old one was disposed, then toggles its
            /// visibility. The form reports edits to EditWindowUpdateAction as (0, text); the Y and
            /// Z forms use 1 and 2.
            /// </summary>
            public void EditEquationX_Execute(object sender, UICommandEventArgs e)
            {
                if (editEquationFormX == null || editEquationFormX.IsDisposed)
                {
                    editEquationFormX = EditEquationForm.Create(0, EquationXInput.Value, EditWindowUpdateAction);
                }
                if (editEquationFormX.Visible)
                {
                    editEquationFormX.Hide();
                }
                else
                {
                    editEquationFormX.Show(ApplicationHelper.Instance.GetSafeTopLevelWindow);
                }
                handler.UpdateEditorWindows();
            }

            /// <summary>
            /// The checked state is left unchanged until a form has been created.
            /// </summary>
            public void EditEquationX_Update(object sender, EventArgs e)
            {
                var uiCommand = sender as UICommand;
                if (uiCommand == null) { return; }
                if (editEquationFormX == null) { return; }
                uiCommand.Checked = editEquationFormX.Visible;
            }

            /// <summary>
            /// Same toggle for Y, reporting with index 1.
            /// </summary>
            public void EditEquationY_Execute(object sender, UICommandEventArgs e)
            {
                if (editEquationFormY == null || editEquationFormY.IsDisposed)
                {
                    editEquationFormY = EditEquationForm.Create(1, EquationYInput.Value, EditWindowUpdateAction);
                }
                if (editEquationFormY.Visible)
                {
                    editEquationFormY.Hide();
                }
                else
                {
                    editEquationFormY.Show(ApplicationHelper.Instance.GetSafeTopLevelWindow);
                }
                handler.UpdateEditorWindows();
            }
            private void EditEquationY_Update(object sender, EventArgs e)
            {
                var uiCommand = sender as UICommand;
                if (uiCommand == null) { return; }
                if (editEquationFormY == null) { return; }
                uiCommand.Checked = editEquationFormY.Visible;
            }

            /// <summary>
            /// Same toggle for Z, reporting with index 2.
            /// </summary>
            public void EditEquationZ_Execute(object sender, UICommandEventArgs e)
            {
                if (editEquationFormZ == null || editEquationFormZ.IsDisposed)
                {
                    editEquationFormZ = EditEquationForm.Create(2, EquationZInput.Value, EditWindowUpdateAction);
                }
                if (editEquationFormZ.Visible)
                {
                    editEquationFormZ.Hide();
                }
                else
                {
                    editEquationFormZ.Show(ApplicationHelper.Instance.GetSafeTopLevelWindow);
                }
                handler.UpdateEditorWindows();
            }

            private void EditEquationZ_Update(object sender, EventArgs e)
            {
                var uiCommand = sender as UICommand;
                if (uiCommand == null) { return; }
                if (editEquationFormZ == null) { return; }
                uiCommand.Checked = editEquationFormZ.Visible;
            }


            /// <summary>
            /// Applies an editor form's text. The input and the persisted text are set while
            /// ignoreUpdates is raised, so options_ValueChanged does not run as well; an unchanged
            /// text stops here. A change is mirrored to the HUD common panel and, when user-made,
            /// selects Custom in the combos. Then the cache is updated, the parameter inputs are
            /// rebuilt and the preview is redrawn.
            /// </summary>
            private void EditWindowUpdateAction(int index, string val)
            {
                var wasChange = false;
                using (new SetFlag(ignoreUpdates, true))
                {
                    switch (index)
                    {
                        case 0:
                            wasChange = EquationXInput.Value != val;
                            EquationX = EquationXInput.Value = val;
                            break;
                        case 1:
                            wasChange = EquationYInput.Value != val;
                            EquationY = EquationYInput.Value = val;
                            break;
                        case 2:
                            wasChange = EquationZInput.Value != val;
                            EquationZ = EquationZInput.Value = val;
                            break;
                        default:
                            break;
                    }
                }
                if (!wasChange)
                {
                    return;
                }
                using (new SetFlag(ignoreUpdates, true))
                {
                    switch (index)
                    {
                        case 0:
                            if (handler.hudCommonEquationOptionsPanel != null)
                            {
                                handler.hudCommonEquationOptionsPanel.EquationXInput.Value = val;
                            }
                            break;
                        case 1:
                            if (handler.hudCommonEquationOptionsPanel != null)
                            {
                                handler.hudCommonEquationOptionsPanel.EquationYInput.Value = val;
                            }
                            break;
                        case 2:
                            if (handler.hudCommonEquationOptionsPanel != null)
                            {
                                handler.hudCommonEquationOptionsPanel.EquationZInput.Value = val;
                            }
                            break;
                        default:
                            break;
                    }
                }
                // A form opened on a preset still switches the combos to Custom, because the text
                // now differs from the preset.
                if (!programmaticChange)
                {
                    using (new SetFlag(ignoreUpdates, true))
                    {
                        PresetInput.SelectedIndex = AllExpressionBundles.Count() - 1;
                        if (PrimaryPresetInput != null)
                        {
                            PrimaryPresetInput.SelectedIndex = PresetInput.SelectedIndex;
                        }
                    }
                }
                UpdateEquationFromUI();
                UpdateParametersUI();
                handler.UpdatePreview();
            }
            #endregion
            public ITextInputOption EquationXInput
            {
                get => equationXInput;
            }
            public ITextInputOption EquationYInput
            {
                get => equationYInput;
            }
            public ITextInputOption EquationZInput
            {
                get => equationZInput;
            }
            public InputWithSlider IntervalStartInput
            {
                get => intervalStartInput;
            }
            public InputWithSlider IntervalEndInput
            {
                get => intervalEndInput;
            }
            public InputWithSlider UStartInput
            {
                get => uStartInput;
            }
            public InputWithSlider UEndInput
            {
                get => uEndInput;
            }
            public InputWithSlider VStartInput
            {
                get => vStartInput;
            }
            public InputWithSlider VEndInput
            {
                get => vEndInput;
            }
            public InputWithSlider ScaleInput
            {
                get => scaleInput;
            }
            public IDictionary<string, InputWithSlider> ParamInputs
            {
                get => paramInputs;

            }

        }
        
        /// <summary>
        /// Shared base of the parametric and implicit panels: the preset combo, the handler and
        /// panel references, and two flags. programmaticChange marks writes made by code rather
        /// than by typing, and ignoreUpdates makes the value handlers return at once.
        /// </summary>
        public abstract class EquationToolOptionsGroupBase : DynamicToolOptionsPanelGroupBuilder
        {
            protected readonly IDynamicToolOptionsPanel panel;
            protected IComboOption<string> presetInput;
            protected IButtonOption saveEquationButton;
            protected readonly EquationToolHandler handler;

            protected readonly Flag programmaticChange = false;
            protected readonly Flag ignoreUpdates = false;

            public abstract bool IsEnabled { get; set; }
            public abstract void SetDefaults();
            public abstract void SetValueChangedHandler();
            public abstract void SetCommandHandlers(bool add);
            public abstract void UndoCallbacks();
            public abstract void UpdateEquationEditorWindows();
            public abstract void ShowEditorWindows(bool show);
            public abstract void UpdateAlignment();
            public abstract void UpdateEquationUI();
            public abstract void UpdateIntervalUI();
            public abstract void UpdateScaleUI();
            public abstract void UpdateParametersUI();
            public abstract void UpdateVisibility();
            public abstract void OrderExpressionBundles();
            public abstract void UpdatePresetComboBox(string name = null);
            protected EquationToolOptionsGroupBase(IDynamicToolOptionsPanel panel, EquationToolHandler handler)
                : base(panel)
            {
                this.panel = panel;
                this.handler = handler;
            }
            protected override string HeaderText
            {
                get { return Properties.Resources.EquationToolOptionsHeader; }
            }

            protected override Image HeaderImage
            {
                get { return ImageResources.Equation16; }
            }
            public IComboOption<string> PresetInput { get => presetInput; }
            /// <summary>
            /// The HUD primary panel's type combo, or null when no such panel exists, so callers
            /// test it for null before use.
            /// </summary>
            public IComboOption<string> PrimaryPresetInput
            {
                get
                {
                    if (handler.primaryEquationOptionsPanel == null)
                    {
                        return null;
                    }
                    return handler.primaryEquationOptionsPanel.typeOptionsButton;
                }
            }

        }


        #endregion

        #region ToolGroup
        /// <summary>
        /// The buttons are bound by command name; SetToolOptionCommandHandlers connects them to the
        /// handler's type-switch methods.
        /// </summary>
        private sealed class EquationToolOptionsGroup : DynamicToolOptionsPanelGroupBuilder
        {
            /// <summary>The buttons that switch the tool between surface and solid equations.</summary>
            public EquationToolOptionsGroup(IDynamicToolOptionsPanel panel, EquationToolHandler handler)
                : base(panel)
            {
                var container = CreateItemContainer(OptionGroupOrientation.Horizontal);
                container.SubItems.Add(CreateButton("EquationToolTypeSurface"));
                container.SubItems.Add(CreateButton("EquationToolTypeSolid"));
                SubItems.Add(container);
            }

            protected override string HeaderText
            {
                get { return Properties.Resources.EquationToolOptionsTypeGroupHeader; }
            }

            protected override Image HeaderImage
            {
                get { return ImageResources.ToolOptionsHeader16; }
            }
        }
        /// <summary>
        /// The slider scales UVScale relative to its value when the drag began.
        /// </summary>
        private sealed class EquationToolDisplayOptionsGroup : DynamicToolOptionsPanelGroupBuilder
        {
            private EquationToolHandler handler;
            private double uvScale;
            internal readonly ICheckBoxOption showUVCheckBoxItem;
            internal readonly ISliderOption<int> uvSliderDropDown;

            /// <summary>
            /// The UV grid check box and the slider of the grid's line scale (from -200 to 200, zero
            /// at rest).
            /// </summary>
            public EquationToolDisplayOptionsGroup(IDynamicToolOptionsPanel panel, EquationToolHandler handler)
                : base(panel)
            {
                this.handler = handler;
                var container = CreateItemContainer(OptionGroupOrientation.Horizontal);
                showUVCheckBoxItem = CreateCheckBox("EquationShowUVgrid");
                uvSliderDropDown = CreateSliderDropdownButton(handler, 0);
                uvSliderDropDown.Minimum = -200;
                uvSliderDropDown.Maximum = 200;
                uvSliderDropDown.ValueBeforeChange += UvSliderDropDown_ValueBeforeChange;
                uvSliderDropDown.ValueChanging += UvSliderDropDown_ValueChanging;
                uvSliderDropDown.ValueChanged += UvSliderDropDown_ValueChanged;
                container.SubItems.Add(showUVCheckBoxItem);
                container.SubItems.Add(uvSliderDropDown);
                SubItems.Add(container);
            }

            /// <summary>
            /// Captures UVScale when a drag starts, so each move scales from that value instead of
            /// compounding.
            /// </summary>
            private void UvSliderDropDown_ValueBeforeChange(object sender, EventArgs e)
            {
                this.uvScale = this.handler.UVScale;
            }
            private void UvSliderDropDown_ValueChanging(object sender, EventArgs e)
            {
                // At position 0 the factor would be 1, so nothing is recomputed.
                if (uvSliderDropDown.Value != 0)
                {
                    this.UpdateUVScale();
                }
            }
            private void UvSliderDropDown_ValueChanged(object sender, EventArgs e)
            {
                if (uvSliderDropDown.Value != 0)
                {
                    this.UpdateUVScale();
                }
            }
            /// <summary>
            /// Positive positions shrink the scale and negative ones enlarge it, by at most half or
            /// double: +100 gives 1 / 1.5 ≈ 0.667, +200 gives 0.5, −100 gives 1.5 and −200 gives 2.
            /// The factor multiplies the captured scale, and the view is redrawn.
            /// </summary>
            private void UpdateUVScale()
            {
                double scale = 0.0;
                if (uvSliderDropDown.Value > 0)
                {
                    scale = 1.0 / (1.0 + uvSliderDropDown.Value / 200.0);
                }
                else
                {
                    scale = 1.0 - uvSliderDropDown.Value / 200.0;
                }
                this.handler.UVScale = (float)(this.uvScale * scale);
                this.handler.Window.UpdateScenes(UpdateSceneType.DirtyCachedView, false, false);
            }

            protected override string HeaderText
            {
                get { return Properties.Resources.EquationToolDisplayOptionsGroupHeader; }
            }

            protected override Image HeaderImage
            {
                get { return ImageResources.ToolOptionsHeader16; }
            }
        }
        #endregion




        #region EquationOptionsPanel
        /// <summary>
        /// Options for solid mode: the preset combo, one F text with an editor form, and parameter
        /// inputs. Typed text does not change the cache, because SetUpAndRunSolidCommand reads the
        /// text itself.
        /// </summary>
        private sealed class EquationToolOptionsImplicit : EquationToolOptionsGroupBase
        {
            private readonly ITextInputOption equationImplictInput;
            private EditEquationForm editEquationFormImplicit;
            private readonly IDictionary<string, InputWithSlider> paramInputs;
            private bool isEnabled;

            private readonly PersistentToolOption<string> equationImplict;
            private int index;
            private bool wasEditorWindowOpen;

            /// <summary>The preset combo box, the row of the implicit equation with its edit button.</summary>
            public EquationToolOptionsImplicit(IDynamicToolOptionsPanel panel, EquationToolHandler handler)
                : base(panel, handler)
            {
                equationImplict = new PersistentToolOption<string>("EquationToolEquationImplicit", string.Empty);
                paramInputs = new Dictionary<string, InputWithSlider>();
                presetInput = CreateComboInput(SubItems, () => Properties.Resources.EquationToolOptionsSurfaceTypeLabel,
                    AllExpressionBundles.Select(b => b.Name).ToList(), handler, index++);
                var container = CreateItemContainer(OptionGroupOrientation.Horizontal);
                equationImplictInput = CreateStringTextInput(container.SubItems, () => "F =", handler, index++);
                container.SubItems.Add(CreateButton("EditEquationImplict"));
                SubItems.Add(container);
            }

            private string EquationImplicit
            {
                get => equationImplict.CurrentValue;
                set => equationImplict.CurrentValue = value;
            }
            public override bool IsEnabled
            {
                get
                {
                    return isEnabled;
                }
                set
                {
                    isEnabled = value;
                    equationImplict.TransferValue(this, value);
                }
            }
            /// <summary>
            /// Always starts from the Test preset, fills the cache with its defaults and creates
            /// its parameter inputs.
            /// </summary>
            public override void SetDefaults()
            {
                var bundle = Presets.FirstOrDefault(b => b.Name == "Test");
                handler.SetMainCache(bundle, bundle.GetParameterDefaultsAsList());
                UpdateEquationUI();
                CreateParamInput(bundle);
                UpdateVisibility();
                UpdatePresetComboBox(bundle.Name);
                SetValueChangedHandler();
            }
            public override void SetValueChangedHandler()
            {
                ValueChanged += OptionsImplictValueChanged;
            }

            /// <summary>
            /// A preset choice loads that bundle and its defaults into the cache. A typed F moves
            /// the combo to a fixed last position, persists the text when the last item of
            /// AllExpressionBundles is selected, and rebuilds the parameter inputs. The preview
            /// rebuild runs for every change.
            /// </summary>
            private void OptionsImplictValueChanged(object sender, InputValueChangedEventArgs e)
            {
                if (ignoreUpdates) { return; }
                if (e.Source.Equals(PresetInput))
                {
                    CurrentExpressionBundleIndex = PresetInput.SelectedIndex;
                    var orderList = AllExpressionBundles.ToList();
                    handler.SetMainCache(orderList[CurrentExpressionBundleIndex],
                                         orderList[CurrentExpressionBundleIndex].GetParameterDefaultsAsList());
                    UpdateEquationUI();
                    UpdateEquationEditorWindows();
                }
                else if (e.Source.Equals(EquationImplicitInput))
                {
                    if (!programmaticChange)
                    {
                        using (new SetFlag(ignoreUpdates, true))
                        {
                            PresetInput.SelectedIndex = Presets.Count() - 1;
                        }
                        handler.UpdateEditorWindows();
                    }
                    if (PresetInput.SelectedIndex == AllExpressionBundles.Count() - 1)
                    {
                        EquationImplicit = EquationImplicitInput.Value;
                    }
                    UpdateParametersUI();
                }
                handler.UpdatePreview();
            }
            public override void SetCommandHandlers(bool add)
            {
                // No update handler is bound for this command.
                UICommandHelper.SetCommandHandlers("EditEquationImplict", EditEquationImplicit_Execute, null, add);
            }
            /// <summary>
            /// Always shows the form; unlike the parametric editor buttons, it does not toggle.
            /// </summary>
            private void EditEquationImplicit_Execute(object sender, UICommandEventArgs e)
            {
                if (editEquationFormImplicit == null || editEquationFormImplicit.IsDisposed)
                {
                    editEquationFormImplicit = EditEquationForm.Create(0, EquationImplicitInput.Value, EditWindowUpdateAction);
                }
                editEquationFormImplicit.Show(ApplicationHelper.Instance.GetSafeTopLevelWindow);
                handler.UpdateEditorWindows();
            }
            /// <summary>
            /// The single F form reports with index 0; other indexes are ignored.
            /// </summary>
            private void EditWindowUpdateAction(int index, string val)
            {
                using (new SetFlag(ignoreUpdates, true))
                {
                    switch (index)
                    {
                        case 0:
                            EquationImplicitInput.Value = val;
                            break;
                        default:
                            break;
                    }
                }
                UpdateEquationUI();
                handler.UpdatePreview();
            }
            /// <summary>
            /// The same rebuild as in the parametric panel, without a reserved-name filter or a
            /// label, so every listed name gets an input in this group.
            /// </summary>
            public override void UpdateParametersUI()
            {
                using (new SetFlag(programmaticChange, true))
                {
                    var removableInputs = paramInputs.Keys.ToList();
                    if (removableInputs.Any())
                    {
                        foreach (var paramName in removableInputs)
                        {
                            InputWithSlider option;
                            if (paramInputs.TryGetValue(paramName, out option))
                            {
                                paramInputs.Remove(paramName);
                                option.Delete();
                                index--;
                            }
                        }
                    }
                    var usedparams = handler.GetMainCache().eqCache.Parameters.Where((p) => !Constants.Keys.Contains(p)).OrderBy((n) => n).ToList();
                    var constantParams = handler.GetMainCache().eqCache.Parameters.Where((p) => Constants.Keys.Contains(p)).OrderBy((n) => n);
                    usedparams.AddRange(constantParams);
                    foreach (var parameterName in usedparams)
                    {
                        InputWithSlider input;
                        if (!paramInputs.TryGetValue(parameterName, out input))
                        {
                            var isAnInt = IntegerParameters.Contains(parameterName);
                            var constant = Constants.Keys.Contains(parameterName);
                            var inputWithSlider = InputWithSlider.Create(() => parameterName + " =", null, this, handler, index++,
                                                                            0, constant, sliderScale: 0.01,
                                                                            valueType: OptionValueType.Real, snapToInteger: isAnInt);
                            double defaultValue = 1.0;
                            foreach (var defPair in handler.GetMainCache().parameters)
                            {
                                if (defPair.Item1 == parameterName)
                                {
                                    defaultValue = defPair.Item2;
                                }
                            }
                            inputWithSlider.Value = defaultValue;
                            paramInputs.Add(parameterName, inputWithSlider);
                        }
                    }
                    UpdateAlignment();
                }
            }
            public override void UpdateEquationUI()
            {
                using (new SetFlag(programmaticChange, true))
                {
                    EquationImplicitInput.Value = handler.GetMainCache().eqCache.Equations[0];
                }
            }
            public override void UpdateIntervalUI() { }
            public override void UpdateVisibility()
            {
                panel.Visible = true;
                panel.Refresh();
            }
            public override void UpdateScaleUI() { }
            /// <summary>
            /// Customs by name, then all presets by name; no preset is given a fixed place.
            /// </summary>
            public override void OrderExpressionBundles()
            {
                var customBundles = EquationToolHandler.Customs.OrderBy(b => b.Name);
                var secondaryOrdered = new List<ExpressionBundle>();
                var primaryOrdered = new List<ExpressionBundle>();
                foreach (var item in Presets.OrderBy(b => b.Name))
                {
                    primaryOrdered.Add(item);
                }
                secondaryOrdered.AddRange(customBundles);
                secondaryOrdered.AddRange(primaryOrdered);
                AllExpressionBundles.Clear();
                var nonNullOrdered = secondaryOrdered.Where(b => b != null);
                AllExpressionBundles.AddUnique(nonNullOrdered);
            }
            public override void UpdatePresetComboBox(string name = null)
            {

                using (new SetFlag(ignoreUpdates, true))
                {
                    PresetInput.SetItems(AllExpressionBundles.Select(a => a.Name).ToList(), name);

                }

            }
            /// <summary>
            /// Adds an input for each bundle parameter that has none yet, starting at the bundle's
            /// default value. These inputs have a slider and do not snap to integers.
            /// </summary>
            private void CreateParamInput(ExpressionBundle bundle)
            {
                foreach (var parameterName in bundle.Parameters)
                {
                    InputWithSlider input;
                    if (!paramInputs.TryGetValue(parameterName, out input))
                    {
                        var inputWithSlider = InputWithSlider.Create(() => parameterName + " =", null, this, handler, index++);
                        inputWithSlider.Value = bundle.GetDefaultParamValue(parameterName);
                        paramInputs.Add(parameterName, inputWithSlider);
                    }
                }
                UpdateAlignment();
            }
            public override void UndoCallbacks()
            {
                ValueChanged -= OptionsImplictValueChanged;
                if (editEquationFormImplicit != null) editEquationFormImplicit.Dispose();
            }
            public override void UpdateEquationEditorWindows()
            {
                if (editEquationFormImplicit != null)
                {
                    if (editEquationFormImplicit.Visible)
                    {
                        editEquationFormImplicit.SetValue(EquationImplicitInput.Value);
                    }
                }
            }
            public override void UpdateAlignment()
            {
                panel.UpdateAlignment();
            }
            /// <summary>
            /// Hiding records whether the form was open; showing reopens it only in that case and
            /// then resets the record.
            /// </summary>
            public override void ShowEditorWindows(bool show)
            {
                if (editEquationFormImplicit == null) { return; }
                if (!show)
                {
                    wasEditorWindowOpen = editEquationFormImplicit.Visible;
                    editEquationFormImplicit.Visible = false;
                }
                else
                {
                    if (wasEditorWindowOpen)
                    {
                        editEquationFormImplicit.Visible = true;
                        wasEditorWindowOpen = false;
                    }
                }
            }

            public ITextInputOption EquationImplicitInput
            {
                get => equationImplictInput;
            }
        }
        #endregion

        #region HelperClasses
        /// <summary>
        /// One numeric input with an optional drop-down slider. A slider drag adds offsets to the
        /// value the input had when the drag began, then makes the owning panel read its inputs
        /// back and rebuilds the preview.
        /// </summary>
        public class InputWithSlider
        {
            private OptionValueType valueType;
            private readonly double sliderScale;
            private readonly bool snapToInteger;
            private readonly EquationToolHandler handler;
            private readonly INumericInputOption input;
            private readonly ISliderOption<int> sliderDropDown;
            private IOptionGroup container;
            private readonly IOptionGroup parentContainer;
            private readonly EquationToolOptionsGroupBase group;
            private double? initialValue;
            public static InputWithSlider Create(OptionTextDelegate labelTextDelegate, IOptionGroup targetContainer,
                                                    EquationToolOptionsGroupBase group, EquationToolHandler handler,
                                                    int index, int indent = 0, bool isConstant = false, double sliderScale = 1.0,
                                                    OptionValueType valueType = OptionValueType.Real, bool snapToInteger = false)
            {
                return new InputWithSlider(labelTextDelegate, targetContainer, group, handler, index, indent, isConstant, sliderScale,
                                            valueType, snapToInteger);
            }
            /// <summary>
            /// A row (in targetContainer, else in the group) of the numeric input and, unless the
            /// value is a constant, the drop-down slider that moves it: sliderScale a slider step,
            /// or with snapToInteger one unit every ten steps.
            /// </summary>
            private InputWithSlider(OptionTextDelegate labelTextDelegate, IOptionGroup targetContainer, EquationToolOptionsGroupBase group,
                                    EquationToolHandler handler, int index, int indent, bool isConstant, double sliderScale,
                                    OptionValueType valueType, bool snapToInteger)
            {
                this.valueType = valueType;
                this.sliderScale = sliderScale;
                this.snapToInteger = snapToInteger;
                this.handler = handler;
                this.group = group;
                this.parentContainer = targetContainer;
                container = group.CreateItemContainer(OptionGroupOrientation.Horizontal);
                // The value type is OblaLio's copy of the option value types; the input takes the
                // UserInterface one, whose members have the same names but other numbers.
                var inputValueType = (global::OblaLio.UserInterface.OptionValueType)Enum.Parse(typeof(global::OblaLio.UserInterface.OptionValueType), valueType.ToString());
                input = group.CreateTextInput(container.SubItems, inputValueType, labelTextDelegate, handler, index, indent);
                if (!isConstant)
                {
                    sliderDropDown = group.CreateSliderDropdownButton(handler, index);
                    sliderDropDown.ValueBeforeChange += SliderDropDown_MouseDown;
                    sliderDropDown.ValueChanging += SliderDropDown_OnValueChanging;
                    sliderDropDown.ValueChanged += SliderDropDown_OnValueChanged;
                    container.SubItems.Add(sliderDropDown);
                }
                if (parentContainer != null)
                {
                    parentContainer.SubItems.Add(container);
                }
                else
                {
                    group.SubItems.Add(container);
                }
            }
            public double Value
            {
                get { return input.Value; }
                set { input.SetValue(value); }
            }
            public INumericInputOption Input
            {
                get => input;
            }
            /// <summary>
            /// Unhooks the slider events, disposes the row's items and the input, and removes the
            /// row from whichever container it was added to.
            /// </summary>
            public void Delete()
            {
                if (sliderDropDown != null)
                {
                    sliderDropDown.ValueBeforeChange -= SliderDropDown_MouseDown;
                    sliderDropDown.ValueChanging -= SliderDropDown_OnValueChanging;
                    sliderDropDown.ValueChanged -= SliderDropDown_OnValueChanged;
                }
                foreach (var item in container.SubItems)
                {
                    if (item != null) item.Dispose();
                }
                input.Dispose();
                container.SubItems.Clear();
                if (parentContainer != null)
                {
                    parentContainer.SubItems.Remove(container);
                }
                else
                {
                    group.SubItems.Remove(container);
                }
                container?.Dispose();
            }
            /// <summary>
            /// The value is the start value plus an offset. Plain inputs move sliderScale per step:
            /// a scale of 0.01, a start of 2 and position 150 give 3.5. Snapping inputs move one
            /// unit every ten steps from the rounded start: a start of 5 and position 27 give
            /// Round(2.7) + 5 = 8, and since Math.Round rounds halves to even, position 25 adds 2.
            /// Positive inputs are floored at 0.01. initialValue must have been set when the drag
            /// started.
            /// </summary>
            private void UpdateValue(int sliderValue, bool journal)
            {
                double actualVal;
                if (snapToInteger)
                {
                    actualVal = Math.Round(0.1 * sliderValue) + Math.Round(initialValue.Value);
                }
                else
                {
                    actualVal = sliderScale * sliderValue + initialValue.Value;
                }
                if (valueType == OptionValueType.Positive && actualVal <= 0.0)
                {
                    actualVal = 0.01;
                }
                // The HUD flag is set from this input's panel before that panel is asked to read
                // its inputs back.
                handler.isFromHud = group is HudEquationCommonOptionsPanel;
                input.SetValue(actualVal);
                handler.UpdateSliderInput(handler.isFromHud);
                handler.UpdatePreview();
            }
            private void SliderDropDown_OnValueChanged(object sender, EventArgs e)
            {
                var intInput = (ISliderOption<int>)sender;
                UpdateValue(intInput.Value, true);
                // The drag is over, so the next drag captures a new start value.
                initialValue = null;
            }
            private void SliderDropDown_OnValueChanging(object sender, EventArgs e)
            {
                var intInput = (ISliderOption<int>)sender;
                UpdateValue(intInput.Value, false);
            }
            private void SliderDropDown_MouseDown(object sender, EventArgs e)
            {
                input.Focus();
                // Only the first event of a drag captures the start value.
                if (initialValue == null)
                {
                    initialValue = input.Value;
                }
            }

        }
        #endregion
        #endregion
    }
}
