/*
 * Supplies the built-in line styles and the static routines that turn a polyline into drawable
 * chains. Nine shared LineStyle instances in DefaultStyles each carry a SystemLineStyleId and a
 * delegate for a resource-backed name. Lookups by type, id or name scan that array, and
 * GetSystemStyle adds a locked cache of wrappers for system ids whose type this code does not
 * know, each built around a fallback style. Drawing runs from AppendLineChains to GetLineChains,
 * which may split the polyline by trim back, and then to GetLineChainsBasic, which picks a
 * TechnicalLinesHelper pattern by style type. LineStylesAreEqual is the shared equality for every
 * ILineStyle, custom ones included.
 */
#pragma warning disable 1591

using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;

namespace OblaLio
{
    public class LineStyle : ILineStyle, IHasName, IEquatable<ILineStyle>
    {
        #region journal identifiers
        /// <summary>
        /// Canonical, untranslated style names. Each one except EmptyType keys an entry in both
        /// JournalledLineStyles and LineStyleTypeAssociation. EmptyType is in neither, so passing
        /// it to GetTranslatedLineStyleName reaches Debug.Fail and yields an empty string.
        /// </summary>
        public static readonly string EmptyType = "Empty";
        public static readonly string SolidType = "Solid";
        public static readonly string HiddenType = "Hidden";
        public static readonly string DashedType = "Dashed";
        public static readonly string LongDashDottedType = "Long dash dotted";
        public static readonly string LongDashDoubleDottedType = "Long dash double dotted";
        public static readonly string DottedType = "Dotted";
        public static readonly string ZigZagType = "ZigZag";
        public static readonly string LongDashDashType = "Long dash dash";
        public static readonly string LongDashDoubleDashType = "Long dash double dash";

        /// <summary>
        /// Pairs each canonical name with a delegate instead of a string, so the translated name is
        /// read from the resource property on every lookup rather than fixed when the type loads.
        /// Static initializers run in textual order, so this field must stay below the name fields
        /// it reads; placed above them, it would capture null keys.
        /// </summary>
        private static readonly Collections.Pair<string, GetTranslatedString>[] JournalledLineStyles = GetInitialLinestyleValues();

        private static Collections.Pair<string, GetTranslatedString>[] GetInitialLinestyleValues()
        {
            return
                new List<Collections.Pair<string, GetTranslatedString>>()
                {
                    new Collections.Pair<string,GetTranslatedString>(SolidType, () => DefaultSolidLineStyleName),
                    new Collections.Pair<string,GetTranslatedString>(HiddenType, () => DefaultHiddenLineStyleName),
                    new Collections.Pair<string,GetTranslatedString>(DashedType, () => DefaultDashLineStyleName),
                    new Collections.Pair<string,GetTranslatedString>(LongDashDottedType, () => DefaultLongDashDottedLineStyleName),
                    new Collections.Pair<string,GetTranslatedString>(LongDashDoubleDottedType, () => DefaultLongDashDoubleDottedLineStyleName),
                    new Collections.Pair<string,GetTranslatedString>(DottedType, () => DefaultDottedLineStyleName),
                    new Collections.Pair<string,GetTranslatedString>(ZigZagType, () => DefaultZigZagLineStyleName),
                    new Collections.Pair<string,GetTranslatedString>(LongDashDashType, () => DefaultLongDashDashLineStyleName),
                    new Collections.Pair<string,GetTranslatedString>(LongDashDoubleDashType, () => DefaultLongDashDoubleDashLineStyleName),
                }.ToArray();
        }

        /// <summary>
        /// Maps each canonical name to its enum value. It is filled from the same name fields as
        /// JournalledLineStyles and has the same ordering need.
        /// </summary>
        public static readonly Collections.Association<string, SystemLineStyleId.SystemLineStyleType> LineStyleTypeAssociation = GetInitialLineStyleTypeAssociation();

