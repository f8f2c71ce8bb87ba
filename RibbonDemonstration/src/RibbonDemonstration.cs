/*
 * Builds a demo ribbon window in code and then runs it as a WPF application. Main creates one
 * RibbonWindow and attaches everything to it: a fully populated Home bar, six empty bars, an
 * application menu, an application-button image and a content panel. The last steps reset the
 * quick access toolbar from the window's RibbonController and hand the window to Application.Run.
 * The three static handlers are wired to Clicked events and change IsSelected or end the process.
 * Every image path is built from Environment.CurrentDirectory, so which files load depends on the
 * working directory the process starts in.
 */
using System;
using System.Windows;
using MelbeLio.WPF.RibbonControl;
using System.Windows.Controls;

namespace RibbonDemonstration {
    /// <summary>
    /// Declared abstract so it cannot be instantiated; it holds only static members, and Main is
    /// the entry point.
    /// </summary>
    abstract public class RibbonDemonstration {
        /// <summary>
        /// WPF needs UI objects to be created and run on a single-threaded apartment thread; Main
        /// builds the window before the Application exists, so the attribute must be on Main
        /// itself.
        /// </summary>
        [STAThread]
        public static void Main(string[] args) {
            // The window is the root that every later piece is hung on, through its
            // RibbonController, ApplicationMenu, ApplicationButton, QuickAccessToolbar and
            // Content. It is created before the Application object at the end of Main.
            RibbonWindow w = new RibbonWindow();
            w.Width = 1200;
            w.Title = "Demo Ribbon Application";
            // bar and box are reused: each is added to its parent first and then pointed at a new
            // instance. The earlier object stays in the parent's Children after the variable moves
            // on.
            RibbonBar bar;
            RibbonGroupBox box;
            
            //HOME RIBBON
            bar = new RibbonBar();
            // The first group box is the Clipboard group. It receives the three-button layout and
            // the two three-row layouts below; the half-button layout goes into a different box.
            box = new RibbonGroupBox();
            box.Text = "Clipboard";
            // ShowLabelButton is switched on only for this group box; the later Font, Full Buttons
            // and Styles boxes leave it unset.
            box.ShowLabelButton = true;
            // The box is added to the bar before it has any children. That order is harmless
            // because the bar holds a reference and sees children added later.
            bar.Children.Add(box);
            
            // The layout exposes three fixed slots, Button1 to Button3, which are filled further
            // down rather than through a Children collection.
            RibbonThreeButtonsGroupLayout layout = new RibbonThreeButtonsGroupLayout();
            box.Children.Add(layout);
            // This menu becomes the Paste button's SubMenu. In a WPF MenuItem header, the
            // character after an underscore is the access key, so "_Paste" is reached with P.
            ContextMenu paste_menu = new ContextMenu();                
            MenuItem mi = new MenuItem(); mi.Header = "_Paste";
            MenuItem mi1 = new MenuItem(); mi1.Header = "Paste _Special";
            MenuItem mi2 = new MenuItem(); mi2.Header = "Paste as _Hyperlink";
            MenuItem mi3 = new MenuItem(); mi3.Header = "Recent Files";
            paste_menu.Items.Add(mi);
            paste_menu.Items.Add(mi1);
            paste_menu.Items.Add(mi2);
            // Both constants are appended directly to Environment.CurrentDirectory. Image lookup
            // therefore follows the process working directory, not the executable's folder;
            // starting the program from another directory changes which files these URIs name.
            const string standard_graphics = @"\\Standard Icons\";
            // Used only for the images of the half buttons in the two-row layout.
            const string half_graphics = @"\\Standard Icons/";
            // The variable paste is reused for the Paste, Cut and Copy buttons. Each button has to
            // be stored in its layout slot before the variable is given the next new instance;
            // otherwise the slot would get the wrong button.
            RibbonDoubleButton paste = new RibbonDoubleButton();
            // ControlID comes from a fixed Guid literal rather than a new Guid each run, so the
            // identifier is the same on every start of the program.
            paste.ControlID = new Guid("{CFEACF92-062B-4a59-822A-3F6F2B1C9210}");
            paste.NormalImage = new System.Windows.Media.Imaging.BitmapImage(new Uri(Environment.CurrentDirectory + standard_graphics + "paste_from_clipboard.png"));
            paste.Text = "Paste";
            // These two quick-access flags are set before the bar reaches RibbonController at 322
            // and before resetToDefault runs near the end of Main.
            paste.IsDefaultQuickAccessButton = true;
            paste.IsDefaultQuickAccessMenuButton = true;
            paste.SubMenu = paste_menu;
            // Key V is this button's keyboard access combination. Within the Home bar the keys V,
            // X and C are unique, while later controls use multi-character strings.
            paste.KeyboardAccessCombination = new RibbonKeyboardAccessKeyCombination("V");

            // This tip type carries an image as well as a title and text; the Cut button below
            // uses TextOnlyTip instead, which has no Image.
            ImageAndTextTip tip1 = new ImageAndTextTip();
            tip1.Title = "Example Image Tip";
            tip1.Text = "This screen tip not only shows a title and some text, but an image as well.";
            tip1.Image = new System.Windows.Media.Imaging.BitmapImage(new Uri(Environment.CurrentDirectory + standard_graphics + "order_now.png"));
            paste.NormalTip = tip1;

            // Paste occupies the first slot; Cut and Copy fill Button2 and Button3 below.
            layout.Button1 = paste;
            paste = new RibbonDoubleButton();
            paste.ControlID = new Guid("{49C6A258-147B-4b77-9E57-0CBA05225031}");
            paste.NormalImage = new System.Windows.Media.Imaging.BitmapImage(new Uri(Environment.CurrentDirectory + standard_graphics + "cut.png"));
            paste.Text = "Cut";
            // Cut begins in the selected state; nothing in this file attaches a click handler to
            // it.
            paste.IsSelected = true;
            paste.IsDefaultQuickAccessButton = true;
            paste.IsDefaultQuickAccessMenuButton = true;
            TextOnlyTip tip2 = new TextOnlyTip();
            tip2.Title = "Example Screen Tip";
            tip2.Text = "This is an example screen tip; tips give you help, and are required by Microsoft's guidelines. This tip fades in and out nicely as would be expected";
            paste.NormalTip = tip2;
            paste.KeyboardAccessCombination = new RibbonKeyboardAccessKeyCombination("X");
            layout.Button2 = paste;
            paste = new RibbonDoubleButton();
            paste.ControlID = new Guid("{0D921F3D-DF58-4d1a-9F88-AC1A9035D38E}");
            paste.NormalImage = new System.Windows.Media.Imaging.BitmapImage(new Uri(Environment.CurrentDirectory + standard_graphics + "copy.png"));
            // Copy gets a separate DisabledImage because it is switched off two lines later with
            // IsEnabled = false.
            paste.DisabledImage = new System.Windows.Media.Imaging.BitmapImage(new Uri(Environment.CurrentDirectory + standard_graphics + "copy_disabled.png"));
            paste.Text = "Copy";
            paste.IsEnabled = false;
            paste.IsDefaultQuickAccessButton = true;
            paste.IsDefaultQuickAccessMenuButton = true;
            paste.KeyboardAccessCombination = new RibbonKeyboardAccessKeyCombination("C");
            layout.Button3 = paste;

            // A three-row layout places controls in TopChildren, MiddleChildren or BottomChildren.
            // Each label here goes into exactly one row, in the order top, middle, bottom.
            RibbonThreeRowsLayout l3r = new RibbonThreeRowsLayout();
            RibbonThirdLabel l3r_l = new RibbonThirdLabel();
            l3r_l.ControlID = new Guid("{B3DDCEA3-BF62-4c24-83FD-5CFA0736B152}");
            l3r_l.NormalImage = new System.Windows.Media.Imaging.BitmapImage(new Uri(Environment.CurrentDirectory + standard_graphics + "paste_from_clipboard.png"));
            // Keyboard access combinations can be several characters long, such as "RTL1"; each
            // control in this file gets its own string.
            l3r_l.KeyboardAccessCombination = new RibbonKeyboardAccessKeyCombination("RTL1");
            l3r_l.IsSelected = true;
            l3r.TopChildren.Add(l3r_l);
            // l3r_l is reused. The previous label is already in TopChildren, so creating a new one
            // does not affect it.
            l3r_l = new RibbonThirdLabel();
            l3r_l.ControlID = new Guid("{D23B54F2-750D-4bdc-A629-029CF12B056A}");
            l3r_l.NormalImage = new System.Windows.Media.Imaging.BitmapImage(new Uri(Environment.CurrentDirectory + standard_graphics + "paste_from_clipboard.png"));
            l3r_l.KeyboardAccessCombination = new RibbonKeyboardAccessKeyCombination("RTL2");
            l3r_l.Text = "Try this";
            l3r.MiddleChildren.Add(l3r_l);
            l3r_l = new RibbonThirdLabel();
            l3r_l.ControlID = new Guid("{886C0404-6360-49d7-8F01-6BC6E06ACF56}");
            // This third label starts disabled and is still given a submenu and a key combination
            // below.
            l3r_l.IsEnabled = false;
            l3r_l.NormalImage = new System.Windows.Media.Imaging.BitmapImage(new Uri(Environment.CurrentDirectory + standard_graphics + "paste_from_clipboard.png"));
            l3r_l.Text = "Try this";

            // paste_menu now refers to a new ContextMenu. The first menu stays attached to the
            // Paste button, because that button's SubMenu still holds the earlier reference.
            paste_menu = new ContextMenu();
            mi = new MenuItem(); mi.Header = "Option _1";
            mi1 = new MenuItem(); mi1.Header = "Option _2";
            mi2 = new MenuItem(); mi2.Header = "Option _3";
            mi3 = new MenuItem(); mi3.Header = "Option _4";
            paste_menu.Items.Add(mi);
            paste_menu.Items.Add(mi1);
            paste_menu.Items.Add(mi2);
            paste_menu.Items.Add(mi3);
            // All four Option items are in this menu before it is assigned as the label's SubMenu.
            l3r_l.SubMenu = paste_menu;
            l3r_l.KeyboardAccessCombination = new RibbonKeyboardAccessKeyCombination("RTL3");
            l3r.BottomChildren.Add(l3r_l);
            // The first three-row layout is added only after all three rows are filled; the
            // variable is then reused for a second layout.
            box.Children.Add(l3r);

            // The second three-row layout repeats the pattern with keys R4 to R6 and sets no Text
            // on its labels.
            l3r = new RibbonThreeRowsLayout();
            l3r_l = new RibbonThirdLabel();
            l3r_l.ControlID = new Guid("{CDD8B3AE-C72F-40a5-8159-726ECF99E1B9}");
            l3r_l.NormalImage = new System.Windows.Media.Imaging.BitmapImage(new Uri(Environment.CurrentDirectory + standard_graphics + "paste_from_clipboard.png"));
            l3r_l.KeyboardAccessCombination = new RibbonKeyboardAccessKeyCombination("R4");
            l3r.TopChildren.Add(l3r_l);
            l3r_l = new RibbonThirdLabel();
            l3r_l.ControlID = new Guid("{F221E171-9A85-489a-871D-70B6A9048EF4}");
            l3r_l.NormalImage = new System.Windows.Media.Imaging.BitmapImage(new Uri(Environment.CurrentDirectory + standard_graphics + "paste_from_clipboard.png"));
            l3r_l.KeyboardAccessCombination = new RibbonKeyboardAccessKeyCombination("R5");
            l3r.MiddleChildren.Add(l3r_l);
            l3r_l = new RibbonThirdLabel();
            l3r_l.ControlID = new Guid("{8D1D07D9-5043-47f7-A27F-B3940D83980D}");
            l3r_l.NormalImage = new System.Windows.Media.Imaging.BitmapImage(new Uri(Environment.CurrentDirectory + standard_graphics + "paste_from_clipboard.png"));
            l3r_l.KeyboardAccessCombination = new RibbonKeyboardAccessKeyCombination("R6");
            l3r.BottomChildren.Add(l3r_l);
            box.Children.Add(l3r);



            // This two-row layout is assembled before a box exists for it. It is attached to the
            // Font group box at 250, after box has been reassigned.
            RibbonTwoRowsLayout half_buttons_layout = new RibbonTwoRowsLayout();
            RibbonHalfButtonGroup half_g;
            RibbonHalfButton half_b;

            // half_g and half_b are reused for each group and button. Each group is added to a row
            // before the variable is pointed at a new group.
            half_g = new RibbonHalfButtonGroup();
            // Only this first group sets EnforceSelectOne, and its buttons get
            // selectOnClick_Clicked rather than the toggle handler.
            half_g.EnforceSelectOne = true;
            half_b = new RibbonHalfButton();
            // Half Button 1a begins selected, so the group starts with one selected member.
            half_b.IsSelected = true;
            half_b.NormalImage = new System.Windows.Media.Imaging.BitmapImage(new Uri(Environment.CurrentDirectory + half_graphics + "enter_registration_key.png"));
            half_b.Text = "Half Button 1a";
            half_b.IsDefaultQuickAccessMenuButton = true;
            half_b.KeyboardAccessCombination = new RibbonKeyboardAccessKeyCombination("1A");
            // selectOnClick_Clicked only ever sets IsSelected to true and never clears it. Any
            // deselection of the other buttons in this group cannot come from this handler.
            half_b.Clicked += new System.Windows.Input.MouseButtonEventHandler(selectOnClick_Clicked);
            RibbonHalfButton half_b1 = new RibbonHalfButton();
            half_b1.NormalImage = new System.Windows.Media.Imaging.BitmapImage(new Uri(Environment.CurrentDirectory + half_graphics + "help.png"));
            half_b1.Text = "Half Button 1b";
            half_b1.IsDefaultQuickAccessMenuButton = true;
            RibbonHalfButton half_b2 = new RibbonHalfButton();
            half_b2.NormalImage = new System.Windows.Media.Imaging.BitmapImage(new Uri(Environment.CurrentDirectory + half_graphics + "preview.png"));
            half_b2.Text = "Half Button 1b";
            half_b2.IsDefaultQuickAccessMenuButton = true;
            half_b2.Clicked += new System.Windows.Input.MouseButtonEventHandler(selectOnClick_Clicked);
            half_b2.KeyboardAccessCombination = new RibbonKeyboardAccessKeyCombination("1B");
            RibbonHalfButton half_b3 = new RibbonHalfButton();
            half_b3.NormalImage = new System.Windows.Media.Imaging.BitmapImage(new Uri(Environment.CurrentDirectory + half_graphics + "save.png"));
            half_b3.Text = "Half Button 1d";
            half_b3.IsDefaultQuickAccessMenuButton = true;
            RibbonHalfButton half_b4 = new RibbonHalfButton();
            half_b4.NormalImage = new System.Windows.Media.Imaging.BitmapImage(new Uri(Environment.CurrentDirectory + half_graphics + "about.png"));
            half_b4.Text = "Half Button 1c";
            half_b4.Clicked += new System.Windows.Input.MouseButtonEventHandler(selectOnClick_Clicked);
            half_b4.KeyboardAccessCombination = new RibbonKeyboardAccessKeyCombination("1C");
            half_b4.IsDefaultQuickAccessMenuButton = true;

            // The group gets the three buttons that have the select handler attached: half_b,
            // half_b2 and half_b4, in that order.
            half_g.Children.Add(half_b);
            half_g.Children.Add(half_b2);
            half_g.Children.Add(half_b4);
            // The top row gets two groups, this one and the five-button group at 190. The bottom
            // row gets three groups, at 216, 223 and 242.
            half_buttons_layout.TopChildren.Add(half_g);
            // The second group has no EnforceSelectOne, no click handlers and no Text; its five
            // buttons show only images.
            half_g = new RibbonHalfButtonGroup();
            
            half_b = new RibbonHalfButton();
            half_b.NormalImage = new System.Windows.Media.Imaging.BitmapImage(new Uri(Environment.CurrentDirectory + half_graphics + "enter_registration_key.png"));
            half_b1 = new RibbonHalfButton();
            half_b1.NormalImage = new System.Windows.Media.Imaging.BitmapImage(new Uri(Environment.CurrentDirectory + half_graphics + "help.png"));
            half_b2 = new RibbonHalfButton();
            half_b2.NormalImage = new System.Windows.Media.Imaging.BitmapImage(new Uri(Environment.CurrentDirectory + half_graphics + "preview.png"));
            half_b3 = new RibbonHalfButton();
            half_b3.NormalImage = new System.Windows.Media.Imaging.BitmapImage(new Uri(Environment.CurrentDirectory + half_graphics + "save.png"));
            half_b4 = new RibbonHalfButton();
            half_b4.NormalImage = new System.Windows.Media.Imaging.BitmapImage(new Uri(Environment.CurrentDirectory + half_graphics + "about.png"));

            // The key combinations are set after the images and before the buttons are added to
            // the group. Every property assignment in this block comes before the Children.Add
            // calls.
            half_b.KeyboardAccessCombination = new RibbonKeyboardAccessKeyCombination("2A");
            half_b1.KeyboardAccessCombination = new RibbonKeyboardAccessKeyCombination("2B");
            half_b2.KeyboardAccessCombination = new RibbonKeyboardAccessKeyCombination("2C");
            half_b3.KeyboardAccessCombination = new RibbonKeyboardAccessKeyCombination("2D");
            half_b4.KeyboardAccessCombination = new RibbonKeyboardAccessKeyCombination("2E");
            half_g.Children.Add(half_b);
            half_g.Children.Add(half_b1);
            half_g.Children.Add(half_b2);
            half_g.Children.Add(half_b3);
            half_g.Children.Add(half_b4);
            half_buttons_layout.TopChildren.Add(half_g);
            half_g = new RibbonHalfButtonGroup();
            half_b = new RibbonHalfButton();
            half_b.NormalImage = new System.Windows.Media.Imaging.BitmapImage(new Uri(Environment.CurrentDirectory + half_graphics + "enter_registration_key.png"));
            half_b1 = new RibbonHalfButton();
            half_b1.NormalImage = new System.Windows.Media.Imaging.BitmapImage(new Uri(Environment.CurrentDirectory + half_graphics + "help.png"));
            half_b2 = new RibbonHalfButton();
            half_b2.NormalImage = new System.Windows.Media.Imaging.BitmapImage(new Uri(Environment.CurrentDirectory + half_graphics + "preview.png"));
            half_b3 = new RibbonHalfButton();
            half_b3.NormalImage = new System.Windows.Media.Imaging.BitmapImage(new Uri(Environment.CurrentDirectory + half_graphics + "save.png"));
            half_b4 = new RibbonHalfButton();
            half_b4.NormalImage = new System.Windows.Media.Imaging.BitmapImage(new Uri(Environment.CurrentDirectory + half_graphics + "about.png"));
            half_b.KeyboardAccessCombination = new RibbonKeyboardAccessKeyCombination("3A");
            half_b1.KeyboardAccessCombination = new RibbonKeyboardAccessKeyCombination("3B");
            half_b2.KeyboardAccessCombination = new RibbonKeyboardAccessKeyCombination("3C");
            half_b4.KeyboardAccessCombination = new RibbonKeyboardAccessKeyCombination("3D");

            // The toggle handler is attached to all five buttons. Each click flips IsSelected, so
            // two clicks return a button to its starting state of unselected.
            half_b.Clicked += new System.Windows.Input.MouseButtonEventHandler(toggleSelectedOnClick_Clicked);
            half_b1.Clicked += new System.Windows.Input.MouseButtonEventHandler(toggleSelectedOnClick_Clicked);
            half_b2.Clicked += new System.Windows.Input.MouseButtonEventHandler(toggleSelectedOnClick_Clicked);
            half_b3.Clicked += new System.Windows.Input.MouseButtonEventHandler(toggleSelectedOnClick_Clicked);
            half_b4.Clicked += new System.Windows.Input.MouseButtonEventHandler(toggleSelectedOnClick_Clicked);
            // The bottom row's first group receives half_b, half_b1, half_b2 and half_b4, in that
            // order.
            half_g.Children.Add(half_b);
            half_g.Children.Add(half_b1);
            half_g.Children.Add(half_b2);
            half_g.Children.Add(half_b4);
            half_buttons_layout.BottomChildren.Add(half_g);


            // A group with a single image-only half button and no key combination.
            half_g = new RibbonHalfButtonGroup();
            half_b = new RibbonHalfButton();
            half_b.NormalImage = new System.Windows.Media.Imaging.BitmapImage(new Uri(Environment.CurrentDirectory + half_graphics + "enter_registration_key.png"));
            half_g.Children.Add(half_b);
            half_buttons_layout.BottomChildren.Add(half_g);

            half_g = new RibbonHalfButtonGroup();
            // The RibbonHalfComboBox wraps an ordinary WPF ComboBox, supplied through setComboBox
            // once its four items are already in place.
            RibbonHalfComboBox half_c = new RibbonHalfComboBox();
            ComboBox combo_box = new ComboBox();
            ComboBoxItem item1 = new ComboBoxItem(); item1.Content = "Combo 1";
            ComboBoxItem item2 = new ComboBoxItem(); item2.Content = "Combo 2";
            ComboBoxItem item3 = new ComboBoxItem(); item3.Content = "Combo 3";
            ComboBoxItem item4 = new ComboBoxItem(); item4.Content = "Combo 4";
            combo_box.Items.Add(item1);
            combo_box.Items.Add(item2);
            combo_box.Items.Add(item3);
            combo_box.Items.Add(item4);
            half_c.setComboBox(combo_box);
            // The combo box and the save half button at 241 share one group in the bottom row.
            half_g.Children.Add(half_c);

            half_b = new RibbonHalfButton();
            // This half button takes its image through standard_graphics, unlike the other half
            // buttons, which use half_graphics.
            half_b.NormalImage = new System.Windows.Media.Imaging.BitmapImage(new Uri(Environment.CurrentDirectory + standard_graphics + "save.png"));
            half_g.Children.Add(half_b);
            half_buttons_layout.BottomChildren.Add(half_g);



            // `box` now points to a new group box, added to the bar and holding the two-row
            // half-button layout as the Font group.
            box = new RibbonGroupBox();
            // The Font box is added to the bar after the Clipboard box, so it comes second among
            // the Home bar's group boxes.
            box.Text = "Font";
            box.Children.Add(half_buttons_layout);
            bar.Children.Add(box);

            // The Full Buttons box is added to the bar first and filled afterwards; the bar sees
            // the children through the shared reference.
            box = new RibbonGroupBox();
            box.Text = "Full Buttons";
            bar.Children.Add(box);
            // A single RibbonButton, shown next to a RibbonDoubleButton so both control types
            // appear in one group.
            RibbonButton button = new RibbonButton();
            button.NormalImage = new System.Windows.Media.Imaging.BitmapImage(new Uri(Environment.CurrentDirectory + standard_graphics + "paste_from_clipboard.png"));
            button.Text="Button";
            button.KeyboardAccessCombination = new RibbonKeyboardAccessKeyCombination("BA");
            // Like Cut, this button starts selected and has no click handler attached here.
            button.IsSelected = true;
            box.Children.Add(button);
            RibbonDoubleButton button1 = new RibbonDoubleButton();
            button1.NormalImage = new System.Windows.Media.Imaging.BitmapImage(new Uri(Environment.CurrentDirectory + standard_graphics + "paste_from_clipboard.png"));
            button1.Text = "Compare";
            button1.KeyboardAccessCombination = new RibbonKeyboardAccessKeyCombination("BB");
            // Compare starts disabled, which shows the disabled state of a double button.
            button1.IsEnabled = false;
            box.Children.Add(button1);

            box = new RibbonGroupBox();
            box.Text = "Styles";
            bar.Children.Add(box);
            // RibbonPreviewBoxes collects RibbonPreviewBox entries, each with its own Image and
            // Text. The eleven entries below are added in the order they are built.
            RibbonPreviewBoxes pb = new RibbonPreviewBoxes();
            RibbonPreviewBox pr = new RibbonPreviewBox();
            pr.Image = new System.Windows.Media.Imaging.BitmapImage(new Uri(Environment.CurrentDirectory + standard_graphics + "help.png"));
            pr.Text = "Help";
            pb.Children.Add(pr);
            // pr is reused for each entry. Every box is added to pb before pr moves on, so none
            // are lost.
            pr = new RibbonPreviewBox();
            pr.Image = new System.Windows.Media.Imaging.BitmapImage(new Uri(Environment.CurrentDirectory + standard_graphics + "enter_registration_key.png"));
            pr.Text = "Key";
            pb.Children.Add(pr);
            pr = new RibbonPreviewBox();
            pr.Image = new System.Windows.Media.Imaging.BitmapImage(new Uri(Environment.CurrentDirectory + standard_graphics + "preview.png"));
            pr.Text = "Preview";
            pb.Children.Add(pr);
            pr = new RibbonPreviewBox();
            pr.Image = new System.Windows.Media.Imaging.BitmapImage(new Uri(Environment.CurrentDirectory + standard_graphics + "print.png"));
            pr.Text = "Print";
            pb.Children.Add(pr);
            pr = new RibbonPreviewBox();
            pr.Image = new System.Windows.Media.Imaging.BitmapImage(new Uri(Environment.CurrentDirectory + standard_graphics + "redo.png"));
            pr.Text = "Redo";
            pb.Children.Add(pr);
            pr = new RibbonPreviewBox();
            pr.Image = new System.Windows.Media.Imaging.BitmapImage(new Uri(Environment.CurrentDirectory + standard_graphics + "save.png"));
            pr.Text = "Save";
            pb.Children.Add(pr);
            pr = new RibbonPreviewBox();
            pr.Image = new System.Windows.Media.Imaging.BitmapImage(new Uri(Environment.CurrentDirectory + standard_graphics + "undo.png"));
            pr.Text = "Undo";
            pb.Children.Add(pr);
            pr = new RibbonPreviewBox();
            pr.Image = new System.Windows.Media.Imaging.BitmapImage(new Uri(Environment.CurrentDirectory + standard_graphics + "yes.png"));
            pr.Text = "Yes";
            pb.Children.Add(pr);
            pr = new RibbonPreviewBox();
            pr.Image = new System.Windows.Media.Imaging.BitmapImage(new Uri(Environment.CurrentDirectory + standard_graphics + "about.png"));
            pr.Text = "About";
            pb.Children.Add(pr);
            pr = new RibbonPreviewBox();
            pr.Image = new System.Windows.Media.Imaging.BitmapImage(new Uri(Environment.CurrentDirectory + standard_graphics + "cancel.png"));
            pr.Text = "Cancel";
            pb.Children.Add(pr);
            pr = new RibbonPreviewBox();
            pr.Image = new System.Windows.Media.Imaging.BitmapImage(new Uri(Environment.CurrentDirectory + standard_graphics + "e-mail.png"));
            pr.Text = "E-mail";
            pb.Children.Add(pr);
            // The preview collection goes into the Styles box only after all eleven entries are in
            // it.
            box.Children.Add(pb);
            

            // The Home bar gets its Text and key only after its content is built. It is then added
            // to RibbonController.Ribbons ahead of the six other bars.
            bar.Text = "Home";
            bar.KeyboardAccessCombination = new RibbonKeyboardAccessKeyCombination("H");
            // Adding the bar to RibbonController is what puts it in the window. A bar built but
            // not added here would not appear.
            w.RibbonController.Ribbons.Add(bar);

            //INSERT RIBBON
            RibbonBar bar1 = new RibbonBar();
            // The remaining six bars carry only a Text and a key combination and hold no group
            // boxes. Their keys, N, P, S, M, R and W, all differ from the Home bar's H.
            bar1.Text = "Insert";
            bar1.KeyboardAccessCombination = new RibbonKeyboardAccessKeyCombination("N");
            w.RibbonController.Ribbons.Add(bar1);

            //PAGE LAYOUT RIBBON
            RibbonBar bar2 = new RibbonBar();
            // The Page Layout bar is added third, after Home and Insert.
            bar2.Text = "Page Layout";
            bar2.KeyboardAccessCombination = new RibbonKeyboardAccessKeyCombination("P");
            w.RibbonController.Ribbons.Add(bar2);

            //REFERENCES RIBBON
            RibbonBar bar3 = new RibbonBar();
            // The References bar uses key S.
            bar3.Text = "References";
            bar3.KeyboardAccessCombination = new RibbonKeyboardAccessKeyCombination("S");
            w.RibbonController.Ribbons.Add(bar3);

            //MAILINGS RIBBON
            RibbonBar bar4 = new RibbonBar();
            // The Mailings bar uses key M.
            bar4.Text = "Mailings";
            bar4.KeyboardAccessCombination = new RibbonKeyboardAccessKeyCombination("M");
            w.RibbonController.Ribbons.Add(bar4);

            //REVIEW RIBBON
            RibbonBar bar5 = new RibbonBar();
            // The Review bar uses key R.
            bar5.Text = "Review";
            bar5.KeyboardAccessCombination = new RibbonKeyboardAccessKeyCombination("R");
            w.RibbonController.Ribbons.Add(bar5);

            //VIEW RIBBON
            RibbonBar bar6 = new RibbonBar();
            // The View bar is the last of the seven added to RibbonController.Ribbons.
            bar6.Text = "View";
            bar6.KeyboardAccessCombination = new RibbonKeyboardAccessKeyCombination("W");
            w.RibbonController.Ribbons.Add(bar6);


            //************** APPLICATION MENU ***************

            ApplicationMenuButton amb1 = new ApplicationMenuButton();
            // Buttons in ApplicationMenu.MenuButtons are shown in the order they are added: amb1,
            // amb2, amb, amb5, amb3 and then amb4, labelled Button 1 to Button 6.
            amb1.Text = "Button 1";
            amb1.Image = new System.Windows.Media.Imaging.BitmapImage(new Uri(Environment.CurrentDirectory + standard_graphics + "e-mail.png"));
            w.ApplicationMenu.MenuButtons.Add(amb1);

            // The popup is filled before its owning button exists and is attached through
            // PopupMenu at 395.
            ApplicationMenuButtonPopup amb2_pm = new ApplicationMenuButtonPopup();
            amb2_pm.Text = "Button 2 Sub-Menu";
            ApplicationMenuButtonPopupItem ambpi; 
            
            // ambpi is reused for all three items. Each one is added to amb2_pm.Items before the
            // variable is reassigned.
            ambpi = new ApplicationMenuButtonPopupItem();
            ambpi.TitleText = "Title 1";
            ambpi.DescriptionText = "Here is the description for item 1";
            ambpi.Image = new System.Windows.Media.Imaging.BitmapImage(new Uri(Environment.CurrentDirectory + standard_graphics + "yes.png"));
            amb2_pm.Items.Add(ambpi);
            
            ambpi = new ApplicationMenuButtonPopupItem();
            ambpi.TitleText = "Title 2";
            ambpi.DescriptionText = "Here is the description for item 2";
            ambpi.Image = new System.Windows.Media.Imaging.BitmapImage(new Uri(Environment.CurrentDirectory + standard_graphics + "no.png"));
            amb2_pm.Items.Add(ambpi);
            
            ambpi = new ApplicationMenuButtonPopupItem();
            ambpi.TitleText = "Title 3";
            ambpi.DescriptionText = "Here is the description for item 3, this description is really very long...";
            ambpi.Image = new System.Windows.Media.Imaging.BitmapImage(new Uri(Environment.CurrentDirectory + standard_graphics + "e-mail.png"));
            amb2_pm.Items.Add(ambpi);

            ApplicationMenuButton amb2 = new ApplicationMenuButton();
            amb2.Text = "Button 2";
            amb2.Image = new System.Windows.Media.Imaging.BitmapImage(new Uri(Environment.CurrentDirectory + standard_graphics + "yes.png"));
            // Button 2 sets both ShowDivider and ShowPopupArrow; Button 3 below sets only
            // ShowPopupArrow, and Button 5 sets only ShowDivider.
            amb2.ShowDivider = true;
            amb2.ShowPopupArrow = true;
            amb2.PopupMenu = amb2_pm;
            w.ApplicationMenu.MenuButtons.Add(amb2);

            // This popup gets eight items, more than the three in Button 2's popup; its own text
            // says it requires scrolling.
            ApplicationMenuButtonPopup amb_pm = new ApplicationMenuButtonPopup();
            amb_pm.Text = "Button 3 Popup Menu, Requires scrolling";

            // amb_pmi is reused for eight items that differ only in their title and description
            // text; all of them use no.png.
            ApplicationMenuButtonPopupItem amb_pmi = new ApplicationMenuButtonPopupItem();
            amb_pmi.TitleText = "Item 1";
            amb_pmi.DescriptionText = "Here is the description for item 1";
            amb_pmi.Image = new System.Windows.Media.Imaging.BitmapImage(new Uri(Environment.CurrentDirectory + standard_graphics + "no.png"));
            amb_pm.Items.Add(amb_pmi);

            amb_pmi = new ApplicationMenuButtonPopupItem();
            amb_pmi.TitleText = "Item 2";
            amb_pmi.DescriptionText = "Here is the description for item 2";
            amb_pmi.Image = new System.Windows.Media.Imaging.BitmapImage(new Uri(Environment.CurrentDirectory + standard_graphics + "no.png"));
            amb_pm.Items.Add(amb_pmi);

            amb_pmi = new ApplicationMenuButtonPopupItem();
            amb_pmi.TitleText = "Item 3";
            amb_pmi.DescriptionText = "Here is the description for item 3";
            amb_pmi.Image = new System.Windows.Media.Imaging.BitmapImage(new Uri(Environment.CurrentDirectory + standard_graphics + "no.png"));
            amb_pm.Items.Add(amb_pmi);

            amb_pmi = new ApplicationMenuButtonPopupItem();
            amb_pmi.TitleText = "Item 4";
            amb_pmi.DescriptionText = "Here is the description for item 4";
            amb_pmi.Image = new System.Windows.Media.Imaging.BitmapImage(new Uri(Environment.CurrentDirectory + standard_graphics + "no.png"));
            amb_pm.Items.Add(amb_pmi);

            amb_pmi = new ApplicationMenuButtonPopupItem();
            amb_pmi.TitleText = "Item 5";
            amb_pmi.DescriptionText = "Here is the description for item 5";
            amb_pmi.Image = new System.Windows.Media.Imaging.BitmapImage(new Uri(Environment.CurrentDirectory + standard_graphics + "no.png"));
            amb_pm.Items.Add(amb_pmi);

            amb_pmi = new ApplicationMenuButtonPopupItem();
            amb_pmi.TitleText = "Item 6";
            amb_pmi.DescriptionText = "Here is the description for item 6";
            amb_pmi.Image = new System.Windows.Media.Imaging.BitmapImage(new Uri(Environment.CurrentDirectory + standard_graphics + "no.png"));
            amb_pm.Items.Add(amb_pmi);

            amb_pmi = new ApplicationMenuButtonPopupItem();
            amb_pmi.TitleText = "Item 7";
            amb_pmi.DescriptionText = "Here is the description for item 7";
            amb_pmi.Image = new System.Windows.Media.Imaging.BitmapImage(new Uri(Environment.CurrentDirectory + standard_graphics + "no.png"));
            amb_pm.Items.Add(amb_pmi);

            amb_pmi = new ApplicationMenuButtonPopupItem();
            amb_pmi.TitleText = "Item 8";
            amb_pmi.DescriptionText = "Here is the description for item 8";
            amb_pmi.Image = new System.Windows.Media.Imaging.BitmapImage(new Uri(Environment.CurrentDirectory + standard_graphics + "no.png"));
            amb_pm.Items.Add(amb_pmi);

            // Button 3 is added after Button 2. Its popup menu is complete at this point, because
            // amb_pm was filled above.
            ApplicationMenuButton amb = new ApplicationMenuButton();
            amb.Text = "Button 3";
            amb.Image = new System.Windows.Media.Imaging.BitmapImage(new Uri(Environment.CurrentDirectory + standard_graphics + "enter_registration_key.png"));
            amb.ShowPopupArrow = true;
            amb.PopupMenu = amb_pm;
            w.ApplicationMenu.MenuButtons.Add(amb);

            // amb5 is labelled Button 4 because it is added fourth, even though its variable name
            // ends in 5.
            ApplicationMenuButton amb5 = new ApplicationMenuButton();
            amb5.Text = "Button 4";
            amb5.Image = new System.Windows.Media.Imaging.BitmapImage(new Uri(Environment.CurrentDirectory + standard_graphics + "save.png"));
            w.ApplicationMenu.MenuButtons.Add(amb5);

            // Button 5 draws a divider; Button 6, added next, ends the list.
            ApplicationMenuButton amb3 = new ApplicationMenuButton();
            amb3.Text = "Button 5";
            amb3.Image = new System.Windows.Media.Imaging.BitmapImage(new Uri(Environment.CurrentDirectory + standard_graphics + "about.png"));
            amb3.ShowDivider = true;
            w.ApplicationMenu.MenuButtons.Add(amb3);

            ApplicationMenuButton amb4 = new ApplicationMenuButton();
            amb4.Text = "Button 6";
            amb4.Image = new System.Windows.Media.Imaging.BitmapImage(new Uri(Environment.CurrentDirectory + standard_graphics + "cancel.png"));
            w.ApplicationMenu.MenuButtons.Add(amb4);

            // The pinned and unpinned images are each loaded once, and the same two BitmapImage
            // instances are shared by all seven ApplicationDocument entries.
            System.Windows.Media.Imaging.BitmapImage amb_pinned = new System.Windows.Media.Imaging.BitmapImage(new Uri(Environment.CurrentDirectory + @"\\Graphics\Standard Icons\pinned.png"));
            System.Windows.Media.Imaging.BitmapImage amb_unpinned = new System.Windows.Media.Imaging.BitmapImage(new Uri(Environment.CurrentDirectory + @"\\Graphics\Standard Icons\unpinned.png"));
            // amb_d is reused for seven document entries. Each is added to DocumentButtons before
            // the variable moves on, in the order Document 1 to Document 7.
            ApplicationDocument amb_d = new ApplicationDocument();
            amb_d.Text = "Document 1";
            amb_d.PinnedImage = amb_pinned;
            amb_d.UnPinnedImage = amb_unpinned;
            w.ApplicationMenu.DocumentButtons.Add(amb_d);
            amb_d = new ApplicationDocument();
            amb_d.Text = "Document 2";
            amb_d.PinnedImage = amb_pinned;
            amb_d.UnPinnedImage = amb_unpinned;
            w.ApplicationMenu.DocumentButtons.Add(amb_d);
            amb_d = new ApplicationDocument();
            amb_d.Text = "Document 3";
            amb_d.PinnedImage = amb_pinned;
            amb_d.UnPinnedImage = amb_unpinned;
            w.ApplicationMenu.DocumentButtons.Add(amb_d);
            amb_d = new ApplicationDocument();
            amb_d.Text = "Document 4";
            amb_d.PinnedImage = amb_pinned;
            amb_d.UnPinnedImage = amb_unpinned;
            w.ApplicationMenu.DocumentButtons.Add(amb_d);
            amb_d = new ApplicationDocument();
            amb_d.Text = "Document 5";
            amb_d.PinnedImage = amb_pinned;
            amb_d.UnPinnedImage = amb_unpinned;
            w.ApplicationMenu.DocumentButtons.Add(amb_d);
            amb_d = new ApplicationDocument();
            amb_d.Text = "Document 6";
            amb_d.PinnedImage = amb_pinned;
            amb_d.UnPinnedImage = amb_unpinned;
            w.ApplicationMenu.DocumentButtons.Add(amb_d);
            amb_d = new ApplicationDocument();
            amb_d.Text = "Document 7";
            amb_d.PinnedImage = amb_pinned;
            amb_d.UnPinnedImage = amb_unpinned;
            w.ApplicationMenu.DocumentButtons.Add(amb_d);

            // The exit button is the only entry placed in MasterApplicationButtons.
            ApplicationMasterButton amb_exit = new ApplicationMasterButton();
            amb_exit.Text = "Exit Application";
            amb_exit.Image = new System.Windows.Media.Imaging.BitmapImage(new Uri(Environment.CurrentDirectory + @"\\Graphics\Standard Icons\no.png"));                
            w.ApplicationMenu.MasterApplicationButtons.Add(amb_exit);
            // The handler is attached through index 0, which is amb_exit only because it is the
            // first and only master button. Inserting another master button ahead of it would
            // attach the exit handler to that one instead.
            w.ApplicationMenu.MasterApplicationButtons[0].Clicked += new System.Windows.Input.MouseButtonEventHandler(amb_exit_Clicked);

            // The application button gets its image after the menu behind it is built.
            w.ApplicationButton.Image = new System.Windows.Media.Imaging.BitmapImage(new Uri(Environment.CurrentDirectory + standard_graphics + "order_now.png"));

            // resetToDefault runs only after all seven bars are in RibbonController.Ribbons, so
            // the controller it is given already holds every bar and control built above.
            w.QuickAccessToolbar.resetToDefault(w.RibbonController);
            // The window body is a vertical StackPanel holding two button panels from this
            // program. The ribbon itself does not live in Content.
            StackPanel pl = new StackPanel();
            pl.Orientation = Orientation.Vertical;
            pl.Children.Add(new StyleButtons());
            // The persistence panel is given the same controller and toolbar instances that the
            // window uses.
            pl.Children.Add(new QATPersistanceButtons(w.RibbonController, w.QuickAccessToolbar));
            w.Content = pl;

            // The Application is created only after the whole window is built. Run shows w, blocks
            // until the application shuts down, and then Main returns.
            Application a = new Application();
            a.Run(w);
        }
        /// <summary>
        /// Casts sender to IRibbonControl and flips IsSelected on each click. The cast throws if
        /// the sender does not implement that interface; here it is attached only to
        /// RibbonHalfButton instances.
        /// </summary>
        private static void toggleSelectedOnClick_Clicked(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            ((IRibbonControl)sender).IsSelected = !((IRibbonControl)sender).IsSelected;            
        }
        /// <summary>
        /// Sets IsSelected to true regardless of its previous value, so repeated clicks leave the
        /// button selected.
        /// </summary>
        private static void selectOnClick_Clicked(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            ((IRibbonControl)sender).IsSelected = true;
        }
        /// <summary>
        /// Ends the process at once with Process.Kill instead of returning from Application.Run, so
        /// the usual WPF shutdown sequence does not run.
        /// </summary>
        private static void amb_exit_Clicked(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            // Kill ends the process at once, which also stops any code that would otherwise run
            // after Application.Run in Main.
            System.Diagnostics.Process.GetCurrentProcess().Kill();
        }
        
    } 
}
