/*
 * Shows a UserControl as a centered modal dialog over the Silverlight page, using two popups: one
 * holds a large translucent canvas that dims the page, and the other holds the content inside a
 * rounded double border. ShowModal builds both popups and hooks three events: the root visual's
 * size change, the dialog popup's load and the content's size change. All three route to
 * RootVisual_SizeChanged, which recenters the dialog. HideModal removes the hooks and closes both
 * popups. It needs a prior ShowModal, since only ShowModal sets m_RootVisual and m_Content.
 */
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Resources;
using System.Windows.Shapes;
using System.Windows.Threading;
using System.Windows;

namespace SilverIon
{
    public class ModalPopup
    {

        FrameworkElement m_RootVisual;
        UserControl m_Content;
        private Popup m_ControlPopup = new Popup();
        private Popup m_BgPopup = new Popup();

        public ModalPopup()
        {
        }

        public void ShowModal(UserControl content)
        {
            m_Content = content;
            m_RootVisual = Application.Current.RootVisual as FrameworkElement;

            m_RootVisual.SizeChanged += new SizeChangedEventHandler(RootVisual_SizeChanged);
            m_ControlPopup.Loaded += new RoutedEventHandler(m_ControlPopup_Loaded);
            m_Content.SizeChanged += new SizeChangedEventHandler(m_Content_SizeChanged);

            Canvas bgLayout = new Canvas();
            // The 1,000,000 by 1,000,000 canvas is larger than any realistic window, so it covers
            // the whole page without tracking the page size; alpha 70 of 255 gives a light black
            // tint.
            bgLayout.Width = 1000000;
            bgLayout.Height = 1000000;
            bgLayout.Background = new SolidColorBrush(Color.FromArgb(70, 0, 0, 0));
            m_BgPopup.Child = bgLayout;

            Grid popupLayout = new Grid();
            Rectangle box = new Rectangle();
            box.RadiusX = 5;
            box.RadiusY = 5;
            box.Stroke = new SolidColorBrush(Colors.Black);
            box.StrokeThickness = 1;
            box.Fill = new SolidColorBrush(Colors.White);
            popupLayout.Children.Add(box);

            // A second rectangle, inset by 1, draws a 2-pixel light-gray stroke inside the 1-pixel
            // black one, so the two read as a double border; the content's 6-pixel margin keeps it
            // clear of both strokes.
            box = new Rectangle();
            box.Margin = new Thickness(1);
            box.RadiusX = 5;
            box.RadiusY = 5;
            box.Stroke = new SolidColorBrush(Colors.LightGray);
            box.StrokeThickness = 2;
            box.Fill = new SolidColorBrush(Colors.White);
            popupLayout.Children.Add(box);

            content.Margin = new Thickness(6);
            popupLayout.Children.Add(content);

            m_ControlPopup.Child = popupLayout;

            // The background popup is opened before the dialog popup, so the dialog stacks above
            // the dimming layer.
            m_BgPopup.IsOpen = true;
            m_ControlPopup.IsOpen = true;
        }

        public void HideModal()
        {
            // Removing a newly built delegate works because delegates with the same target and
            // method compare equal to the ones added in ShowModal.
            m_RootVisual.SizeChanged -= new SizeChangedEventHandler(RootVisual_SizeChanged);
            m_ControlPopup.Loaded -= new RoutedEventHandler(m_ControlPopup_Loaded);
            m_Content.SizeChanged -= new SizeChangedEventHandler(m_Content_SizeChanged);

            m_ControlPopup.IsOpen = false;
            // Clearing Child releases the grid and the content from the popup, so a later
            // ShowModal can parent the same content again.
            m_ControlPopup.Child = null;

            m_BgPopup.IsOpen = false;

            m_Content = null;
        }

        public bool IsOpen
        {
            get
            {
                if (m_ControlPopup == null)
                    return false;
                else
                    return m_ControlPopup.IsOpen;
            }
        }

        private void m_Content_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            RootVisual_SizeChanged(null, null);
        }

        private void m_ControlPopup_Loaded(object sender, RoutedEventArgs e)
        {
            RootVisual_SizeChanged(null, null);
        }

        private void RootVisual_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // The other two handlers call this with null arguments, which are never read; nothing
            // is repositioned while the dialog popup is closed.
            if (m_ControlPopup.IsOpen)
            {
                // Before the first layout pass ActualWidth and ActualHeight are 0, so the content
                // is measured with unbounded space and its DesiredSize is used instead. Example: a
                // root 800 wide and content 300 wide give a horizontal offset of (800 − 300) / 2 =
                // 250.
                if (m_Content.ActualWidth == 0 || m_Content.ActualHeight == 0)
                {
                    m_Content.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                    m_ControlPopup.HorizontalOffset = (m_RootVisual.ActualWidth - m_Content.DesiredSize.Width) / 2;
                    m_ControlPopup.VerticalOffset = (m_RootVisual.ActualHeight - m_Content.DesiredSize.Height) / 2;
                }
                else
                {
                    m_ControlPopup.HorizontalOffset = (m_RootVisual.ActualWidth - m_Content.ActualWidth) / 2;
                    m_ControlPopup.VerticalOffset = (m_RootVisual.ActualHeight - m_Content.ActualHeight) / 2;
                }
            }
        }
    }
}