        private static Collections.Association<string, SystemLineStyleId.SystemLineStyleType> GetInitialLineStyleTypeAssociation()
        {
            var association = new Collections.Association<string, SystemLineStyleId.SystemLineStyleType>();
            association.Add(SolidType, SystemLineStyleId.SystemLineStyleType.Solid);
            association.Add(HiddenType, SystemLineStyleId.SystemLineStyleType.Hidden);
            association.Add(DashedType, SystemLineStyleId.SystemLineStyleType.Dash);
            association.Add(LongDashDottedType, SystemLineStyleId.SystemLineStyleType.LongDashDotted);
            association.Add(LongDashDoubleDottedType, SystemLineStyleId.SystemLineStyleType.LongDashDoubleDotted);
            association.Add(DottedType, SystemLineStyleId.SystemLineStyleType.Dotted);
            association.Add(ZigZagType, SystemLineStyleId.SystemLineStyleType.ZigZag);
            association.Add(LongDashDashType, SystemLineStyleId.SystemLineStyleType.LongDashDash);
            association.Add(LongDashDoubleDashType, SystemLineStyleId.SystemLineStyleType.LongDashDoubleDash);
            return association;
        }
        #endregion

        /// <summary>
        /// Linear scan that compares the canonical name with ordinal, case-sensitive string
        /// equality. "Dashed" returns the current text of Properties.Resources.LineStyleDashed,
        /// while "dashed" finds nothing. An unknown name asserts in debug builds and returns
        /// string.Empty in any build.
        /// </summary>
        public static string GetTranslatedLineStyleName(string canonicName)
        {
            foreach (Collections.Pair<string, GetTranslatedString> pair in LineStyle.JournalledLineStyles)
            {
                if (pair.First == canonicName)
                {
                    return pair.Second();
                }
            }
            Debug.Fail("Not a canonical line type name: " + canonicName);
            return string.Empty;
        }

        /// <summary>
        /// Works in the reverse direction: it invokes each name delegate in turn until one returns
        /// exactly the given text. It therefore matches only what the resources return at the time
        /// of the call. No match asserts in debug builds and returns string.Empty.
        /// </summary>
        public static string GetCanonicLineStyleName(string translatedLineStyleName)
        {
            foreach (Collections.Pair<string, GetTranslatedString> pair in LineStyle.JournalledLineStyles)
            {
                if (pair.Second() == translatedLineStyleName)
                {
                    return pair.First;
                }
            }
            Debug.Fail("Not a known (translated) line styles. " + translatedLineStyleName);
            return string.Empty;
        }

        /// <summary>
        /// One shared instance per built-in type, in the same order as JournalledLineStyles. Every
        /// lookup below hands out these same objects, so two built-in styles of one type are the
        /// same reference. GetDefaultStyle(type) casts each StyleId to SystemLineStyleId, so an
        /// element with another id kind would make that cast throw.
        /// </summary>
        public static ILineStyle[] DefaultStyles = new LineStyle[]
        {
            new LineStyle(SystemLineStyleId.SystemLineStyleType.Solid, () => DefaultSolidLineStyleName), 
            new LineStyle(SystemLineStyleId.SystemLineStyleType.Hidden, () => DefaultHiddenLineStyleName), 
            new LineStyle(SystemLineStyleId.SystemLineStyleType.Dash, () => DefaultDashLineStyleName), 
            new LineStyle(SystemLineStyleId.SystemLineStyleType.LongDashDotted, () => DefaultLongDashDottedLineStyleName), 
            new LineStyle(SystemLineStyleId.SystemLineStyleType.LongDashDoubleDotted, () => DefaultLongDashDoubleDottedLineStyleName), 
            new LineStyle(SystemLineStyleId.SystemLineStyleType.Dotted, () => DefaultDottedLineStyleName), 
            new LineStyle(SystemLineStyleId.SystemLineStyleType.ZigZag, () => DefaultZigZagLineStyleName), 
            new LineStyle(SystemLineStyleId.SystemLineStyleType.LongDashDash, () => DefaultLongDashDashLineStyleName), 
            new LineStyle(SystemLineStyleId.SystemLineStyleType.LongDashDoubleDash, () => DefaultLongDashDoubleDashLineStyleName), 
        };

        /// <summary>
        /// Evaluated on every Name read. This is how built-in names follow the resources and how
        /// fallback wrappers follow their fallback's name.
        /// </summary>
        private readonly GetTranslatedString name;
        private readonly SystemLineStyleId id;

