/*
 * User control that shows the result text of one PTZ custom query and names that query.
 */
using System.Windows.Controls;

namespace SilverIon
{
    public partial class PtzControlCustomQuery : UserControl
    {
        private PtzCustomQuery m_Query;

        public PtzControlCustomQuery(PtzCustomQuery Query)
        {
            m_Query = Query;
            InitializeComponent();
            m_lblResult.Text = SilverIon.Resources.Strings.PTZ_CUSTOM_QUERY_RESULT;
        }

        public void SetValue(string NewValue)
        {
            m_txtResult.Text = NewValue;
        }

        public override string ToString()
        {
            // This Name is the identifier PtzControlCustomQueries sends and matches results
            // against.
            return m_Query.Name;
        }
    }
}
