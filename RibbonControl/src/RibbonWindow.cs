/*
 * Builds the ribbon window's layout: a top row with the application button and quick access
 * toolbar, then two hosts given to RibbonController, then a body. Content set from outside is
 * redirected into the body. Key tips work as a small state machine. Releasing Alt on its own shows
 * each tab's tip. Letters typed are then collected in typed and looked up in tipTargets. A tab
 * match selects that tab and shows its controls' tips, a control match clicks that control, and a
 * letter that starts no tip hides everything.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace MelbeLio.WPF.RibbonControl
{
    /// <summary>
    /// A window with, from top to bottom, the application button and the quick access toolbar,
    /// the tab headers and the ribbon of its own controller, and its body. Setting Content fills
    /// the body and leaves the ribbon in place.
    /// </summary>
    public class RibbonWindow : Window
    {
        /// <summary>
        /// The window's real content; every other element hangs from it.
        /// </summary>
        private DockPanel root = new DockPanel();
        private Border topRow = new Border();
        private Grid titleHook = new Grid();
        private Grid ribbonHook = new Grid();
        private ContentControl body = new ContentControl();
        private Popup menuPopup = new Popup();

        /// <summary>
        /// Key tips: the popups shown, the controls or tabs they stand for, and the letters typed
        /// so far. Alt pressed and released alone shows the tabs' tips.
        /// </summary>
        private List<Popup> tips = new List<Popup>();
        /// <summary>
        /// Keyed by the upper-case letters of each combination, which match the upper-case names
        /// keyLetter returns.
        /// </summary>
        private Dictionary<string, object> tipTargets = new Dictionary<string, object>();
        /// <summary>
        /// Reset to empty whenever the tips are hidden.
        /// </summary>
        private string typed = "";
        /// <summary>
        /// Set when Alt goes down and cleared when any other key goes down. For example, in Alt+F4
        /// the F4 press clears it, so releasing Alt shows no tips.
        /// </summary>
        private bool altAlone;

        public RibbonController RibbonController { get; private set; }
        public ApplicationButton ApplicationButton { get; private set; }
        public ApplicationMenu ApplicationMenu { get; private set; }
        public QuickAccessToolbar QuickAccessToolbar { get; private set; }

        public RibbonWindow()
        {
            ApplicationButton = new ApplicationButton();
            ApplicationMenu = new ApplicationMenu();
            QuickAccessToolbar = new QuickAccessToolbar();
            QuickAccessToolbar.VerticalAlignment = VerticalAlignment.Center;
            StackPanel row = new StackPanel();
            row.Orientation = Orientation.Horizontal;
            row.Children.Add(ApplicationButton);
            row.Children.Add(QuickAccessToolbar);
            // Placing the popup in the row puts it in the window's element tree.
            row.Children.Add(menuPopup);
            topRow.Child = row;

            menuPopup.Child = ApplicationMenu;
            menuPopup.PlacementTarget = ApplicationButton;
            menuPopup.Placement = PlacementMode.Bottom;
            menuPopup.StaysOpen = false;
            ApplicationButton.MouseLeftButtonUp += new MouseButtonEventHandler(ApplicationButton_MouseLeftButtonUp);

            // Docked children stack in the order they are added, and the body, added last, fills
            // the remaining space.
            DockPanel.SetDock(topRow, Dock.Top);
            DockPanel.SetDock(titleHook, Dock.Top);
            DockPanel.SetDock(ribbonHook, Dock.Top);
            root.Children.Add(topRow);
            root.Children.Add(titleHook);
            root.Children.Add(ribbonHook);
            root.Children.Add(body);
            // This set goes through OnContentChanged, which leaves root in place because it is
            // root.
            Content = root;
            RibbonController = new RibbonController(ribbonHook, titleHook, this);
            updateLook();
            RibbonStyleHandler.StyleChanged += delegate(RibbonStyleHandler.StyleChangedEventArgs args) { updateLook(); };
        }

        /// <summary>
        /// Content set from outside goes into the body; the window keeps the ribbon as its own
        /// content. The root takes its place first, so that the new content has left the window
        /// before the body takes it.
        /// </summary>
        protected override void OnContentChanged(object oldContent, object newContent)
        {
            base.OnContentChanged(oldContent, newContent);
            // Example: setting Content to a grid calls this with the grid; Content = root calls it
            // once more with root, which changes nothing, and then the grid goes into the body.
            if (newContent != root)
            {
                Content = root;
                body.Content = newContent;
            }
        }

        private void ApplicationButton_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The document list is refreshed before the menu is shown.
            ApplicationMenu.showDocuments();
            menuPopup.IsOpen = true;
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            // WPF reports Alt as Key.System, with the real key in SystemKey.
            bool isAlt = e.Key == Key.System && (e.SystemKey == Key.LeftAlt || e.SystemKey == Key.RightAlt);
            altAlone = isAlt;
            // With no tips showing, keys pass through to the focused control.
            if (isAlt || tipTargets.Count == 0)
                return;
            // While tips are showing, every non-Alt key is consumed by the tip handling.
            e.Handled = true;
            string letter = keyLetter(e.Key);
            if (e.Key == Key.Escape || letter == null)
            {
                hideTips();
                return;
            }
            // Example: with tips "RTL1" and "RTL2", typing R, T and L finds no exact tip, but
            // tipBegins keeps them open; typing 1 then matches "RTL1".
            typed += letter;
            object target;
            if (tipTargets.TryGetValue(typed, out target))
            {
                // Hiding first clears typed and tipTargets, so the tab's control tips start a
                // fresh sequence.
                hideTips();
                if (target is RibbonBar)
                {
                    RibbonController.selectBar((RibbonBar)target);
                    showControlTips();
                }
                else
                {
                    ((RibbonControlBase)target).performClick(new MouseButtonEventArgs(Mouse.PrimaryDevice, Environment.TickCount, MouseButton.Left));
                }
            }
            else if (!tipBegins(typed))
            {
                hideTips();
            }
        }

        /// <summary>
        /// Scans all registered keys; it is true if any key starts with the given letters.
        /// </summary>
        private bool tipBegins(string letters)
        {
            foreach (string keys in tipTargets.Keys)
            {
                if (keys.StartsWith(letters))
                    return true;
            }
            return false;
        }

        protected override void OnPreviewKeyUp(KeyEventArgs e)
        {
            base.OnPreviewKeyUp(e);
            // Alt's release arrives as Key.System, and altAlone still being true means no other
            // key was pressed in between.
            if (altAlone && e.Key == Key.System)
            {
                altAlone = false;
                // Clears any tips already showing, so pressing Alt again replaces them instead of
                // adding more.
                hideTips();
                foreach (RibbonBar bar in RibbonController.Ribbons)
                    showTip(bar.KeyboardAccessCombination, bar.Header, bar);
                e.Handled = true;
            }
        }

        /// <summary>
        /// The tips of the selected tab's controls; those in a collapsed group can be typed but
        /// show no tip.
        /// </summary>
        private void showControlTips()
        {
            List<RibbonControlBase> controls = new List<RibbonControlBase>();
            // Gathers the selected tab's controls into the list handed to findControls.
            RibbonController.findControls(RibbonController.SelectedBar, controls);
            foreach (RibbonControlBase control in controls)
                showTip(control.KeyboardAccessCombination, control, control);
        }

        private void showTip(RibbonKeyboardAccessKeyCombination combination, UIElement placement, object target)
        {
            // A control with no combination gets no tip and cannot be reached by typing.
            if (combination == null)
                return;
            // The target is registered before the visibility check. Two controls with the same
            // keys leave only the later one reachable.
            tipTargets[combination.Keys] = target;
            if (!placement.IsVisible)
                return;
            TextBlock letters = new TextBlock();
            letters.Text = combination.Keys;
            letters.Foreground = RibbonStyleHandler.ButtonNormalText;
            Border border = new Border();
            border.Child = letters;
            border.Padding = new Thickness(3, 0, 3, 0);
            border.BorderThickness = new Thickness(1);
            border.BorderBrush = RibbonStyleHandler.GroupBorder;
            border.Background = RibbonStyleHandler.ButtonSelectedBackground;
            // Each tip is its own popup below its element, kept in tips so hideTips can close it.
            Popup tip = new Popup();
            tip.Child = border;
            tip.PlacementTarget = placement;
            tip.Placement = PlacementMode.Bottom;
            tip.IsOpen = true;
            tips.Add(tip);
        }

        private void hideTips()
        {
            foreach (Popup tip in tips)
                tip.IsOpen = false;
            tips.Clear();
            tipTargets.Clear();
            typed = "";
        }

        /// <summary>
        /// The letter or digit that a key types, or null for any other key.
        /// </summary>
        private static string keyLetter(Key key)
        {
            // For A to Z the enum name is the single upper-case letter.
            if (key >= Key.A && key <= Key.Z)
                return key.ToString();
            // Digit keys map by their offset from the zero key; for example Key.D7 minus Key.D0 is
            // 7, giving "7".
            if (key >= Key.D0 && key <= Key.D9)
                return ((int)(key - Key.D0)).ToString();
            if (key >= Key.NumPad0 && key <= Key.NumPad9)
                return ((int)(key - Key.NumPad0)).ToString();
            return null;
        }

        private void updateLook()
        {
            // The title host uses the same background as the top row, so the two read as one band.
            topRow.Background = RibbonStyleHandler.RibbonTitleBackground;
            titleHook.Background = RibbonStyleHandler.RibbonTitleBackground;
            ribbonHook.Background = RibbonStyleHandler.RibbonBarBackground;
        }
    }
}