        /// <summary>
        /// Takes the id from SystemLineStyleId.GetSystemId rather than constructing one here.
        /// </summary>
        public LineStyle(SystemLineStyleId.SystemLineStyleType type, GetTranslatedString name)
        {
            this.name = name;
            this.id = SystemLineStyleId.GetSystemId(type);
        }

        #region Future Line Style Facility

        /// <summary>
        /// Holds wrappers for system ids whose type value is not one this code knows, keyed by the
        /// id itself, so lookups rely on SystemLineStyleId equality and hashing. Only
        /// GetSystemStyle reads or writes it, and only inside a lock on the dictionary.
        /// </summary>
        private static readonly Dictionary<SystemLineStyleId, ILineStyle> unknownFutureStyles = new Dictionary<SystemLineStyleId, ILineStyle>();

        /// <summary>
        /// Preview pattern per built-in type, read by GetLineStylePatternPreview. Solid's -1 is
        /// also the value handed out for styles that have no entry here.
        /// </summary>
        private static Dictionary<SystemLineStyleId.SystemLineStyleType, Int32> defaultStylePatternPreview = new Dictionary<SystemLineStyleId.SystemLineStyleType, int>()
        {
            {SystemLineStyleId.SystemLineStyleType.Solid, -1},
            {SystemLineStyleId.SystemLineStyleType.Hidden, 858993459},
            {SystemLineStyleId.SystemLineStyleType.Dash, 858993459},
            {SystemLineStyleId.SystemLineStyleType.LongDashDotted, 656877351},
            {SystemLineStyleId.SystemLineStyleType.LongDashDoubleDotted, 1465341783},
            {SystemLineStyleId.SystemLineStyleType.Dotted, 1431655765},
            {SystemLineStyleId.SystemLineStyleType.ZigZag, 1717986918},
            {SystemLineStyleId.SystemLineStyleType.LongDashDash, 1869573999},
            {SystemLineStyleId.SystemLineStyleType.LongDashDoubleDash, 1845456383},
        };

        /// <summary>
        /// Builds a wrapper that keeps the unrecognized id but borrows its name from a fallback
        /// style. Both name branches read other.Name lazily inside the delegate, so the wrapper's
        /// name tracks the fallback's current name.
        /// </summary>
        private LineStyle(SystemLineStyleId id, ILineStyle other)
        {
            // For an unknown type value, the name becomes the formatted future value followed by
            // the fallback name in parentheses; otherwise it is just the fallback's name.
            if (id.ExtensibleType.HasUnknownValue)
            {
                this.name = () =>
                {
                    return string.Format("{0} ({1})", DowngradeMessageHelper.FormatFutureEnumValue(id.ExtensibleType), other.Name);
                };
            }
            else
            {
                this.name = () =>
                {
                    return other.Name;
                };
            }
            // Keeps the original id, not the fallback's, so StyleId still reports the unknown
            // type. GetLineChainsBasic then draws the plain polyline, and IsContinuous returns
            // true for it.
            this.id = id;
        }

        #endregion

        /// <summary>
        /// Each read goes to the generated resource property, so the text depends on the resources
        /// at call time.
        /// </summary>
        public static string DefaultSolidLineStyleName { get { return Properties.Resources.LineStyleSolid; } }
        public static string DefaultHiddenLineStyleName { get { return Properties.Resources.LineStyleHidden; } }
        public static string DefaultDashLineStyleName { get { return Properties.Resources.LineStyleDashed; } }
        public static string DefaultLongDashDottedLineStyleName { get { return Properties.Resources.LineStyleLongDashDotted; } }
        public static string DefaultLongDashDoubleDottedLineStyleName { get { return Properties.Resources.LineStyleLongDashDoubleDotted; } }
        public static string DefaultDottedLineStyleName { get { return Properties.Resources.LineStyleDotted; } }
        public static string DefaultZigZagLineStyleName { get { return Properties.Resources.LineStyleZigZag; } }
        public static string DefaultLongDashDashLineStyleName { get { return Properties.Resources.LineStyleLongDashDash; } }
        public static string DefaultLongDashDoubleDashLineStyleName { get { return Properties.Resources.LineStyleLongDashDoubleDash; } }      

