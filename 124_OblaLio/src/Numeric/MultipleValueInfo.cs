/*
 * Wraps an item-level ValueInfo so that a list of values can be formatted, parsed, compared,
 * validated and unit-converted item by item. Each list operation loops over the items and
 * delegates to the wrapped ValueInfo, which also supplies both names. Format joins items with '_'
 * and TryParse splits on ',' or '_', so formatted text parses back as long as no item's text
 * contains either character.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Numeric
{
    public class MultipleValueInfo<TValue> : ValueInfo<IList<TValue>>
    {
        private readonly ValueInfo<TValue> valueInfo;
        /// <summary>
        /// Protected, so instances come only from derived classes, which pass in the per-item
        /// ValueInfo.
        /// </summary>
        protected MultipleValueInfo(ValueInfo<TValue> valueInfo)
        {
            this.valueInfo = valueInfo;
        }
        public override string LongName => valueInfo.LongName;

        public override string ShortName => valueInfo.ShortName;

        public override string Format(IList<TValue> value, IUnits units)
        {
            string result = "";
            // An empty list formats as an empty string; for items formatting as 1, 2 and 3 the
            // result is "1_2_3".
            for (int i = 0; i < value.Count; i++)
            {
                result += valueInfo.Format(value[i], units);
                if (i != value.Count - 1)
                    result += '_';
            }
            return result;
        }

        public override bool TryParse(string valueString, IUnits units, out IList<TValue> value)
        {
            var startAndEnd = valueString.Split(',','_');
            // If an item fails to parse, the out list still holds the items parsed before it. An
            // empty string still yields one empty item for the inner parser.
            value = new List<TValue>();
            foreach (var s in startAndEnd)
            {
                TValue currValue;
                if (!valueInfo.TryParse(s, units, out currValue))
                    return false;

                value.Add(currValue);
            }
            return true;
        }

        public override int Compare(IList<TValue> valueA, IList<TValue> valueB)
        {
            for (int i = 0; i < valueA.Count && i < valueB.Count; i++)
            {
                
                var cmp = valueInfo.Compare(valueA[i], valueB[i]);
                if (cmp != 0)
                    return cmp;
            }
            // When all shared positions are equal, the shorter list sorts first: [1,2] against
            // [1,2,3] gives 2.CompareTo(3), which is -1.
            return valueA.Count.CompareTo(valueB.Count);

        }

        public override bool IsValid(IList<TValue> value)
        {
            // An empty list is rejected, although the per-item loop alone would accept it.
            if (value.Count < 1)
                return false;
            foreach (var valueItem in value)
            {
                if (!valueInfo.IsValid(valueItem))
                    return false;
            }

            return true;

        }

        public override IList<TValue> ConvertTo(IList<TValue> systemValue, IUnits units)
        {
            return systemValue.Select(v => valueInfo.ConvertTo(v, units)).ToArray();
        }

        public override IList<TValue> ConvertFrom(IList<TValue> userValue, IUnits units)
        {
            return userValue.Select(v => valueInfo.ConvertFrom(v, units)).ToArray();
        }
    }


}
