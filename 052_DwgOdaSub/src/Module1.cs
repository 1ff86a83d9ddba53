/*
 * Thin pointer shims that forward to native routines, plus a few managed conversions used when
 * reading and writing DWG data. InitializeSub allocates and constructs a 528-byte DwgOdaSubUtil
 * block and hands it out as an untyped handle. WriteToAcad, ReadFromAcad and OutputExtents cast
 * that handle back and forward their arguments unchanged to ecj, ebz and ecl. Most other members
 * do one of three things: fetch a class descriptor from oddbDwgClassMapDesc by a fixed index, pass
 * an object to gah or gaf, or do nothing at all. ConvertTextMode and GetScaleFactorToMeters are
 * pure lookups, ekw packs RGB bytes into a 32-bit color word, and fdy sizes an
 * eight-byte-per-element buffer with an overflow clamp.
 */
using System.Runtime.InteropServices;

namespace DwgOdaSub
{
    partial class Module1
    {
        /// <summary>
        /// Writes zero into the first eight bytes of self, then calls dxf with self and the 64-bit
        /// value stored at the start of pObject. Because the zero is written first, that slot is
        /// already zero when dxf runs. Returns self so the call can be used as an expression.
        /// </summary>
        internal static unsafe ar* dwb(ar* self, OdBaseObjectPtr* pObject)
        {
            *(long*)self = 0;
            // The value is read out of pObject here, so dxf receives the address pObject holds
            // rather than pObject itself.
            dxf(self, *(long*)pObject);
            return self;
        }

        /// <summary>
        /// Reads the first eight bytes of self as the OdDbDimStyleTableRecord pointer and returns
        /// it with no null check, so a zero slot yields null.
        /// </summary>
        internal static unsafe OdDbDimStyleTableRecord* dwc(bn* self)
        {
            return (OdDbDimStyleTableRecord*)*(long*)self;
        }

        /// <summary>
        /// Passes dwe the address sixteen bytes below the pointer stored at the start of self, not
        /// the stored pointer itself. For example, a stored value of 0x1010 reaches dwe as 0x1000.
        /// edr, fbs, fbt, fbu and fbw use the same back offset with their own callees.
        /// </summary>
        internal static unsafe void dwd(ca* self)
        {
            dwe(*(long*)self - 16L);
        }

        /// <summary>
        /// Each wrapper of this shape returns the descriptor that oddbDwgClassMapDesc gives for one
        /// hard-coded index. The literal alone picks the class, so editing it changes the class
        /// every caller receives.
        /// </summary>
        internal static unsafe OdRxClass* dxg()
        {
            return oddbDwgClassMapDesc(84);
        }

        internal static unsafe OdRxClass* dxk()
        {
            return oddbDwgClassMapDesc(34);
        }

        internal static unsafe OdRxClass* dxp()
        {
            return oddbDwgClassMapDesc(82);
        }

        internal static unsafe OdRxClass* dxy()
        {
            return oddbDwgClassMapDesc(79);
        }

        internal static unsafe OdRxClass* dyi()
        {
            return oddbDwgClassMapDesc(49);
        }

        internal static unsafe OdRxClass* dyj()
        {
            return oddbDwgClassMapDesc(48);
        }

        /// <summary>
        /// Returns ebn's result retyped as a char pointer; the cast changes only the pointer type,
        /// not the address.
        /// </summary>
        internal static unsafe char* dyu(OdString* self)
        {
            return (char*)ebn(self);
        }

        internal static unsafe OdRxClass* dzi()
        {
            return oddbDwgClassMapDesc(63);
        }

        internal static unsafe OdRxClass* dzl()
        {
            return oddbDwgClassMapDesc(62);
        }

        internal static unsafe OdRxClass* dzo()
        {
            return oddbDwgClassMapDesc(73);
        }

        internal static unsafe OdRxClass* dzv()
        {
            return oddbDwgClassMapDesc(42);
        }

        internal static unsafe OdRxClass* dzz()
        {
            return oddbDwgClassMapDesc(61);
        }

        internal static unsafe OdRxClass* eac()
        {
            return oddbDwgClassMapDesc(60);
        }

        internal static unsafe OdRxClass* eaf()
        {
            return oddbDwgClassMapDesc(65);
        }

        internal static unsafe OdRxClass* eah()
        {
            return oddbDwgClassMapDesc(64);
        }

        internal static unsafe OdRxClass* eal()
        {
            return oddbDwgClassMapDesc(69);
        }

        internal static unsafe OdRxClass* eao()
        {
            return oddbDwgClassMapDesc(68);
        }