        /// <summary>
        /// Resolves an id in three steps: a built-in match in DefaultStyles, then the cache of
        /// wrappers, then a new wrapper around the style for the id's fallback. A Dash id returns
        /// the shared Dash instance at the first step, and an id that is not a SystemLineStyleId
        /// returns null. An unknown type whose fallback resolves gets a cached wrapper, which later
        /// calls return directly.
        /// </summary>
        public static ILineStyle GetSystemStyle(LineStyleId id)
        {
            ILineStyle result = GetDefaultStyle(id);

            if (result != null)
                return result;

            var systemId = id as SystemLineStyleId;
            if (Equals(systemId, null))
                return null;

			// The lock covers lookup, recursion and insert, so two threads asking for the same
			// unknown id cannot both add a wrapper. Monitor locks are reentrant, so the recursive
			// call below can take the lock again on the same thread.
			lock (unknownFutureStyles)
			{
				if (unknownFutureStyles.TryGetValue(systemId, out result))
				{
					return result;
				}
				LineStyleId fallbackStyleId;
				if (systemId.TryGetFallbackLineStyleId(out fallbackStyleId))
				{
					// An id that falls back to itself would recurse without end, so it resolves to
					// null instead.
					if (Equals(fallbackStyleId, systemId))
					{
						return null;
					}

					// The fallback may itself be unknown and be resolved through its own fallback.
					// When nothing resolves, result stays null and nothing is cached, so the next
					// call tries again.
					ILineStyle fallbackStyle = GetSystemStyle(fallbackStyleId);
					if (fallbackStyle != null)
					{
						result = new LineStyle(systemId, fallbackStyle);
						unknownFutureStyles[systemId] = result;
					}
				}
			}
            return result;
        }
      
        /// <summary>Gets the pattern preview for a line style.</summary>
        /// <returns>An integer value encoding the pattern of a line style as seen in the UI.</returns>
        public static int GetLineStylePatternPreview(ILineStyle style)
        {
            int pattern;
            // A custom style's id casts to null and gets the default pattern.
            var systemStyleId = style.StyleId as SystemLineStyleId;
            // Known system types that are missing from the table also get -1.
            if (Equals(systemStyleId, null) || !defaultStylePatternPreview.TryGetValue(systemStyleId.Type, out pattern))
                pattern = -1;
            return pattern;
        }

        /// <summary>
        /// Linear scan by enum value; it returns null for a value that no entry in DefaultStyles
        /// has.
        /// </summary>
        public static ILineStyle GetDefaultStyle(SystemLineStyleId.SystemLineStyleType type)
        {
            for (int i = 0; i < DefaultStyles.Length; i++)
            {
                if (((SystemLineStyleId)DefaultStyles[i].StyleId).Type == type)
                    return DefaultStyles[i];
            }

            return null;
        }

        /// <summary>
        /// Matches by id equality rather than by reference, so an id created or deserialized
        /// separately still finds its built-in style. GetSystemStyle uses it as its first step.
        /// </summary>
        private static ILineStyle GetDefaultStyle(LineStyleId id)
        {
            for (int i = 0; i < DefaultStyles.Length; i++)
            {
                if (Equals(DefaultStyles[i].StyleId, id))
                    return DefaultStyles[i];
            }

            return null;
        }

        /// <summary>
        /// Compares against each style's current translated Name with ordinal string equality, so a
        /// name that differs from the current resource text returns null.
        /// </summary>
        public static ILineStyle GetDefaultStyle(string name)
        {
            for (int i = 0; i < DefaultStyles.Length; i++)
            {
                if (name == DefaultStyles[i].Name)
                    return DefaultStyles[i];
            }

            return null;
        }

        /// <summary>
        /// Returns a new list on each call, so callers can add or remove items without changing
        /// DefaultStyles; the elements are still the shared instances.
        /// </summary>
        public static IList<ILineStyle> GetDefaultStyles()
        {
            var result = new List<ILineStyle>();
            for (int i = 0; i < DefaultStyles.Length; i++)
                result.Add(DefaultStyles[i]);
            return result;
        }

        #region ILineStyle - Interface Implementation

