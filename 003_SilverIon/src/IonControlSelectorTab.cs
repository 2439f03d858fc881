/*
 * A templated tab that mirrors the navigation's current section. Clicking it asks navigation to go
 * to its Section, and each SectionChanged event switches it into the Selected or Unselected visual
 * state. While selected it sets the right side of its TabBorder's thickness, margin and corner
 * radii to zero, saving the old values so Unselect can restore them. Outside design mode every
 * instance subscribes to the navigation singleton in its constructor. Section should be set before
 * the template is applied so that the initial selection check compares against it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace SilverIon
{
    [TemplateVisualState(Name = MouseOverState, GroupName = StateGroup)]
    [TemplateVisualState(Name = SelectedState, GroupName = StateGroup)]
    [TemplateVisualState(Name = UnselectedState, GroupName = StateGroup)]
    [TemplatePart(Name = "TabBorder", Type = typeof(Border))]
    public class IonControlSelectorTab : ContentControl
    {
        /// <summary>
        /// Registered without metadata, so the default is null and there is no change callback.
        /// </summary>
        public static readonly DependencyProperty SelectorTitleProperty = DependencyProperty.Register("SelectorTitle", typeof(string), typeof(IonControlSelectorTab), null);

        private const string BorderElement = "TabBorder";

        private const string StateGroup = "SelectStates";
        private const string MouseOverState = "MouseOver";
        private const string SelectedState = "Selected";
        private const string UnselectedState = "Unselected";

        /// <summary>
        /// Null until OnApplyTemplate finds the part. Without it, only the visual states change and
        /// the border adjustments are skipped.
        /// </summary>
        private Border mTabBorder;

        /// <summary>
        /// The saved values, together with the two fields below, are captured by Select and written
        /// back by Unselect. They are meaningful only while mIsSelected is true.
        /// </summary>
        private Thickness mThickness;

        private Thickness mMargin;

        private CornerRadius mCornerRadius;

        private bool mIsSelected;

        /// <summary>
        /// Defaults to INVALID, the enum's first member. If Section is never set, it matches
        /// navigation's initial INVALID section, and the tab selects itself when its template
        /// applies.
        /// </summary>
        private UIController_Navigation.SECTIONS mSection;

        public IonControlSelectorTab()
        {
            this.DefaultStyleKey = typeof(IonControlSelectorTab);

            //subscribe to the section changed event
            if (!UIController.InDesignMode(this))
            {
                UIController.GetInstance().Navigation.SectionChanged += Navigation_SectionChanged;
            }
        }



        /// <summary>
        /// Overrides Style onapplytemplate
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            mTabBorder = GetTemplateChild(BorderElement) as Border;

            if (mTabBorder != null)
            {
                mTabBorder.MouseEnter += mTabBorder_MouseEnter;
                mTabBorder.MouseLeave += mTabBorder_MouseLeave;
                mTabBorder.MouseLeftButtonUp += mTabBorder_MouseLeftButtonUp;
            }
            if (!UIController.InDesignMode(this))
            {
                // mIsSelected is forced false so Select reapplies the border changes to a newly
                // applied template even if the tab was already selected.
                if (UIController.GetInstance().Navigation.CurrentSection == mSection)
                {
                    mIsSelected = false;
                    Select();
                }
            }
        }

        void mTabBorder_MouseEnter(object sender, MouseEventArgs e)
        {
            // Hover states apply only to an unselected tab, so moving the mouse never replaces the
            // Selected state.
            if (!mIsSelected)
            {
                VisualStateManager.GoToState(this, MouseOverState, true);
            }
        }

        void mTabBorder_MouseLeave(object sender, MouseEventArgs e)
        {
            if (!mIsSelected)
            {
                VisualStateManager.GoToState(this, UnselectedState, true);
            }
        }

        void mTabBorder_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Navigate ignores the section that is already current, so clicking the active tab
            // does nothing.
            UIController.GetInstance().Navigation.Navigate( mSection);            
        }

        void Navigation_SectionChanged(UIController_Navigation.SECTIONS section)
        {
            // Every tab receives every change; only the matching tab selects, and all others
            // unselect.
            if (section == mSection)
            {
                Select();
            }
            else
            {
                Unselect();
            }
        }

        #region Public Properties


        /// <summary>
        /// Gets or sets the SelectorTitle Dependency property.
        /// </summary>
        public string SelectorTitle
        {
            get { return (string)GetValue(SelectorTitleProperty); }
            set { SetValue(SelectorTitleProperty, value); }
        }

        public UIController_Navigation.SECTIONS Section
        {
            get
            {
                return mSection;
            }
            set
            {
                // INVALID assignments are ignored and the previous section is kept. CURRENT is
                // accepted, although Navigate never reports it.
                if (value != UIController_Navigation.SECTIONS.INVALID)
                {
                    mSection = value;
                }
            }
        }
        #endregion

        #region helper methods
        private void Select()
        {
            // The guard keeps the saved values from being overwritten by already-zeroed ones. For
            // example, thickness (1,1,1,1) is saved and set to (1,1,0,1). A second unguarded call
            // would save (1,1,0,1), and Unselect could no longer restore the right edge.
            if (!mIsSelected)
            {
                VisualStateManager.GoToState(this, SelectedState, true);

                mIsSelected = true;

                if (mTabBorder != null)
                {
                    mThickness = mTabBorder.BorderThickness;
                    mTabBorder.BorderThickness = new Thickness(mThickness.Left, mThickness.Top, 0.0, mThickness.Bottom);

                    mMargin = mTabBorder.Margin;
                    mTabBorder.Margin = new Thickness(mMargin.Left, mMargin.Top, 0.0, mMargin.Bottom);

                    mCornerRadius = mTabBorder.CornerRadius;
                    mTabBorder.CornerRadius = new CornerRadius(mCornerRadius.TopLeft, 0.0, 0.0, mCornerRadius.BottomLeft);
                }
            }
        }

        private void Unselect()
        {
            if (mIsSelected)
            {
                // Restores the values captured by the matching Select call.
                VisualStateManager.GoToState(this, UnselectedState, true);
                mIsSelected = false;
                if (mTabBorder != null)
                {
                    mTabBorder.BorderThickness = mThickness;
                    mTabBorder.Margin = mMargin;
                    mTabBorder.CornerRadius = mCornerRadius;
                }
            }
        }

        #endregion
    }
}