        internal static unsafe OdRxClass* eaq()
        {
            return oddbDwgClassMapDesc(52);
        }

        internal static unsafe OdRxClass* eau()
        {
            return oddbDwgClassMapDesc(53);
        }

        internal static unsafe OdRxClass* eax()
        {
            return oddbDwgClassMapDesc(57);
        }

        internal static unsafe OdRxClass* eay()
        {
            return oddbDwgClassMapDesc(56);
        }

        internal static unsafe OdRxClass* ebc()
        {
            return oddbDwgClassMapDesc(51);
        }

        internal static unsafe OdRxClass* ebh()
        {
            return oddbDwgClassMapDesc(50);
        }

        /// <summary>
        /// Calls fuc on self and returns the same pointer, so the call can be chained or used as an
        /// expression.
        /// </summary>
        internal static unsafe OdString* ebr(OdString* self)
        {
            fuc(self);
            return self;
        }

		internal static unsafe void* InitializeSub()
		{
			DwgOdaSubUtil* subUtil = (DwgOdaSubUtil*)@new(528UL);
			bool constructed = false;
			DwgOdaSubUtil* result;
			try
			{
				// A null block skips ebx and yields null; constructed still becomes true, so
				// nothing is deleted.
				result = subUtil != null ? ebx(subUtil) : null;
				// Set only after ebx returns, so delete runs only when construction threw partway.
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					// The size given to delete matches the 528 given to @new; the two literals
					// must change together.
					delete(subUtil, 528UL);
				}
			}
			return result;
		}

		/// <summary>
		/// Casts the handle back to DwgOdaSubUtil*, the type InitializeSub returns as void*, and
		/// forwards every argument unchanged to ecj. MarshalAs U1 makes each bool, including the
		/// return value, cross the native boundary as a single byte.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		internal static unsafe bool WriteToAcad(void* pSubUtil, void* pUtil, char* fileName, char* version, [MarshalAs(UnmanagedType.U1)] bool binary, AcadVariables* vars, [MarshalAs(UnmanagedType.U1)] bool saveAsBlackAndWhite, [MarshalAs(UnmanagedType.U1)] bool associateDimsOnExport)
		{
			return ecj((DwgOdaSubUtil*)pSubUtil, pUtil, fileName, version, binary, vars, saveAsBlackAndWhite, associateDimsOnExport);
		}

		/// <summary>
		/// Same pattern for reading: the handle is retyped and all eleven arguments go to ebz in
		/// their declared order. factor is a pointer, so anything ebz writes through it is visible
		/// to the caller. The int result is passed back as ebz returns it.
		/// </summary>
		internal static unsafe int ReadFromAcad(void* pSubUtil, char* fileName, char* layoutName, [MarshalAs(UnmanagedType.U1)] bool discoverLayouts, [MarshalAs(UnmanagedType.U1)] bool binary, double* factor, [MarshalAs(UnmanagedType.U1)] bool isInserting, [MarshalAs(UnmanagedType.U1)] bool allowCPConversion, [MarshalAs(UnmanagedType.U1)] bool importHatch, [MarshalAs(UnmanagedType.U1)] bool centerImportedModel, [MarshalAs(UnmanagedType.U1)] bool importHiddenEntities)
		{
			return ebz((DwgOdaSubUtil*)pSubUtil, fileName, layoutName, discoverLayouts, binary, factor, isInserting, allowCPConversion, importHatch, centerImportedModel, importHiddenEntities);
		}

		/// <summary>
		/// Forwards the retyped handle and the two output pointers to ecl. The parameter order is
		/// max before min, and that order is kept when they are passed on.
		/// </summary>
		internal static unsafe void OutputExtents(void* pSubUtil, double* max, double* min)
		{
			ecl((DwgOdaSubUtil*)pSubUtil, max, min);
		}

        /// <summary>
        /// Passes self to gah, viewed as OdRxObject*. Every one-line method below that calls gah
        /// has this same shape and differs only in the pointer type it accepts; the cast is its
        /// only extra work.
        /// </summary>
        internal static unsafe void ecg(ExSystemServices* self)
        {
            gah((OdRxObject*)self);
        }

        /// <summary>
        /// No body, so a call does nothing; edq and the other empty methods in this class behave
        /// the same way.
        /// </summary>
        internal static unsafe void edp(ez* self)
        {
        }

        internal static unsafe void edq(ez* self)
        {
        }

        internal static unsafe void edr(fb* self)
        {
            eep(*(long*)self - 16L);
        }

