/*
 * A drop-down chooser assembled from template parts: a text box showing the current choice, a
 * button that opens a popup, and a list box inside it. Items are kept in m_Items as ListBoxItems
 * whose Content is the shown name and whose Tag is the value. RefreshList copies them into the
 * list box after each change to the items or to Selection, and again once the template is applied.
 * Picking an entry writes its name to the text box, stores its tag and raises SelectionChanged;
 * releasing the mouse then clears the pick and closes the popup.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace SilverIon
{
    // Drop-down list control built from a template
    [TemplatePart(Name = "SelectedText", Type = typeof(TextBox))]
    [TemplatePart(Name = "DropButton", Type = typeof(Button))]
    [TemplatePart(Name = "PopupWindow", Type = typeof(Popup))]
    [TemplatePart(Name = "ChoiceList", Type = typeof(ListBox))]
    public class IonControlComboBox : ContentControl
    {
        /// <summary>
        /// These names must match the TemplatePart attributes above and the part names in the
        /// control's style, otherwise the matching fields stay null.
        /// </summary>
        private const string TextElement = "SelectedText";
        private const string ButtonElement = "DropButton";
        private const string PopupElement = "PopupWindow";
        private const string ListElement = "ChoiceList";
        
        // Templated children
        private Button mDropButton;
        private Popup mPopupWindow;
        private TextBox mSelectedText;
        private ListBox mChoiceList;

        // Selected item
        private ListBoxItem mSelectedItem = null;

        // Items
        private List<ListBoxItem> m_Items = new List<ListBoxItem>();

        // Control states
        private string m_SelectedValue;
        /// <summary>
        /// Kept in a field because Enabled may be set before the template exists; RefreshState
        /// reapplies it to the drop button once OnApplyTemplate has found it.
        /// </summary>
        private bool m_Enabled = true;

        // This event is fired when the selection has changed
        public event SelectionChangedEventHandler SelectionChanged;

        public IonControlComboBox()
        {
            DefaultStyleKey = typeof(IonControlComboBox);
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            mDropButton = GetTemplateChild(ButtonElement) as Button;
            if (mDropButton != null)
                mDropButton.Click += new RoutedEventHandler(mDropButton_Click);

            mPopupWindow = GetTemplateChild(PopupElement) as Popup;
            mSelectedText = GetTemplateChild(TextElement) as TextBox;

            mChoiceList = GetTemplateChild(ListElement) as ListBox;
            if (mChoiceList != null)
            {
                mChoiceList.SelectionChanged += new SelectionChangedEventHandler(mChoiceList_SelectionChanged);
                
                mChoiceList.MouseLeftButtonUp += new MouseButtonEventHandler(mChoiceList_MouseLeftButtonUp);
            }

            // Items and a selection set before the template existed were held only in fields, so
            // they are pushed into the new parts here.
            RefreshList();
            RefreshState();
        }

        void mChoiceList_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Acts only after a pick. Clearing IsSelected leaves the list with no selection, so
            // the same entry can be chosen again later and raise a change again;
            // mChoiceList_SelectionChanged ignores the null selection this produces. A click that
            // picked nothing leaves the popup open.
            if (mSelectedItem != null)
            {
                mSelectedItem.IsSelected = false;
                mSelectedItem = null;
                mSelectedText.Focus();
                mPopupWindow.IsOpen = false;
            }
        }

        void mChoiceList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (mChoiceList.SelectedItem == null)
                return;

            // Entries reach the list only through AddItem, which gives them string Content and
            // Tag, so these casts hold for items added through this class.
            mSelectedItem = (ListBoxItem)mChoiceList.SelectedItem;

            string name = (string)mSelectedItem.Content;
            string tag = (string)mSelectedItem.Tag;
            
            mSelectedText.Text = name;
            m_SelectedValue = tag;
            
            // The list box's own sender and arguments are passed on, so subscribers find the
            // ListBoxItem in the event arguments rather than a string; the tag value is read
            // through Selection.
            if (SelectionChanged != null)
                SelectionChanged(sender, e);
        }

        void mDropButton_Click(object sender, RoutedEventArgs e)
        {
            if (!mPopupWindow.IsOpen)
            {
                // Find the HOST window, and translate to it every time we need it
                FrameworkElement rootVisual = (System.Windows.Application.Current != null) ? 
                    System.Windows.Application.Current.RootVisual as FrameworkElement : null;

                // The popup is placed in root-visual coordinates, so the text box's bottom-left
                // corner is transformed on every opening and any layout move is picked up.
                // Example: a 20-high text box whose top-left sits at (40, 100) in the root gives
                // offsets (40, 120), just below the box.
                Point absLoc = mSelectedText.TransformToVisual(rootVisual).Transform(new Point(0, mSelectedText.ActualHeight));

                mPopupWindow.VerticalOffset = absLoc.Y;
                mPopupWindow.HorizontalOffset = absLoc.X;

                // The list is 25 wider than the text box, e.g. 175 for a 150-wide box.
                mChoiceList.Width = mSelectedText.ActualWidth + 25;

                mPopupWindow.IsOpen = true;
            }
            else
            {
                mPopupWindow.IsOpen = false;
            }
        }

        // Set enable state
        public bool Enabled
        {
            set
            {
                m_Enabled = value;
                RefreshState();
            }
        }

        // Set current selection
        public string Selection
        {
            get
            {
                return m_SelectedValue;
            }

            set
            {
                m_SelectedValue = value;
                RefreshList();
            }
        }

        // Add a new item to the list
        public void AddListItem(string itemName, string itemTag)
        {
            AddItem(itemName, itemTag);
            RefreshList();
        }

        // Add a complete list
        public void AddListItems(System.Collections.Generic.Dictionary<string, string> listItems)
        {
            // Each dictionary key becomes an item's tag and each value its shown name. Items are
            // appended in the dictionary's enumeration order, and the list box is rebuilt once per
            // item.
            foreach (KeyValuePair<string, string> pair in listItems)
            {
                AddListItem(pair.Value, pair.Key);
            }
        }

        // Clear the list
        public void ClearList()
        {
            // The stored selection value is kept, so an item added later with the same tag is
            // shown as selected again on the next refresh.
            m_Items.Clear();
            RefreshList();
        }

        // Helper method to add an item
        private void AddItem(string name, string tag)
        {
            ListBoxItem newItem = new ListBoxItem();
            newItem.Content = name;
            newItem.Tag = tag;
            m_Items.Add(newItem);
        }

        // Refresh the listbox with items
        private void RefreshList()
        {
            if (mChoiceList != null)
            {
                // Rebuilt from m_Items on every call, so the list box mirrors the stored items in
                // insertion order.
                mChoiceList.Items.Clear();
                foreach (ListBoxItem item in m_Items)
                {
                    // An item is marked selected and its name shown when its tag equals the stored
                    // value. Null tags are skipped, and with duplicate tags the text box ends up
                    // with the last matching name.
                    if ((item.Tag != null) && ((string)item.Tag == m_SelectedValue))
                    {
                        item.IsSelected = true;
                        mSelectedText.Text = item.Content as string;
                    }

                    mChoiceList.Items.Add(item);
                }
            }
        }

        // Refresh the control state
        private void RefreshState()
        {
            if (mDropButton != null)
                mDropButton.IsEnabled = m_Enabled;
        }
    }
}
