/*
 * Holds up to three large buttons in a horizontal panel. Each property setter stores its button
 * and rebuilds the panel from all three slots.
 */
using System.Windows.Controls;

namespace MelbeLio.WPF.RibbonControl
{
    /// <summary>
    /// Three large buttons side by side.
    /// </summary>
    public class RibbonThreeButtonsGroupLayout : RibbonControlBase
    {
        private StackPanel panel = new StackPanel();
        private RibbonDoubleButton button1;
        private RibbonDoubleButton button2;
        private RibbonDoubleButton button3;

        public RibbonThreeButtonsGroupLayout()
        {
            panel.Orientation = Orientation.Horizontal;
            Content = panel;
        }

        public RibbonDoubleButton Button1
        {
            get { return button1; }
            set { button1 = value; showButtons(); }
        }

        public RibbonDoubleButton Button2
        {
            get { return button2; }
            set { button2 = value; showButtons(); }
        }

        public RibbonDoubleButton Button3
        {
            get { return button3; }
            set { button3 = value; showButtons(); }
        }

        private void showButtons()
        {
            // Clearing before re-adding keeps a button that is already shown from being added
            // twice, which would fail because an element has one parent.
            panel.Children.Clear();
            foreach (RibbonDoubleButton button in new RibbonDoubleButton[] { button1, button2, button3 })
            {
                // Empty slots are skipped. For example, with only Button3 set, the panel holds one
                // child.
                if (button != null)
                    panel.Children.Add(button);
            }
        }
    }
}
