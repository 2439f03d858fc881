/*
 * A templated content control that frames page content with a window title and a logout link. The
 * title, the link text and the link visibility are dependency properties, so styles and bindings
 * can set them. The constructor fills in the text and visibility. Once the template is applied, a
 * click on its PART_Logout hyperlink calls logout on the shared UIController.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using SilverIon.Resources;


namespace SilverIon
{
    [TemplatePart(Name = "PART_Logout", Type = typeof(HyperlinkButton))]
    public class IonControlMainWindow : ContentControl
    {
        /// <summary>
        /// These are registered with null metadata, so no default or change callback is attached.
        /// WindowTitle stays null until something sets it, while the other two get values in the
        /// constructor.
        /// </summary>
        public static readonly DependencyProperty WindowTitleProperty = DependencyProperty.Register("WindowTitle", typeof(string), typeof(IonControlMainWindow), null);
        public static readonly DependencyProperty LogoutTextProperty = DependencyProperty.Register("LogoutText", typeof(string), typeof(IonControlMainWindow), null);
        public static readonly DependencyProperty LogoutVisibilityProperty = DependencyProperty.Register("LogoutVisibility", typeof(Visibility), typeof(IonControlMainWindow), null);

        public IonControlMainWindow()
            : base()
        {
            // The control's default style is looked up by this type key, and the PART_Logout
            // hyperlink has to come from the template that style supplies.
            this.DefaultStyleKey = typeof(IonControlMainWindow);
            LogoutText = SilverIon.Resources.Strings.CFG_SECTION_LOGOUT;
            LogoutVisibility = Visibility.Visible;
        }

        public string WindowTitle
        {
            get { return (string)GetValue(WindowTitleProperty); }
            set { SetValue(WindowTitleProperty, value); }
        }

        public string LogoutText
        {
            get { return (string)GetValue(LogoutTextProperty); }
            set { SetValue(LogoutTextProperty, value); }
        }

        public Visibility LogoutVisibility
        {
            get { return (Visibility)GetValue(LogoutVisibilityProperty); }
            set { SetValue(LogoutVisibilityProperty, value); }
        }

        /// <summary>
        /// This runs whenever a template is applied. The link is found by its part name, so the
        /// template must contain a HyperlinkButton named PART_Logout for the click to be wired.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            (GetTemplateChild("PART_Logout") as HyperlinkButton).Click += new RoutedEventHandler(Logout_Click);
        }

        void Logout_Click(object sender, RoutedEventArgs e)
        {
            UIController.GetInstance().Security.Logout();
        }
    }
}
