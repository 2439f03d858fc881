/*
 * Builds the keyscan import settings panel. It fills its labels from localized strings and binds
 * two text boxes, the output file and the date-time format, to configuration keys through the
 * shared UIController configuration. The format hint starts collapsed and is shown only after the
 * hyperlink is clicked.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using SilverIon.Resources;

namespace SilverIon
{
    public partial class ConfigKeyscanImport : UserControl
    {
        public ConfigKeyscanImport()
        {
            InitializeComponent();
            m_lblKeyscanOutputFile.Text = Strings.CFG_SECTION_KEYSCAN_IMPORT_FILE;
            m_lblHint.Text = Strings.KEYSCAN_IMPORT_HINT;
            m_lblKeyscanDateTimeFormat.Text = Strings.CFG_SECTION_KEYSCAN_IMPORT_DATETIMEFORMAT;
            m_hlViewFormat.Content = Strings.KEYSCAN_IMPORT_VIEWFORMAT;
            m_lblFormatHint.Text = Strings.KEYSCAN_IMPORT_FORMATHINT.Replace(@"\t", "\t"); // To ensure that we get a proper tab
            m_lblFormatHint.Visibility = Visibility.Collapsed;
            m_hlViewFormat.Click += new RoutedEventHandler(m_hlViewFormat_Click);

            UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtKeyscanOutputFile, "keyscanimport.keyscanoutputfile", IonAPIConfigUIElement.ParameterType.TEXT);
            UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtKeyscanDateTimeFormat, "keyscanimport.keyscandatetimeformat", IonAPIConfigUIElement.ParameterType.TEXT);  
        }

        /// <summary>
        /// This is a one-way reveal: the hyperlink hides itself, so once the hint is shown there is
        /// no way to collapse it again.
        /// </summary>
        void m_hlViewFormat_Click(object sender, RoutedEventArgs e)
        {
            m_hlViewFormat.Visibility = Visibility.Collapsed;
            m_lblFormatHint.Visibility = Visibility.Visible;
        }
    }
}
