namespace OblaLio
{
    /// <summary>
    /// The default description formats of a car grid axis: the letter-letter and number-letter forms,
    /// then the formats the detailing options page offers, in its order.
    /// </summary>
    public enum DefaultCarGridFormatOptions
    {
        LetterLetter,
        NumberLetter,
        Format_1_A,
        Format_1_3A,
        Format_2_A,
        Format_3_A,
        Format_4_A,
        Format_5_A,
        Format_6_A,
        Format_7_A,
        Format_8_A,
        Format_9A,
        Format_11A,
        Format_10_A
    }
}
