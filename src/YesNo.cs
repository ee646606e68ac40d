/*
 * YesNo is a plain two-way choice. In DecimalFractionDropDownList each fraction member's value is
 * its denominator, e.g. Quarter = 4, with Decimal 0 and Default -1.
 */
namespace OblaLio
{
    public enum YesNo
    {
        Yes,
        No
    }

    public enum DecimalFractionDropDownList
    {
        Default = -1,
        Decimal = 0,
        Half = 2,
        Quarter = 4,
        Eighth = 8,
        Sixteenth = 16,
        ThirtySecond = 32,
        SixtyFourth = 64,
        OneHundredTwentyEighth = 128
    }
}
