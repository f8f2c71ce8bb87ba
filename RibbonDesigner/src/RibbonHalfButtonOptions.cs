using System;

using MelbeLio.WPF.RibbonControl;

namespace RibbonDesigner {
    /// <summary>
    /// The panel of a RibbonHalfButton: variable name and image; its text is not edited.
    /// </summary>
    public class RibbonHalfButtonOptions : RibbonControlOptions {
        public RibbonHalfButtonOptions(Window1 parentWindow, RibbonHalfButton b, String varName)
            : base(parentWindow, b, varName, false, false) {
        }
    }
}