        override public String ToString()
        {
            return Name;
        }

        /// <summary>
        /// Built-in names cannot change. Setting the current name is a silent no-op, and any other
        /// value asserts in debug builds and is discarded.
        /// </summary>
        public String Name
        {
            get { return this.name(); }
            set
            {
                if (this.name() == value)
                    return;

                Debug.Fail("Unexpected - attempt to setting name on built-in line style");                
            }
        }
        LineStyleId ILineStyle.StyleId { get { return this.id; } }

        /// <summary>
        /// Forwards to the static overload with this style's own id; the instance adds no state to
        /// drawing.
        /// </summary>
        public ICollection<ICollection<Point3D[]>> GetLineChains(Direction dirZ, Point3D[] polyline, Boolean lineWeightEnabled, Double lineWeight, Double trimBack, Double? secondaryLineWeight, DashedLineEndType endType, DashedLineEndType? alternativeEnding)
        {
            return GetLineChains(dirZ, this.id, polyline, lineWeightEnabled, lineWeight, trimBack, secondaryLineWeight, endType, alternativeEnding);
        }

        /// <summary>
        /// Built-in styles report read-only, unlike CustomLineStyleDef, which reports false.
        /// </summary>
        public bool IsReadOnly
        {
            get { return true; }
        }

        public Boolean HasSimplifiedAppearance
        {
            get { return SystemLineStyleHasSimplifiedAppearance(this.id); }
        }

        public Boolean IsContinuous
        {
            get { return SystemLineStyleIsContinuous(this.id); }
        }

        /// <summary>
        /// Treats an unknown type as continuous, matching GetLineChainsBasic, which draws unknown
        /// types as the unbroken polyline. Among known types, only Solid is continuous.
        /// </summary>
        public static bool SystemLineStyleIsContinuous(SystemLineStyleId id)
        {
            var type = id.ExtensibleType;
            if (type.HasUnknownValue)
                return true;

            if (type.Value == SystemLineStyleId.SystemLineStyleType.Solid)
                return true;

            return false;
        }

        /// <summary>
        /// Only Hidden qualifies, and an unknown type does not. AppendLineChains uses this to give
        /// Hidden a separate, undashed fast rendering.
        /// </summary>
        public static bool SystemLineStyleHasSimplifiedAppearance(SystemLineStyleId id)
        {
            var type = id.ExtensibleType;
            if (type.HasUnknownValue)
                return false;
            return type == SystemLineStyleId.SystemLineStyleType.Hidden;
        }

        #endregion

        /// <summary>Appends the line chains to the data for a line overlay.</summary>
        public static void AppendLineChains(Direction dirZ, SystemLineStyleId id, Point3D[] polyline, double lineWeight, double trimBack, double? secondaryLineWeight, DashedLineEndType endType, DashedLineEndType? alternativeEnding, ref IList<ICollection<Point3D[]>> realRendering, ref IList<ICollection<Point3D[]>> fastRendering)
        {
            // Hidden fills the two lists differently. realRendering gets the dashed chains
            // (lineWeightEnabled true), and fastRendering gets the same call with it false, which
            // for Hidden returns the polyline itself, so the fast view draws a solid line. Missing
            // lists are created, so both refs may come back changed.
            if (SystemLineStyleHasSimplifiedAppearance(id))
            {
                if (realRendering == null)
                    realRendering = new List<ICollection<Point3D[]>>();
                // When both refs name one list, fastRendering is reassigned from ListHelper.Create
                // before the two different sets of chains are added.
                if (fastRendering == null)
                    fastRendering = new List<ICollection<Point3D[]>>();
                else if (ReferenceEquals(fastRendering, realRendering))
                    fastRendering = Collections.ListHelper.Create<ICollection<Point3D[]>>(fastRendering);

                Collections.CollectionHelper.AddRange<ICollection<Point3D[]>>(realRendering, GetLineChains(dirZ, id, polyline, true, lineWeight, trimBack, secondaryLineWeight, endType, alternativeEnding));
                Collections.CollectionHelper.AddRange<ICollection<Point3D[]>>(fastRendering, GetLineChains(dirZ, id, polyline, false, lineWeight, trimBack, secondaryLineWeight, endType, alternativeEnding));
                return;
            }

            // Every other style draws the same chains in both views, so they are computed once and
            // added to each list.
            if (realRendering == null)
                realRendering = new List<ICollection<Point3D[]>>();

            var chains = GetLineChains(dirZ, id, polyline, true, lineWeight, trimBack, secondaryLineWeight, endType, alternativeEnding);
            Collections.CollectionHelper.AddRange<ICollection<Point3D[]>>(realRendering, chains);

            // With no fast list, the caller gets the real list back as fastRendering too. Later
            // calls then see one shared list and add the chains only once.
            if (fastRendering == null)
            {
                fastRendering = realRendering;
                return;
            }

            if (!ReferenceEquals(fastRendering, realRendering))
                Collections.CollectionHelper.AddRange<ICollection<Point3D[]>>(fastRendering, chains);
        }

