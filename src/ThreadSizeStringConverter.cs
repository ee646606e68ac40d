namespace OblaLio
{
  /// <summary>
  /// String converter for thread sizes
  /// </summary>
  internal class ThreadSizeStringConverter : ValidValuesStringConverter
  {
    /// <summary>
    /// Initializes a new instance of the ThreadSizeStringConverter class
    /// </summary>
    public ThreadSizeStringConverter()
    {
    }
  }
}
