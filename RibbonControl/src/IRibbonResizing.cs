namespace MelbeLio.WPF.RibbonControl
{
    /// <summary>
    /// Marks a control that a group box or a layout row can hold.
    /// </summary>
    public interface IRibbonResizing
    {
    }
}
