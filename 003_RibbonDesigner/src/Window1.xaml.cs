using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using MelbeLio.WPF.RibbonControl;

namespace RibbonDesigner
{
    /// <summary>
    /// Interaction logic for Window1.xaml
    /// </summary>
    public partial class Window1 : Window
    {
        /// <summary>
        /// Maps each generated variable name to its live ribbon object. The tree item header always
        /// equals its key here, so the header is how the handlers find the object for a selected
        /// node.
        /// </summary>
        private Dictionary<string, object> variables = new Dictionary<string,object>();
        /// <summary>
        /// Maps the same variable names to their tree nodes. It must hold exactly the keys of
        /// variables, because source generation looks up the Tag of every variable through this
        /// map.
        /// </summary>
        private Dictionary<string, TreeViewItem> treeItems = new Dictionary<string,TreeViewItem>();
        private RibbonController controller;
        private RibbonBar currentBar;

        /// <summary>
        /// Builds the designer with a single "base" root node. Every other element is added beneath
        /// it through addChildButton_Click.
        /// </summary>
        public Window1()
        {
            InitializeComponent();
            // The controller draws the live preview into the two hook grids at the top of the
            // window.
            controller = new RibbonController(ribbonHook, titleHook, this);
            currentBar = new RibbonBar();
            titleHook.Background = RibbonStyleHandler.RibbonTitleBackground;
            ribbonHook.Background = RibbonStyleHandler.RibbonBarBackground;
            // Keeps the hook backgrounds in step with the theme chosen in the style combo box.
            RibbonStyleHandler.StyleChanged += new RibbonStyleHandler.StyleChangedHandler(RibbonStyleHandler_StyleChanged);
            TreeViewItem root = new TreeViewItem();
            root.Header = "base";
            root.Tag = "base";
            contentTreeView.Items.Add(root);
            contentTreeView.SelectedItemChanged += new RoutedPropertyChangedEventHandler<Object>(contentTreeView_SelectedItemChanged);  
            // The root is registered with a null value so that source generation still visits it
            // and emits the controller line. It has no ribbon object to look up.
            variables.Add("base", null);
            treeItems.Add("base", root);
        }

        /// <summary>
        /// Swaps the options panel to match the selected node's Tag. The Tag strings here must
        /// match those assigned in addChildButton_Click, or the node falls through to the root
        /// options.
        /// </summary>
        void contentTreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<Object> e)
        {
            // SelectedItem is cast without a null check. Every item in this tree is a TreeViewItem
            // with a string Tag and Header.
            string tag = ((TreeViewItem) contentTreeView.SelectedItem).Tag.ToString();
            string header = ((TreeViewItem)contentTreeView.SelectedItem).Header.ToString();
            switch (tag)
            {
                case "base":
                    elementOptionsExpander.Content = new RootOptions();
                    break;
                case "ribbonbar":
                    elementOptionsExpander.Content = new RibbonBarOptions(this, (RibbonBar) variables[header], header);
                    break;
                case "ribbongroupbox":
                    elementOptionsExpander.Content = new RibbonGroupBoxOptions(this, (RibbonGroupBox) variables[header], header);
                    break;
                case "ribbonbutton":
                    elementOptionsExpander.Content = new RibbonButtonOptions(this, (RibbonButton) variables[header], header);
                    break;
                case "ribbondoublebutton":
                    elementOptionsExpander.Content = new RibbonDoubleButtonOptions(this, (RibbonDoubleButton) variables[header], header);
                    break;
                case "ribbonpreviewboxes":
                    elementOptionsExpander.Content = new RibbonPreviewBoxesOptions(this, (RibbonPreviewBoxes) variables[header], header);
                    break;
                case "ribbonpreviewbox":
                    elementOptionsExpander.Content = new RibbonPreviewBoxOptions(this, (RibbonPreviewBox) variables[header], header);
                    break;
                case "ribbonthirdlabel":
                    elementOptionsExpander.Content = new RibbonThirdLabelOptions(this, (RibbonThirdLabel) variables[header], header);
                    break;
                case "ribbonhalfbutton":
                    elementOptionsExpander.Content = new RibbonHalfButtonOptions(this, (RibbonHalfButton) variables[header], header);
                    break;
                // The layout option panels also receive the tree node, so they can keep the child
                // list in sync when addChildButton_Click calls their addChild.
                case "ribbon3rowslayout":
                    elementOptionsExpander.Content = new RibbonThreeRowsLayoutOptions(this, (RibbonThreeRowsLayout) variables[header], header, treeItems[header]);
                    break;
                case "ribbon2rowslayout":
                    elementOptionsExpander.Content = new RibbonTwoRowsLayoutOptions(this, (RibbonTwoRowsLayout) variables[header], header, treeItems[header]);
                    break;
                // Nodes tagged "ribbonhalfbuttongroup" have no case of their own and land here.
                default:
                    elementOptionsExpander.Content = new RootOptions();
                    break;
            }
        }