        /// <summary>
        /// Returns one inner collection of chains per drawn part. There is a single one for the
        /// whole polyline, or up to three when secondaryLineWeight is set and trim back splits the
        /// line. A null polyline yields an empty result.
        /// </summary>
        public static ICollection<ICollection<Point3D[]>> GetLineChains(Direction dirZ, SystemLineStyleId id, Point3D[] polyline, bool lineWeightEnabled, double lineWeight, double trimBack, double? secondaryLineWeight, DashedLineEndType endType, DashedLineEndType? alternativeEnding)
        {
            if (polyline == null)
                return Collections.EmptyCollection<ICollection<Point3D[]>>.Default;

            // A polyline of more than two points whose first and last points are equal counts as
            // closed. Closed loops are never split, whatever secondaryLineWeight holds.
            var isClosedLoop = false;
            if ((polyline.Length > 2) && (polyline[0] == polyline[polyline.Length - 1]))
                isClosedLoop = true;

            if (!secondaryLineWeight.HasValue || isClosedLoop)
            {
                var basicResult = GetLineChainsBasic(dirZ, id, polyline, lineWeightEnabled, lineWeight, endType, alternativeEnding);
                if (basicResult.Count > 0)
                    return new List<ICollection<Point3D[]>> { basicResult };
                else
                    return Collections.EmptyCollection<ICollection<Point3D[]>>.Default;
            }

            // Only a split into one or three parts is drawn. A single part draws the original
            // polyline as in the unsplit case, and any other count gives an empty result.
            var parts = TechnicalLinesHelper.SplitPolylineWithTrimBack(polyline, trimBack);
            if (parts.Count == 1)
            {
                var basicResult = GetLineChainsBasic(dirZ, id, polyline, lineWeightEnabled, lineWeight, endType, alternativeEnding);
                if (basicResult.Count > 0)
                    return new List<ICollection<Point3D[]>> { basicResult };
                else
                    return Collections.EmptyCollection<ICollection<Point3D[]>>.Default;
            }

            if (parts.Count != 3)
                return Collections.EmptyCollection<ICollection<Point3D[]>>.Default;

            // With secondaryLineWeight -1 and three parts that each produce chains, the result is
            // [chains of part 0, empty, chains of part 2]. A positive secondary weight draws all
            // three parts alike, since the value is used only for its presence and its sign.
            var listOfResults = new List<ICollection<Point3D[]>>();
            int count = 0;
            foreach (var part in parts)
            {
                var partResult = GetLineChainsBasic(dirZ, id, part, lineWeightEnabled, lineWeight, endType, alternativeEnding);
                if (partResult.Count != 0)
                {
                    // A negative secondary weight hides the middle part, and an empty entry keeps
                    // the three-part layout. count advances for every part, so the "middle" is
                    // always the second part.
                    if (count == 1 && secondaryLineWeight.Value < 0.0)
                        listOfResults.Add(Collections.EmptyCollection<Point3D[]>.Default);
                    else
                        listOfResults.Add(partResult);
                }
                count++;
            }
            return listOfResults;
        }

