/*
 * Runs a ribbon designer window in which a tree view mirrors a live ribbon preview, with one tree
 * node for each ribbon control. A node's Header is the control's variable name, and its Tag is a
 * lowercase type key. The variables and treeItems dictionaries map that name to the control and to
 * the node, and handlers find a node's control by looking up its header. Adding and removing keep
 * the tree, both maps and the parent control's collections in step, while moving reorders a node
 * and its control. The selection handler swaps in an options panel for the chosen node. The design
 * can be saved to XML and loaded back, and generateSource_Click emits C# that declares each
 * control and then links it to its parent in tree order.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Xml.Linq;
using MelbeLio.WPF.RibbonControl;

namespace RibbonDesigner
{
    /// <summary>
    /// Interaction logic for Window1.xaml
    /// </summary>
    public partial class Window1 : Window
    {
        /// <summary>
        /// Maps each variable name, which is a tree node's Header, to its ribbon control; the root
        /// key "base" maps to null. Keys stay unique because Dictionary.Add throws on a duplicate,
        /// which is why new names come from getUniqueVariableName and renameVariable checks first.
        /// </summary>
        private Dictionary<string, object> variables = new Dictionary<string,object>();
        /// <summary>
        /// Maps the same names to their tree nodes so that a node can be reached by name. It is
        /// kept with the same keys as variables, because generateSource_Click indexes treeItems for
        /// every key of variables.
        /// </summary>
        private Dictionary<string, TreeViewItem> treeItems = new Dictionary<string,TreeViewItem>();
        /// <summary>
        /// Built over the window's ribbonHook and titleHook elements; its Ribbons collection
        /// receives the bars added under the root node.
        /// </summary>
        private RibbonController controller;
        private RibbonBar currentBar;

        public Window1()
        {
            InitializeComponent();
            // The controller must exist before any bar is added, since the base case of
            // addChildButton_Click adds straight into its Ribbons.
            controller = new RibbonController(ribbonHook, titleHook, this);
            currentBar = new RibbonBar();
            // The hooks take the current style's brushes now, and the StyleChanged handler
            // subscribed below copies the new brushes whenever the style changes.
            titleHook.Background = RibbonStyleHandler.RibbonTitleBackground;
            ribbonHook.Background = RibbonStyleHandler.RibbonBarBackground;
            RibbonStyleHandler.StyleChanged += new RibbonStyleHandler.StyleChangedHandler(RibbonStyleHandler_StyleChanged);
            // The root node is the fixed top of the tree; its Header and Tag are both "base", and
            // the remove and move handlers refuse to act on it.
            TreeViewItem root = new TreeViewItem();
            root.Header = "base";
            root.Tag = "base";
            contentTreeView.Items.Add(root);
            contentTreeView.SelectedItemChanged += new RoutedPropertyChangedEventHandler<Object>(contentTreeView_SelectedItemChanged);  
            // "base" is registered with a null value so that a bar's parent can be looked up by
            // header like any other. saveNode writes the root with only its tag and name, because
            // null passes none of its type checks.
            variables.Add("base", null);
            treeItems.Add("base", root);
        }

        void contentTreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<Object> e)
        {
            // Tag and header both come from the selected node: the tag picks the panel and the
            // header is the key into variables. The cast assumes a node is selected. The handler
            // ignores its arguments, which lets removeChildButton_Click call it directly with
            // null.
            string tag = ((TreeViewItem) contentTreeView.SelectedItem).Tag.ToString();
            string header = ((TreeViewItem)contentTreeView.SelectedItem).Header.ToString();
            switch (tag)
            {
                case "base":
                    elementOptionsExpander.Content = new RootOptions();
                    break;
                case "ribbonbar":
                    // Each panel receives this window, the control and its name. The two layout
                    // panels also receive the tree node, and addChildButton_Click later calls
                    // their addChild with each new child node.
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
                case "ribbon3rowslayout":
                    elementOptionsExpander.Content = new RibbonThreeRowsLayoutOptions(this, (RibbonThreeRowsLayout) variables[header], header, treeItems[header]);
                    break;
                case "ribbon2rowslayout":
                    elementOptionsExpander.Content = new RibbonTwoRowsLayoutOptions(this, (RibbonTwoRowsLayout) variables[header], header, treeItems[header]);
                    break;
                // Tags with no panel of their own, such as "ribbonhalfbuttongroup", land here and
                // show the root panel.
                default:
                    elementOptionsExpander.Content = new RootOptions();
                    break;
            }
        }

        void RibbonStyleHandler_StyleChanged(RibbonStyleHandler.StyleChangedEventArgs args)
        {
            // Keeps both hooks in step with whatever style RibbonStyleHandler now reports.
            titleHook.Background = RibbonStyleHandler.RibbonTitleBackground;
            ribbonHook.Background = RibbonStyleHandler.RibbonBarBackground;
        }

        private void addChildButton_Click(object sender, RoutedEventArgs e)
        {
            // Adds one child under the selected node. The child's kind is fixed by the selected
            // node's tag, except under a group box, where the user picks it. Each branch follows
            // the same steps: take a unique name from a prefix, attach the new control to the
            // parent's control found by header, register the name in variables, create a tree node
            // with that header and a tag under the selected node, and register the node in
            // treeItems.
            if (contentTreeView.SelectedItem != null)
            {
                String type = ((TreeViewItem)contentTreeView.SelectedItem).Tag.ToString();
                string name = "";
                TreeViewItem newItem = new TreeViewItem();

                switch (type)
                {
                    case "base":

                        // Example: with ribbonBar_1 and ribbonBar_2 taken, the new bar is named
                        // ribbonBar_3, and its Text starts equal to that name.
                        name = getUniqueVariableName("ribbonBar");
                        RibbonBar newBar = new RibbonBar();
                        newBar.Text = name;
                        setVariable(name, newBar);
                        // Bars go directly into controller.Ribbons, the same collection that
                        // getHoldingCollection returns for children of the root.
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
                        // The parent bar is found by the selected node's header, so that header
                        // must still be a key in variables.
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
                        // The dialog lists the five kinds a group box can take here, and its Value
                        // is compared with those same strings below.
                        SelectionWindow sw = new SelectionWindow(components);
                        sw.ShowDialog();
                        // The child is added only when Result is false after the dialog closes.
                        if (sw.Result == false)
                        {
                            Object ribbonComponent = null;
                            if (sw.Value.Equals("RibbonButton"))
                            {
                                name = getUniqueVariableName("ribbonButton");
                                ribbonComponent = new RibbonButton();
                                ((RibbonButton)ribbonComponent).Text = name;
                                newItem.Tag = "ribbonbutton";
                            }
                            else if (sw.Value.Equals("RibbonDoubleButton"))
                            {
                                name = getUniqueVariableName("ribbonDoubleButton");
                                ribbonComponent = new RibbonDoubleButton();
                                ((RibbonDoubleButton)ribbonComponent).Text = name;
                                newItem.Tag = "ribbondoublebutton";
                            }
                            else if (sw.Value.Equals("RibbonPreviewBoxes"))
                            {
                                name = getUniqueVariableName("ribbonPreviewBoxes");
                                ribbonComponent = new RibbonPreviewBoxes();
                                ((RibbonPreviewBoxes)ribbonComponent).Text = name;
                                newItem.Tag = "ribbonpreviewboxes";
                            }
                            else if (sw.Value.Equals("RibbonTwoRowsLayout"))
                            {
                                // The two and three row layouts get no Text, and the generated
                                // source declares them without a Text line either.
                                name = getUniqueVariableName("ribbon2RowsLayout");
                                ribbonComponent = new RibbonTwoRowsLayout();
                                newItem.Tag = "ribbon2rowslayout";
                            }
                            else if (sw.Value.Equals("RibbonThreeRowsLayout"))
                            {
                                name = getUniqueVariableName("ribbon3RowsLayout");
                                ribbonComponent = new RibbonThreeRowsLayout();
                                newItem.Tag = "ribbon3rowslayout";
                            }
                            // The dialog is modal, so the selected node is still the group box
                            // when its control is looked up here.
                            RibbonGroupBox box = (RibbonGroupBox)variables[((TreeViewItem)contentTreeView.SelectedItem).Header.ToString()];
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
                        // The preview box gets no Text of its own, unlike the controls in the
                        // other branches.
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
                    case "ribbon3rowslayout":
                        name = getUniqueVariableName("ribbonThirdLabel");
                        RibbonThirdLabel label = new RibbonThirdLabel();
                        label.Text = name;
                        setVariable(name, label);
                        RibbonThreeRowsLayout layout = (RibbonThreeRowsLayout) variables[((TreeViewItem)contentTreeView.SelectedItem).Header.ToString()];
                        // New labels always go into the top row; getHoldingCollection, saveNode
                        // and the source linking later find the row through getPosition.
                        layout.TopChildren.Add(label);
                        newItem.Header = name;
                        newItem.Tag = "ribbonthirdlabel";
                        ((TreeViewItem)contentTreeView.SelectedItem).Items.Add(newItem);
                        ((TreeViewItem)contentTreeView.SelectedItem).IsExpanded = true;
                        treeItems.Add(name, newItem);
                        // The cast relies on the layout's own panel being shown. The layout node
                        // is selected, so the selection handler put a RibbonThreeRowsLayoutOptions
                        // there, and addChild hands it the new node.
                        RibbonThreeRowsLayoutOptions opts = (RibbonThreeRowsLayoutOptions)elementOptionsExpander.Content;
                        opts.addChild(newItem);
                        break;
                    case "ribbon2rowslayout":
                        name = getUniqueVariableName("ribbonHalfButtonGroup");
                        RibbonHalfButtonGroup hbg = new RibbonHalfButtonGroup();
                        setVariable(name, hbg);
                        RibbonTwoRowsLayout layout2 = (RibbonTwoRowsLayout)variables[((TreeViewItem)contentTreeView.SelectedItem).Header.ToString()];
                        // Same pattern as the three row case: the half button group joins the top
                        // row, and the layout's panel is told about the new node.
                        layout2.TopChildren.Add(hbg);
                        newItem.Header = name;
                        newItem.Tag = "ribbonhalfbuttongroup";
                        ((TreeViewItem)contentTreeView.SelectedItem).Items.Add(newItem);
                        ((TreeViewItem)contentTreeView.SelectedItem).IsExpanded = true;
                        treeItems.Add(name, newItem);
                        RibbonTwoRowsLayoutOptions opts2 = (RibbonTwoRowsLayoutOptions)elementOptionsExpander.Content;
                        opts2.addChild(newItem);
                        break;
                    case "ribbonhalfbuttongroup":
                        name = getUniqueVariableName("ribbonHalfButton");
                        RibbonHalfButton hb = new RibbonHalfButton();
                        setVariable(name, hb);
                        RibbonHalfButtonGroup hbg2 = (RibbonHalfButtonGroup)variables[((TreeViewItem)contentTreeView.SelectedItem).Header.ToString()];
                        // A half button joins its group through addComponent rather than a
                        // Children collection. Selecting the group shows the root panel, but
                        // adding still works because this switch goes by tag.
                        hbg2.addComponent(hb);
                        newItem.Header = name;
                        newItem.Tag = "ribbonhalfbutton";
                        ((TreeViewItem)contentTreeView.SelectedItem).Items.Add(newItem);
                        ((TreeViewItem)contentTreeView.SelectedItem).IsExpanded = true;
                        treeItems.Add(name, newItem);
                        break;
                    default:
                        // Tags that take no children in the designer, such as buttons and labels,
                        // end here.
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
            // An unknown name throws. For "base" the stored null comes back as null.
            if (variables.ContainsKey(varName))
                return (UIElement)variables[varName];
            else
                throw new Exception("Variable not in ribbon");
        }

        /// <summary>
        /// Removes the selected node with everything under it: from its parent control, from the
        /// tree and from both maps. The root stays.
        /// </summary>
        private void removeChildButton_Click(object sender, RoutedEventArgs e)
        {
            TreeViewItem item = (TreeViewItem)contentTreeView.SelectedItem;
            if (item == null)
            {
                MessageBox.Show(this, "No node selected", "Error", MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.OK);
            }
            else if (item.Tag.ToString().Equals("base"))
            {
                MessageBox.Show(this, "Invalid node selected", "Error", MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.OK);
            }
            else
            {
                TreeViewItem parentItem = (TreeViewItem)item.Parent;
                // The holding collection is looked up while the node still has its parent, because
                // getHoldingCollection reads item.Parent. When it is null, the control sits in no
                // layout row, and only the tree and the maps change.
                System.Collections.IList holder = getHoldingCollection(item);
                if (holder != null)
                    holder.Remove(variables[item.Header.ToString()]);
                // The parent is selected before the node leaves the tree, because the selection
                // handler casts the selected item without a null check.
                parentItem.IsSelected = true;
                parentItem.Items.Remove(item);
                // Forgetting the variables after the node has left the tree still works, because
                // forgetVariables walks only the node's own children.
                forgetVariables(item);
                // The parent's panel is built again, so that a layout's child list no longer names
                // the removed node.
                contentTreeView_SelectedItemChanged(this, null);
            }
        }

        private void moveUpButton_Click(object sender, RoutedEventArgs e)
        {
            // A step of -1 moves the node one place toward the top of its siblings.
            moveSelected(-1);
        }

        private void moveDownButton_Click(object sender, RoutedEventArgs e)
        {
            moveSelected(1);
        }

        /// <summary>
        /// Moves the selected node one place among its siblings, and its control one place in the
        /// collection of the parent control that holds it. At either end nothing moves.
        /// </summary>
        /// <param name="step">-1 for up, 1 for down</param>
        private void moveSelected(int step)
        {
            TreeViewItem item = (TreeViewItem)contentTreeView.SelectedItem;
            if (item == null || item.Tag.ToString().Equals("base"))
                return;
            TreeViewItem parentItem = (TreeViewItem)item.Parent;
            // index is the node's place among its tree siblings. A move past either end returns
            // before anything changes; for example, index 0 with step -1 gives -1.
            int index = parentItem.Items.IndexOf(item);
            if (index + step < 0 || index + step >= parentItem.Items.Count)
                return;
            System.Collections.IList holder = getHoldingCollection(item);
            if (holder != null)
            {
                // The control's place in its holder is bounds-checked on its own, because a layout
                // splits its children over rows, so tree order and row order need not agree. A
                // control already at an end of its row stays put while the node still moves.
                int place = holder.IndexOf(variables[item.Header.ToString()]);
                // ObservableCollection's Move, whatever its item type, so that a moved bar stays
                // the one shown.
                if (place + step >= 0 && place + step < holder.Count)
                    holder.GetType().GetMethod("Move").Invoke(holder, new object[] { place, place + step });
            }
            // The node leaves the tree for a moment, so its parent holds the selection meanwhile.
            parentItem.IsSelected = true;
            // After the removal, the later siblings shift down by one, so inserting at index +
            // step works in both directions: moving node 2 down puts it at 3, after the old node
            // 3, which is now at 2.
            parentItem.Items.Remove(item);
            parentItem.Items.Insert(index + step, item);
            // Selecting the moved node again rebuilds its panel through the selection handler.
            item.IsSelected = true;
        }

        /// <summary>
        /// The collection of the parent control that holds the node's control: the controller's
        /// bars, the parent's children, or the layout row that holds it (null where it is in no
        /// row).
        /// </summary>
        private System.Collections.IList getHoldingCollection(TreeViewItem item)
        {
            TreeViewItem parentItem = (TreeViewItem)item.Parent;
            // Both the parent's control and the node's control come from variables by header.
            // Callers never pass the root, which has no parent.
            Object parent = variables[parentItem.Header.ToString()];
            UIElement element = (UIElement)variables[item.Header.ToString()];
            switch (parentItem.Tag.ToString())
            {
                case "base":
                    return controller.Ribbons;
                case "ribbonbar":
                    return ((RibbonBar)parent).Children;
                case "ribbongroupbox":
                    return ((RibbonGroupBox)parent).Children;
                case "ribbonpreviewboxes":
                    return ((RibbonPreviewBoxes)parent).Children;
                case "ribbonhalfbuttongroup":
                    return ((RibbonHalfButtonGroup)parent).Children;
                case "ribbon3rowslayout":
                    RibbonThreeRowsLayout threeRows = (RibbonThreeRowsLayout)parent;
                    // getPosition tells which row list holds the element; any position other than
                    // the listed ones falls through to the null below.
                    switch (threeRows.getPosition(element))
                    {
                        case RibbonThreeRowsLayout.Position.top:
                            return threeRows.TopChildren;
                        case RibbonThreeRowsLayout.Position.middle:
                            return threeRows.MiddleChildren;
                        case RibbonThreeRowsLayout.Position.bottom:
                            return threeRows.BottomChildren;
                    }
                    return null;
                case "ribbon2rowslayout":
                    RibbonTwoRowsLayout twoRows = (RibbonTwoRowsLayout)parent;
                    switch (twoRows.getPosition(element))
                    {
                        case RibbonTwoRowsLayout.Position.top:
                            return twoRows.TopChildren;
                        case RibbonTwoRowsLayout.Position.bottom:
                            return twoRows.BottomChildren;
                    }
                    return null;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Takes the node and every node under it out of variables and treeItems.
        /// </summary>
        private void forgetVariables(TreeViewItem item)
        {
            // Children are forgotten before the node itself, depth first, so one call takes a
            // whole subtree out of both maps.
            foreach (TreeViewItem child in item.Items)
                forgetVariables(child);
            variables.Remove(item.Header.ToString());
            treeItems.Remove(item.Header.ToString());
        }

        /// <summary>
        /// Writes the whole tree to an XML file: for each node its tag, variable name and the
        /// values that the panels edit, with its row where its parent is a layout.
        /// </summary>
        private void saveButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Uses the Windows Forms dialog, starting in the current working directory. Any
                // exception from the dialog, the tree walk or the write is caught below and
                // reported with one generic message.
                System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();
                saveFileDialog.Filter = "Ribbon designs (*.xml)|*.xml";
                saveFileDialog.InitialDirectory = System.Environment.CurrentDirectory;
                if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The root at Items[0] becomes the document element, so the file's top element
                    // is the "base" node and every bar is a child of it.
                    saveNode((TreeViewItem)contentTreeView.Items[0]).Save(saveFileDialog.FileName);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Error saving file", "Error", MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.OK);
            }
        } 

        private XElement saveNode(TreeViewItem item)
        {
            // Builds one element per node and recurses, so the XML nests exactly as the tree does,
            // with children in tree order.
            string name = item.Header.ToString();
            Object value = variables[name];
            XElement node = new XElement("node", new XAttribute("tag", item.Tag), new XAttribute("name", name));
            // The type checks run from the specific kinds to RibbonControlBase; the root's null
            // value passes none of them.
            if (value is RibbonBar)
            {
                node.SetAttributeValue("text", ((RibbonBar)value).Text);
            }
            else if (value is RibbonGroupBox)
            {
                node.SetAttributeValue("text", ((RibbonGroupBox)value).Text);
                // The group box's label button flag is stored as a bool, which loadNode reads back
                // with a bool cast.
                node.SetAttributeValue("labelButton", ((RibbonGroupBox)value).ShowLabelButton);
            }
            else if (value is RibbonControlBase)
            {
                RibbonControlBase control = (RibbonControlBase)value;
                node.SetAttributeValue("text", control.Text);
                // Images are kept by their UriSource, as generateSource_Click writes them.
                if (control.Image != null)
                    node.SetAttributeValue("image", ((BitmapImage)control.Image).UriSource.ToString());
                // Only whether a submenu exists is stored, as a bool; its items are not.
                node.SetAttributeValue("subMenu", control.SubMenu != null);
                Object parent = variables[((TreeViewItem)item.Parent).Header.ToString()];
                // The row is stored as the text of the Position value, which loadNode turns back
                // into a value with Enum.Parse.
                if (parent is RibbonThreeRowsLayout)
                    node.SetAttributeValue("row", ((RibbonThreeRowsLayout)parent).getPosition(control));
                else if (parent is RibbonTwoRowsLayout)
                    node.SetAttributeValue("row", ((RibbonTwoRowsLayout)parent).getPosition(control));
            }
            foreach (TreeViewItem child in item.Items)
                node.Add(saveNode(child));
            return node;
        }

        /// <summary>
        /// Clears the designer and builds it again from a file written by Save: the same controls,
        /// names, values, rows and order, in the preview as well.
        /// </summary>
        private void loadButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
                openFileDialog.Filter = "Ribbon designs (*.xml)|*.xml";
                openFileDialog.InitialDirectory = System.Environment.CurrentDirectory;
                if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Read whole before anything is cleared, so that a file that is not XML
                    // leaves the designer as it was.
                    XElement design = XElement.Load(openFileDialog.FileName);
                    // The root is selected first, so the selection handler never points at a node
                    // that is about to be cleared.
                    TreeViewItem root = (TreeViewItem)contentTreeView.Items[0];
                    root.IsSelected = true;
                    // Every child subtree is forgotten, but the root's own "base" entries stay, so
                    // both maps hold only the root before loading starts.
                    foreach (TreeViewItem child in root.Items)
                        forgetVariables(child);
                    root.Items.Clear();
                    // The preview is emptied as well; loading then adds the bars back through
                    // controller.addRibbonBar.
                    controller.Ribbons.Clear();
                    // Only the children of the top element are read; its own tag and name are
                    // ignored, since the root already exists. If a node fails partway, the
                    // exception reaches the catch below, and the nodes loaded before it stay.
                    foreach (XElement child in design.Elements())
                        loadNode(child, root);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Error loading file", "Error", MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.OK);
            }
        }

        /// <summary>
        /// Creates the node's control with its values, adds it to its parent's control as the
        /// generated source does, registers it in both maps and the tree, then loads its children.
        /// </summary>
        private void loadNode(XElement node, TreeViewItem parentItem)
        {
            // An absent attribute reads as null here. text may be null, but an absent labelButton
            // or subMenu makes its bool cast throw, and a null row under a layout makes Enum.Parse
            // throw.
            string tag = (string)node.Attribute("tag");
            string name = (string)node.Attribute("name");
            string text = (string)node.Attribute("text");
            string row = (string)node.Attribute("row");
            Object value;
            switch (tag)
            {
                case "ribbonbar": value = new RibbonBar(); break;
                case "ribbongroupbox": value = new RibbonGroupBox(); break;
                case "ribbonbutton": value = new RibbonButton(); break;
                case "ribbondoublebutton": value = new RibbonDoubleButton(); break;
                case "ribbonpreviewboxes": value = new RibbonPreviewBoxes(); break;
                case "ribbonpreviewbox": value = new RibbonPreviewBox(); break;
                case "ribbon2rowslayout": value = new RibbonTwoRowsLayout(); break;
                case "ribbon3rowslayout": value = new RibbonThreeRowsLayout(); break;
                case "ribbonhalfbuttongroup": value = new RibbonHalfButtonGroup(); break;
                case "ribbonhalfbutton": value = new RibbonHalfButton(); break;
                case "ribbonthirdlabel": value = new RibbonThirdLabel(); break;
                // An unknown tag stops the load with an exception, which loadButton_Click reports.
                default: throw new Exception(tag + " is not a ribbon element");
            }
            if (value is RibbonBar)
            {
                ((RibbonBar)value).Text = text;
            }
            else if (value is RibbonGroupBox)
            {
                ((RibbonGroupBox)value).Text = text;
                ((RibbonGroupBox)value).ShowLabelButton = (bool)node.Attribute("labelButton");
            }
            else
            {
                RibbonControlBase control = (RibbonControlBase)value;
                control.Text = text;
                if (node.Attribute("image") != null)
                    control.Image = new BitmapImage(new Uri((string)node.Attribute("image"), UriKind.RelativeOrAbsolute));
                if ((bool)node.Attribute("subMenu"))
                    control.SubMenu = new ContextMenu();
            }

            // The parent's control is fetched by the parent node's header; for the root it is
            // null, and the base case does not use it.
            Object parent = variables[parentItem.Header.ToString()];
            switch (parentItem.Tag.ToString())
            {
                case "base":
                    // Unlike the designer's add path, children are attached through the same add
                    // methods that the generated linking code calls, with a layout's row parsed
                    // from the stored text.
                    controller.addRibbonBar((RibbonBar)value);
                    break;
                case "ribbonbar":
                    ((RibbonBar)parent).addRibbonGroupBox((RibbonGroupBox)value);
                    break;
                case "ribbongroupbox":
                    ((RibbonGroupBox)parent).addRibbonComponent((IRibbonResizing)value);
                    break;
                case "ribbonpreviewboxes":
                    ((RibbonPreviewBoxes)parent).addRibbonPreviewBox((RibbonPreviewBox)value);
                    break;
                case "ribbon3rowslayout":
                    ((RibbonThreeRowsLayout)parent).addRibbonComponent((RibbonThreeRowsLayout.Position)Enum.Parse(typeof(RibbonThreeRowsLayout.Position), row), (IRibbonResizing)value);
                    break;
                case "ribbon2rowslayout":
                    ((RibbonTwoRowsLayout)parent).addRibbonComponent((RibbonTwoRowsLayout.Position)Enum.Parse(typeof(RibbonTwoRowsLayout.Position), row), (IRibbonResizing)value);
                    break;
                case "ribbonhalfbuttongroup":
                    ((RibbonHalfButtonGroup)parent).addComponent((IRibbonHalfControl)value);
                    break;
            }
            // The name is registered after the control is attached to its parent; a name already
            // in variables makes Add throw here.
            setVariable(name, value);
            TreeViewItem item = new TreeViewItem();
            item.Header = name;
            item.Tag = tag;
            parentItem.Items.Add(item);
            parentItem.IsExpanded = true;
            treeItems.Add(name, item);
            // Children load only after this node is in both maps, because each child looks up this
            // node's control by its header.
            foreach (XElement child in node.Elements())
                loadNode(child, item);
        }

        private void generateSource_Click(object sender, RoutedEventArgs e)
        {
            // Builds the whole listing as one string. It first writes a declaration block,
            // followed by a blank line, for every variable in the dictionary's enumeration order.
            // It then appends the linking calls from the tree walk.
            string results = "";
            foreach (KeyValuePair<string, Object> pair in variables)
            {
                string key = pair.Key;
                // treeItems is indexed for every key of variables, so both maps must hold the same
                // names.
                string type = treeItems[key].Tag.ToString();
                Object value = variables[key];

                switch (type)
                {
                    case "base":
                        // The root entry emits the controller line, which names ribbonHook,
                        // titleHook and parentWindow without declaring them.
                        results += "RibbonController controller = new RibbonController(ribbonHook, titleHook, parentWindow);\r\n";
                        break;
                    case "ribbonbar":
                        RibbonBar rb = (RibbonBar)value;
                        results += "RibbonBar " + key + " = new RibbonBar();\r\n";
                        // Text goes between the quotes exactly as it stands.
                        results = results + key + ".Text = \"" + rb.Text + "\";\r\n";
                        break;
                    case "ribbongroupbox":
                        RibbonGroupBox gb = (RibbonGroupBox)value;
                        results += "RibbonGroupBox " + key + " = new RibbonGroupBox();\r\n";
                        results = results + key + ".Text = \"" + gb.Text + "\";\r\n";
                        // The flag is written out explicitly either way.
                        if (gb.ShowLabelButton)
                            results += key + ".ShowLabelButton = true;\r\n";
                        else
                            results += key + ".ShowLabelButton = false;\r\n";
                        break;
                    case "ribbonbutton":
                        RibbonButton rbt = (RibbonButton)value;
                        results += "RibbonButton " + key + " = new RibbonButton();\r\n";
                        results = results + key + ".Text = \"" + rbt.Text + "\";\r\n";
                        // An image is emitted as a BitmapImage built from its UriSource inside a
                        // verbatim string, the same URI that saveNode stores. A control without an
                        // image gets an explicit null.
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
                    // Layouts and half button groups are only declared; their members are attached
                    // by the linking calls.
                    case "ribbon2rowslayout":
                        results += "RibbonTwoRowsLayout " + key + " = new RibbonTwoRowsLayout();\r\n";
                        break;
                    case "ribbonhalfbuttongroup":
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
                        // For third labels, only the presence of a submenu carries over, as an
                        // empty ContextMenu.
                        if (tl.SubMenu != null)
                            results = results + key + ".SubMenu = new ContextMenu();\r\n";
                        break;
                    // Any other tag adds only the blank line that follows the switch.
                    default:
                        break;
                }
                results += "\r\n";
            }
            // Linking starts from the root, so bars are added to the controller first, then each
            // bar's group boxes, and so on down the tree.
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

            // Walks the tree depth first. For each child, it writes the call that attaches that
            // child to this node's control, then at once the calls for the child's own subtree.
            // Every call ends with an extra line break. Example: a root with one childless bar
            // ribbonBar_1 yields controller.addRibbonBar((RibbonBar) ribbonBar_1); followed by two
            // more line breaks, one from the bar's call and one from the root's.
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
                    case "ribbon3rowslayout":
                        output += header + ".addRibbonComponent(";
                        RibbonThreeRowsLayout threeRowsLayout = (RibbonThreeRowsLayout)variables[header];
                        // Children of a three row layout are cast to RibbonThirdLabel, the only
                        // kind the designer puts there.
                        RibbonThirdLabel thirdLabel = (RibbonThirdLabel)variables[((TreeViewItem)i.Items[j]).Header.ToString()];
                        if (threeRowsLayout.getPosition(thirdLabel) == RibbonThreeRowsLayout.Position.top)
                        {
                            output += "RibbonThreeRowsLayout.Position.top";
                        }
                        else if (threeRowsLayout.getPosition(thirdLabel) == RibbonThreeRowsLayout.Position.middle)
                        {
                            output += "RibbonThreeRowsLayout.Position.middle";
                        }
                        else if (threeRowsLayout.getPosition(thirdLabel) == RibbonThreeRowsLayout.Position.bottom)
                        {
                            output += "RibbonThreeRowsLayout.Position.bottom";
                        }
                        else
                        {
                            // A label whose getPosition matches none of the three rows gets the
                            // unset position written.
                            output += "RibbonThreeRowsLayout.Position.unset";
                        }
                        output += ", (IRibbonResizing) " + ((TreeViewItem)i.Items[j]).Header.ToString() + ");\r\n";
                        break;
                    case "ribbon2rowslayout":
                        output += header + ".addRibbonComponent(";
                        RibbonTwoRowsLayout twoRowsLayout = (RibbonTwoRowsLayout)variables[header];
                        RibbonHalfButtonGroup halfButtonGroup = (RibbonHalfButtonGroup)variables[((TreeViewItem)i.Items[j]).Header.ToString()];
                        if (twoRowsLayout.getPosition(halfButtonGroup) == RibbonTwoRowsLayout.Position.top)
                        {
                            output += "RibbonTwoRowsLayout.Position.top";
                        }
                        else if (twoRowsLayout.getPosition(halfButtonGroup) == RibbonTwoRowsLayout.Position.bottom)
                        {
                            output += "RibbonTwoRowsLayout.Position.bottom";
                        }
                        else
                        {
                            // Same fallback as the three row case, for a group in neither row.
                            output += "RibbonTwoRowsLayout.Position.unset";
                        }
                        output += ", (IRibbonResizing) " + ((TreeViewItem)i.Items[j]).Header.ToString() + ");\r\n";
                        break;
                    case "ribbonhalfbuttongroup":
                        output += header + ".addComponent((IRibbonHalfControl) " + ((TreeViewItem)i.Items[j]).Header.ToString() + ");\r\n";
                        break;
                    default:
                        // Leaf tags add no call, but the loop still recurses into any children
                        // they have.
                        output = output + "";
                        break;
                }
                
                // Each recursive call starts from an empty string and its result is appended, so
                // output is the only accumulator within a call.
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
            // Counts up from 1 to the first free suffix: with ribbonButton_1 and ribbonButton_3
            // taken, ribbonButton_2 is returned. Names with other prefixes never interfere.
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
            // Dictionary.Add throws ArgumentException on a name that is already present, so
            // callers must pass a free name.
            variables.Add(name, obj);
        }
        
        /// <summary>
        /// Renames a variable
        /// </summary>
        /// <param name="oldName">The old name</param>
        /// <param name="newName">The new name</param>
        public void renameVariable(string oldName, string newName) 
        {
            // Renaming to the current name also throws, since that name is present. The old name
            // must exist, or the lookup below throws KeyNotFoundException.
            if (!variables.ContainsKey(newName))
            {
                Object obj = variables[oldName];
                variables.Remove(oldName);
                setVariable(newName, obj);
                TreeViewItem item = treeItems[oldName];
                treeItems.Remove(oldName);
                treeItems.Add(newName,item);
                // The node's Header is the key every handler uses, so it has to change along with
                // the maps.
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
            // Maps the combo box text to a style. "Default" selects the dark blue style, and any
            // other text leaves the style as it was.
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
            // S and B hand the window's current width to the controller, asking it to resize the
            // preview smaller or bigger.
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
