using System;

using MelbeLio.WPF.RibbonControl;

namespace RibbonDesigner {
    /// <summary>
    /// The panel of a RibbonButton: text, variable name and image.
    /// </summary>
    public class RibbonButtonOptions : RibbonControlOptions {
        public RibbonButtonOptions(Window1 parentWindow, RibbonButton b, String varName)
            : base(parentWindow, b, varName, true, false) {
        }
    }
}
