namespace OblaLio
{
    /// <summary>
    /// The converter of the panel's yes/no rows: shows a bool as True or False and offers the two
    /// as the only choices, as the framework's boolean converter does.
    /// </summary>
    public class BooleanConverter : System.ComponentModel.BooleanConverter
    {
    }
}
