using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// List that counts extra items.
    /// </summary>
    /// <example>
    /// If a only a portion of a complete list is desired then
    /// create a list with the desired portions. Then, in a seperate
    /// process count the number of items that were not added to the list.
    /// Store the number counted in this class's property "ExtraCount".
    /// This way if the desired portion is 100 and there were 150 items
    /// total the user would see 100 rows and then a row that said
    /// 50 more entries.
    /// </example>
    public class ListWithExtraCount<T> : System.Collections.Generic.List<T>
    {
        public int ExtraCount;
    }
}
