/*
 * Offers enum checks and lenient parsing for any enum type passed as the type argument, built on
 * System.Enum. Combined flag values are written as comma-separated names. IsDefined requires every
 * name to be valid, while Deserialize returns null instead of throwing. The overload with leftover
 * tokens parses each name alone, joins the valid ones and parses that text once, reporting the
 * rejected names.
 */
using System;
using System.Text;

using OblaLio.Collections;

namespace OblaLio
{
    #region class EnumHelper

    public static class EnumHelper<TEnum> where TEnum : struct
    {
        #region FlagsSeparator

        /// <summary>
        /// Separator between names in a combined value; Enum parsing accepts the same comma.
        /// </summary>
        private static readonly char FlagsSeparator = ',';
        private static readonly char[] FlagsSeparatorList
            = new char[] { FlagsSeparator };

        #endregion

        #region IsDefined

        public static bool IsDefined( object value )
        {
            return Enum.IsDefined( typeof( TEnum ), value );
        }

        /// <summary>
        /// Each comma-separated token must be a defined member name after trimming, so "A, B"
        /// passes only if both A and B are names. Null, empty or comma-only input gives false.
        /// </summary>
        public static bool IsDefined( string value )
        {
            if( value == null )
                return false;
            string[] values = value.Split( FlagsSeparatorList,
                StringSplitOptions.RemoveEmptyEntries );
            if( values.Length < 1 )
                return false;

            foreach( string s in values )
                if( !Enum.IsDefined( typeof( TEnum ), s.Trim() ) )
                    return false;
            return true;
        }

        #endregion

        #region ValuesCount

        public static int ValuesCount
        {
            get
            {
                return Enum.GetValues( typeof( TEnum ) ).Length;
            }
        }

        #endregion

        #region LastValue

        /// <summary>
        /// Enum.GetValues sorts by unsigned magnitude, so this is the largest value; an enum with
        /// no members makes the index -1 and the lookup throws.
        /// </summary>
        public static TEnum LastValue
        {
            get
            {
                Array values = Enum.GetValues( typeof( TEnum ) );
                return (TEnum)values.GetValue( values.Length - 1 );
            }
        }

        #endregion

        #region Deserialize

        public static TEnum? Deserialize( string value )
        {
            return Deserialize( value, false );
        }

        public static TEnum? Deserialize( string value, bool ignoreCase,
            out string[] leftoverTokens )
        {
            string[] tokens = value.Split( FlagsSeparatorList,
                StringSplitOptions.RemoveEmptyEntries );
            if( tokens.Length < 1 )
            {
                leftoverTokens = Collections.EmptyArray<string>.Default;
                return null;
            }
            // A lone token is parsed from the whole original text; if that fails, the token is the
            // only leftover.
            if( tokens.Length == 1 )
            {
                TEnum? result = Deserialize( value, ignoreCase );
                leftoverTokens = ( result != null ) ? Collections.EmptyArray
                    <string>.Default : tokens;
                return result;
            }

            // For example, "A,Bad,B" keeps A and B, builds "A,B" with leftovers ["Bad"], and the
            // final parse returns A and B combined.
            StringBuilder builder = new StringBuilder();
            bool first = true;
            LazyList<string> leftovers = new LazyList<string>();
            foreach( string token in tokens )
            {
                if( Deserialize( token, ignoreCase ) != null )
                {
                    if( !first )
                        builder.Append( FlagsSeparator );
                    first = false;
                    builder.Append( token );
                }
                else
                    leftovers.Add( token );
            }
            if( first )
            {
                // No single valid token found
                leftoverTokens = tokens;
                return null;
            }
            leftoverTokens = leftovers.ToArray();
            return Deserialize( builder.ToString(), ignoreCase );
        }

        /// <summary>
        /// Enum.TryParse also accepts numeric text and comma-separated names. The catch turns the
        /// ArgumentException thrown when TEnum is a struct but not an enum into null.
        /// </summary>
        public static TEnum? Deserialize( string value, bool ignoreCase )
        {
            if( String.IsNullOrEmpty( value ) )
                return null;
            try
            {
                TEnum result;
                return Enum.TryParse( value, ignoreCase, out result )
                    ? result : (TEnum?)null;
            }
            catch( ArgumentException )
            {
            }
            return null;
        }

        #endregion
    }

    #endregion
}