        /// <summary>
        /// Retypes self from std.cb* to std.cc* and forwards the pointer and count unchanged to
        /// fvj; eed does the same with fvh.
        /// </summary>
        internal static unsafe long eec(std.cb* self, char* _Ptr, long _Count)
        {
            return fvj((std.cc*)self, _Ptr, _Count);
        }

        internal static unsafe long eed(std.cb* self, char* _Ptr, long _Count)
        {
            return fvh((std.cc*)self, _Ptr, _Count);
        }

        /// <summary>
        /// The text argument is never read and the call has no effect; elj likewise ignores its
        /// progress meter.
        /// </summary>
        internal static unsafe void efx(ExHostAppServices* self, OdString* text)
        {
        }

        /// <summary>
        /// Returns 9223372036854775807, which is long.MaxValue, as an unsigned value regardless of
        /// self. That is ulong.MaxValue halved and rounded down, so the result still fits in a
        /// signed 64-bit count.
        /// </summary>
        internal static unsafe ulong egi(std.ce* self)
        {
            return 9223372036854775807UL;
        }

        /// <summary>
        /// More fixed-index descriptor lookups follow. The indices are not contiguous or sorted, so
        /// each wrapper must keep its own literal.
        /// </summary>
        internal static unsafe OdRxClass* egq()
        {
            return oddbDwgClassMapDesc(86);
        }

        internal static unsafe OdRxClass* egt()
        {
            return oddbDwgClassMapDesc(44);
        }

        internal static unsafe OdRxClass* egw()
        {
            return oddbDwgClassMapDesc(36);
        }

        internal static unsafe OdRxClass* eha()
        {
            return oddbDwgClassMapDesc(25);
        }

        internal static unsafe OdRxClass* ehd()
        {
            return oddbDwgClassMapDesc(20);
        }

        internal static unsafe OdRxClass* ehg()
        {
            return oddbDwgClassMapDesc(21);
        }

        internal static unsafe OdRxClass* ehj()
        {
            return oddbDwgClassMapDesc(27);
        }

        internal static unsafe OdRxClass* ehn()
        {
            return oddbDwgClassMapDesc(19);
        }

        internal static unsafe OdRxClass* eht()
        {
            return oddbDwgClassMapDesc(39);
        }

        internal static unsafe OdRxClass* ehx()
        {
            return oddbDwgClassMapDesc(45);
        }

        internal static unsafe OdRxClass* eib()
        {
            return oddbDwgClassMapDesc(46);
        }

        internal static unsafe OdRxClass* eig()
        {
            return oddbDwgClassMapDesc(35);
        }

        internal static unsafe OdRxClass* eik()
        {
            return oddbDwgClassMapDesc(26);
        }

        internal static unsafe OdRxClass* eio()
        {
            return oddbDwgClassMapDesc(18);
        }

        internal static unsafe OdRxClass* eir()
        {
            return oddbDwgClassMapDesc(17);
        }

        internal static unsafe OdRxClass* eiu()
        {
            return oddbDwgClassMapDesc(24);
        }

