namespace MelbeLio.WPF.RibbonControl
{
    /// <summary>
    /// The letters of a key tip, such as "H", "RTL1" or "2A", typed in turn after Alt.
    /// </summary>
    public class RibbonKeyboardAccessKeyCombination
    {
        internal string Keys { get; private set; }

        public RibbonKeyboardAccessKeyCombination(string keys)
        {
            Keys = keys.ToUpperInvariant();
        }
    }
}
