namespace MelbeLio.WPF.RibbonControl
{
    /// <summary>
    /// Marks a half-height control that a RibbonHalfButtonGroup can hold.
    /// </summary>
    public interface IRibbonHalfControl
    {
    }
}
