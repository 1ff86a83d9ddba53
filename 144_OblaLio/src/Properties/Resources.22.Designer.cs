namespace OblaLio.Properties {
    internal partial class Resources {
        internal static string SmtBendReliefTypeNone {
            get {
                return ResourceManager.GetString("SmtBendReliefTypeNone", resourceCulture);
            }
        }

        internal static string SmtBendReliefTypeSquareNotch {
            get {
                return ResourceManager.GetString("SmtBendReliefTypeSquareNotch", resourceCulture);
            }
        }

        internal static string SmtBendReliefTypeRoundedNotch {
            get {
                return ResourceManager.GetString("SmtBendReliefTypeRoundedNotch", resourceCulture);
            }
        }

        internal static string SmtBendReliefTypeRip {
            get {
                return ResourceManager.GetString("SmtBendReliefTypeRip", resourceCulture);
            }
        }

        internal static string SmtBendReliefTypeCircle {
            get {
                return ResourceManager.GetString("SmtBendReliefTypeCircle", resourceCulture);
            }
        }

        internal static string SmtBendReliefTypeSmooth {
            get {
                return ResourceManager.GetString("SmtBendReliefTypeSmooth", resourceCulture);
            }
        }

        internal static string SmtBendReliefTypeOpen {
            get {
                return ResourceManager.GetString("SmtBendReliefTypeOpen", resourceCulture);
            }
        }

        internal static string SmtBendReliefTypeClosed {
            get {
                return ResourceManager.GetString("SmtBendReliefTypeClosed", resourceCulture);
            }
        }

        internal static string SmtBendReliefTypeMinimalClosed {
            get {
                return ResourceManager.GetString("SmtBendReliefTypeMinimalClosed", resourceCulture);
            }
        }

        internal static string SmtCornerReliefTypeDefault {
            get {
                return ResourceManager.GetString("SmtCornerReliefTypeDefault", resourceCulture);
            }
        }

        internal static string SmtCornerReliefTypeFilled {
            get {
                return ResourceManager.GetString("SmtCornerReliefTypeFilled", resourceCulture);
            }
        }

        internal static string SmtCornerReliefTypeSmooth {
            get {
                return ResourceManager.GetString("SmtCornerReliefTypeSmooth", resourceCulture);
            }
        }

        internal static string SmtCornerReliefTypeSquare {
            get {
                return ResourceManager.GetString("SmtCornerReliefTypeSquare", resourceCulture);
            }
        }

        internal static string SmtCornerReliefTypeCircular {
            get {
                return ResourceManager.GetString("SmtCornerReliefTypeCircular", resourceCulture);
            }
        }

        internal static string SmtCornerReliefTypeTriangular {
            get {
                return ResourceManager.GetString("SmtCornerReliefTypeTriangular", resourceCulture);
            }
        }

        internal static string SmtCornerReliefTypeRectangular {
            get {
                return ResourceManager.GetString("SmtCornerReliefTypeRectangular", resourceCulture);
            }
        }

        internal static string SmtCornerReliefTypeOblong {
            get {
                return ResourceManager.GetString("SmtCornerReliefTypeOblong", resourceCulture);
            }
        }

        internal static string SmtCornerReliefTypeDiagonal {
            get {
                return ResourceManager.GetString("SmtCornerReliefTypeDiagonal", resourceCulture);
            }
        }

        internal static string SmtCornerReliefTypeLaserEdge {
            get {
                return ResourceManager.GetString("SmtCornerReliefTypeLaserEdge", resourceCulture);
            }
        }

        internal static string SmtCornerReliefTypeLaserSymmetric {
            get {
                return ResourceManager.GetString("SmtCornerReliefTypeLaserSymmetric", resourceCulture);
            }
        }

        internal static string SmtCornerReliefTypePunch {
            get {
                return ResourceManager.GetString("SmtCornerReliefTypePunch", resourceCulture);
            }
        }

        internal static string SmtCornerReliefTypeWatertight {
            get {
                return ResourceManager.GetString("SmtCornerReliefTypeWatertight", resourceCulture);
            }
        }

        internal static string SmtCornerReliefTypeNone {
            get {
                return ResourceManager.GetString("SmtCornerReliefTypeNone", resourceCulture);
            }
        }

        internal static string SmtCornerReliefTypeCenterPunch {
            get {
                return ResourceManager.GetString("SmtCornerReliefTypeCenterPunch", resourceCulture);
            }
        }

        internal static string SmtCornerReliefTypeOneMaterialThickness {
            get {
                return ResourceManager.GetString("SmtCornerReliefTypeOneMaterialThickness", resourceCulture);
            }
        }

        internal static string SmtCornerReliefTypeCustom {
            get {
                return ResourceManager.GetString("SmtCornerReliefTypeCustom", resourceCulture);
            }
        }

        internal static string SmtCornerReliefTypeReliefHole {
            get {
                return ResourceManager.GetString("SmtCornerReliefTypeReliefHole", resourceCulture);
            }
        }

        internal static string SmtCornerReliefTypeRoundedReliefHole {
            get {
                return ResourceManager.GetString("SmtCornerReliefTypeRoundedReliefHole", resourceCulture);
            }
        }

        internal static string SmtCornerReliefTypeCornet {
            get {
                return ResourceManager.GetString("SmtCornerReliefTypeCornet", resourceCulture);
            }
        }

        internal static string SmtCornerReliefTypeJog {
            get {
                return ResourceManager.GetString("SmtCornerReliefTypeJog", resourceCulture);
            }
        }

        internal static string SmtCornerReliefTypeNotch {
            get {
                return ResourceManager.GetString("SmtCornerReliefTypeNotch", resourceCulture);
            }
        }

        internal static string SmtCornerReliefTypeNotchAndSweep {
            get {
                return ResourceManager.GetString("SmtCornerReliefTypeNotchAndSweep", resourceCulture);
            }
        }

        internal static string SmtCornerReliefTypeReliefWithChamfer {
            get {
                return ResourceManager.GetString("SmtCornerReliefTypeReliefWithChamfer", resourceCulture);
            }
        }

        internal static string SmtCornerReliefTypeRound {
            get {
                return ResourceManager.GetString("SmtCornerReliefTypeRound", resourceCulture);
            }
        }

        internal static string SmtCornerReliefTypeTruncate {
            get {
                return ResourceManager.GetString("SmtCornerReliefTypeTruncate", resourceCulture);
            }
        }

        internal static string SmtCornerReliefTypeTriangularWithFinalEdgeAlongCorner {
            get {
                return ResourceManager.GetString("SmtCornerReliefTypeTriangularWithFinalEdgeAlongCorner", resourceCulture);
            }
        }

        internal static string SmtCornerReliefTypeSlipJoint {
            get {
                return ResourceManager.GetString("SmtCornerReliefTypeSlipJoint", resourceCulture);
            }
        }
    }
}
