using System;

using MelbeLio.WPF.RibbonControl;

namespace RibbonDesigner {
    /// <summary>
    /// The panel of a RibbonPreviewBox: text, variable name and image.
    /// </summary>
    public class RibbonPreviewBoxOptions : RibbonControlOptions {
        public RibbonPreviewBoxOptions(Window1 parentWindow, RibbonPreviewBox b, String varName)
            : base(parentWindow, b, varName, true, false) {
        }
    }
}
