/*
 * Fills a combo box with the view and sequence components found in each retrieved parameter list,
 * labels them from their instance number and optional name, and sorts them by instance. The
 * constructor hooks three events, skipped in design mode: config retrieval rebuilds the items,
 * Loaded selects the first entry when nothing is selected, and logout empties the list. Each
 * item's Tag holds its component name, and callers reach the combo through ComboControl.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using SilverIon.Resources;

namespace SilverIon
{
    public partial class ConfigDisplayOutputViewSelect : UserControl
    {
        /// <summary>
        /// Instances at or above this value are labelled as sequences numbered from it; for
        /// example, instance 1003 shows as sequence 3 and instance 7 as view 7.
        /// </summary>
        const int MIN_VIEWSEQUENCE_ID = 1000;

        public ConfigDisplayOutputViewSelect()
        {
            InitializeComponent();
            // don't populate UI elements if in designer window
            if (!UIController.InDesignMode(this))
            {
                // Configure UI Elements
                m_lblDisplayView.Text = Strings.CFG_SECTION_VIEW_SELECT;

                UIController.GetInstance().Configuration.ConfigParamsRetrieved += new SilverIon.IonAPIDispatcher_ResultHandler(Configuration_ConfigParamsRetrieved);
                Loaded += new RoutedEventHandler(ConfigDisplayOutputSelect_Loaded);

                UIController.GetInstance().Security.UserLoggedOut += new SilverIon.UIController_UserLoggedOut_EventHandler(Security_UserLoggedOut);
            }
        }

        void ConfigDisplayOutputSelect_Loaded(object sender, RoutedEventArgs e)
        {
            // The empty catch swallows any failure from selecting index 0, such as when the combo
            // has no items yet.
            try
            {
                if (m_DisplayViewCombo.SelectedIndex == -1)
                {
                    m_DisplayViewCombo.SelectedIndex = 0;
                }
            }
            catch { }
        }

        private void Configuration_ConfigParamsRetrieved(IonAPIResult result)
        {
            // Results that are not parameter lists fail the cast and are ignored.
            IonAPIResult_Paramlist param_list = result as IonAPIResult_Paramlist;
    
            // find all of the view_* components in the Paramlist and add them to the combo box...
            if (param_list != null)
            {
                String[] component_names = param_list.ComponentNames("view_", true);
                if (component_names != null)
                {
                    // ...parsing
                    List<ComponentInfo> views = new List<ComponentInfo>(component_names.Length);
                    for (int i = 0; i < component_names.Length; ++i)
                    {
                        // The name is split on '_' and ':' and the second field is the instance,
                        // so "view_12" gives 12; a non-numeric field makes Convert.ToInt32 throw.
                        int componentInstance = Convert.ToInt32(component_names[i].Split(new char[] { '_', ':' })[1]);
                        string name = param_list.Attribute(component_names[i] + ".name").Value;

                        ComponentInfo view;
                        view.Component = component_names[i];
                        view.Board = 0;
                        view.Instance = componentInstance;
                        // One of four label formats is picked: whether a name is set, and whether
                        // the instance is a view or a sequence.
                        if (String.IsNullOrWhiteSpace(name))
                        {
                            if (componentInstance < MIN_VIEWSEQUENCE_ID)      // sequences are > 1000
                            {
                                view.UIName = String.Format(Strings.VIEW_X, componentInstance);
                            }
                            else
                            {
                                view.UIName = String.Format(Strings.SEQUENCE_X, componentInstance - MIN_VIEWSEQUENCE_ID);
                            }
                        }
                        else
                        {
							if (componentInstance < MIN_VIEWSEQUENCE_ID)      // sequences are > 1000
							{
                            	view.UIName = String.Format(Strings.VIEW_NAME_X, componentInstance, name);
							}
							else
							{
								view.UIName = String.Format(Strings.SEQUENCE_NAME_X, componentInstance - MIN_VIEWSEQUENCE_ID, name);
							}
                            
                        }
                        // ...and storing
                        views.Add(view);
                    }

                    // ...and sorting
                    views.Sort(
                        delegate(ComponentInfo a, ComponentInfo b)
                        {
                            // Board is always 0 here, so this orders by instance ascending; for
                            // example, 12 comes before 1001.
                            return (100 * (a.Board - b.Board) + (a.Instance - b.Instance));
                        }
                        );

                    // The index is read before Clear, since clearing drops the selection. A
                    // previous -1 stays -1, and an empty rebuild gives Count - 1 = -1, leaving
                    // nothing selected.
                    int previously_selected = m_DisplayViewCombo.SelectedIndex;
                    m_DisplayViewCombo.Items.Clear();

                    foreach (var v in views)
                    {
                        ComboBoxItem item = new ComboBoxItem();
                        item.Content = v.UIName;
                        item.Tag = v.Component;

                        m_DisplayViewCombo.Items.Add(item);
                    }

                    // The previous index is kept across rebuilds; it points to a different view if
                    // entries were added or removed before it, and is clamped to the last view.
                    m_DisplayViewCombo.SelectedIndex = Math.Min(previously_selected, m_DisplayViewCombo.Items.Count - 1); 
                }
            }
        }


        /// <summary>
        /// After this, the next rebuild starts from index -1, so no view is selected until one is
        /// chosen.
        /// </summary>
        private void Security_UserLoggedOut()
        {
                        m_DisplayViewCombo.Items.Clear();
        }

        public ComboBox ComboControl
        {
            get { return m_DisplayViewCombo; }
        }

    }
}
