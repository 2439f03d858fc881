/*
 * A content control whose templated hint link toggles it between its full height and a 27-high
 * strip. The hint button exists only once the template is applied, so its click handler is
 * attached lazily on the first mouse-enter that finds it, and a flag keeps it from being attached
 * twice. Every assignment to Visible or SectionHeaderVisibility goes through UpdateUI, which sets
 * MaxHeight and swaps the hint text between the hide and show strings.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace SilverIon
{
    // Collapsible section control with a title and a show/hide hint
    public class IonControlTabItemSection : ContentControl
    {
        /// <summary>
        /// Registered without metadata, so there is no change callback: only assignments through
        /// the CLR setter below reach UpdateUI, not values set by bindings or styles.
        /// </summary>
        public static readonly DependencyProperty SectionHeaderVisibilityProperty =
            DependencyProperty.Register("SectionHeaderVisibility", typeof(Visibility), typeof(IonControlTabItemSection), null);

        public static readonly DependencyProperty SectionTitleProperty =
            DependencyProperty.Register("SectionTitle", typeof(string), typeof(IonControlTabItemSection), null);

        public static readonly DependencyProperty SectionTitleHintProperty =
            DependencyProperty.Register("SectionTitleHint", typeof(string), typeof(IonControlTabItemSection), null);
        
        // Track if click handler has been set already
        private bool m_ClickHandlerSet = false;

        // Track visibility
        private bool m_Visible = true;

        public Visibility SectionHeaderVisibility
        {
            get { return (Visibility)GetValue(SectionHeaderVisibilityProperty); }
            set 
            { 
                SetValue(SectionHeaderVisibilityProperty, value);
                UpdateUI();
            }
        }

        public string SectionTitle
        {
            get { return (string)GetValue(SectionTitleProperty); }
            set { SetValue(SectionTitleProperty, value); }
        }

        // SectionTitleHint so we can H/S depending on context
        public string SectionTitleHint
        {
            get { return (string)GetValue(SectionTitleHintProperty); }
            set { SetValue(SectionTitleHintProperty, value); }
        }

        public bool Visible
        {
            get
            {
                return m_Visible;
            }

            set
            {
                // Kept in a plain field rather than a dependency property, so it cannot be bound;
                // the template sees a change only through MaxHeight and the hint text.
                m_Visible = value;
                UpdateUI();
            }
        }

        public IonControlTabItemSection()
        {
            DefaultStyleKey = typeof(IonControlTabItemSection);
            MouseEnter +=new MouseEventHandler(IonControlTabItemSection_OnMouseEnter);
            // Matches the initial true value of m_Visible, so before any toggle the hint offers
            // the hide action.
            SectionTitleHint = SilverIon.Resources.Strings.HINT_HIDE;
        }

        void IonControlTabItemSection_OnMouseEnter(object sender, MouseEventArgs e)
        {
            // GetTemplateChild returns null until the template is applied, so the lookup is
            // retried on each mouse-enter until the hint button is found. After that the flag
            // stops a second attachment, which would toggle twice per click and cancel itself out.
            if (!m_ClickHandlerSet)
            {
                HyperlinkButton button = GetTemplateChild("IonControlTabItemSectionHint") as HyperlinkButton;
                if (button != null)
                {
                    button.Click += new RoutedEventHandler(IonControlTabItemSection_OnHintClick);
                    m_ClickHandlerSet = true;
                }
            }
        }

        void IonControlTabItemSection_OnHintClick(object sender, RoutedEventArgs e)
        {
            Visible = !Visible;
        }

        private void UpdateUI()
        {
            // A cap of 9999 lets content up to that height show in full; the other branch clips
            // the control to 27 and switches the hint to the show text.
            if (m_Visible)
            {
                MaxHeight = 9999;
                SectionTitleHint = SilverIon.Resources.Strings.HINT_HIDE;
            }
            else
            {
                MaxHeight = 27;
                SectionTitleHint = SilverIon.Resources.Strings.HINT_SHOW;
            }
        }
    }
}
