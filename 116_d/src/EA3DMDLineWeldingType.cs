/// <summary>
/// The weld symbol of a PDF (PRC) welding markup; None and Undefined first, then the symbols.
/// </summary>
enum EA3DMDLineWeldingType
{
    A3DMDLineWeldingTypeNone,
    A3DMDLineWeldingTypeUndefined,
    A3DMDLineWeldingTypeSquare,
    A3DMDLineWeldingTypeAngle,
    A3DMDLineWeldingTypeSquareDouble,
    A3DMDLineWeldingTypeAngleDouble,
    A3DMDLineWeldingTypeAngleDoubleAsym,
    A3DMDLineWeldingTypeTee,
    A3DMDLineWeldingTypeFillet,
    A3DMDLineWeldingTypeStud,
    A3DMDLineWeldingTypeBack,
    A3DMDLineWeldingTypeUnequalAngle,
    A3DMDLineWeldingTypeScarf,
    A3DMDLineWeldingTypeAngleFlange,
    A3DMDLineWeldingTypeEdgeFlange,
    A3DMDLineWeldingTypeFlareBevel,
    A3DMDLineWeldingTypePlug,
    A3DMDLineWeldingTypeSpotProjection,
    A3DMDLineWeldingTypeBackSealingPass,
    A3DMDLineWeldingTypeFillingPass,
    A3DMDLineWeldingTypeHalfVee,
    A3DMDLineWeldingTypeScarfJoint,
    A3DMDLineWeldingTypeTackWeld,
    A3DMDLineWeldingTypeRuleOfThumb,
    A3DMDLineWeldingTypeRuleOfThumbE,
    A3DMDLineWeldingTypeRuleOfThumbW
}