        /// <summary>
        /// ekg, ekh and ekn hand stream, short-named and system-services objects to gah in the same
        /// way as ecg.
        /// </summary>
        internal static unsafe void ekg(OdStreamBuf* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void ekh(hd* self)
        {
            gah((OdRxObject*)self);
        }

        /// <summary>
        /// Hands p straight to odrxFree; ekx below is identical.
        /// </summary>
        internal static unsafe void eki(void* p)
        {
            odrxFree(p);
        }

        internal static unsafe void ekl(OdNonCopyable* self)
        {
        }

        internal static unsafe void ekn(OdRxSystemServices* self)
        {
            gah((OdRxObject*)self);
        }

        /// <summary>
        /// Packs three color bytes into the word at pRGBM after calling gaj with kByColor. Red
        /// lands in bits 16 to 23 and green in bits 8 to 15, while the mask 0xFF0000FF keeps the
        /// current top byte and low byte. The next line then clears the low byte and ORs in blue.
        /// Example: red 0x12, green 0x34 and blue 0x56 with a top byte of 0xC3 give 0xC3123456.
        /// </summary>
        internal static unsafe void ekw(uint* pRGBM, byte red, byte green, byte blue)
        {
            gaj(pRGBM, OdCmEntityColor.ColorMethod.kByColor);
            // The word is read here, after gaj has run, so whatever gaj left in the top byte
            // survives the packing.
            uint rgb = ((uint)red << 8 | (uint)green) << 8 | (*pRGBM & 4278190335U);
            *pRGBM = rgb & 4294967040U | blue;
        }

        internal static unsafe void ekx(void* p)
        {
            odrxFree(p);
        }

        internal static unsafe void ekz(std.cg._Bxty* self)
        {
        }

        internal static unsafe void ela(std.ef* self)
        {
        }

        internal static unsafe void elj(ExHostAppServices* self, OdDbHostAppProgressMeter* pProgressMeter)
        {
        }

        /// <summary>
        /// A C# char is 16 bits, so retyping formatString as ushort* leaves the characters intact.
        /// A ushort* does not convert to char*, so this call goes to the ushort* overload of elt
        /// with the same argument list.
        /// </summary>
        internal static unsafe OdString* elt(OdString* self, char* formatString, sbyte* argList)
        {
            return elt(self, (ushort*)formatString, argList);
        }

        /// <summary>
        /// Both elx and ely return the stored btc descriptor. ely ignores its self argument, so
        /// every instance reports the same class.
        /// </summary>
        internal static unsafe OdRxClass* elx()
        {
            return btc;
        }

        internal static unsafe OdRxClass* ely(OdDbEntity_Dumper* self)
        {
            return btc;
        }

        /// <summary>
        /// Forwards the protocol query unchanged to fds together with self.
        /// </summary>
        internal static unsafe OdRxObject* elz(OdDbEntity_Dumper* self, OdRxClass* protocolClass)
        {
            return fds(self, protocolClass);
        }

        /// <summary>
        /// Passes the plane to gaf viewed as its OdGeEntity3d base; ens and ent do the same for
        /// arcs and line segments.
        /// </summary>
        internal static unsafe void emg(OdGePlane* self)
        {
            gaf((OdGeEntity3d*)self);
        }

        /// <summary>
        /// Maps a vertical and a horizontal text alignment to one of 24 attachment points. The
        /// vertical mode picks the row (Baseline, Bottom, Middle or Top) and the horizontal mode
        /// picks the column (Left, Center, Right, Align, Fit or Middle). A pair outside those four
        /// vertical and six horizontal values keeps the Bottom_Left default, so it gives the same
        /// result as kTextBottom with kTextLeft. Example: kTextVertMid with kTextRight gives
        /// Middle_Right.
        /// </summary>
        internal static AcadAttachmentPoint ConvertTextMode(OdDb.TextVertMode vm, OdDb.TextHorzMode hm)
        {
            // Default result for any combination not matched by the branches below.
            AcadAttachmentPoint result = AcadAttachmentPoint.Bottom_Left;

            // kTextBase selects the Baseline row; an unlisted horizontal mode inside it still
            // leaves the default.
            if (vm == OdDb.TextVertMode.kTextBase)
            {
                if (hm == OdDb.TextHorzMode.kTextLeft)
                {
                    result = AcadAttachmentPoint.Baseline_Left;
                }
                else if (hm == OdDb.TextHorzMode.kTextCenter)
                {
                    result = AcadAttachmentPoint.Baseline_Center;
                }
                else if (hm == OdDb.TextHorzMode.kTextRight)
                {
                    result = AcadAttachmentPoint.Baseline_Right;
                }
                else if (hm == OdDb.TextHorzMode.kTextAlign)
                {
                    result = AcadAttachmentPoint.Baseline_Align;
                }
                else if (hm == OdDb.TextHorzMode.kTextFit)
                {
                    result = AcadAttachmentPoint.Baseline_Fit;
                }
                else if (hm == OdDb.TextHorzMode.kTextMid)
                {
                    result = AcadAttachmentPoint.Baseline_Middle;
                }
            }
            else if (vm == OdDb.TextVertMode.kTextBottom)
            {
                if (hm == OdDb.TextHorzMode.kTextLeft)
                {
                    result = AcadAttachmentPoint.Bottom_Left;
                }
                else if (hm == OdDb.TextHorzMode.kTextCenter)
                {
                    result = AcadAttachmentPoint.Bottom_Center;
                }
                else if (hm == OdDb.TextHorzMode.kTextRight)
                {
                    result = AcadAttachmentPoint.Bottom_Right;
                }
                else if (hm == OdDb.TextHorzMode.kTextAlign)
                {
                    result = AcadAttachmentPoint.Bottom_Align;
                }
                else if (hm == OdDb.TextHorzMode.kTextFit)
                {
                    result = AcadAttachmentPoint.Bottom_Fit;
                }
                else if (hm == OdDb.TextHorzMode.kTextMid)
                {
                    result = AcadAttachmentPoint.Bottom_Middle;
                }
            }
            else if (vm == OdDb.TextVertMode.kTextVertMid)
            {
                if (hm == OdDb.TextHorzMode.kTextLeft)
                {
                    result = AcadAttachmentPoint.Middle_Left;
                }
                else if (hm == OdDb.TextHorzMode.kTextCenter)
                {
                    result = AcadAttachmentPoint.Middle_Center;
                }
                else if (hm == OdDb.TextHorzMode.kTextRight)
                {
                    result = AcadAttachmentPoint.Middle_Right;
                }
                else if (hm == OdDb.TextHorzMode.kTextAlign)
                {
                    result = AcadAttachmentPoint.Middle_Align;
                }
                else if (hm == OdDb.TextHorzMode.kTextFit)
                {
                    result = AcadAttachmentPoint.Middle_Fit;
                }
                else if (hm == OdDb.TextHorzMode.kTextMid)
                {
                    result = AcadAttachmentPoint.Middle_Middle;
                }
            }
            else if (vm == OdDb.TextVertMode.kTextTop)
            {
                if (hm == OdDb.TextHorzMode.kTextLeft)
                {
                    result = AcadAttachmentPoint.Top_Left;
                }
                else if (hm == OdDb.TextHorzMode.kTextCenter)
                {
                    result = AcadAttachmentPoint.Top_Center;
                }
                else if (hm == OdDb.TextHorzMode.kTextRight)
                {
                    result = AcadAttachmentPoint.Top_Right;
                }
                else if (hm == OdDb.TextHorzMode.kTextAlign)
                {
                    result = AcadAttachmentPoint.Top_Align;
                }
                else if (hm == OdDb.TextHorzMode.kTextFit)
                {
                    result = AcadAttachmentPoint.Top_Fit;
                }
                else if (hm == OdDb.TextHorzMode.kTextMid)
                {
                    result = AcadAttachmentPoint.Top_Middle;
                }
            }


            return result;
        }

        internal static unsafe void ens(OdGeCircArc3d* self)
        {
            gaf((OdGeEntity3d*)self);
        }

        internal static unsafe void ent(OdGeLineSeg3d* self)
        {
            gaf((OdGeEntity3d*)self);
        }

        /// <summary>
        /// Returns how many meters one drawing unit spans, so a length in drawing units times the
        /// result is in meters. Example: 12 drawing units in kUnitsFeet give 12 × 0.3048 = 3.6576
        /// m. Undefined units are resolved by the measurement system: metric means millimeters,
        /// anything else means inches.
        /// </summary>
        internal static double GetScaleFactorToMeters(OdDb.UnitsValue acadUnits, OdDb.MeasurementValue measurement)
        {
            switch (acadUnits)
            {
                case OdDb.UnitsValue.kUnitsUndefined:
                {
                    // With no unit set, kMetric is read as millimeters and any other measurement
                    // value as inches, the same choice the fallback below makes.
                    return measurement == OdDb.MeasurementValue.kMetric ? 0.001 : 0.0254; // m
                } 
                case OdDb.UnitsValue.kUnitsInches:
                {
                    return 0.0254; // m
                }
                case OdDb.UnitsValue.kUnitsFeet:
                {
                    // Differs from 0.3048 only by double rounding, as the mile factor below
                    // differs from 1609.344.
                    return 0.30479999999999996; // m
                }
                case OdDb.UnitsValue.kUnitsMiles:
                {
                    return 1609.3439999999998; // m
                }
                case OdDb.UnitsValue.kUnitsMillimeters:
                {
                    return 0.001;
                }
                case OdDb.UnitsValue.kUnitsCentimeters:
                {
                    return 0.01;
                }
                case OdDb.UnitsValue.kUnitsMeters:
                {
                    return 1;
                } 
                case OdDb.UnitsValue.kUnitsKilometers:
                {
                    return 1000;
                }
                case OdDb.UnitsValue.kUnitsMicroinches:
                {
                    return 2.54e-8;
                }
                case OdDb.UnitsValue.kUnitsMils:
                {
                    return 0.0000254;
                }
                case OdDb.UnitsValue.kUnitsYards:
                {
                    return 0.9144;
                }
                case OdDb.UnitsValue.kUnitsAngstroms:
                {
                    return 1.0e-10;
                }
                case OdDb.UnitsValue.kUnitsNanometers:
                {
                    return 1.0e-9;
                }
                case OdDb.UnitsValue.kUnitsMicrons:
                {
                    return 1.0e-6;
                }
                case OdDb.UnitsValue.kUnitsDecimeters:
                {
                    return 0.1;
                }
                case OdDb.UnitsValue.kUnitsDekameters:
                {
                    return 10.0;
                }
                case OdDb.UnitsValue.kUnitsHectometers:
                {
                    return 100.0;
                }
                case OdDb.UnitsValue.kUnitsGigameters:
                {
                    return 1.0e9;
                }
                // These three units get no factor. break leaves the switch, and they share the
                // fallback below with any enum value that has no case.
                case OdDb.UnitsValue.kUnitsAstronomical:
                case OdDb.UnitsValue.kUnitsLightYears:
                case OdDb.UnitsValue.kUnitsParsecs:
                {
                    break;
                }
                case OdDb.UnitsValue.kUnitsUSSurveyFeet:
                {
                    // The US survey foot, 1200/3937 m. The survey inch and yard factors below are
                    // one twelfth and three times this value, to within rounding.
                    return 0.3048006096012192;
                }
                case OdDb.UnitsValue.kUnitsUSSurveyInch:
                {
                    return 0.02540005080010160;
                }
                case OdDb.UnitsValue.kUnitsUSSurveyYard:
                {
                    return 0.9144018288036575;
                }
                case OdDb.UnitsValue.kUnitsUSSurveyMile:
                {
                    // The survey mile is computed as 5280 survey feet, about 1609.347 m.
                    return 0.3048006096012192 * 5280;
                }
            }

            // Fall back on millimeters or inches, by measurement system.
            var result = measurement == OdDb.MeasurementValue.kMetric ? 0.001 : 0.0254;
            // Reached only by the break cases and by values with no case. The debug hook runs on
            // each such call, and the returned fallback matches the kUnitsUndefined choice.
            OblaLio.Debug.UnexpectedCase("Unsupported units while reading AutoCAD file");

            return result;
        }

     
        /// <summary>
        /// One gah call per short-named type from hs through jq; each method's only work is the
        /// cast to OdRxObject*.
        /// </summary>
        internal static unsafe void eov(hs* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void eow(ht* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void eox(hu* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void eoy(hv* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void eoz(hw* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void epa(hx* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void epb(hy* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void epc(hz* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void epd(ia* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void epe(ib* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void epf(ic* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void epg(ie* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void eph(ig* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void epi(ih* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void epj(ii* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void epk(ij* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void epl(ik* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void epm(il* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void epn(im* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void epo(io* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void epp(ip* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void epq(iq* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void epr(ir* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void eps(it* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void ept(iu* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void epu(iv* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void epv(iw* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void epw(ix* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void epx(iy* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void epy(iz* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void epz(ja* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void eqa(jb* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void eqb(jc* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void eqd(jd* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void eqf(je* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void eqh(jf* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void eqj(jg* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void eql(jh* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void eqn(ji* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void eqp(jj* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void eqr(jk* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void eqt(jl* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void eqv(jm* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void eqx(jn* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void eqz(jo* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void erb(jp* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void erd(jq* self)
        {
            gah((OdRxObject*)self);
        }

        /// <summary>
        /// The Dumper variants follow the same single gah call, one method per Dumper type.
        /// </summary>
        internal static unsafe void erg(OdDb2LineAngularDimension_Dumper* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void erj(OdDb2dPolyline_Dumper* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void erm(OdDb3PointAngularDimension_Dumper* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void erp(OdDb3dPolyline_Dumper* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void ert(OdDb3dSolid_Dumper* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void erw(OdDbSurface_Dumper* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void erz(OdDbAlignedDimension_Dumper* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void esc(OdDbArcAlignedText_Dumper* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void esf(OdDbArcDimension_Dumper* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void esi(OdDbArc_Dumper* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void esl(OdDbBlockReference_Dumper* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void eso(OdDbSubDMesh_Dumper* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void esr(OdIdBlockReference_Dumper* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void esu(OdDbBody_Dumper* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void esx(OdDbCircle_Dumper* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void eta(OdDbDiametricDimension_Dumper* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void etd(OdDbEllipse_Dumper* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void etg(OdDbEntity_Dumper* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void etj(OdDbFace_Dumper* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void etm(OdDbFcf_Dumper* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void etp(OdDbHatch_Dumper* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void ets(OdDbLeader_Dumper* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void etv(OdDbLine_Dumper* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void ety(OdDbMInsertBlock_Dumper* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void eub(OdDbMText_Dumper* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void eue(OdDbMline_Dumper* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void euh(OdDbOle2Frame_Dumper* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void euk(OdDbOrdinateDimension_Dumper* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void eun(OdDbPoint_Dumper* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void euq(OdDbPolyFaceMesh_Dumper* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void eut(OdDbPolygonMesh_Dumper* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void euw(OdDbPolyline_Dumper* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void euz(OdDbProxyEntity_Dumper* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void evb(OdDbRadialDimension_Dumper* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void evd(OdDbRasterImage_Dumper* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void evf(OdDbRay_Dumper* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void evh(OdDbRegion_Dumper* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void evj(OdDbRotatedDimension_Dumper* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void evl(OdDbShape_Dumper* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void evn(OdDbSolid_Dumper* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void evp(OdDbSpline_Dumper* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void evr(OdDbTable_Dumper* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void evt(OdDbText_Dumper* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void evv(OdDbTrace_Dumper* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void evx(OdDbViewport_Dumper* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void evz(OdDbWipeout_Dumper* self)
        {
            gah((OdRxObject*)self);
        }

        internal static unsafe void ewb(OdDbXline_Dumper* self)
        {
            gah((OdRxObject*)self);
        }

        /// <summary>
        /// Each short-named type from jq down to hs that has a gah method above also has two empty
        /// methods here. Neither touches self, so calling them in any order changes nothing.
        /// </summary>
        internal static unsafe void exz(jq* self)
        {
        }

        internal static unsafe void eya(jq* self)
        {
        }

        internal static unsafe void eyb(jp* self)
        {
        }

        internal static unsafe void eyc(jp* self)
        {
        }

        internal static unsafe void eyd(jo* self)
        {
        }

        internal static unsafe void eye(jo* self)
        {
        }

        internal static unsafe void eyf(jn* self)
        {
        }

        internal static unsafe void eyg(jn* self)
        {
        }

        internal static unsafe void eyh(jm* self)
        {
        }

        internal static unsafe void eyi(jm* self)
        {
        }

        internal static unsafe void eyj(jl* self)
        {
        }

        internal static unsafe void eyk(jl* self)
        {
        }

        internal static unsafe void eyl(jk* self)
        {
        }

        internal static unsafe void eym(jk* self)
        {
        }

        internal static unsafe void eyn(jj* self)
        {
        }

        internal static unsafe void eyo(jj* self)
        {
        }

        internal static unsafe void eyp(ji* self)
        {
        }

        internal static unsafe void eyq(ji* self)
        {
        }

        internal static unsafe void eyr(jh* self)
        {
        }

        internal static unsafe void eys(jh* self)
        {
        }

        internal static unsafe void eyt(jg* self)
        {
        }

        internal static unsafe void eyu(jg* self)
        {
        }

        internal static unsafe void eyv(jf* self)
        {
        }

        internal static unsafe void eyw(jf* self)
        {
        }

        internal static unsafe void eyx(je* self)
        {
        }

        internal static unsafe void eyy(je* self)
        {
        }

        internal static unsafe void eyz(jd* self)
        {
        }

        internal static unsafe void eza(jd* self)
        {
        }

        internal static unsafe void ezb(jc* self)
        {
        }

        internal static unsafe void ezc(jc* self)
        {
        }

        internal static unsafe void ezd(jb* self)
        {
        }

        internal static unsafe void eze(jb* self)
        {
        }

        internal static unsafe void ezf(ja* self)
        {
        }

        internal static unsafe void ezg(ja* self)
        {
        }

        internal static unsafe void ezh(iz* self)
        {
        }

        internal static unsafe void ezi(iz* self)
        {
        }

        internal static unsafe void ezj(iy* self)
        {
        }

        internal static unsafe void ezk(iy* self)
        {
        }

        internal static unsafe void ezl(ix* self)
        {
        }

        internal static unsafe void ezm(ix* self)
        {
        }

        internal static unsafe void ezn(iw* self)
        {
        }

        internal static unsafe void ezo(iw* self)
        {
        }

        internal static unsafe void ezp(iv* self)
        {
        }

        internal static unsafe void ezq(iv* self)
        {
        }

        internal static unsafe void ezr(iu* self)
        {
        }

        internal static unsafe void ezs(iu* self)
        {
        }

        internal static unsafe void ezt(it* self)
        {
        }

        internal static unsafe void ezu(it* self)
        {
        }

        internal static unsafe void ezv(ir* self)
        {
        }

        internal static unsafe void ezw(ir* self)
        {
        }

        internal static unsafe void ezx(iq* self)
        {
        }

        internal static unsafe void ezy(iq* self)
        {
        }

        internal static unsafe void ezz(ip* self)
        {
        }

        internal static unsafe void faa(ip* self)
        {
        }

        internal static unsafe void fab(io* self)
        {
        }

        internal static unsafe void fac(io* self)
        {
        }

        internal static unsafe void fad(im* self)
        {
        }

        internal static unsafe void fae(im* self)
        {
        }

        internal static unsafe void faf(il* self)
        {
        }

        internal static unsafe void fag(il* self)
        {
        }

        internal static unsafe void fah(ik* self)
        {
        }

        internal static unsafe void fai(ik* self)
        {
        }

        internal static unsafe void faj(ij* self)
        {
        }

        internal static unsafe void fak(ij* self)
        {
        }

        internal static unsafe void fal(ii* self)
        {
        }

        internal static unsafe void fam(ii* self)
        {
        }

        internal static unsafe void fan(ih* self)
        {
        }

        internal static unsafe void fao(ih* self)
        {
        }

        internal static unsafe void fap(ig* self)
        {
        }

        internal static unsafe void faq(ig* self)
        {
        }

        internal static unsafe void far(ie* self)
        {
        }

        internal static unsafe void fas(ie* self)
        {
        }

        internal static unsafe void fat(ic* self)
        {
        }

        internal static unsafe void fau(ic* self)
        {
        }

        internal static unsafe void fav(ib* self)
        {
        }

        internal static unsafe void faw(ib* self)
        {
        }

        internal static unsafe void fax(ia* self)
        {
        }

        internal static unsafe void fay(ia* self)
        {
        }

        internal static unsafe void faz(hz* self)
        {
        }

        internal static unsafe void fba(hz* self)
        {
        }

        internal static unsafe void fbb(hy* self)
        {
        }

        internal static unsafe void fbc(hy* self)
        {
        }

        internal static unsafe void fbd(hx* self)
        {
        }

        internal static unsafe void fbe(hx* self)
        {
        }

        internal static unsafe void fbf(hw* self)
        {
        }

        internal static unsafe void fbg(hw* self)
        {
        }

        internal static unsafe void fbh(hv* self)
        {
        }

        internal static unsafe void fbi(hv* self)
        {
        }

        internal static unsafe void fbj(hu* self)
        {
        }

        internal static unsafe void fbk(hu* self)
        {
        }

        internal static unsafe void fbl(ht* self)
        {
        }

        internal static unsafe void fbm(ht* self)
        {
        }

        internal static unsafe void fbn(hs* self)
        {
        }

        internal static unsafe void fbo(hs* self)
        {
        }

        /// <summary>
        /// Forwards self unchanged to fcc.
        /// </summary>
        internal static unsafe void fbq(std.jr* self)
        {
            fcc(self);
        }

        /// <summary>
        /// Same sixteen-byte back offset as dwd, handed to fby; fbt, fbu and fbw pass theirs to
        /// fcb, fca and fbz.
        /// </summary>
        internal static unsafe void fbs(jt* self)
        {
            fby(*(long*)self - 16L);
        }

        internal static unsafe void fbt(kg* self)
        {
            fcb(*(long*)self - 16L);
        }

        internal static unsafe void fbu(kh* self)
        {
            fca(*(long*)self - 16L);
        }

        internal static unsafe void fbw(la* self)
        {
            fbz(*(long*)self - 16L);
        }

        /// <summary>
        /// fdf runs first and its result is held. fdg then runs while the arguments to fct are
        /// built, so the two reads happen in that order, and fct receives self, fdg's result and
        /// the object id.
        /// </summary>
        internal static unsafe void fbx(bz* self)
        {
            OdDbObjectId* objectId = fdf(self);
            fct(self, fdg(self), objectId);
        }

        /// <summary>
        /// Forwards _Ptr and self to the two-argument ebr, with _Ptr first and self second.
        /// </summary>
        internal static unsafe void fdt(std.lb* allocator, OdString* _Ptr, OdString* self)
        {
            ebr(_Ptr, self);
        }

        internal static unsafe OdString* fdy(std.lb* self, ulong _Count)
        {
            ulong size = _Count * 8UL;
            // 2305843009213693951 is the largest count for which _Count × 8 fits in a ulong. Above
            // it, the product on the line before has already wrapped, so size is replaced by
            // ulong.MaxValue before it is used.
            if (2305843009213693951UL < _Count)
            {
                size = ulong.MaxValue;
            }
            else if (size < 4096UL)
            {
                // A zero count returns null without calling @new.
                return (OdString*)(size != 0UL ? @new(size) : null);
            }
            return (OdString*)egk(size);
        }

        /// <summary>
        /// Two more fixed-index descriptor lookups with the same shape as those above.
        /// </summary>
        internal static unsafe OdRxClass* fef()
        {
            return oddbDwgClassMapDesc(10);
        }

        internal static unsafe OdRxClass* fej()
        {
            return oddbDwgClassMapDesc(11);
        }
    }
}
