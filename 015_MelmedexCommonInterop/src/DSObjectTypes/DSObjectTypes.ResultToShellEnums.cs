namespace Melmedex.Common.Interop.DSObjectTypes
{
    //
    // Set Information
    //
    public enum DSSetInfoDriver
    {
        /// <summary>
        /// Zero is sidEqIter, so a DSSetInformation whose driver was never set reads as driven by
        /// equilibrium iteration rather than as undefined.
        /// </summary>
        sidEqIter = 0,
        sidSetNum = 1,
        sidTime = 2,
    }
    /// <summary>
    /// Field order and types form the layout of this struct. A struct's layout is sequential by
    /// default, so reordering, inserting or retyping a field changes the layout that any marshalled
    /// or binary copy of it expects. A default-constructed instance has every integer at 0, m_time
    /// at 0.0, m_resType at 0 and m_driver at sidEqIter, because that member is 0.
    /// </summary>
    public struct DSSetInformation
    {
        public int m_loadStep;       // set's load step
        public int m_subStep;        // set's sub step.
        public int m_eqIter;         // equilibrium iteration.
        public int m_setNum;         // set number.
        public double m_time;        // time.
        public DSCoreResultType m_resType;   // result type for this set.
        /// <summary>
        /// m_driver says which of m_eqIter, m_setNum or m_time selects this set. The other fields
        /// still hold values, so readers should check m_driver before deciding which field to key
        /// on.
        /// </summary>
        public DSSetInfoDriver m_driver;    // main driver of result; time, set number or eqIter.
    }

    //
    // Mesh shape enum
    //
    public enum DSSheetMeshShapes
    {
        /// <summary>
        /// Zero selects triangles, so a default-initialized value means a triangle sheet mesh.
        /// </summary>
        kSHEET_TRIS = 0,    // whether to use triangles for sheet body mesh.
        kSHEET_QUADS = 1,    // whether to use quadrilaterals for sheet body mesh.
    }

    //
    // Result type enum (result.ResultType)
    //
    public enum DSResultType
    {
        /// <summary>
        /// Values are fixed explicitly because this enum is exchanged as an integer. Changing any
        /// existing number changes the result that a stored or transmitted value refers to. The
        /// numbering is not contiguous: 183 and 184, 316 to 320, and 390 to 392 have no member.
        /// Code that iterates by incrementing an integer, or sizes an array from the highest value,
        /// has to allow for these holes. A cast to DSResultType from one of those integers gives an
        /// unnamed value that Enum.IsDefined reports as undefined.
        /// </summary>
        UNDEFINED_RESULT_TYPE = 0,    // undefined result type
        EFFECTIVE_STRESS = 1,             // Effective Stree
        MAXIMUM_PRINCIPAL_STRESS = 2,             // Maximum Principal Stress
        INTERMEDIATE_PRINCIPAL_STRESS = 3,             // Intermediate Principal Stress
        MINIMUM_PRINCIPAL_STRESS = 4,             // Minimum Principal Stress
        MAXIMUM_SHEAR_STRESS = 5,             // Maximum Shear Stress
        STRESS_INTENSITY = 6,             // Stress Intensity
        X_STRESS = 7,             // XNormal Stress
        Y_STRESS = 8,             // YNormal Stress
        Z_STRESS = 9,             // ZNormal Stress
        XY_SHEAR_STRESS = 10,             // XYShear Stress
        YZ_SHEAR_STRESS = 11,             // YZShear Stress
        XZ_SHEAR_STRESS = 12,             // XZShear Stress
        EFFECTIVE_STRAIN = 13,             // Effective Strain
        MAXIMUM_PRINCIPAL_STRAIN = 14,             // Maximum Principal Strain
        INTERMEDIATE_PRINCIPAL_STRAIN = 15,             // Intermediate Principal Strain
        MINIMUM_PRINCIPAL_STRAIN = 16,             // Minimum Principal Strain
        MAXIMUM_SHEAR_STRAIN = 17,             // Maximum Shear Strain
        STRAIN_INTENSITY = 18,             // Strain Intensity
        X_STRAIN = 19,             // XNormal Strain
        Y_STRAIN = 20,             // YNormal Strain
        Z_STRAIN = 21,             // ZNormal Strain
        XY_SHEAR_STRAIN = 22,             // XYShear Strain
        YZ_SHEAR_STRAIN = 23,             // YZShear Strain
        XZ_SHEAR_STRAIN = 24,             // XZShear Strain
        DEFORMED_SHAPE = 25,             // Deformed Shape
        X_DISPLACEMENT = 26,             // XComponent Of Displacement
        Y_DISPLACEMENT = 27,             // YComponent Of Displacement
        Z_DISPLACEMENT = 28,             // ZComponent Of Displacement
        MARGIN_SAFETY_STRESS_SAFETY_TOOL = 29,             // Margin Of Safety
        FACTOR_SAFETY_STRESS_SAFETY_TOOL = 30,             // Factor Of Safety
        STRESS_RATIO_STRESS_SAFETY_TOOL = 31,             // Stress Ratio
        MARGIN_SAFETY_MAX_SHEAR_STRESS_TOOL = 32,             // Margin Of Safety Ductile
        FACTOR_SAFETY_MAX_SHEAR_STRESS_TOOL = 33,             // Factor Of Safety Ductile
        STRESS_RATIO_MAX_SHEAR_STRESS_TOOL = 34,             // Stress Ratio Ductile
        MARGIN_SAFETY_MAX_COULOMB_MOHR_STRESS_TOOL = 35,             // Margin Of Safety Ductile
        FACTOR_SAFETY_MAX_COULOMB_MOHR_STRESS_TOOL = 36,             // Factor Of Safety Ductile
        STRESS_RATIO_MAX_COULOMB_MOHR_STRESS_TOOL = 37,             // Stress Ratio Ductile
        MARGIN_SAFETY_MAX_TENSILE_STRESS_TOOL = 38,             // Margin Of Safety Tensile
        FACTOR_SAFETY_MAX_TENSILE_STRESS_TOOL = 39,             // Factor Of Safety Tensile
        STRESS_RATIO_MAX_TENSILE_STRESS_TOOL = 40,             // Stress Ratio Tensile
        /// <summary>
        /// The six fixed-mode members 41 to 46 sit alongside the general FREQUENCY_MODE at 48. The
        /// number of a fixed mode is its value minus 40, so mode 3 is 43 - 40.
        /// </summary>
        FREQUENCY_MODE1 = 41,             // Frequency Mode 1
        FREQUENCY_MODE2 = 42,             // Frequency Mode 2
        FREQUENCY_MODE3 = 43,             // Frequency Mode 3
        FREQUENCY_MODE4 = 44,             // Frequency Mode 4
        FREQUENCY_MODE5 = 45,             // Frequency Mode 5
        FREQUENCY_MODE6 = 46,             // Frequency Mode 6
        VOLUME_REDUCTION = 47,             // Max. Volume Reduetion
        FREQUENCY_MODE = 48,             // Frequency Mode
        TEMPERATURE = 49,             // Temperature
        THERMAL_HEAT_FLUX_SUM = 50,             // Heat Flux
        X_THERMAL_HEAT_FLUX = 51,             // XComponent Of Heat Flux
        Y_THERMAL_HEAT_FLUX = 52,             // YComponent Of Heat Flux
        Z_THERMAL_HEAT_FLUX = 53,             // ZComponent Of Heat Flux
        MAXIMUM_PRINCIPAL_THERMAL_STRAIN = 54,             // Maximum Principal Thermal Strain
        INTERMEDIATE_PRINCIPAL_THERMAL_STRAIN = 55,             // Intermediate Principal Thermal Strain
        MINIMUM_PRINCIPAL_THERMAL_STRAIN = 56,             // Minimum Principal Thermal Strain
        X_THERMAL_STRAIN = 57,             // XNormal Thermal Strain
        Y_THERMAL_STRAIN = 58,             // YNormal Thermal Strain
        Z_THERMAL_STRAIN = 59,             // ZNormal Thermal Strain
        LIFE_FATIGUE_STRESS_TOOL = 60,             // Fatigue Life
        FACTOR_SAFETY_FATIGUE_STRESS_TOOL = 61,             // Fatigue Factor Of Safety
        DAMAGE_FATIGUE_STRESS_TOOL = 62,             // Fatigue Damage
        BIAXIALITY_INDICATION_FATIGUE_TOOL = 63,             // Fatigue Biaxplality Indication
        RAINFLOW_MATRIX_FATIGUE_TOOL = 64,             // Fatigue Rainflow Matrix
        DAMAGE_MATRIX_FATIGUE_TOOL = 65,             // Fatigue Damage Matrix
        FATIGUE_SENSITIVITY = 66,             // Fatigue Sensitivity
        PARAMETER_RESULT_CHART = 67,             // Fatigue Parameter Result Chart
        CONTACT_PRESSURE = 68,             // Contact Pressure
        CONTACT_PENETRATION = 69,             // Contact Penetration
        CONTACT_GAP = 70,             // Contact Gap
        CONTACT_FRICTIONAL_STRESS = 71,             // Frictional Stress
        CONTACT_SLIDING_DISTANCE = 72,             // Sliding Displacement
        CONTACT_STATUS = 73,             // Contact Status
        /// <summary>
        /// This line uses a tab before its comment where neighbouring lines use spaces. The value,
        /// 74, is explicit, so placement between 73 and 75 matters only for reading.
        /// </summary>
        FATIGUE_EQUIVALENT_REVERSED_STRESS = 74,				// Fatigue Equivalent Reversed Stress
        DEFORMATION_VECTOR = 75,             // Deformation Vector
        THERMAL_HEAT_FLUX_VECTOR = 76,             // Heat Flux Vector
        PRINCIPAL_STRESS_VECTOR = 77,             // Principal Stresses
        PRINCIPAL_STRAIN_VECTOR = 78,             // Principal Strains
        TOTAL_ACCELERATION = 79,             // Total Acceleration
        X_ACCELERATION = 80,             // XAcceleration
        Y_ACCELERATION = 81,             // YAcceleration
        Z_ACCELERATION = 82,             // ZAcceleration
        CONTACT_MIN_MU = 83,             // Possible Pinball
        EQUIVALENT_PLASTIC_STRAIN = 84,             // Equivalent Plastic Strain
        NR_RESIDUAL_FORCE = 85,             // Residual Forces
        NR_RESIDUAL_MOMENT = 86,             // Residual Moments
        NR_RESIDUAL_HEAT = 87,             // Residual Heat Flows
        TOTAL_MAG_FLUX_DENSITY = 88,             // Total Magnet Flux Density
        X_MAG_FLUX_DENSITY = 89,             // XComponent Of Magnet Flux Density
        Y_MAG_FLUX_DENSITY = 90,             // YComponent Of Magnet Flux Density
        Z_MAG_FLUX_DENSITY = 91,             // ZComponent Of Magnet Flux Density
        TOTAL_MAG_FIELD_INTENSITY = 92,             // Total Magnet Field Intensity
        X_MAG_FIELD_INTENSITY = 93,             // X Component Of Magnetic Field Intensity
        Y_MAG_FIELD_INTENSITY = 94,             // Y Component Of Magnetic Field Intensity
        Z_MAG_FIELD_INTENSITY = 95,             // Z Component Of Magnetic Field Intensity
        TOTAL_MAG_FORCES = 96,             // Total Magnetic Forces
        X_MAG_FORCES = 97,             // X Component Of Magnetic Forces
        Y_MAG_FORCES = 98,             // Y Component Of Magnetic Forces
        Z_MAG_FORCES = 99,             // Z Component Of Magnetic Forces
        CONTACT_NO_ELEMENTS_IN_CONTACT = 100,         // Contact Area
        CONTACT_CNOS = 101,         // Contact Condition
        CONTACT_ELASTIC_SLIP = 102,         // Relative Elastic Slip
        CONTACT_MAX_NORMAL_STIFFNESS = 103,         // Contact stiffness
        CONTACT_MAX_TANGENTIAL_STIFFNESS = 104,         // Maximum Tangential Stiffness
        CONTACT_RESULTING_PINBALL = 105,         // Resulting Pinball
        CONTACT_NO_ELEMENTS_IN_STICKING_CONTACT = 106,         // Sticking Area
        CONTACT_MIN_NORMAL_STIFFNESS = 107,         // Minimum Normal Stiffness
        CONTACT_MIN_TANGENTIAL_STIFFNESS = 108,         // Minimum Tangential Stiffness
        DIRECT_STRESS = 109,         // Direct Stress
        MIN_BENDING_STRESS = 110,         // Minimum Bending Stress
        MAX_BENDING_STRESS = 111,         // Maximum Bending Stress
        MIN_COMBINED_STRESS = 112,         // Minimum Combined Stress
        MAX_COMBINED_STRESS = 113,         // Maximum Combined Stress
        ELECTRIC_POTENTIAL = 114,         // Electric Potential
        FATIGUE_HYSTERESIS = 115,         // Fatigue Hystersis
        ERROR_STRESS = 116,         // Error in Stress - SEPC
        ERROR_THERMAL = 117,         // Error in Heat Flux - SEPC
        CURRENT_DENSITY = 118,         // Current Density
        INDUCTANCE = 119,         // Inductance

        MEMBRANE_STRESS_EQUIVALENT = 120,         // MS Equivalent Stress
        BENDING_STRESS_EQUIVALENT = 121,         // BS Equivalent Stress
        MEMBRANE_STRESS_INTENSITY = 122,         // MS Stress Intensity
        BENDING_STRESS_INTENSITY = 123,         // BS Stress Intensity
        TOTAL_VELOCITY = 124,         // Total Velocity
        X_VELOCITY = 125,         // XComponent Of Velocity
        Y_VELOCITY = 126,         // YComponent Of Velocity
        Z_VELOCITY = 127,         // ZComponent Of Velocity
        X_VELOCITY_PSD = 128,         // XComponent Of Velocity PSD
        Y_VELOCITY_PSD = 129,         // YComponent Of Velocity PSD
        Z_VELOCITY_PSD = 130,         // ZComponent Of Velocity PSD
        X_ACCELERATION_PSD = 131,         // XComponent Of Acceleration PSD
        Y_ACCELERATION_PSD = 132,         // YComponent Of Acceleration PSD
        Z_ACCELERATION_PSD = 133,         // ZComponent Of Acceleration PSD
        ERROR_MAGNETIC = 134,         // Error in AZ - SEPC
        ELEMENTAL_ENERGY = 135,         // Elemental Energy
        STRUCTURAL_ENERGY = 136,         // Structural Energy
        THERMAL_ENERGY = 137,         // Thermal Energy 
        EFFECTIVE_STRESS_PSD = 138,         // Effective Stress PSD
        KINETIC_ENERGY = 139,         // Kinetic Energy
        STIFFNESS_ENERGY = 140,         // Energy Of Stiffness
        TOTAL_ELEC_FLUX_DENSITY = 141,         // Total Electric Flux Density
        X_ELEC_FLUX_DENSITY = 142,         // X Component Of Electric Flux Density
        Y_ELEC_FLUX_DENSITY = 143,         // Y Component Of Electric Flux Density
        Z_ELEC_FLUX_DENSITY = 144,         // Z Component Of Electric Flux Density
        TOTAL_ELEC_FIELD_INTENSITY = 145,         // Total Electric Field Intensity
        X_ELEC_FIELD_INTENSITY = 146,         // X Component Of Electric Field Intensity
        Y_ELEC_FIELD_INTENSITY = 147,         // Y Component Of Electric Field Intensity
        Z_ELEC_FIELD_INTENSITY = 148,         // Z Component Of Electric Field Intensity
        TOTAL_ELEC_CURRENT_DENSITY = 149,         // Total Electric Current Density
        X_ELEC_CURRENT_DENSITY = 150,         // X Component Of Electric Current Density
        Y_ELEC_CURRENT_DENSITY = 151,         // Y Component Of Electric Current Density
        Z_ELEC_CURRENT_DENSITY = 152,         // Z Component Of Electric Current Density
        ELEC_VOLTAGE = 153,         // Voltage
        ELEC_HEAT_RATE = 154,         // Electric Heat Rate
        TOTAL_ANGULAR_DISPLACEMENT = 155,         // Total Angular Displacement
        X_ANGULAR_DISPLACEMENT = 156,         // X Component Of Angular Displacement
        Y_ANGULAR_DISPLACEMENT = 157,         // Y Component Of Angular Displacement
        Z_ANGULAR_DISPLACEMENT = 158,         // Z Component Of Angular Displacement
        TOTAL_ANGULAR_VELOCITY = 159,         // Total Angular Velocity
        X_ANGULAR_VELOCITY = 160,         // X Component Of Angular Velocity
        Y_ANGULAR_VELOCITY = 161,         // Y Component Of Angular Velocity
        Z_ANGULAR_VELOCITY = 162,         // Z Component Of Angular Velocity
        TOTAL_ANGULAR_ACCELERATION = 163,         // Total Angular Acceleration
        X_ANGULAR_ACCELERATION = 164,         // X Component Of Angular Acceleration
        Y_ANGULAR_ACCELERATION = 165,         // Y Component Of Angular Acceleration
        Z_ANGULAR_ACCELERATION = 166,         // Z Component Of Angular Acceleration
        X_VELOCITY_RS = 167,         // XComponent Of Velocity RS
        Y_VELOCITY_RS = 168,         // YComponent Of Velocity RS
        Z_VELOCITY_RS = 169,         // ZComponent Of Velocity RS
        X_ACCELERATION_RS = 170,         // XComponent Of Acceleration RS
        Y_ACCELERATION_RS = 171,         // YComponent Of Acceleration RS
        Z_ACCELERATION_RS = 172,         // ZComponent Of Acceleration RS
        EFFECTIVE_STRESS_RS = 173,         // Effective Stress RS
        TOTAL_ENERGY = 174,         // Total Energy
        INTERNAL_ENERGY = 175,         // Internal Energy
        PLASTIC_WORK = 176,         // Plastic Work
        X_MOMENTUM = 177,         // X Momentum
        Y_MOMENTUM = 178,         // Y Momentum
        Z_MOMENTUM = 179,         // Z Momentum
        X_TOTAL_MASS_AVE_VELOCITY = 180,         // X Mass Averaged Velocity
        Y_TOTAL_MASS_AVE_VELOCITY = 181,         // Y Mass Averaged Velocity
        Z_TOTAL_MASS_AVE_VELOCITY = 182,         // Z Mass Averaged Velocity
        /// <summary>
        /// Numbering jumps from 182 to 185 here. Neither 183 nor 184 is defined in this enum.
        /// </summary>
        VOLUME_REDUCTION_ELEMENTAL = 185,         // Volume Reduction
        X_CONTACT_FORCE = 186,         // X Contact Forces
        Y_CONTACT_FORCE = 187,         // Y Contact Forces
        Z_CONTACT_FORCE = 188,         // Z Contact Forces
        X_EXTERNAL_FORCE = 189,         // X External Forces
        Y_EXTERNAL_FORCE = 190,         // Y External Forces
        Z_EXTERNAL_FORCE = 191,         // Z External Forces
        Z_MAG_POTENTIAL = 192,         // Magnetic Vector Potential
        MAGNETIC_COENERGY = 193,         // Magnetic Coenergy
        PRESSURE = 194,         // Pressure
        DENSITY = 195,         // Density
        POSITION_TRACKER = 196,         // Displacement Page - SEPC

        X_ELEMENTAL_CSYS = 197,                   // X Elemental CSys
        Y_ELEMENTAL_CSYS = 198,                   // Y Elemental CSys
        Z_ELEMENTAL_CSYS = 199,                   // Z Elemental CSys
        VECTOR_ELEMENTAL_CSYS = 200,                   // Elemental CSys
        X_NODAL_CSYS = 201,                   // X Nodal CSys
        Y_NODAL_CSYS = 202,                   // Y Nodal CSys
        Z_NODAL_CSYS = 203,                   // Z Nodal CSys
        VECTOR_NODAL_CSYS = 204,                   // Nodal CSys

        X_AXIAL_FORCE_DIAGRAM = 205,                   // X Axial Force Diagram
        Y_AXIAL_FORCE_DIAGRAM = 206,                   // Y Axial Force Diagram
        Z_AXIAL_FORCE_DIAGRAM = 207,                   // Z Axial Force Diagram
        TOTAL_AXIAL_FORCE_DIAGRAM = 208,                   // Total Axial Force Diagram
        VECTOR_AXIAL_FORCE_DIAGRAM = 209,                   // Axial Force Diagram
        X_BENDING_MOMENT_DIAGRAM = 210,                   // X Bending Moment Diagram
        Y_BENDING_MOMENT_DIAGRAM = 211,                   // Y Bending Moment Diagram
        Z_BENDING_MOMENT_DIAGRAM = 212,                   // Z Bending Moment Diagram
        TOTAL_BENDING_MOMENT_DIAGRAM = 213,                   // Total Bending Moment Diagram
        VECTOR_BENDING_MOMENT_DIAGRAM = 214,                   // Bending Moment Diagram
        X_TORSIONAL_MOMENT_DIAGRAM = 215,                   // X Torsional Moment Diagram
        Y_TORSIONAL_MOMENT_DIAGRAM = 216,                   // Y Torsional Moment Diagram
        Z_TORSIONAL_MOMENT_DIAGRAM = 217,                   // Z Torsional Moment Diagram
        TOTAL_TORSIONAL_MOMENT_DIAGRAM = 218,                   // Total Torsional Moment Diagram
        VECTOR_TORSIONAL_MOMENT_DIAGRAM = 219,                   // Torsional Moment Diagram
        X_SHEAR_FORCE_DIAGRAM = 220,                   // X Shear Force Diagram
        Y_SHEAR_FORCE_DIAGRAM = 221,                   // Y Shear Force Diagram
        Z_SHEAR_FORCE_DIAGRAM = 222,                   // Z Shear Force Diagram
        TOTAL_SHEAR_FORCE_DIAGRAM = 223,                   // Total Shear Force Diagram
        VECTOR_SHEAR_FORCE_DIAGRAM = 224,                   // Shear Force Diagram
        SHEAR_MOMENT_DIAGRAM_MY = 225,                   // My
        SHEAR_MOMENT_DIAGRAM_MZ = 226,                   // Mz
        SHEAR_MOMENT_DIAGRAM_SFY = 227,                   // Sfy
        SHEAR_MOMENT_DIAGRAM_SFZ = 228,                   // Sfz
        SHEAR_MOMENT_DIAGRAM_UY = 229,                   // Uy
        SHEAR_MOMENT_DIAGRAM_UZ = 230,                   // Uz
        SHEAR_MOMENT_DIAGRAM_MSUM = 231,                   // Mt
        SHEAR_MOMENT_DIAGRAM_SFSUM = 232,                   // Sft
        SHEAR_MOMENT_DIAGRAM_USUM = 233,                   // Ut
        /// <summary>
        /// From here through 287 the members have no trailing comment. Their numbers are still
        /// explicit, so position in the list does not affect the value.
        /// </summary>
        SHEAR_MOMENT_DIAGRAM_TOTAL = 234,
        SHEAR_MOMENT_DIAGRAM_VECTOR = 235,                   // Shear/Moment Diagram

        GASKET_PRESSURE_X = 236,                   // X-Comp: Pressure
        GASKET_PRESSURE_XY = 237,                   // XY-Comp: Pressure
        GASKET_PRESSURE_XZ = 238,                   // XZ-Comp: Pressure
        GASKET_TOTAL_CLOSURE_X = 239,                   // X-Comp: Total Closure
        GASKET_TOTAL_CLOSURE_XY = 240,                   // XY-Comp: Total Closure
        GASKET_TOTAL_CLOSURE_XZ = 241,                   // XZ-Comp: Total Closure

        EQUIVALENT_CREEP_STRAIN = 242,                   // Equivalent Creep Strain
        EQUIVALENT_TOTAL_STRAIN_RST = 243,                   // Equivalent Total Strain

        STABILIZATION_ENERGY = 244,                   // Stabilization Energy
        CONTACT_CONTACTING_AREA = 245,                   // Contacting Area

        FORCE_REACTION_TRACKER = 246,                   // Force Reaction Page - SEPC
        MOMENT_REACTION_TRACKER = 247,                   // Moment Reaction Page - SEPC
        ROTORDYNAMIC_CAMPBELL_DIAGRAM = 248,                   // Rotordynamic Campbell Diagram

        CONTACT_MAX_DAMPING_PRESSURE = 249,                   // Damping Pressure
        EFFECTIVE_STRAIN_RST = 250,                   // Effective RST Strain
        EQUIVALENT_PLASTIC_STRAIN_RST = 251,                   // Equivalent Plastic-RST Strain
        EQUIVALENT_CREEP_STRAIN_RST = 252,                   // Equivalent Creep-RST Strain

        /// <summary>
        /// The shell stress members repeat one pattern of three components, 11, 22 and 12, for each
        /// of four stress kinds. Within a kind the component offset is 0, 1 or 2, so membrane 22 is
        /// 253 + 1 = 254 and top peak 12 is 262 + 2 = 264.
        /// </summary>
        SHELL_MEMBRANE_STRESS_11 = 253,                   // S11: Membrane Stress
        SHELL_MEMBRANE_STRESS_22 = 254,                   // S22: Membrane Stress
        SHELL_MEMBRANE_STRESS_12 = 255,                   // S12: Membrane Stress
        SHELL_BENDING_STRESS_11 = 256,                   // S11: Bending Stress
        SHELL_BENDING_STRESS_22 = 257,                   // S22: Bending Stress
        SHELL_BENDING_STRESS_12 = 258,                   // S12: Bending Stress
        SHELL_BOTTOM_PEAK_STRESS_11 = 259,                   // S11: Bottom Peak Stress
        SHELL_BOTTOM_PEAK_STRESS_22 = 260,                   // S22: Bottom Peak Stress
        SHELL_BOTTOM_PEAK_STRESS_12 = 261,                   // S12: Bottom Peak Stress
        SHELL_TOP_PEAK_STRESS_11 = 262,                   // S11: Top Peak Stress
        SHELL_TOP_PEAK_STRESS_22 = 263,                   // S22: Top Peak Stress
        SHELL_TOP_PEAK_STRESS_12 = 264,                   // S12: Top Peak Stress

        CONTACT_FLUID_PRESSURE = 265,                   // Contact Fluid Pressure

        FRACTURE_JINT = 266,                   // J-Integral
        FRACTURE_SIFS_K1 = 267,                   // SIFS: K1
        FRACTURE_SIFS_K2 = 268,                   // SIFS: K2
        FRACTURE_SIFS_K3 = 269,                   // SIFS: K3
        FRACTURE_VCCT_G1 = 270,                   // VCCT: G1
        FRACTURE_VCCT_G2 = 271,                   // VCCT: G2
        FRACTURE_VCCT_G3 = 272,                   // VCCT: G3
        FRACTURE_VCCT_GT = 273,                   // VCCT: GT

        DAMAGE_VARIABLE = 274,
        MAXIMUM_PREVIOUS_STRAIN_ENERGY = 275,
        MAX_FAILURE_CRITERIA = 276,
        FIBER_TENSILE_FAILURE = 277,
        FIBER_COMPRESSIVE_FAILURE = 278,
        MATRIX_TENSILE_FAILURE = 279,
        MATRIX_COMPRESSIVE_FAILURE = 280,
        DAMAGE_STATUS = 281,
        FIBER_TENSILE_DAMAGE_VARIABLE = 282,
        FIBER_COMPRESSIVE_DAMAGE_VARIABLE = 283,
        MATRIX_TENSILE_DAMAGE_VARIABLE = 284,
        MATRIX_COMPRESSIVE_DAMAGE_VARIABLE = 285,
        SHEAR_DAMAGE_VARIABLE = 286,
        ENERGY_DISSIPATED_PER_UNIT_VOLUME = 287,

        CONTACT_MIN_GEOMETRIC_SLIDING_DISTANCE = 288,   // Min geometric sliding distance
        CONTACT_MAX_GEOMETRIC_SLIDING_DISTANCE = 289,   // Max geometric sliding distance


        SPRING_ELONGATION_TRACKER = 290,
        SPRING_VELOCITY_TRACKER = 291,
        SPRING_ELASTIC_FORCE_TRACKER = 292,
        SPRING_DAMPING_FORCE_TRACKER = 293,

        BOLT_ADJUSTMENT = 294,
        BOLT_WORKLOAD = 295,

        FLUID116_FLOW_RATE = 296,
        FLUID116_HT_COND_RATE = 297,
        FLUID116_HT_TRANSP_RATE = 298,

        CONTACT_DEPTH = 299,							// Contact depth

        CONTACT_MAX_CLOSEDPENETRATION = 300,			// Max closed penetration
        CONTACT_NUM_POINTSTOOMUCHPENETRATION = 301,		// Number of contact points too much penetration

        CONTACT_MAX_DAMPING_STRESS = 302,				// Damping frictional stress
        CONTACT_VOLUME_LOSS_DUETOWEAR = 303,			// Volume loss due to wear

        CONTACT_STRAIN_ENERGY = 304,					// Strain energy at contact surface
        CONTACT_FRICTIONAL_DISSIPATION_ENERGY = 305,	// Frictional dissipation enegy at contact
        CONTACT_DAMPING_DISSIPATION_ENERGY = 306,		// Damping dissipation energy at contact

        FRACTURE_TSTRESS = 307,							// T-Stress Result
        FRACTURE_MFOR_TX = 308,							// MFOR TX Result
        FRACTURE_MFOR_TY = 309,							// MFOR TY Result
        FRACTURE_MFOR_TZ = 310,							// MFOR TZ Result
        FRACTURE_CSTAR = 311,							// Cstar Result
        FRACTURE_DLTA = 312,							// Delta Result
        FRACTURE_DLTN = 313,							// Delta N Result
        FRACTURE_DLTK = 314,							// Delta K Result
        FRACTURE_R = 315,							    // R Vector Result

        // Composites
        FACTOR_RESERVE_INVERSE_COMPOSITE_FAILURE_TOOL = 321,             // Reserve Factor (Inverse)
        /// <summary>
        /// Numbering resumes at 321 just above this member, after 315. Values 316 through 320 are
        /// not members of this enum.
        /// </summary>
        FACTOR_SAFETY_COMPOSITE_FAILURE_TOOL = 322,
        MARGIN_SAFETY_COMPOSITE_FAILURE_TOOL = 323,

        CONTACT_TOTAL_FORCE_CONTACT_PRESSURE_X = 324,							// Contact Force, X-Direction
        CONTACT_TOTAL_FORCE_CONTACT_PRESSURE_Y = 325,							// Contact Force, Y-Direction
        CONTACT_TOTAL_FORCE_CONTACT_PRESSURE_Z = 326,							// Contact Force, Z-Direction

        CONTACT_TOTAL_FORCE_TANGENTIAL_PRESSURE_X = 327,						// Frictional Force, X-Direction
        CONTACT_TOTAL_FORCE_TANGENTIAL_PRESSURE_Y = 328,						// Frictional Force, Y-Direction
        CONTACT_TOTAL_FORCE_TANGENTIAL_PRESSURE_Z = 329,						// Frictional Force, Z-Direction

        CONTACT_SLIDING_INDICATION = 330,										// Sliding infication

        X_FLEXIBLE_ROTATION = 331,
        Y_FLEXIBLE_ROTATION = 332,
        Z_FLEXIBLE_ROTATION = 333,

        CONTACT_HEAT_FLUX = 334,												// Heat Flux

        TOPOLOGY_OPTIMIZATION_PSEUDO_DENSITY = 335,
        TOPOLOGY_OPTIMIZATION_VOLUME_EXTRACTION = 336,
        TOPOLOGY_OPTIMIZATION_MASS_EXTRACTION = 337,
        TOPOLOGY_OPTIMIZATION_PSEUDO_NODAL_DENSITY = 338,

        ACOUSTIC_PRESSURE = 339,										
        ACOUSTIC_TOTAL_VELOCITY = 340,									
        ACOUSTIC_X_VELOCITY = 341,									
        ACOUSTIC_Y_VELOCITY = 342,
        ACOUSTIC_Z_VELOCITY = 343,

        ACOUSTIC_KINETIC_ENERGY = 344,
        ACOUSTIC_POTENTIAL_ENERGY = 345,
        ELEMENTAL_KINETIC_ENERGY = 346,

        X_FORCE_REACTION = 347,
        Y_FORCE_REACTION = 348,
        Z_FORCE_REACTION = 349,

        ACOUSTIC_FARFIELD_SPL = 350,
        ACOUSTIC_FARFIELD_WEIGHTED_SPL = 351,
        ACOUSTIC_FARFIELD_MAX_PRESSURE = 352,
        ACOUSTIC_FARFIELD_PHASE = 353,
        ACOUSTIC_FARFIELD_DIRECTIVITY = 354,
        ACOUSTIC_FARFIELD_MAX_SCATTERED_PRESSURE = 355,
        ACOUSTIC_FARFIELD_TARGET_STRENGTH = 356,
        ACOUSTIC_FARFIELD_SOUND_POWER_LEVEL = 357,

        ACOUSTIC_UNWEIGHTED_SPL = 358,
        ACOUSTIC_WEIGHTED_SPL = 359,
        ACOUSTIC_UNWEIGHTED_FREQUENCY_BAND_SPL = 360,
        ACOUSTIC_WEIGHTED_FREQUENCY_BAND_SPL = 361,

        ERODED_KINETIC_ENERGY = 362,
        ERODED_INTERNAL_ENERGY = 363,

        X_RIGID_BODY_VELOCITY = 364,
        Y_RIGID_BODY_VELOCITY = 365,
        Z_RIGID_BODY_VELOCITY = 366,

        ADDED_MASS = 367,

        HOURGLASS_ENERGY = 368,

        ACOUSTIC_TRANSMISSION_LOSS = 369,

        ACOUSTIC_ABSORPTION_COEFFICIENT = 370,
        ACOUSTIC_RETURN_LOSS = 371,

        ACOUSTIC_FARFIELD_SPL_MIC = 372,							// Pressure of Sound
        ACOUSTIC_FARFIELD_WEIGHTED_SPL_MIC = 373,					// Weighted Pressure of Sound
        ACOUSTIC_FARFIELD_MAX_PRESSURE_MIC = 374,					// Max Pressure of Sound
        ACOUSTIC_FARFIELD_PHASE_MIC = 375,

        CONTACT_CONTACT_POINTS_TOO_MUCH_SLIDING = 376,
        ACOUSTIC_DIFFUSE_SOUND_TRANSMISSION_LOSS = 377,				// Diffused Sound Transmission Loss
        ACOUSTIC_ERP = 378,											// Pressure ERP
        ACOUSTIC_ERP_LEVEL = 379,									// Pressure ERP Level

        LATTICE_OPTIMIZATION_DENSITY = 380,
        LATTICE_OPTIMIZATION_NODAL_DENSITY = 381,

        ELEMENT_VOLUME = 382,
        CONTACT_ENERGY = 383,
        ACOUSTIC_ERP_WAT = 384,										// Pressure ERP , but without transducer weighting , atilde function
        ACOUSTIC_ERP_LEVEL_WAT = 385,								// PressureERP in dB but without transducer weighting , atilde function
        ACCUMULATED_EQUIVALENT_PLASTIC_STRAIN = 386,
        ACOUSTIC_FARFIELD_SOUND_POWER_LEVEL_WAT = 387,				// Radiated Sound Power Level
        ACOUSTIC_FARFIELD_SPL_MIC_WAT = 388,						// Pressure in Microphone , no weighting function

        CONTACT_PAIR_FORCE_CONVERGENCE_NORM = 389,
        /// <summary>
        /// Numbering jumps from 389 to 393. Values 390 through 392 are not members of this enum.
        /// </summary>
        CONTACT_MAX_TANGENTIAL_FLUID_PRESSURE = 393,
        CHARGE_REACTION = 394,
        ELECTRICAL_IMPEDANCE = 395,
        LINE_PRESSURE = 396,
        QUALITY_FACTOR = 397,
        /// <summary>
        /// This is the highest defined value, 398. Because of the gaps, it is not equal to the
        /// member count minus one.
        /// </summary>
        COUPLING_COEFFICIENT = 398
    };

    //
    //  Scoping Information
    // 
    public enum DSScopingType
    {
        /// <summary>
        /// Members here have no explicit values, so each one takes its position in the list,
        /// counting from 0. Inserting, removing or reordering a member renumbers every member after
        /// it and changes what an integer stored or exchanged across the interop boundary means.
        /// Add new members only at the end, or give them explicit values.
        /// </summary>
        TYPE_ASSEMBLY_SCOPING,           // Geometry assembly scoping type.
        TYPE_PART_SCOPING,               // Geometry part scoping type.
        TYPE_SURFACE_SCOPING,            // Surface Entity scoping.
        TYPE_UNKNOWN_SCOPING,            // Scoping type unknown.
        TYPE_VERTEX_SCOPING,             // Geometry vertex entity scoping type.
        TYPE_EDGE_SCOPING,               // Geometry edge entity scoping type.
        TYPE_COMPONENT_SCOPING,          // Geometry component entity scoping type. An Overlapping Parts CutCells Parts.
        TYPE_NODAL_SCOPING,              // Scoping is based on nodes (node IDs).
        TYPE_ELEMENT_SCOPING,            // Scoping is based on elements (element IDs).
        TYPE_ELEMENT_FACE_SCOPING,       // Scoping is based on element faces (element face IDs).
        TYPE_ELEMENT_EDGE_SCOPING,       // Scoping is based on element egdes (element edge IDs).
        TYPE_EDGE_MESH_REGION_SCOPING,   // Mesh region edge entity scoping type.
        TYPE_FACE_MESH_REGION_SCOPING,   // Mesh region face entity scoping type.
    }

    /// <summary>
    /// Zero is kScopingDefineByUnknown, so an unset field of this type reads as unknown rather than
    /// as direct or remote-point scoping.
    /// </summary>
    public enum DSScopingDefineBy
    {
        kScopingDefineByUnknown = 0,    // unknown scoping.
        kScopingDefineByDirect = 1,    // direct scoping, nodal or elemental.
        kScopingDefineByRemotePoint = 2,    // remote point scoping. 
    }
    public enum DSSetDriverStyle
    {
        /// <summary>
        /// Zero is kSDUndefined, so a default value means no driver style was chosen. Callers
        /// cannot treat it as kSDTime.
        /// </summary>
        kSDUndefined = 0,
        kSDTime = 1,    // all results; sweep through time; constant mode, iteration.
        kSDResultSet = 2,    // mode, iteration.
        kSDMaxOverTime = 3,    // max over time
        /// <summary>
        /// The "of max" and "of min" styles report where the extreme occurs, meaning the time,
        /// phase or mode, not the extreme value itself. Where the same extreme is reached more than
        /// once, the comments state that the last occurrence is the one reported.
        /// </summary>
        kSDTimeOfMax = 4,    // time of last max
        kSDMaxOverPhase = 5,    // max over phase angle
        kSDPhaseOfMax = 6,    // phase angle of last max
        /// <summary>
        /// The cyclic-phase pair, 7 and 8, is separate from the plain phase pair, 5 and 6, so a
        /// consumer handling phase styles has to test both pairs.
        /// </summary>
        kSDMaxOfCyclicPhase = 7,    // max over phase angle using cyclic symmetry
        kSDCyclicPhaseOfMax = 8,    // cyclic phase angle of last max
        kSDMaxOverModes = 9,    // max over modes
        kSDModeOfMax = 10,   // mode of last max
        kSDIterationStep = 11,	  // set is iteration step
        /// <summary>
        /// The minimum styles were given 12 and 13, after kSDIterationStep, rather than next to
        /// their maximum counterparts at 3 and 4. A range check such as "value between 3 and 10"
        /// therefore misses them.
        /// </summary>
        kSDMinOverTime = 12,   // min over time
        kSDTimeOfMin = 13,   // time of last min
    }
    public enum DSSafetyDisplayType
    {
        /// <summary>
        /// Zero is the undefined type for both safety enums, so an unset field never silently
        /// selects factor, margin or yield.
        /// </summary>
        DISPLAY_SAFETY_UNDEFINED_TYPE = 0,
        DISPLAY_SAFETY_FACTOR = 1,      // factor of safety plot/result
        DISPLAY_SAFETY_MARGIN = 2,      // margin of safety plot/result
        DISPLAY_SAFETY_NONDIMENSIONAL_STRESS = 3,      // nondimensional stress plot/result
    }
    public enum DSSafetyLimitType
    {
        /// <summary>
        /// SAFETY_LIMIT_CUSTOM implies that a limit value comes from elsewhere. This enum only
        /// records which kind of limit applies.
        /// </summary>
        SAFETY_LIMIT_UNDEFINED_TYPE = 0,
        SAFETY_LIMIT_YIELD = 1,      // yield
        SAFETY_LIMIT_ULTIMATE = 2,      // ultimate
        SAFETY_LIMIT_CUSTOM = 3,      // custom
    }

    //
    //   Simulation types.
    //
    public enum DSSimulationType
    {
        /// <summary>
        /// Simulation types are exchanged by number. KSIMULATION_TOPOLOGY_OPTIMIZATION begins with
        /// an upper-case K, unlike the other members, and the name has to be used as written.
        /// </summary>
        kSIMULATION_STATIC = 0,    // static simulation type.
        kSIMULATION_HARMONIC = 1,    // harmonic simulation type.
        kSIMULATION_TRANSIENT = 2,    // transient simulation type.
        kSIMULATION_SPECTRUM = 3,    // Spectrum simulation type.
        kSIMULATION_BUCKLING = 4,    // buckling simulation type.
        kSIMULATION_MODAL = 5,    // modal simulation type.
        kSIMULATION_INITIAL_CONTACT = 6,    // initial contact simulation type.
        kSIMULATION_MBD = 7,    // Mbd simulation type.
        kSIMULATION_SHAPE = 8,    // shape optimization simulation type.
        kSIMULATION_RESPONSE_SPECTRUM = 9,    // Response spectrum simulation type.
        kSIMULATION_EXPLICIT = 10,    // explicit dynamics simulation type.
        kSIMULATION_DESIGNASSESSMENT = 11,    // design assessment simulation type.
        kSIMULATION_CONDENSE_GEOMETRY = 12,    // condense geometry simulation type.
        /// <summary>
        /// The capital K is part of this member's name. Code that refers to it must match the name
        /// as it stands.
        /// </summary>
        KSIMULATION_TOPOLOGY_OPTIMIZATION = 13,    // topology optimization simulation type.
        kSIMULATION_SUBSTRUCTURE_GENERATION = 14,    // substructure generation
    }

    public enum DSSimulationSequenceType
    {
        kSIMULATION_SEQUENCE_SINGLE_STEP = 0,    // single step simulation sequence.
        kSIMULATION_SEQUENCE_MULTI_STEP = 1,    // multiple step simulation sequence.
    }

    public enum DSRotationPlane
    {
        /// <summary>
        /// Zero means no rotation plane. The other members each name the two axes that span the
        /// plane.
        /// </summary>
        kRotationPlaneNone = 0,
        kRotationPlaneXY = 1,
        kRotationPlaneYZ = 2,
        kRotationPlaneXZ = 3,
    }

    public enum DSScatteredFieldFormulation
    {
        /// <summary>
        /// Zero is program controlled, so a default value hands the choice to the program instead
        /// of turning the formulation on or off.
        /// </summary>
        kScatteredFieldFormulation_ProgramControlled = 0,    // program controlled option for scattered field formulation
        kScatteredFieldFormulation_Off = 1,    // scattered field formulation turned off
        kScatteredFieldFormulation_On = 2,    // scattered field formulation turned on
    }
    public enum DSScatteringOutPutType
    {
        kScatteringOutPutType_Total = 0,    // total pressure
        kScatteringOutPutType_Scattered = 1,    // scattered pressure
    }

    //
    // Contact type
    // 
    public enum DSSlidingContact
    {
        /// <summary>
        /// Zero is the discrete surface-to-surface form, so this is what a default value selects.
        /// </summary>
        scDISCRETE_SURFACE = 0, // discrete surface-to-surface
        scCONNECTED_SURFACE = 1, // contact between two connected surface
    }

    //
    //  Combination type of solution (SE object combination)
    //  
    public enum DSSolutionCombinationDriverStyle
    {
        /// <summary>
        /// Zero is the default combination style. The "over combo" members yield the extreme value
        /// across combinations, while the "combo of" members yield the combination at which the
        /// extreme occurs. Max and min alternate, at 1, 2 and 3, 4.
        /// </summary>
        kSolutionCombinationDefault = 0,     //  Default values
        kSolutionCombinationMaxOverCombo = 1,     //   Max value
        kSolutionCombinationComboOfMax = 2,     //   Combo of Max
        kSolutionCombinationMinOverCombo = 3,     //   Min value
        kSolutionCombinationComboOfMin = 4,     //   Combo of Min
    }

    public enum DSSelectNodesElementsByIdType
    {
        /// <summary>
        /// Zero is unknown, so an unset selection type matches none of nodes, elements or element
        /// faces.
        /// </summary>
        DSSelectNodesElementsByIdTypeUnknown = 0,
        DSSelectNodesElementsByIdTypeNodes = 1,
        DSSelectNodesElementsByIdTypeElements = 2,
        DSSelectNodesElementsByIdTypeElementFaces = 3
    }

    public enum DSSolInfoToolResponseSeqSelectionMode
    {
        /// <summary>
        /// Zero is unknown. First and Last need no step, while ByStep, at 3, depends on a step
        /// number held elsewhere.
        /// </summary>
        DSSolInfoToolResponseSeqSelectionModeUnknown = 0,
        DSSolInfoToolResponseSeqSelectionModeFirst = 1,
        DSSolInfoToolResponseSeqSelectionModeLast = 2,
        DSSolInfoToolResponseSeqSelectionModeByStep = 3,
    }

    public enum DSShellBodyDimension
    {
        /// <summary>
        /// The values equal the dimension count, 2 or 3. There is no member at 0, so a
        /// default-initialized field holds an unnamed value rather than either dimension.
        /// </summary>
        kDimension2D = 2,
        kDimension3D = 3,
    }

    public enum DSShellFaceEnum
    {
        /// <summary>
        /// kTopAndBottemShellFace keeps its spelling as part of the member name. Renaming it breaks
        /// source that refers to it, though the integer 2 stays the same.
        /// </summary>
        kTopShellFace = 0,
        kBottomShellFace = 1,
        kTopAndBottemShellFace = 2,
        kMiddleShellFace = 3,
        kBendingShellFace = 4,
        kProgramControlledShellFace = 5,
        kByScopingShellFace = 6,
        kAllShellFace = 7
    }

    public enum DSShellInertiaUpdateEnum
    {
        kDSShellInertiaUpdate_Recompute = 0,
        kDSShellInertiaUpdate_Rotate = 1,
    }

    public enum DSShellThermalVariation
    {
        /// <summary>
        /// The painted variants, 3 and 4, follow the linear and quadratic variants, 1 and 2, in the
        /// same order. A painted value is 2 more than its plain counterpart.
        /// </summary>
        kShellThermalVariationNoVariation = 0,
        kShellThermalVariationLinear = 1,
        kShellThermalVariationQuadratic = 2,
        kShellThermalVariationLinearPainted = 3,
        kShellThermalVariationQuadraticPainted = 4,
    }

    public enum DSSemiImplicitType
    {
        kSemiImplicit_None = 0,
        /// <summary>
        /// Zero means no semi-implicit handling, and 1 and 2 both enable it. A test for "enabled"
        /// should therefore compare against kSemiImplicit_None.
        /// </summary>
        kSemiImplicit_ProgramControlled = 1,
        kSemiImplicit_UserSpecified = 2,
    }

    public enum DSShellThicknessUpdateEnum
    {
        kDSShellThicknessUpdate_NODE = 0,
        kDSShellThicknessUpdate_ELEM = 1,
    }

    public enum DSShellOffsetType
    {
        /// <summary>
        /// The top, middle and bottom offsets are 0, 1 and 2. User defined, at 3, depends on an
        /// offset value held elsewhere.
        /// </summary>
        kDSShellTop = 0,
        kDSShellMiddle = 1,
        kDSShellBottom = 2,
        kDSShellUserDefined = 3,
    }

    public enum DSShellElementStiffnessOption
    {
        /// <summary>
        /// A negative value is used for unknown, so 0 is a real option, MembraneBending. A
        /// default-initialized field of this type therefore means MembraneBending, not unknown.
        /// </summary>
        kShellElementStiffnessOptionUnknown = -1,
        kShellElementStiffnessOptionMembraneBending = 0,
        kShellElementStiffnessOptionMembraneOnly = 1,
        kShellElementStiffnessOptionStressEval = 2,
    }


    public enum DSShellMBPType
    {
        /// <summary>
        /// The order here is membrane, bending, bottom peak, top peak. This is the same order as
        /// the SHELL_*_STRESS groups in DSResultType, which start at 253, 256, 259 and 262, that
        /// is, 253 + 3 × this value. The relation holds only while both enums keep their current
        /// numbers.
        /// </summary>
        kShellMembraneStress = 0,
        kShellBendingStress = 1,
        kShellBottomPeakStress = 2,
        kShellTopPeakStress = 3

    }

    public enum DSScaffoldConnectionTolType
    {
        /// <summary>
        /// Prompt, at 2, is separate from the global and local tolerance types, at 0 and 1.
        /// </summary>
        kScaffoldConnectionTolTypeGlobal = 0,
        kScaffoldConnectionTolTypeLocal = 1,
        kScaffoldConnectionTolTypePrompt = 2
    }
    public enum DSScaffoldMinimizeNumTriangles
    {
        kScaffoldMinimizeNumTrianglesNone = 0,
        kScaffoldMinimizeNumTrianglesConservative = 1,
        kScaffoldMinimizeNumTrianglesAggressive = 2
    }
    public enum DSSTLSmoothingType
    {
        kSTLSmoothingTypeLow = 0,				// lightly smooth mesh
        kSTLSmoothingTypeMedium = 1,			// medium smoothing of mesh
        kSTLSmoothingTypeHigh = 2,				// heavily smooth mesh
    }


    public enum DSRotordynCtrlsModeReuse
    {
        /// <summary>
        /// Zero is program controlled. Yes and No, at 1 and 2, force the choice either way.
        /// </summary>
        kModal_ModeReuse_ProgramControlled = 0,	// program controlled if mode reuse is considered in calcualtions
        kModal_ModeReuse_Yes = 1,				// mode reuse for modal simulation, mode shapes will be reused
        kModal_ModeReuse_No = 2,				// no mode reuse, each modal calculation is performed with full modal solve
    }

    public enum DSShellBWCWarpCorrectionEnum
    {
        kDSShellBWCWarpCorrection_No = 0,
        kDSShellBWCWarpCorrection_Yes = 1,
    }

    public enum DSSimplorerPinBehavior
    {
        kSimplorerPinPosition = 0,
        kSimplorerPinVelocity = 1,
        kSimplorerPinAcceleration = 2,
        kSimplorerPinForce = 3,
    }

    public enum DSShearMomentType
    {
        /// <summary>
        /// Zero is the total shear/moment. The two directional members, 1 and 2, are numbered by
        /// position only, with no axis named.
        /// </summary>
        kTotalSM = 0,
        kDirectionalSM1 = 1,
        kDirectionalSM2 = 2,
    }
}