        void RibbonStyleHandler_StyleChanged(RibbonStyleHandler.StyleChangedEventArgs args)
        {
            titleHook.Background = RibbonStyleHandler.RibbonTitleBackground;
            ribbonHook.Background = RibbonStyleHandler.RibbonBarBackground;
        }

        /// <summary>
        /// Adds one child under the selected node. The child's kind depends on the parent's Tag.
        /// Each branch does the same steps: choose a unique name, create the control, attach it to
        /// the parent control, register it in variables, then add a tree node and register it in
        /// treeItems. Both maps must gain the same key.
        /// </summary>
        private void addChildButton_Click(object sender, RoutedEventArgs e)
        {
            if (contentTreeView.SelectedItem != null)
            {
                String type = ((TreeViewItem)contentTreeView.SelectedItem).Tag.ToString();
                string name = "";
                TreeViewItem newItem = new TreeViewItem();

                switch (type)
                {
                    // The new bar goes straight into controller.Ribbons so that it appears in the
                    // live preview.
                    case "base":

                        name = getUniqueVariableName("ribbonBar");
                        RibbonBar newBar = new RibbonBar();
                        newBar.Text = name;
                        setVariable(name, newBar);
                        controller.Ribbons.Add(newBar);
                        newBar.Text = name;
                        newItem.Header = name;
                        newItem.Tag = "ribbonbar";
                        ((TreeViewItem) this.contentTreeView.SelectedItem).Items.Add(newItem);
                        ((TreeViewItem) this.contentTreeView.SelectedItem).IsExpanded = true;
                        treeItems.Add(name, newItem);
                        break;
                    case "ribbonbar":
                        name = getUniqueVariableName("ribbonGroupBox");
                        RibbonGroupBox gBox = new RibbonGroupBox();
                        gBox.Text = name;
                        // The parent object is found through the selected node's header, which is
                        // its variable name.
                        RibbonBar tmpBar = (RibbonBar) variables[((TreeViewItem)contentTreeView.SelectedItem).Header.ToString()];
                        tmpBar.Children.Add(gBox);
                        setVariable(name, gBox);
                        newItem.Header = name;
                        newItem.Tag = "ribbongroupbox";
                        ((TreeViewItem)this.contentTreeView.SelectedItem).Items.Add(newItem);
                        ((TreeViewItem)this.contentTreeView.SelectedItem).IsExpanded = true;
                        treeItems.Add(name, newItem);
                        break;
                    case "ribbongroupbox":
                        List<string> components = new List<string>();
                        components.Add("RibbonButton");
                        components.Add("RibbonDoubleButton");
                        components.Add("RibbonPreviewBoxes");
                        components.Add("RibbonTwoRowsLayout");
                        components.Add("RibbonThreeRowsLayout");
                        // A group box can hold several kinds of child, so the user picks one from
                        // a dialog.
                        SelectionWindow sw = new SelectionWindow(components);
                        sw.ShowDialog();
                        // A component is added only when the dialog's Result is false. Otherwise
                        // nothing is created.
                        if (sw.Result == false)
                        {
                            Object ribbonComponent = null;
                            if (sw.Value.Equals("RibbonButton"))
                            {
                                name = getUniqueVariableName("ribbonButton");
                                ribbonComponent = (Object)new RibbonButton();
                                ((RibbonButton)ribbonComponent).Text = name;
                                newItem.Tag = "ribbonbutton";
                            }
                            else if (sw.Value.Equals("RibbonDoubleButton"))
                            {
                                name = getUniqueVariableName("ribbonDoubleButton");
                                ribbonComponent = (Object)new RibbonDoubleButton();
                                ((RibbonDoubleButton)ribbonComponent).Text = name;
                                newItem.Tag = "ribbondoublebutton";
                            }
                            else if (sw.Value.Equals("RibbonPreviewBoxes"))
                            {
                                name = getUniqueVariableName("ribbonPreviewBoxes");
                                ribbonComponent = (Object)new RibbonPreviewBoxes();
                                ((RibbonPreviewBoxes)ribbonComponent).Text = name;
                                newItem.Tag = "ribbonpreviewboxes";
                            }
                            else if (sw.Value.Equals("RibbonTwoRowsLayout"))
                            {
                                name = getUniqueVariableName("ribbon2RowsLayout");
                                ribbonComponent = (Object)new RibbonTwoRowsLayout();
                                newItem.Tag = "ribbon2rowslayout";
                            }
                            else if (sw.Value.Equals("RibbonThreeRowsLayout"))
                            {
                                name = getUniqueVariableName("ribbon3RowsLayout");
                                ribbonComponent = (Object)new RibbonThreeRowsLayout();
                                newItem.Tag = "ribbon3rowslayout";
                            }
                            RibbonGroupBox box = (RibbonGroupBox)variables[((TreeViewItem)contentTreeView.SelectedItem).Header.ToString()];
                            // Every choice offered in the dialog is expected to be a
                            // RibbonControlBase, so it can join the group box's Children.
                            box.Children.Add((RibbonControlBase)ribbonComponent);
                            setVariable(name, ribbonComponent);
                            newItem.Header = name;
                            ((TreeViewItem)contentTreeView.SelectedItem).Items.Add(newItem);
                            ((TreeViewItem)contentTreeView.SelectedItem).IsExpanded = true;
                            treeItems.Add(name, newItem);
                        }
                        break;
                    case "ribbonpreviewboxes":
                        name = getUniqueVariableName("ribbonPreviewBox");
                        RibbonPreviewBox box3 = new RibbonPreviewBox();
                        RibbonPreviewBoxes boxes = (RibbonPreviewBoxes)variables[((TreeViewItem)contentTreeView.SelectedItem).Header.ToString()];
                        boxes.Children.Add(box3);
                        setVariable(name, box3);
                        newItem.Header = name;
                        newItem.Tag = "ribbonpreviewbox";
                        ((TreeViewItem)contentTreeView.SelectedItem).Items.Add(newItem);
                        ((TreeViewItem)contentTreeView.SelectedItem).IsExpanded = true;
                        treeItems.Add(name, newItem);
                        break;
                    // New third labels always start in TopChildren. Their row can be changed later
                    // through the layout's options panel.
                    case "ribbon3rowslayout":
                        name = getUniqueVariableName("ribbonThirdLabel");
                        RibbonThirdLabel label = new RibbonThirdLabel();
                        label.Text = name;
                        setVariable(name, label);
                        RibbonThreeRowsLayout layout = (RibbonThreeRowsLayout) variables[((TreeViewItem)contentTreeView.SelectedItem).Header.ToString()];
                        layout.TopChildren.Add(label);
                        newItem.Header = name;
                        newItem.Tag = "ribbonthirdlabel";
                        ((TreeViewItem)contentTreeView.SelectedItem).Items.Add(newItem);
                        ((TreeViewItem)contentTreeView.SelectedItem).IsExpanded = true;
                        treeItems.Add(name, newItem);
                        // The cast relies on the layout's options panel being shown. Selecting the
                        // layout node puts it there through contentTreeView_SelectedItemChanged,
                        // and the newly added node is not selected, so the panel is still in
                        // place.
                        RibbonThreeRowsLayoutOptions opts = (RibbonThreeRowsLayoutOptions)elementOptionsExpander.Content;
                        opts.addChild(newItem);
                        break;
                    // New half button groups always start in TopChildren, and the options panel is
                    // told about the new node in the same way as the three rows layout.
                    case "ribbon2rowslayout":
                        name = getUniqueVariableName("ribbonHalfButtonGroup");
                        RibbonHalfButtonGroup hbg = new RibbonHalfButtonGroup();
                        setVariable(name, hbg);
                        RibbonTwoRowsLayout layout2 = (RibbonTwoRowsLayout)variables[((TreeViewItem)contentTreeView.SelectedItem).Header.ToString()];
                        layout2.TopChildren.Add(hbg);
                        newItem.Header = name;
                        newItem.Tag = "ribbonhalfbuttongroup";
                        ((TreeViewItem)contentTreeView.SelectedItem).Items.Add(newItem);
                        ((TreeViewItem)contentTreeView.SelectedItem).IsExpanded = true;
                        treeItems.Add(name, newItem);
                        // This cast relies on the two rows layout's options panel being shown, for
                        // the same reason as the three rows case.
                        RibbonTwoRowsLayoutOptions opts2 = (RibbonTwoRowsLayoutOptions)elementOptionsExpander.Content;
                        opts2.addChild(newItem);
                        break;
                    case "ribbonhalfbuttongroup":
                        name = getUniqueVariableName("ribbonHalfButton");
                        RibbonHalfButton hb = new RibbonHalfButton();
                        setVariable(name, hb);
                        RibbonHalfButtonGroup hbg2 = (RibbonHalfButtonGroup)variables[((TreeViewItem)contentTreeView.SelectedItem).Header.ToString()];
                        hbg2.addComponent(hb);
                        newItem.Header = name;
                        newItem.Tag = "ribbonhalfbutton";
                        ((TreeViewItem)contentTreeView.SelectedItem).Items.Add(newItem);
                        ((TreeViewItem)contentTreeView.SelectedItem).IsExpanded = true;
                        treeItems.Add(name, newItem);
                        break;
                    // Leaf nodes such as buttons, preview boxes, third labels and half buttons
                    // cannot take children.
                    default:
                        MessageBox.Show(this, "Invalid node selected", "Error", MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.OK);
                        break;
                }
            }
            else
            {
                MessageBox.Show(this, "No node selected", "Error", MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.OK);
            }
        }

