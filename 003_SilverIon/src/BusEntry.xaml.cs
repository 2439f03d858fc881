using System.IO.IsolatedStorage;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace SilverIon
{
    /// <summary>
    /// Provides a selectable entry showing the name of a bus unit
    /// </summary>
    public partial class BusEntry : UserControl
    {
        private IonAPIUnit m_Unit;
        private bool m_Selected;

        /// <summary>
        /// Creates an entry for the given unit
        /// </summary>
        public BusEntry(IonAPIUnit unit)
        {
            InitializeComponent();
            m_Unit = unit;
            // The name is read once, so later changes to the unit's name are not shown.
            m_lblBusName.Text = unit.Name;
            m_lblBusName.MouseLeftButtonDown += new MouseButtonEventHandler(Unit_MouseLeftButtonDown);
        }

        /// <summary>
        /// The unit shown by this entry
        /// </summary>
        public IonAPIUnit Unit
        {
            get { return m_Unit; }
        }

        /// <summary>
        /// Whether the entry is selected; a selected entry is shown in bold on a light gray background
        /// </summary>
        public bool Selected
        {
            get { return m_Selected; }
            // The visual style is updated on every assignment, even when the value is unchanged.
            set
            {
                m_Selected = value;
                m_lblBusName.FontWeight = m_Selected ? FontWeights.Bold : FontWeights.Normal;
                LayoutRoot.Background = new SolidColorBrush(m_Selected ? Colors.LightGray : Colors.White);
            }
        }

        /// <summary>
        /// Toggles the selection when the name is clicked
        /// </summary>
        private void Unit_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Each click toggles only this entry. Nothing here clears the selection of other
            // entries.
            Selected = !m_Selected;
        }
    }
}
