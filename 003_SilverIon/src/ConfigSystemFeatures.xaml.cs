/*
 * Helps display feature options. Two one-way binding converters turn a dependency flag into
 * localized yes/no text and a list of feature IDs into readable names. ConfigSystemFeatures is its
 * own DataContext and fills its list box with the controller's feature options each time
 * FeatureOptionsResult fires with a non-empty set. Saving sends the options through
 * UpdateFeatureOptions and then logs the user out.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Globalization;
using SilverIon.Resources;

namespace SilverIon
{
    public class DependencyToYesNo : System.Windows.Data.IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Defaults to NO, so only true yields YES; a null value throws at the cast.
            string result = Strings.NO;
            if ((bool)value == true)
                result = Strings.YES;
            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }

    public class DependencyIdToReadeableString : System.Windows.Data.IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Maps each ID through FEATURE_ID_CONVERTION and keeps unmapped IDs as they are; e.g.
        /// ["a","b"] with only "a" mapped yields [mapped "a", "b"]. Null or empty input yields the
        /// single entry NO_DEPEDENCIES.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            List<string> items = new List<string>();
            if (value != null)
            {
                for (int i = 0; i < ((List<string>)value).Count; i++)
                {
                    string convertedValue;
                    if (IonAPIConstants.FEATURE_ID_CONVERTION.TryGetValue(((List<string>)value)[i], out convertedValue) == false)
                        convertedValue = ((List<string>)value)[i];
                    items.Add(convertedValue);
                }
            }

            if (items.Count == 0)
                items.Add(Strings.NO_DEPEDENCIES);

            return items;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }

    public partial class ConfigSystemFeatures : UserControl
    {
        #region Constructor

        /// <summary>
        /// True only when the controller holds at least one feature option; a null or empty
        /// sequence gives false.
        /// </summary>
        public bool IsInitialized
        {
            get
            {
                if (UIController.GetInstance().System.FeatureOptions != null && (UIController.GetInstance().System.FeatureOptions.Count() > 0))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        private string m_LoadUserRecorderModule = string.Empty;
        private string m_LoadHdmiSepcialMode = string.Empty;

        public ConfigSystemFeatures()
        {
            // Required to initialize variables
            InitializeComponent();
            if (UIController.InDesignMode(this))
                return;

            // Bindings without an explicit source resolve against this control.
            DataContext = this;

            // Translate labels
            m_lblExplanation.Text = Strings.FEATURE_EXPLANATION;
            m_RebootNow.Text = Strings.FEATURE_REBOOTNOW;
            m_FeatureTitleTextBlock.Text = Strings.FEATURE_SUPPORT_TITLE;
            m_HasDependencyTitleTextBlock.Text = Strings.FEATURE_HAS_DEPENDENCY_TITLE;
            m_SaveButton.Content = Strings.FEATURE_SAVE;

            //Register result delegates
            UIController.GetInstance().System.FeatureOptionsResult += new IonAPIDispatcher_ResultHandler(System_FeatureOptionsResult);
        }

        #endregion

        /// <summary>
        /// Ignores the result argument and reads FeatureOptions from the controller; a null or
        /// empty set leaves the previous ItemsSource in place.
        /// </summary>
        void System_FeatureOptionsResult(IonAPIResult result)
        {
            if (UIController.GetInstance().System.FeatureOptions != null && (UIController.GetInstance().System.FeatureOptions.Count() > 0))
                m_FeaturesListBox.ItemsSource = UIController.GetInstance().System.FeatureOptions;

        }

        #region OnClick-Controlles
        /// <summary>
        /// Sends the feature options through UpdateFeatureOptions and then logs the current user
        /// out, in that order.
        /// </summary>
        private void m_SaveButton_Click(object sender, RoutedEventArgs e)
        {
            UIController.GetInstance().System.UpdateFeatureOptions();
            UIController.GetInstance().Security.Logout();
        }
        #endregion

    }
}
