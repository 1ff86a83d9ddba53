/*
 * Supplies the structure tree's text and icon for each part. GetName builds the plain name, adds
 * the immediate component's name in parentheses for occurrences, and wraps the text in an
 * exploded-view format for the master part of an active explodable configuration. GetImage sorts
 * parts into top level (root parts, or occurrences whose component master lives in another
 * context) and the rest. Each group then runs ordered checks that return on the first match:
 * licensed DSM icons, then part-type cases such as sheet metal and section, then leaf versus
 * assembly split by share topology, mirroring and check state. The DSM path reads
 * bill-of-materials properties and custom attributes through IsBoolPropertySet,
 * IsStringPropertySet and IdfIsInBom. Every PartPresenter equals every other one and hashes to 0.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.UserInterface;
using OblaLio.Structure;
using OblaLio.Geometry;
using Version = System.Version;
using OblaLio.Commands;

namespace OblaLio
{
    /// <summary>
	/// This class customize the presentation of the parts content and the filtering we apply on the parts.
    /// </summary>
    public class PartPresenter : ObjectPresenter<IPart>
    {
		#region "This section override the existing part functionnality to customize the default presentation"

		/// <summary>
		/// Customize the part presentation by adding the name of the component as a suffix in parentheses
		/// when the part is an occurrence
		/// </summary>
		/// <param name="part"></param>
		/// <param name="text"></param>
		/// <param name="displayText"></param>
		/// <param name="description"></param>
		public override void GetName(IPart part, out string text, out string displayText, out string description)
        {
            // When the name lookup fails, both text and description fall back to empty strings.
            if (!Part.TryGetPartName(part, out text, out description))
                text = description = string.Empty;

            // Guarantees callers a non-null description even when the lookup succeeded.
            if (description == null)
                description = string.Empty;

            string suffix = string.Empty;
            // Only occurrences get a suffix; e.g. text "Bolt" with component name "M8" gives
            // displayText "Bolt (M8)".
            var partOcc = part as IPartOcc;
            if (partOcc != null)
            {
                // Occurrences whose immediate instance is not an IPartComponent, or whose
                // component name is empty, keep an empty suffix.
                var partComp = partOcc.ImmediateInstance as IPartComponent;
                if (partComp != null)
                {
                    suffix = partComp.Name;
                    if (!string.IsNullOrEmpty(suffix))
                        suffix = "(" + suffix + ")";
                }
            }
            // A null displayText, not a copy of text, signals that there is no suffix; the
            // exploded branch below relies on that to fall back to text.
            displayText = !string.IsNullOrEmpty(suffix) ? text + " " + suffix : null;

            IPart masterPart;
            // Applies only when the configurable root has an active explodable configuration and
            // this part's master is the root's own part. The display text, or the plain text when
            // there was no suffix, is then the single argument of ExplodedPartDisplayText.
            if (part.ConfigurableRoot.HasActiveExplodableConfiguration && part.ConfigurableRoot.TryGetPart(out masterPart) &&
                part.Master() == masterPart)
            {
                displayText = String.Format(Resources.ExplodedPartDisplayText, String.IsNullOrEmpty(displayText) ? text : displayText);
            }   
        }
        #endregion
        #region "This section override the existing part functionnality for the part filtering"
       
        /// <summary>
        /// The icon and overlay indices returned by GetImage and its helpers point into this list.
        /// </summary>
        public override IList<Image> ImageList
        {
            get { return StructureViewImages.Images; }
        }

        /// <summary>
        /// Returns the image of the part and sets the lock overlay for locked external parts
        /// </summary>
        public override int GetImage(IPart part, CustomTreeNode.CheckState checkState, out int overlayIndex)
        {
            // -1 for both results means no image and no overlay, which is what null or deleted
            // parts get.
            int result = -1;
            overlayIndex = -1;
            if (part != null && !part.IsDeleted)
            {
                bool topLevel = false;
                // A part counts as top level when it is a root part, or an occurrence whose
                // component master has a different Context than the part's own master.
                if (Part.IsRootPart(part))
                    topLevel = true;
                else
                {
                    var occurrence = part as IPartOcc;
                    if (occurrence != null && occurrence.ImmediateInstance.Master().Context != part.Master().Context)
                        topLevel = true;
                }
                // Redline parts always use the internal icon set, even at top level.
                result = topLevel && !(part is IRedlinePart)  ? GetExternalComponentIconIndex(part, checkState) : GetComponentIconIndex(part, checkState);
                // The lock overlay depends only on the top-level test and the master document's
                // lock, so top-level redline parts get it too.
                if (topLevel && part.Master().Context.Document.IsLocked)
                    overlayIndex = StructureViewImages.LockOverlay;
            }
            return result;  
        }

        /// <summary>
        /// Picks the icon for a top-level part; checks run in order and the first match wins, so a
        /// DSM icon overrides sheet-metal and topology icons, and this path has no beam case.
        /// </summary>
        private static int GetExternalComponentIconIndex(IPart part, CustomTreeNode.CheckState state)
        {
            // Part is DSM component.
            if (License.Instance.IsTorbeFen)
            {
                // GetDsmIcons returns -1 when the part matches none of its cases, letting the
                // checks below run.
                var result = GetDsmIcons(part, state);
                if (result > -1)
                    return result;
            }
            // Check state No gives the dimmed icon, NoByLayer and NoAndNoByLayer the by-layer
            // icon, anything else the normal one; e.g. NoAndNoByLayer gives
            // SheetMetalExternalComponentIconDimmedByLayer.
            if (SheetMetal.SheetMetalHelper.IsFoldedSheetMetalPart(part))
            {
                if (state == CustomTreeNode.CheckState.No)
                    return StructureViewImages.SheetMetalExternalComponentIconDimmed;
               
                if (state == CustomTreeNode.CheckState.NoByLayer || state == CustomTreeNode.CheckState.NoAndNoByLayer)
                    return StructureViewImages.SheetMetalExternalComponentIconDimmedByLayer;

                return StructureViewImages.SheetMetalExternalComponentIcon;
            }

            if (SheetMetal.SheetMetalHelper.IsUnfoldedSheetMetalPart(part))
            {
                // Top-level unfolded sheet metal shows the same icon whatever the check state.
                return StructureViewImages.SheetMetalFlatComponentIcon;
            }

            // Section parts use the suspended icon regardless of state.
            if (part.Type == PartType.Section)
                return StructureViewImages.SheetMetalExternalSuspendedComponentIcon;

            // A part with no components is drawn as a leaf component; any child component makes it
            // an assembly.
            if (part.Components.Count == 0)
                return GetExternalComponentImage(part, state);
 
             return GetExternalAssemblyImage(part, state);           
         }

		/// <summary>
		/// This method determine the type of image to display an an external part (not located at the root level of the document)
		/// </summary>
		/// <param name="part"></param>
		/// <param name="state"></param>
		/// <returns></returns>
		private static int GetExternalComponentImage(IPart part, CustomTreeNode.CheckState state)
        {
            // Mirror parts get ExternalComponentMirror icons in all three topology branches, so
            // only non-mirror parts show the Normal, Share or grouped distinction. External icons
            // dim only for state No; NoByLayer states show the normal icon.
            bool isMirror = PartHelper.IsMirror(part);
          
            // In the Shipped Share Topology section, record showed regular component.
            if(ShareTopologyHelper.IsLegacyShareTopology() || part.ShareTopology == ShareTopologyType.Normal
                || part.ShareTopology == ShareTopologyType.Default)
            {
                // Used to differentiate mirror from non-mirror.
                if (isMirror)
                {
                    if (state == CustomTreeNode.CheckState.No)
                        return StructureViewImages.ExternalComponentMirrorDimmed;

                    return StructureViewImages.ExternalComponentMirror;
                }

                if (state == CustomTreeNode.CheckState.No)
                    return StructureViewImages.ExternalComponentDimmed;

                return StructureViewImages.ExternalComponent;
            }

            // Outside legacy mode, a topology other than Normal, Default or Share falls through to
            // the grouped icons below.
            if (part.ShareTopology == ShareTopologyType.Share)
            {
                if (isMirror)
                {
                    if (state == CustomTreeNode.CheckState.No)
                        return StructureViewImages.ExternalComponentMirrorDimmed;

                    return StructureViewImages.ExternalComponentMirror;
                }
     
                // record showed Shared component.
                if (state == CustomTreeNode.CheckState.No)
                    return StructureViewImages.ExternalSharedComponentDimmed;

                return StructureViewImages.ExternalSharedComponent;
            }

            if (isMirror)
            {
                if (state == CustomTreeNode.CheckState.No)
                    return StructureViewImages.ExternalComponentMirrorDimmed;

                return StructureViewImages.ExternalComponentMirror;
            }

            // record showed Grouped component.
            if (state == CustomTreeNode.CheckState.No)
                return StructureViewImages.ExternalGroupedComponentDimmed;
            
            return StructureViewImages.ExternalGroupedComponent;                
        }

		/// <summary>
		/// This method determine the type of image to display for external shared assembly (not located at the root level of the document)
		/// </summary>
		/// <param name="part"></param>
		/// <param name="state"></param>
		/// <returns></returns>
		private static int GetExternalAssemblyImage(IPart part, CustomTreeNode.CheckState state)
        {
            // In the Shipped Share Topology section, record showed regular component.
            if(ShareTopologyHelper.IsLegacyShareTopology() || part.ShareTopology == ShareTopologyType.Normal
                || part.ShareTopology == ShareTopologyType.Default)
            {
                // In the regular component display, there was no get difference
                // between mirrored and not mirrored part.
                if (state == CustomTreeNode.CheckState.No)
                    return StructureViewImages.ExternalAssemblyDimmed;
             
                return StructureViewImages.ExternalAssembly;
            }

            // record showed Shared component.
            if (part.ShareTopology == ShareTopologyType.Share)
            {
                if (state == CustomTreeNode.CheckState.No)
                    return StructureViewImages.ExternalSharedAssemblyDimmed;

                return StructureViewImages.ExternalSharedAssembly;
            }


            // Assemblies ignore mirroring; any topology value not matched above gets the grouped
            // assembly icons, and as with other external icons only state No is dimmed.
            if (state == CustomTreeNode.CheckState.No)
                return StructureViewImages.ExternalGroupedAssemblyDimmed;

            return StructureViewImages.ExternalGroupedAssembly;
        }

		/// <summary>
		/// This method determine the type of image we must display depending of the type and the state of the part 
		/// </summary>
		/// <param name="part"></param>
		/// <param name="state"></param>
		/// <returns></returns>
		private static int GetComponentIconIndex(IPart part, CustomTreeNode.CheckState state)
        {

            // Part is DSM component.
            if (License.Instance.IsTorbeFen)
            {
                // A DSM icon, when GetDsmIcons finds one, takes precedence over every type-based
                // icon below.
                var result = GetDsmIcons(part, state);
                if (result > -1)
                    return result;
            }

            // Part is beam profile.
            if (part.Type == PartType.Beam)
            {
                // Beams are tested before sheet metal, so a part matching both shows the beam
                // icon.
                if (state == CustomTreeNode.CheckState.No)
                    return StructureViewImages.BeamProfileDimmed;

                if (state == CustomTreeNode.CheckState.NoByLayer || state == CustomTreeNode.CheckState.NoAndNoByLayer)
                    return StructureViewImages.BeamProfileDimmedByLayer;

                return StructureViewImages.BeamProfile;
            }

            // Part is Sheet Metal.
            if (SheetMetal.SheetMetalHelper.IsFoldedSheetMetalPart(part))
            {

                if (state == CustomTreeNode.CheckState.No)
                    return StructureViewImages.SheetMetalComponentIconDimmed;

                if (state == CustomTreeNode.CheckState.NoByLayer || state == CustomTreeNode.CheckState.NoAndNoByLayer)
                    return StructureViewImages.SheetMetalComponentIconDimmedByLayer;
                return StructureViewImages.SheetMetalComponentIcon;
            }

            // Unlike the top-level path, unfolded sheet metal here is dimmed by check state.
            if (SheetMetal.SheetMetalHelper.IsUnfoldedSheetMetalPart(part))
            {
                if (state == CustomTreeNode.CheckState.No)
                    return StructureViewImages.SheetMetalFlatComponentIconDimmed;

                if (state == CustomTreeNode.CheckState.NoByLayer || state == CustomTreeNode.CheckState.NoAndNoByLayer)
                    return StructureViewImages.SheetMetalFlatComponentIconDimmedByLayer;
                return StructureViewImages.SheetMetalFlatComponentIcon;
            }
            if (part.Type == PartType.Section)
                return StructureViewImages.SheetMetalSuspendedComponentIcon;

            // Leaf parts go to GetComponentImage, parts with child components to GetDesignImage.
            if (part.Components.Count == 0)
                return GetComponentImage(part, state);

            return GetDesignImage(part, state);
        }

        private static int GetComponentImage(IPart part, CustomTreeNode.CheckState state)
        {
            // Mirroring is tested inside each state branch, and mirror parts use the same
            // ComponentMirror icons whatever the topology, so only non-mirror parts reveal Normal,
            // Share or grouped.
            bool isMirror = PartHelper.IsMirror(part);

            // In the Shipped Share Topology section, record showed regular component.
            if(ShareTopologyHelper.IsLegacyShareTopology() || part.ShareTopology == ShareTopologyType.Normal
                || part.ShareTopology == ShareTopologyType.Default)
            {
                // Used to differentiate mirror from non-mirror.
                if (state == CustomTreeNode.CheckState.No)
                {
                    if (!isMirror)
                        return StructureViewImages.ComponentDimmed;
                    return StructureViewImages.ComponentMirrorDimmed;
                }

                if (state == CustomTreeNode.CheckState.NoByLayer || state == CustomTreeNode.CheckState.NoAndNoByLayer)
                {
                    if (!isMirror)
                        return StructureViewImages.ComponentDimmedByLayer;

                    return StructureViewImages.ComponentMirrorDimmedByLayer;
                }

                if (!isMirror)
                    return StructureViewImages.Component;

                return StructureViewImages.ComponentMirror;
            }

            // record showed Shared component.
            if (part.ShareTopology == ShareTopologyType.Share)
            {
                // Shared mirror parts fall back to the plain ComponentMirror icons, not shared
                // ones.
                if (state == CustomTreeNode.CheckState.No)
                {
                    if (!isMirror)
                        return StructureViewImages.SharedComponentDimmed;

                    return StructureViewImages.ComponentMirrorDimmed;
                }

                if (state == CustomTreeNode.CheckState.NoByLayer || state == CustomTreeNode.CheckState.NoAndNoByLayer)
                {
                    if (!isMirror)
                        return StructureViewImages.SharedComponentDimmedByLayer;

                    return StructureViewImages.ComponentMirrorDimmedByLayer;
                }

                if (!isMirror)
                    return StructureViewImages.SharedComponent;

                return StructureViewImages.ComponentMirror;
            }

            // record showed Grouped component.
            if (state == CustomTreeNode.CheckState.No)
            {
                // Grouped icons are the fallback for any topology other than Normal, Default or
                // Share outside legacy mode.
                if (!isMirror)
                    return StructureViewImages.GroupedComponentDimmed;

                return StructureViewImages.ComponentMirrorDimmed;
            }

            if (state == CustomTreeNode.CheckState.NoByLayer || state == CustomTreeNode.CheckState.NoAndNoByLayer)
            {
                if (!isMirror)
                    return StructureViewImages.GroupedComponentDimmedByLayer;

                return StructureViewImages.ComponentMirrorDimmedByLayer;
            }
            if (!isMirror)
                return StructureViewImages.GroupedComponent;

            return StructureViewImages.ComponentMirror;
        }

        /// <summary>
        /// Parts with components ignore mirroring and pick from the Design, SharedDesign or
        /// GroupedDesign sets, each with dimmed and by-layer variants; e.g. a Share part in state
        /// NoByLayer gets SharedDesignDimmedByLayer.
        /// </summary>
        private static int GetDesignImage(IPart part, CustomTreeNode.CheckState state)
        {
            // In the Shipped Share Topology section, record showed regular design.
            if(ShareTopologyHelper.IsLegacyShareTopology() || part.ShareTopology == ShareTopologyType.Normal
                || part.ShareTopology == ShareTopologyType.Default)
            {
                // In the regular design display, there was no get difference
                // between mirrored and not mirrored part.
                if (state == CustomTreeNode.CheckState.No)
                    return StructureViewImages.DesignDimmed;

                if (state == CustomTreeNode.CheckState.NoByLayer || state == CustomTreeNode.CheckState.NoAndNoByLayer)
                    return StructureViewImages.DesignDimmedByLayer;
                return StructureViewImages.Design;
            }

            // record showed Shared design.
            if (part.ShareTopology == ShareTopologyType.Share)
            {
                if (state == CustomTreeNode.CheckState.No)
                    return StructureViewImages.SharedDesignDimmed;

                if (state == CustomTreeNode.CheckState.NoByLayer || state == CustomTreeNode.CheckState.NoAndNoByLayer)
                    return StructureViewImages.SharedDesignDimmedByLayer;
                return StructureViewImages.SharedDesign;
            }

            // record showed Grouped design.
            if (state == CustomTreeNode.CheckState.No)
                return StructureViewImages.GroupedDesignDimmed;

            if (state == CustomTreeNode.CheckState.NoByLayer || state == CustomTreeNode.CheckState.NoAndNoByLayer)
                return StructureViewImages.GroupedDesignDimmedByLayer;
            return StructureViewImages.GroupedDesign;
        }

		/// <summary>
		/// Determine the type of DSM part we found (allied, retail, idf etc...)
		/// </summary>
		/// <param name="part"></param>
		/// <param name="state"></param>
		/// <returns></returns>
		private static int GetDsmIcons(IPart part, CustomTreeNode.CheckState state)
        {
            // For current documents.
            bool hasSetIdfInBom = false;
            // idfInBom comes from the component's InBom attribute and is null when that attribute
            // is absent; hasSetIdfInBom becomes true when the part number holds an /RSPN: token.
            var idfInBom = IdfIsInBom(part, out hasSetIdfInBom);

            // For older documents.
            var bomInclude = IsBoolPropertySet(part, "@BomInclude");

            // Is part allied part.
            bool isAllied = IsStringPropertySet(part, "ALLIED_STOCK_NUMBER");

            // Is part retail part.
            bool isRetail = IsStringPropertySet(part, "RS_STOCK_NUMBER");

            // The locale is the DsmLocale setting lowercased with the invariant culture; a value
            // of "default" in any casing, or an empty one, falls back to the current culture name.
            string currentCultureName = (OblaLio.UserSettings.Default.DsmLocale.ToLower(System.Globalization.CultureInfo.InvariantCulture) == "default" || string.IsNullOrEmpty(OblaLio.UserSettings.Default.DsmLocale)) ?
                System.Globalization.CultureInfo.CurrentCulture.Name.ToLower(System.Globalization.CultureInfo.InvariantCulture) : OblaLio.UserSettings.Default.DsmLocale.ToLower(System.Globalization.CultureInfo.InvariantCulture);
            // The @BomInclude property decides whenever it has a value. Only when it is absent
            // does the InBom attribute count, and a missing attribute means not in the BOM; e.g.
            // @BomInclude false with InBom true takes the else branch.
            if (bomInclude ?? (idfInBom.HasValue && idfInBom.Value))
            {
                // Component in BOM and is DSM part.
                if (!isAllied && !isRetail && !hasSetIdfInBom)
                {
                    // The part is in the BOM but has neither stock-number property nor an RSPN
                    // token, so it gets the missing-info icons.
                    if (state == CustomTreeNode.CheckState.No)
                        return StructureViewImages.DsmCompMissingInfoDimmed;

                    if (state == CustomTreeNode.CheckState.NoByLayer || state == CustomTreeNode.CheckState.NoAndNoByLayer)
                        return StructureViewImages.DsmCompMissingInfoDimmedByLayer;

                    return StructureViewImages.DsmCompMissingInfo;
                }
                // The en-us, en-ca and es-mx locales show the Allied icons, and every other locale
                // shows the Rs icons, whichever stock-number property is actually set.
                if (currentCultureName == "en-us" || currentCultureName == "en-ca" || currentCultureName == "es-mx")
                {
                    if (state == CustomTreeNode.CheckState.No)
                        return StructureViewImages.DsmAlliedCompDimmed;

                    if (state == CustomTreeNode.CheckState.NoByLayer || state == CustomTreeNode.CheckState.NoAndNoByLayer)
                        return StructureViewImages.DsmAlliedCompDimmedByLayer;

                    return StructureViewImages.DsmAlliedComp;
                }
                else
                {
                    if (state == CustomTreeNode.CheckState.No)
                        return StructureViewImages.DsmRsCompDimmed;

                    if (state == CustomTreeNode.CheckState.NoByLayer || state == CustomTreeNode.CheckState.NoAndNoByLayer)
                        return StructureViewImages.DsmRsCompDimmedByLayer;

                    return StructureViewImages.DsmRsComp;
                }
            }
            else
            {
                // Component has a stock number or an IDF RSPN but is not in the BOM.
                if (!PartNode.IsRootPartOfDocumentAndWindow(InteractionWindow.ActiveWindow, part) && isAllied | isRetail | hasSetIdfInBom)
                {
                    // Reached only for parts that are not the root of the active window's document
                    // and have a stock number or RSPN token; | binds tighter than &&, so the root
                    // test guards the whole group.
                    if (currentCultureName == "en-us" || currentCultureName == "en-ca" || currentCultureName == "es-mx")
                    {
                        if (state == CustomTreeNode.CheckState.No)
                            return StructureViewImages.DsmAlliedCompBomExcludedDimmed;

                        if (state == CustomTreeNode.CheckState.NoByLayer || state == CustomTreeNode.CheckState.NoAndNoByLayer)
                            return StructureViewImages.DsmAlliedCompBomExcludedDimmedByLayer;

                        return StructureViewImages.DsmAlliedCompBomExcluded;
                    }
                    else
                    {
                        if (state == CustomTreeNode.CheckState.No)
                            return StructureViewImages.DsmRsCompBomExcludedDimmed;

                        if (state == CustomTreeNode.CheckState.NoByLayer || state == CustomTreeNode.CheckState.NoAndNoByLayer)
                            return StructureViewImages.DsmRsCompBomExcludedDimmedByLayer;

                        return StructureViewImages.DsmRsCompBomExcluded;
                    }
                }

            }

            // Every in-BOM part returns an icon above, so -1 means an out-of-BOM part with no
            // stock number or RSPN token, or the active window's root part; callers then fall back
            // to type-based icons.
            return -1;
        }

		/// <summary>
		/// Reads the value of a boolean custom property
		/// </summary>
		/// <param name="part"></param>
		/// <param name="propertyName"></param>
		/// <returns></returns>
		private static bool? IsBoolPropertySet(IPart part, string propertyName)
        {
            // The result is the out value alone, since the Try result is ignored; a null result
            // lets callers tell an unset property from false.
            bool? value;
            BillOfMaterials.TryGetPropertyValueByName(part.Master(), propertyName, out value);
            return value;
        }

		/// <summary>
		/// Determine if the custom property was set
		/// </summary>
		/// <param name="part"></param>
		/// <param name="propertyName"></param>
		/// <returns></returns>
		private static bool IsStringPropertySet(IPart part, string propertyName)
        {
            // True only when the property on the master part is found and non-empty; a missing
            // property and an empty string both count as not set.
            string value;
            if (!BillOfMaterials.TryGetPropertyValueByName(part.Master(), propertyName, out value)
                || string.IsNullOrEmpty(value))
                return false;

            if (!string.IsNullOrEmpty(value))
                return true;

            return false;
        }

		/// <summary>
		/// Reads the in-BOM flag of the part's component and whether its part number holds an RSPN tag
		/// </summary>
		/// <param name="part"></param>
		/// <returns></returns>
		internal static bool? IdfIsInBom(IPart part, out bool hasIdfRspn)
        {
            // The part number is split on spaces and any token starting with the tag sets
            // hasIdfRspn; e.g. "ABC /RSPN:12" yields tokens "ABC" and "/RSPN:12", which matches.
            const string idfRspnTag = "/RSPN:";
            bool? idfInBom = null;
            string idfPn = string.Empty;
            // Without an immediate component the method returns false rather than null, with
            // hasIdfRspn left false.
            var component = Occurrence.GetImmediateInstance(part) as IComponent;
            hasIdfRspn = false;
            if (component == null)
                return false;

            // A missing part-number attribute leaves idfPn empty, which splits into one empty
            // token that never matches the tag.
            var customAttributeInfo = CustomAttributeHelper.GetCustomAttribute<ICustomTextAttribute>(component.Master(), ReservedAttributeName.PartNumber);
            if (customAttributeInfo != null)
            {
                idfPn = customAttributeInfo.Value;
            }
            var idfTokens = idfPn.Split(' ');
            if (idfTokens.Length > 0)
            {
                hasIdfRspn = idfTokens.Any(s => s.StartsWith(idfRspnTag));
            }



            // The result stays null when the component's master has no InBom attribute.
            var customBoolInfo = CustomAttributeHelper.GetCustomAttribute<ICustomBoolAttribute>(component.Master(),
                ReservedAttributeName.InBom);
            if (customBoolInfo != null)
                idfInBom = customBoolInfo.Value;
            return idfInBom;
        }

        #endregion
		/// <summary>
		/// All PartPresenter instances are equal, so Equals(object) and the operators are true for
		/// any two objects of exactly this type.
		/// </summary>
		public bool Equals(PartPresenter other)
        {
            return true;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (ReferenceEquals(this, obj))
                return true;

            // This is an exact type check, so a derived presenter never equals a PartPresenter.
            if (obj.GetType() != typeof(PartPresenter))
                return false;

            return Equals((PartPresenter)obj);
        }

        public override int GetHashCode()
        {
            // A constant hash keeps every instance in one bucket, consistent with all instances
            // being equal.
            return 0;
        }

        public static bool operator ==(PartPresenter left, PartPresenter right)
        {
            // object.Equals(object, object) handles nulls first (two nulls are equal, one null is
            // not) before calling the override.
            return Equals(left, right);
        }

        public static bool operator !=(PartPresenter left, PartPresenter right)
        {
            return !Equals(left, right);
        }
    }
}
