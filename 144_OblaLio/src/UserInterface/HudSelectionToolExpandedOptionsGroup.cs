/*
 * Builds the Select tool's expanded options panel from the properties of the current selection.
 * BuildProperties clears the panel and asks PropertiesHelper for the selection's property lists.
 * It sorts each property by category into one of twelve lists of name/value pairs, then adds one
 * expander option per list to a single group in a fixed order. Properties whose category matches
 * none of the twelve names are dropped. The chamfer and round face-type properties are shown as
 * boolean strings, and appearance color and tessellation are left out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Properties;
using OblaLio.ViewModels.Properties;
using Resources = OblaLio.Properties.Resources;
using BooleanConverter = System.ComponentModel.BooleanConverter;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Handles the expanded options for the Select Tool.
    /// </summary>
    internal sealed class HudSelectionToolExpandedOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
        /// <summary>
        /// Adds the debug expander on every build and, together with IsDisco, turns on debug
        /// properties in the property grid.
        /// </summary>
        private readonly bool _isDeveloperMode;
        private readonly SelectionTool _selectTool;

        public HudSelectionToolExpandedOptionsGroup(IDynamicToolOptionsPanel expandedOptionsPanel,
            bool isDeveloperMode, SelectionTool selectTool)
            : base(expandedOptionsPanel)
        {
            _isDeveloperMode = isDeveloperMode;
            _selectTool = selectTool;
        }

        protected override string HeaderText
        {
            // Empty, so the panel group shows no header text.
            get { return string.Empty; }
        }

        public void ClearPanel()
        {
            Panel.Clear();
        }

        public void BuildProperties(IInteractionWindow window)
        {
            // A null window, context or selection, or an empty selection, leaves the panel cleared
            // and adds nothing.
            if (window?.RootContext?.Selection == null || !window.RootContext.Selection.Any())
            {
                Panel.Clear();
                return;
            }

            Panel.Clear();

            // All expanders built below go into this one group.
            IDynamicToolOptionsPanelGroup group = Panel.CreateGroup(true);

            // ShowDebugProperties is only ever set true here and never reset, so it stays on for
            // later builds.
            if (ApplicationHelper.Instance.IsDisco && _isDeveloperMode)
            {
                PropertyGridPanel.ShowDebugProperties = true;
            }

            ICollection<ICommonProperties> properties;
            // Values are read through GetterDelegate while the lists are filled, so each expander
            // shows the value at build time.
            DynamicPropertyList[] propertyLists =
                PropertiesHelper.GetPropertiesForSelection(window, window.RootContext.Selection, out properties);

            List<Tuple<string, object>> debugProps = new List<Tuple<string, object>>();
            List<Tuple<string, object>> faceTypeGroup = new List<Tuple<string, object>>();
            List<Tuple<string, object>> appearanceGroup = new List<Tuple<string, object>>();
            List<Tuple<string, object>> analysisGroup = new List<Tuple<string, object>>();
            List<Tuple<string, object>> midSurfaceGroup = new List<Tuple<string, object>>();
            List<Tuple<string, object>> thinGroup = new List<Tuple<string, object>>();
            List<Tuple<string, object>> faceCurvation = new List<Tuple<string, object>>();
            List<Tuple<string, object>> edgeDihedral = new List<Tuple<string, object>>();
            List<Tuple<string, object>> icePakProps = new List<Tuple<string, object>>();
            List<Tuple<string, object>> crossHatchProps = new List<Tuple<string, object>>();
            List<Tuple<string, object>> propertiesGroup = new List<Tuple<string, object>>();
            List<Tuple<string, object>> miscGroup = new List<Tuple<string, object>>();

            // Each property lands in at most one list, chosen by the first matching category in
            // this chain; properties from several lists keep their order of arrival.
            foreach (DynamicPropertyList propertyList in propertyLists)
            {
                foreach (PropertyData property in propertyList.Properties)
                {
                    string category = property.CategoryAttribute;
                    // Categories are compared with ordinal, case-sensitive equality.
                    if (string.Equals(category, Resources.DebugGroup))
                    {
                        debugProps.Add(Tuple.Create(property.Name, property.GetterDelegate()));
                    }
                    else if (string.Equals(category, Resources.PropertiesGroup))
                    {
                        propertiesGroup.Add(Tuple.Create(property.Name, property.GetterDelegate()));
                    }
                    else if (string.Equals(category, NominalFacePropertiesProxy.FaceTypeGroup))
                    {
                        object faceTypeRawValue = property.GetterDelegate();
                        // The chamfer property becomes a boolean string true only for
                        // SurfacedChamfer; for example, a raw SurfacedRound value shown under the
                        // chamfer name gives "False".
                        if (string.Equals(property.JournalName, NominalFacePropertiesProxy.ChamferJournalName) &&
                            faceTypeRawValue != null && faceTypeRawValue is FaceType)
                        {
                            FaceType faceType = (FaceType) faceTypeRawValue;
                            BooleanConverter convertor = new BooleanConverter();
                            bool chamferValue = faceType == FaceType.SurfacedChamfer;
                            object valueToReturn = convertor.ConvertToString(chamferValue);
                            faceTypeGroup.Add(Tuple.Create(property.Name, valueToReturn));
                        }
                        else if (string.Equals(property.JournalName, NominalFacePropertiesProxy.RoundJournalName) &&
                                 faceTypeRawValue != null && faceTypeRawValue is FaceType)
                        {
                            FaceType faceType = (FaceType) faceTypeRawValue;
                            BooleanConverter convertor = new BooleanConverter();
                            bool surfacedRoundValue = faceType == FaceType.SurfacedRound;
                            object valueToReturn = convertor.ConvertToString(surfacedRoundValue);
                            faceTypeGroup.Add(Tuple.Create(property.Name, valueToReturn));
                        }
                        else
                        {
                            // Other face-type properties, and chamfer or round values that are not
                            // FaceType, pass through raw, null included.
                            faceTypeGroup.Add(Tuple.Create(property.Name, faceTypeRawValue));
                        }
                    }
                    else if (string.Equals(category, NominalFacePropertiesProxy.AppearanceGroup))
                    {
                        // Color and tessellation are matched against the body proxy's journal
                        // names and dropped; every other appearance property is kept.
                        if (!(string.Equals(property.JournalName, NominalBodyPropertiesProxy.ColorJournalName) ||
                              string.Equals(property.JournalName, NominalBodyPropertiesProxy.TessellationJournalName)))
                        {
                            appearanceGroup.Add(Tuple.Create(property.Name, property.GetterDelegate()));
                        }
                    }
                    else if (string.Equals(category, NominalFacePropertiesProxy.AnalysisGroup))
                    {
                        analysisGroup.Add(Tuple.Create(property.Name, property.GetterDelegate()));
                    }
                    else if (string.Equals(category, NominalFacePropertiesProxy.MidSurfaceGroup))
                    {
                        midSurfaceGroup.Add(Tuple.Create(property.Name, property.GetterDelegate()));
                    }
                    else if (string.Equals(category, NominalFacePropertiesProxy.ThinGroup))
                    {
                        thinGroup.Add(Tuple.Create(property.Name, property.GetterDelegate()));
                    }
                    else if (string.Equals(category, NominalFacePropertiesProxy.FaceCurvatureMaxGroup))
                    {
                        faceCurvation.Add(Tuple.Create(property.Name, property.GetterDelegate()));
                    }
                    else if (string.Equals(category, NominalFacePropertiesProxy.EdgeDihedralMinGroup))
                    {
                        edgeDihedral.Add(Tuple.Create(property.Name, property.GetterDelegate()));
                    }
                    else if (string.Equals(category, NominalFacePropertiesProxy.IcePakGroup))
                    {
                        icePakProps.Add(Tuple.Create(property.Name, property.GetterDelegate()));
                    }
                    else if (string.Equals(category, NominalFacePropertiesProxy.CrossHatchGroup))
                    {
                        crossHatchProps.Add(Tuple.Create(property.Name, property.GetterDelegate()));
                    }
                    else if (string.Equals(category, NominalFacePropertiesProxy.MiscGroup))
                    {
                        miscGroup.Add(Tuple.Create(property.Name, property.GetterDelegate()));
                    }
                }
            }

            // Add additional properties to group based on selection contents/context.
            if (_isDeveloperMode)
            {
                IExpanderOption prop = group.CreateExpanderOption(Resources.DebugGroup);
                prop.Values = debugProps;
                group.SubItems.Add(prop);
            }

            // Expanders appear in the order of these blocks, which places the general Properties
            // group after cross-hatch and just before misc, unlike the sorting chain above.
            if (faceTypeGroup.Any())
            {
                IExpanderOption prop = group.CreateExpanderOption(NominalFacePropertiesProxy.FaceTypeGroup);
                prop.Values = faceTypeGroup;
                group.SubItems.Add(prop);
            }

            if (appearanceGroup.Any())
            {
                IExpanderOption prop = group.CreateExpanderOption(NominalFacePropertiesProxy.AppearanceGroup);
                prop.Values = appearanceGroup;
                group.SubItems.Add(prop);
            }

            if (analysisGroup.Any())
            {
                IExpanderOption prop = group.CreateExpanderOption(NominalFacePropertiesProxy.AnalysisGroup);
                prop.Values = analysisGroup;
                group.SubItems.Add(prop);
            }

            if (midSurfaceGroup.Any())
            {
                IExpanderOption prop = group.CreateExpanderOption(NominalFacePropertiesProxy.MidSurfaceGroup);
                prop.Values = midSurfaceGroup;
                group.SubItems.Add(prop);
            }

            if (thinGroup.Any())
            {
                IExpanderOption prop = group.CreateExpanderOption(NominalFacePropertiesProxy.ThinGroup);
                prop.Values = thinGroup;
                group.SubItems.Add(prop);
            }

            if (faceCurvation.Any())
            {
                IExpanderOption prop = group.CreateExpanderOption(NominalFacePropertiesProxy.FaceCurvatureMaxGroup);
                prop.Values = faceCurvation;
                group.SubItems.Add(prop);
            }

            if (edgeDihedral.Any())
            {
                IExpanderOption prop = group.CreateExpanderOption(NominalFacePropertiesProxy.EdgeDihedralMinGroup);
                prop.Values = edgeDihedral;
                group.SubItems.Add(prop);
            }

            if (icePakProps.Any())
            {
                IExpanderOption prop = group.CreateExpanderOption(NominalFacePropertiesProxy.IcePakGroup);
                prop.Values = icePakProps;
                group.SubItems.Add(prop);
            }

            if (crossHatchProps.Any())
            {
                IExpanderOption prop = group.CreateExpanderOption(NominalFacePropertiesProxy.CrossHatchGroup);
                prop.Values = crossHatchProps;
                group.SubItems.Add(prop);
            }

            // Uses the Resources group name, the same string the sorting chain matched.
            if (propertiesGroup.Any())
            {
                IExpanderOption prop = group.CreateExpanderOption(Resources.PropertiesGroup);
                prop.Values = propertiesGroup;
                group.SubItems.Add(prop);
            }

            if (miscGroup.Any())
            {
                IExpanderOption prop = group.CreateExpanderOption(NominalFacePropertiesProxy.MiscGroup);
                prop.Values = miscGroup;
                group.SubItems.Add(prop);
            }
        }
    }
}