        /// <summary>
        /// Gets an element of the Ribbon by variable name
        /// </summary>
        /// <param name="varName">The name of the variable</param>
        /// <returns></returns>
        public UIElement getElement(string varName)
        {
            // Throws rather than returning null for unknown names. For "base" the stored value is
            // null, so null is returned.
            if (variables.ContainsKey(varName))
                return (UIElement)variables[varName];
            else
                throw new Exception("Variable not in ribbon");
        }

        private void removeChildButton_Click(object sender, RoutedEventArgs e)
        {

        }

        private void moveUpButton_Click(object sender, RoutedEventArgs e)
        {

        }

        private void moveDownButton_Click(object sender, RoutedEventArgs e)
        {

        }

        private void saveButton_Click(object sender, RoutedEventArgs e)
        {

        } 

        private void loadButton_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Emits the C# source in two passes. First it writes one declaration block per variable,
        /// setting the properties the designer edits. Then it walks the tree to emit the calls that
        /// link parents to children, so every variable is declared before it is linked.
        /// </summary>
        private void generateSource_Click(object sender, RoutedEventArgs e)
        {
            string results = "";
            foreach (KeyValuePair<string, Object> pair in variables)
            {
                string key = pair.Key;
                // Every key in variables must also exist in treeItems, or this lookup throws.
                string type = treeItems[key].Tag.ToString();
                Object value = variables[key];

                switch (type)
                {
                    case "base":
                        results += "RibbonController controller = new RibbonController(ribbonHook, titleHook, parentWindow);\r\n";
                        break;
                    case "ribbonbar":
                        RibbonBar rb = (RibbonBar)value;
                        results += "RibbonBar " + key + " = new RibbonBar();\r\n";
                        results = results + key + ".Text = \"" + rb.Text + "\";\r\n";
                        break;
                    case "ribbongroupbox":
                        RibbonGroupBox gb = (RibbonGroupBox)value;
                        results += "RibbonGroupBox " + key + " = new RibbonGroupBox();\r\n";
                        results = results + key + ".Text = \"" + gb.Text + "\";\r\n";
                        if (gb.ShowLabelButton)
                            results += key + ".ShowLabelButton = true;\r\n";
                        else
                            results += key + ".ShowLabelButton = false;\r\n";
                        break;
                    case "ribbonbutton":
                        RibbonButton rbt = (RibbonButton)value;
                        results += "RibbonButton " + key + " = new RibbonButton();\r\n";
                        results = results + key + ".Text = \"" + rbt.Text + "\";\r\n";
                        // Images are emitted by their UriSource. This assumes that any image
                        // assigned in the designer is a BitmapImage.
                        if (rbt.Image != null)
                            results = results + key + ".Image = new BitmapImage(new Uri(@\"" + ((System.Windows.Media.Imaging.BitmapImage)rbt.Image).UriSource.ToString() + "\", UriKind.RelativeOrAbsolute));\r\n";
                        else
                            results = results + key + ".Image = null;\r\n";
                        break;
                    case "ribbondoublebutton":
                        RibbonDoubleButton rdb = (RibbonDoubleButton)value;
                        results += "RibbonDoubleButton " + key + " = new RibbonDoubleButton();\r\n";
                        results = results + key + ".Text = \"" + rdb.Text + "\";\r\n";
                        if (rdb.Image != null)
                            results = results + key + ".Image = new BitmapImage(new Uri(@\"" + ((System.Windows.Media.Imaging.BitmapImage)rdb.Image).UriSource.ToString() + "\", UriKind.RelativeOrAbsolute));\r\n";
                        else
                            results = results + key + ".Image = null;\r\n";
                        break;
                    case "ribbonpreviewboxes":
                        RibbonPreviewBoxes rpb = (RibbonPreviewBoxes)value;
                        results += "RibbonPreviewBoxes " + key + " = new RibbonPreviewBoxes();\r\n";
                        results = results + key + ".Text = \"" + rpb.Text + "\";\r\n";
                        break;
                    case "ribbonpreviewbox":
                        RibbonPreviewBox rpreb = (RibbonPreviewBox)value;
                        results += "RibbonPreviewBox " + key + " = new RibbonPreviewBox();\r\n";
                        results = results + key + ".Text = \"" + rpreb.Text + "\";\r\n";
                        if (rpreb.Image != null)
                            results = results + key + ".Image = new BitmapImage(new Uri(@\"" + ((System.Windows.Media.Imaging.BitmapImage)rpreb.Image).UriSource.ToString() + "\", UriKind.RelativeOrAbsolute));\r\n";
                        else
                            results = results + key + ".Image = null;\r\n";
                        break;
                    case "ribbon2rowslayout":
                        RibbonTwoRowsLayout trl = (RibbonTwoRowsLayout)value;
                        results += "RibbonTwoRowsLayout " + key + " = new RibbonTwoRowsLayout();\r\n";
                        break;
                    case "ribbonhalfbuttongroup":
                        RibbonHalfButtonGroup hbg = (RibbonHalfButtonGroup)value;
                        results += "RibbonHalfButtonGroup " + key + " = new RibbonHalfButtonGroup();\r\n";
                        break;
                    case "ribbonhalfbutton":
                        RibbonHalfButton hb = (RibbonHalfButton)value;
                        results += "RibbonHalfButton " + key + " = new RibbonHalfButton();\r\n";
                        if (hb.Image != null)
                            results = results + key + ".Image = new BitmapImage(new Uri(@\"" + ((System.Windows.Media.Imaging.BitmapImage)hb.Image).UriSource.ToString() + "\", UriKind.RelativeOrAbsolute));\r\n";
                        else
                            results = results + key + ".Image = null;\r\n";
                        break;
                    case "ribbon3rowslayout":
                        RibbonThreeRowsLayout tsrl = (RibbonThreeRowsLayout)value;
                        results += "RibbonThreeRowsLayout " + key + " = new RibbonThreeRowsLayout();\r\n";
                        break;
                    case "ribbonthirdlabel":
                        RibbonThirdLabel tl = (RibbonThirdLabel)value;
                        results += "RibbonThirdLabel " + key + " = new RibbonThirdLabel();\r\n";
                        results = results + key + ".Text = \"" + tl.Text + "\";\r\n";
                        if (tl.Image != null)
                            results = results + key + ".Image = new BitmapImage(new Uri(@\"" + ((System.Windows.Media.Imaging.BitmapImage)tl.Image).UriSource.ToString() + "\", UriKind.RelativeOrAbsolute));\r\n";
                        else
                            results = results + key + ".Image = null;\r\n";
                        // Only the presence of a submenu is emitted, as an empty ContextMenu. Its
                        // items are not reproduced.
                        if (tl.SubMenu != null)
                            results = results + key + ".SubMenu = new ContextMenu();\r\n";
                        break;
                    default:
                        break;
                }
                results += "\r\n";
            }
            // Item 0 is always the "base" root added in the constructor.
            results += recursiveSourceLinking((TreeViewItem)contentTreeView.Items[0],"");
            ResultsSourceWindow sourceWindow = new ResultsSourceWindow(results);
            sourceWindow.ShowDialog();
        }