        /// <summary>
        /// Picks the pattern for one polyline; a null polyline gives an empty collection. The
        /// undashed polyline comes back as the only chain for an unknown type, a weight of zero or
        /// below, Solid, Hidden with lineWeightEnabled false, a type the switch has no case for, or
        /// any exception from the pattern helpers.
        /// </summary>
        public static ICollection<Point3D[]> GetLineChainsBasic(Direction dirZ, SystemLineStyleId id, Point3D[] polyline, bool lineWeightEnabled, double lineWeight, DashedLineEndType endType, DashedLineEndType? alternativeEnding)
        {
            if (polyline == null)
                return Collections.EmptyCollection<Point3D[]>.Default;

            try
            {
                var style = id.ExtensibleType;
                if (style.HasUnknownValue)
                    return new[] { polyline };

                // Checked before the switch, so no pattern helper here is called with a weight
                // such as 0.0 or -1.
                if (lineWeight <= 0)
                    return new[] { polyline };

                switch (style.Value)
                {
                    case SystemLineStyleId.SystemLineStyleType.Solid:
                        return new[] { polyline };

                    // Hidden dashes only when lineWeightEnabled is set, while Dash below uses the
                    // same N2 helper unconditionally. This is what lets AppendLineChains draw
                    // Hidden solid in the fast view.
                    case SystemLineStyleId.SystemLineStyleType.Hidden:
                        return lineWeightEnabled ? TechnicalLinesHelper.GetLineChainsTypeN2(polyline, lineWeight) : new[] { polyline };

                    case SystemLineStyleId.SystemLineStyleType.Dash:
                        return TechnicalLinesHelper.GetLineChainsTypeN2(polyline, lineWeight);

                    // Only this case and the long-dash-dash cases use endType and
                    // alternativeEnding; ZigZag is the only case that needs dirZ.
                    case SystemLineStyleId.SystemLineStyleType.LongDashDotted:	
                        return TechnicalLinesHelper.GetLineChainsTypeN4(polyline, lineWeight, endType, alternativeEnding);

                    case SystemLineStyleId.SystemLineStyleType.LongDashDoubleDotted:	
                        return TechnicalLinesHelper.GetLineChainsTypeN5(polyline, lineWeight);

                    case SystemLineStyleId.SystemLineStyleType.Dotted:	
                        return TechnicalLinesHelper.GetLineChainsTypeN7(polyline, lineWeight);

                    case SystemLineStyleId.SystemLineStyleType.ZigZag:
                        return TechnicalLinesHelper.GetLineChainsZigZag(dirZ, polyline, lineWeight);

                    case SystemLineStyleId.SystemLineStyleType.LongDashDash:
                    case SystemLineStyleId.SystemLineStyleType.LongDashDoubleDash:
                        return TechnicalLinesHelper.GetLineChainsLongDashDash(polyline, lineWeight, style.Value, endType, alternativeEnding);
                };
            }
            catch (Exception)
            {
                //You didn't use a type code that was valid, so let it draw anyway
            }

            // Reached after a caught exception or for a type value the switch does not handle;
            // both draw the plain polyline.
            return new[] { polyline };
        }

        /// <summary>
        /// Returns the same RGB with alpha set to 80, whatever the input alpha was. For example, an
        /// opaque red (255,255,0,0) becomes (80,255,0,0).
        /// </summary>
        public static System.Drawing.Color TryAdjustColor(System.Drawing.Color color) => System.Drawing.Color.FromArgb(80, color);

        /// <summary>
        /// Shared equality for built-in and custom styles. Either side being null gives false, even
        /// when both are null. Names are compared first, using the current translated name for
        /// built-ins, so a CustomLineStyleDef named like a built-in style still differs by its id.
        /// </summary>
        public static bool LineStylesAreEqual(ILineStyle first, ILineStyle second)
        {
            if (first == null || second == null)
                return false;
            if (ReferenceEquals(first, second))
                return true;
            if (first.Name != second.Name)
                return false;
            // Ids are compared by value, not by reference, since custom styles build a new id on
            // each read.
            if (!Equals(first.StyleId, second.StyleId))
                return false;
            return true;
        }

        /// <summary>
        /// Uses the same helper as CustomLineStyleDef.Equals.
        /// </summary>
        public Boolean Equals(ILineStyle other)
        {
            return LineStylesAreEqual(this, other);
        }
    }
}
