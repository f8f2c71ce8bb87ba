using System;

using MelbeLio.WPF.RibbonControl;

namespace RibbonDesigner {
    /// <summary>
    /// The panel of a RibbonThirdLabel: text, variable name, image and sub-menu.
    /// </summary>
    public class RibbonThirdLabelOptions : RibbonControlOptions {
        public RibbonThirdLabelOptions(Window1 parentWindow, RibbonThirdLabel b, String varName)
            : base(parentWindow, b, varName, true, true) {
        }
    }
}