        /// <summary>
        /// Creates a ton of string to call on the XAML elements to link together
        /// </summary>
        /// <param name="i"></param>
        /// <param name="output"></param>
        /// <returns></returns>
        private string recursiveSourceLinking(TreeViewItem i, string output)
        {

            string header = i.Header.ToString();
            string type = i.Tag.ToString();
            for (int j = 0; j < i.Items.Count; j++)
            {
                switch (type)
                {
                    case "base":
                       output += "controller.addRibbonBar((RibbonBar) " + ((TreeViewItem)i.Items[j]).Header.ToString() + ");\r\n";
                        break;
                    case "ribbonbar":
                        output += header + ".addRibbonGroupBox((RibbonGroupBox) " + ((TreeViewItem)i.Items[j]).Header.ToString() + ");\r\n";
                        break;
                    case "ribbongroupbox":
                        output += header + ".addRibbonComponent((IRibbonResizing) " + ((TreeViewItem)i.Items[j]).Header.ToString() + ");\r\n";
                        break;
                    case "ribbonpreviewboxes":
                        output += header + ".addRibbonPreviewBox((RibbonPreviewBox) " + ((TreeViewItem)i.Items[j]).Header.ToString() + ");\r\n";
                        break;
                    // Layout children are added with the row they currently occupy, which is read
                    // from the live layout. A child in no row is written as Position.unset.
                    case "ribbon3rowslayout":
                        output += header + ".addRibbonComponent(";
                        RibbonThreeRowsLayout even = (RibbonThreeRowsLayout)variables[header];
                        RibbonThirdLabel even2 = (RibbonThirdLabel)variables[((TreeViewItem)i.Items[j]).Header.ToString()];
                        if (even.getPosition(even2) == RibbonThreeRowsLayout.Position.top)
                        {
                            output += "RibbonThreeRowsLayout.Position.top";
                        }
                        else if (even.getPosition(even2) == RibbonThreeRowsLayout.Position.middle)
                        {
                            output += "RibbonThreeRowsLayout.Position.middle";
                        }
                        else if (even.getPosition(even2) == RibbonThreeRowsLayout.Position.bottom)
                        {
                            output += "RibbonThreeRowsLayout.Position.bottom";
                        }
                        else
                        {
                            output += "RibbonThreeRowsLayout.Position.unset";
                        }
                        output += ", (IRibbonResizing) " + ((TreeViewItem)i.Items[j]).Header.ToString() + ");\r\n";
                        break;
                    case "ribbon2rowslayout":
                        output += header + ".addRibbonComponent(";
                        RibbonTwoRowsLayout odd = (RibbonTwoRowsLayout)variables[header];
                        RibbonHalfButtonGroup odd2 = (RibbonHalfButtonGroup)variables[((TreeViewItem)i.Items[j]).Header.ToString()];
                        if (odd.getPosition(odd2) == RibbonTwoRowsLayout.Position.top)
                        {
                            output += "RibbonTwoRowsLayout.Position.top";
                        }
                        else if (odd.getPosition(odd2) == RibbonTwoRowsLayout.Position.bottom)
                        {
                            output += "RibbonTwoRowsLayout.Position.bottom";
                        }
                        else
                        {
                            output += "RibbonTwoRowsLayout.Position.unset";
                        }
                        output += ", (IRibbonResizing) " + ((TreeViewItem)i.Items[j]).Header.ToString() + ");\r\n";
                        break;
                    case "ribbonhalfbuttongroup":
                        output += header + ".addComponent((IRibbonHalfControl) " + ((TreeViewItem)i.Items[j]).Header.ToString() + ");\r\n";
                        break;
                    // Leaf nodes contribute no link lines. They add only the blank line after the
                    // loop.
                    default:
                        output = output + "";
                        break;
                }
                
                output += recursiveSourceLinking((TreeViewItem)i.Items[j],"");
            }
            output = output + "\r\n";
            return output;
        }

