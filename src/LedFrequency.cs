namespace Neo.ApplicationFramework.Interfaces
{
    /// <summary>
    /// Blink frequencies of a status LED, sent to the native API as their int values.
    /// </summary>
    public enum LedFrequency
    {
        /// <summary>
        /// Steady, no blinking.
        /// </summary>
        Off = 0,
        Slow = 1,
        Fast = 2
    }
}
