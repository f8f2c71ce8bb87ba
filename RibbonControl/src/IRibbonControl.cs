namespace MelbeLio.WPF.RibbonControl
{
    /// <summary>
    /// A ribbon control that can be shown selected.
    /// </summary>
    public interface IRibbonControl
    {
        bool IsSelected { get; set; }
    }
}