        /// <summary>
        /// Gets a unique variable name
        /// </summary>
        /// <param name="prefix">The prefix for the variable</param>
        /// <returns></returns>
        private string getUniqueVariableName(string prefix)
        {
            // Counting starts at 1. For example, if "ribbonButton_1" and "ribbonButton_2" are
            // taken, "ribbonButton_3" is returned. Gaps left by renamed names are filled first.
            int i = 1;
            while (variables.ContainsKey(prefix + "_" + i))
                i++;
            return prefix + "_" + i;
        }

        /// <summary>
        /// Sets a variable and adds it to the variable list
        /// </summary>
        /// <param name="name">The name of the variable</param>
        /// <param name="obj">The value of the variable</param>
        private void setVariable(string name, Object obj) 
        {
            // Dictionary.Add throws on a duplicate name, so callers must get names from
            // getUniqueVariableName or check for them first.
            variables.Add(name, obj);
        }
        
        /// <summary>
        /// Renames a variable
        /// </summary>
        /// <param name="oldName">The old name</param>
        /// <param name="newName">The new name</param>
        public void renameVariable(string oldName, string newName) 
        {
            // Renaming must move the key in both maps and update the tree header. The header is
            // the lookup key used by selection, adding children and source generation, so all
            // three have to stay equal.
            if (!variables.ContainsKey(newName))
            {
                Object obj = variables[oldName];
                variables.Remove(oldName);
                setVariable(newName, obj);
                TreeViewItem item = treeItems[oldName];
                treeItems.Remove(oldName);
                treeItems.Add(newName,item);
                item.Header = newName;
            }
            else
            {
                throw new Exception(newName + " already exists as a variable name");
            }
        }

