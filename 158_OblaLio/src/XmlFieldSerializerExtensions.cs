#nullable enable
using System.Xml;
using System;
using OblaLio;
using System.Linq;

namespace OblaLio
{
    public static class XmlFieldSerializerExtensions
    {
        /// <summary>
        /// Type names kept in a GeometryOnly load even when their assembly name contains "nom";
        /// matched against Type.Name exactly, case-sensitive.
        /// </summary>
        private static string[] accept = { "DesignDef", "PartDef", "PatternBase", "DefaultEdgeTreatmentDef", "NominalBodyDef", "NominalVolumeBodyDef", "NominalFaceDef", "NominalEdgeDef", "PatternDef", "PatternMemberDef", "RootCaptionDef", "ComponentDef", "DerivedCircularPatternGenerator", "ComponentPatternMemberDef" };
        /// <summary>
        /// Type names always stripped in a GeometryOnly load, whatever assembly they come from;
        /// matched exactly against Type.Name.
        /// </summary>
        private static string[] reject = { "DrawingDef", "DatumDef", "ScaledDetailSettingsDef", "FractionalScaleFormat", "NamedViewDef", "AttributeTableDef" };

        /// <summary>
        /// Determines whether the object type should be stripped-down during serialization or deserialization
        /// </summary>
        public static bool StripDown(this Type type)
        {
            // Lower-cased once so every Contains check below is case-insensitive on the assembly's
            // full name, including version and culture text.
            var assemblyName = type.Assembly.FullName.ToLower();

            //Even if we're not otherwise removing any properties, disco strips out 
            //Nominal operations to save memory useage
            if (RuntimeHelper.Current == RuntimeEnvironment.Disco && RuntimeHelper.LoadSpecialResultsInDisco == false && assemblyName.Contains("srnominal"))
                return true;

            //Otherwise, not removing anything
            if (RuntimeHelper.LoadMode == LoadModeType.FullLoad)
                return false;
            
            // HasFlag lets SkipPhysics combine with GeometryOnly; both blocks can apply in one
            // load.
            if(RuntimeHelper.LoadMode.HasFlag(LoadModeType.SkipPhysics))
            {
                if (assemblyName.Contains("disco.physics"))
                {
                    // Side effect: the flag records that physics data was dropped, and it is only
                    // ever set to true here, never cleared.
                    RuntimeHelper.PhysicsObjectsWereRemoved = true;
                    return true;
                }
            }

            //We don't want to keep any 2D sketch data on the 3D bodies. If we keep this, 
            //then we cannot get rid of the 2D document, so we'd waste a lot of memory
            //This filters out our sketch data
            //Presumably we won't need these objects to convert 3D to 2D.  If we do, then
            //we can implement some auxiliary methods to specifically preseve this data
            if (RuntimeHelper.LoadMode.HasFlag(LoadModeType.GeometryOnly))
            {
                // Any assembly whose full name contains "sketch" is dropped, so the match is broad
                // and also catches names that merely include the word.
                if (assemblyName.Contains("sketch"))
                    return true;

                //In this case, we need to look at the X object (including the stored selection, which doesn't appear to have a "Sketch" in the type
                if (assemblyName.Contains("stored selection"))
                    return true;

                // Short name without namespace, so two types with the same name in different
                // namespaces are treated alike.
                var typeName = type.Name;
                //manual filter on Drawing data.
                if (Array.TrueForAll(reject, e => typeName != e) == false)
                    return true;
                //SRAPIs filter on X
                if (assemblyName.Contains("nom") && Array.TrueForAll(accept, e => typeName != e))
                    return true;
            }

            // Every rule above removes only; anything no rule matches is kept.
            return false;
        }

        /// <summary>
        /// Determines whether the object type should be stripped-down during serialization or deserialization
        /// </summary>
        public static bool StripDown(this XmlElement element)
        {
            // Disco drops all SheetMetal elements except those starting with SheetMetalUnfoldInfo,
            // whatever the load mode, so this runs before the Complete check.
            if(RuntimeHelper.Current == RuntimeEnvironment.Disco && element.Name.StartsWith("SheetMetal") && !element.Name.StartsWith("SheetMetalUnfoldInfo"))
            {
                RuntimeHelper.SheetMetalPropertiesHaveBeenRemoved = true;
                return true;
            }

            //Otherwise, not removing anything
            if (RuntimeHelper.LoadMode == LoadModeType.FullLoad)
                return false;

            if(RuntimeHelper.LoadMode.HasFlag(LoadModeType.SkipPhysics))
            {
                // Substring match on the element name, so any name containing these words,
                // prefixed or suffixed, is also dropped.
                if(element.Name.Contains("PhysicsObjectDef") || element.Name.Contains("BoltDef"))
                {
                    RuntimeHelper.PhysicsObjectsWereRemoved = true;
                    return true;
                }
            }

            return false;
        }
    }
}
