/*
 * Holds the fixed string keys that name model-conversion properties and the data fields inside
 * them, as two groups of compile-time constants. ModelConversionPropertyNames holds the readable
 * property names, which contain spaces. ModelConversionPropertyDataNames holds the field keys, and
 * each constant name is prefixed by its property, so BodyMaterial_BodyTransferId is a field of
 * Body Material. No code here reads or checks the strings, so any matching between the two groups
 * is left to callers.
 */
namespace Melmedex.Common.Interop.ModelConversion
{
    /// <summary>
    /// Field values drop the prefix, so BodyShellThickness_OffsetType and
    /// BodyBeamProperties_OffsetType both equal "OffsetType", and code that compares only raw
    /// strings cannot tell them apart. Const values are copied into every assembly that uses them,
    /// so those assemblies must be rebuilt after any change here.
    /// </summary>
    public static class ModelConversionPropertyDataNames
    {
        public const string AssemblyModelId_Value = "AssemblyModelId";
        public const string BodyMaterial_MaterialTransferId = "MaterialTransferId";
        public const string BodyMaterial_BodyTransferId = "BodyTransferId";
        public const string BodyMaterial_MaterialDataTransferId = "MaterialDataTransferId";
        public const string BodyShellThickness_Thickness = "Thickness";
        public const string BodyShellThickness_OffsetType = "OffsetType";
        public const string BodyShellThickness_Offset = "Offset";
        public const string BodyBeamProperties_Id = "Id";
        public const string BodyBeamProperties_Name = "Name";
        public const string BodyBeamProperties_SectionType = "SectionType";
        public const string BodyBeamProperties_SectionData = "SectionData";
        public const string BodyBeamProperties_Area = "Area";
        public const string BodyBeamProperties_Iyy ="Iyy";
        public const string BodyBeamProperties_Iyz = "Iyz";
        public const string BodyBeamProperties_Izz = "Izz";
        public const string BodyBeamProperties_CGx = "CGx";
        public const string BodyBeamProperties_CGy = "CGy";
        public const string BodyBeamProperties_Txy = "Txy";
        public const string BodyBeamProperties_Txz = "Txz";
        public const string BodyBeamProperties_OffsetType = "OffsetType";
        public const string BodyBeamProperties_UserOffsetX = "UserOffsetX";
        public const string BodyBeamProperties_UserOffsetY = "UserOffsetY";
        public const string BodyBeamProperties_LineModelType = "LineModelType";
        public const string BodyName_Value = "BodyName";
        public const string BodySolverElementType_Name = "SolverElementTypeName";
        public const string BodyStiffnessBehavior_StiffnessBehavior = "StiffnessBehavior";
        public const string BodyStiffnessBehavior_NodeId = "NodeId";
        public const string BodyStiffnessBehavior_NodeLocation = "NodeLocation";
    }

    public static class ModelConversionPropertyNames
    {
        public const string AssemblyModelId = "Assembly Model Id";
        public const string BodyMaterial = "Body Material";
        public const string BodyShellThickness = "Body Shell Thickness";
        public const string BodyBeamProperties = "Body Beam Properties";
        public const string BodyName = "Body Name";
        public const string BodySolverElementType = "Body Solver Element Type";
        public const string BodyStiffnessBehavior = "Body Stiffness Behavior";
    }
}