        /// <summary>
        /// Handles to changing the style of the ribbon
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Every ComboBoxItem here has string Content, so the text is matched against the five
            // fixed entries. "Default" maps to the DarkBlue style.
            string selection = ((ComboBoxItem)styleComboBox.SelectedItem).Content.ToString();
            if (selection.Equals("Default"))
            {
                RibbonStyleHandler.reStyle(RibbonStyleHandler.Style.DarkBlue);
            }
            else if(selection.Equals("Blue"))
            {
                RibbonStyleHandler.reStyle(RibbonStyleHandler.Style.LightBlue);
            }
            else if (selection.Equals("Black"))
            {
                RibbonStyleHandler.reStyle(RibbonStyleHandler.Style.Black);
            }
            else if (selection.Equals("Gray"))
            {
                RibbonStyleHandler.reStyle(RibbonStyleHandler.Style.Gray);
            }
            else if (selection.Equals("Green"))
            {
                RibbonStyleHandler.reStyle(RibbonStyleHandler.Style.Green);
            }
        }

        /// <summary>
        /// Used to handle the resizing for the preview
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing S or B forces the preview to recompute its collapsed or expanded layout for
            // the current window width, without the window having to be resized.
            if (e.Key == Key.S)
            {
                controller.forceResizeSmallerUpdate(this.Width);
            }
            else if (e.Key == Key.B)
            {
                controller.forceResizeBiggerUpdate(this.Width);
            }
        }

    }
}
