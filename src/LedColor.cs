namespace Neo.ApplicationFramework.Interfaces
{
    /// <summary>
    /// Colours of a status LED, sent to the native API as their int values.
    /// </summary>
    public enum LedColor
    {
        Off = 0,
        Red = 1,
        Green = 2
    }
}
