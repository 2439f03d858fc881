/*
 * Adds a thumbnail area with a refresh button to the per-region instance selector of the
 * ConfigMultipleInstance base, so regions can be drawn over a camera image. Refresh asks the media
 * controller for a JPEG of the base component, and each received JPEG replaces the thumbnail. When
 * the selected instance changes, focus handlers move to that instance's position box. While the
 * box has focus, pressing and dragging on the thumbnail writes normalized coordinates into it, and
 * editing its text redraws the magenta rectangle. Losing focus detaches those handlers, removes
 * the rectangle, and gives focus back to the box if a press happened meanwhile.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Collections.Generic;
using System.Windows.Media.Imaging;
using System.IO;
using SilverIon.Resources;

namespace SilverIon
{
  public class ConfigVideoInputMotionCommon : ConfigMultipleInstance
  {
    private string m_Component; // Component of the attribute

    private TextBlock m_lblThumb;
    private Button m_btnRefresh;
    private Canvas m_imgCanvas;
    private Image m_imgThumb;
    private Rectangle m_rectZone;

    /// <summary>
    /// Position box of the current selection. Focus handlers are attached to it until the selection
    /// changes.
    /// </summary>
    private TextBox m_SelectedPosition;
    /// <summary>
    /// Non-null only between GotFocus and LostFocus of the position box. The mouse handlers do
    /// nothing while it is null.
    /// </summary>
    private TextBox m_FocusedPosition;

    /// <summary>
    /// Drag anchor, in pixel coordinates relative to the thumbnail image.
    /// </summary>
    Point m_StartPoint = new Point(0.0, 0.0);
    /// <summary>
    /// Set by a mouse press so that LostFocus returns focus to the position box.
    /// </summary>
    bool m_ResetFocus = false;
    bool m_IsMouseDown = false;

    public ConfigVideoInputMotionCommon(string BaseComponent,
                                           List<InstanceInformation> Instances)
      : base(BaseComponent, Strings.CFG_SECTION_VIDEOIN_ROI_SELECT, Instances)
    {
      m_Component = BaseComponent;
      m_cboInstance.Margin = new Thickness(185, 5, 0, 5);

      m_lblThumb = new TextBlock();
      m_lblThumb.Style = Application.Current.Resources["styleConfigItemLabel"] as Style;
      m_lblThumb.Margin = new Thickness(5, 5, 0, 0);
      m_lblThumb.VerticalAlignment = System.Windows.VerticalAlignment.Top;
      m_lblThumb.Text = Strings.CFG_SECTION_VIDEOIN_THUMB;

      m_imgCanvas = new Canvas();
      m_imgCanvas.VerticalAlignment = System.Windows.VerticalAlignment.Top;
      m_imgCanvas.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
      // Canvas and image share the same 360 x 270 size and the image has zero margin, so image
      // coordinates equal canvas coordinates when the rectangle is placed.
      m_imgCanvas.Width = 360;
      m_imgCanvas.Height = 270;
      m_imgCanvas.Margin = new Thickness(100, 5, 0, 5);

      m_imgThumb = new Image();
      m_imgThumb.Source = new BitmapImage(new Uri("Images/ImageNotAvailable.jpg", UriKind.Relative));
      m_imgThumb.Width = 360;
      m_imgThumb.Height = 270;
      m_imgThumb.Stretch = Stretch.Fill;
      m_imgThumb.Margin = new Thickness(0, 0, 0, 0);

      m_btnRefresh = new Button();
      m_btnRefresh.Content = Strings.CFG_SECTION_VIDEOIN_REFRESH;
      m_btnRefresh.Width = 80;
      m_btnRefresh.Height = 25;
      m_btnRefresh.VerticalAlignment = System.Windows.VerticalAlignment.Top;
      m_btnRefresh.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
      m_btnRefresh.Margin = new Thickness(5, 245, 0, 5);
      m_btnRefresh.Click += new RoutedEventHandler(m_btnRefresh_Click);

      m_rectZone = new Rectangle();
      m_rectZone.Stroke = new SolidColorBrush(Colors.Magenta);
      m_rectZone.StrokeThickness = 3;

      // Only the image is added here. The rectangle is added on demand by UpdateBoxPosition and
      // removed on LostFocus.
      m_imgCanvas.Children.Add(m_imgThumb);
      m_grdTopGrid.Children.Add(m_lblThumb);
      m_grdTopGrid.Children.Add(m_imgCanvas);
      m_grdTopGrid.Children.Add(m_btnRefresh);

      UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_ConfigParamsRetrieved);
      UIController.GetInstance().Media.JpegReceived += new UIController_JpegReceived_EventHandler(Media_JpegReceived);
      SelectionChangedEvent += new ConfigMultipleInstance.ConfigMultipleInstance_SelectionChanged(SelectionChangedHandler);
    }

    void Configuration_ConfigParamsRetrieved(IonAPIResult result)
    {
      IonAPIResult_Paramlist list = result as IonAPIResult_Paramlist;
      if (list != null)
      {
        list.HasComponent(m_Component);
      }
    }

    /// <summary>
    /// Decodes the received bytes into a new bitmap and swaps it in as the thumbnail. The stream is
    /// disposed once SetSource returns.
    /// </summary>
    void Media_JpegReceived(byte[] data)
    {
      BitmapImage image;
      using (MemoryStream stream = new MemoryStream(data))
      {
        image = new BitmapImage();
        image.SetSource(stream);
      }
      m_imgThumb.Source = image;
    }

    /// <summary>
    /// Detaches from the previous box before attaching to the new one, so no box keeps stale
    /// handlers. Unsubscribing with a new delegate works because delegates to the same method and
    /// target compare equal. A selection that is not a ConfigVideoInputMotion leaves no box
    /// attached.
    /// </summary>
    void SelectionChangedHandler(UserControl NewSelection)
    {
      ConfigVideoInputMotion UsercontrolSelection = NewSelection as ConfigVideoInputMotion;

      // Remove handlers once it's done
      if (m_SelectedPosition != null)
      {
        m_SelectedPosition.GotFocus -= new RoutedEventHandler(PositionTextBox_GotFocus);
        m_SelectedPosition.LostFocus -= new RoutedEventHandler(PositionTextBox_LostFocus);
        m_SelectedPosition = null;
      }

      // Attach handle to new parameter selection 
      if (UsercontrolSelection != null)
      {
        m_SelectedPosition = UsercontrolSelection.GetPositionTextBox;
        m_SelectedPosition.GotFocus += new RoutedEventHandler(PositionTextBox_GotFocus);
        m_SelectedPosition.LostFocus += new RoutedEventHandler(PositionTextBox_LostFocus);
      }
    }

    void PositionTextBox_TextChanged(object sender, TextChangedEventArgs e)
    {
      TextBox SelectedParam = sender as TextBox;
      if (SelectedParam != null)
      {
        UpdateBoxPosition(SelectedParam);
      }
    }

    /// <summary>
    /// Draws the current value at once. It then listens for presses and releases on both the image
    /// and the rectangle, so a press landing on the drawn rectangle still starts a new box. Moves
    /// are watched on the image only.
    /// </summary>
    void PositionTextBox_GotFocus(object sender, RoutedEventArgs e)
    {
      m_FocusedPosition = sender as TextBox;

      if (m_FocusedPosition != null)
      {
        UpdateBoxPosition(m_FocusedPosition);

        m_imgThumb.MouseLeftButtonDown += new MouseButtonEventHandler(PositionTextBox_MouseDown);
        m_rectZone.MouseLeftButtonDown += new MouseButtonEventHandler(PositionTextBox_MouseDown);
        m_imgThumb.MouseLeftButtonUp += new MouseButtonEventHandler(PositionTextBox_MouseUp);
        m_rectZone.MouseLeftButtonUp += new MouseButtonEventHandler(PositionTextBox_MouseUp);
        m_imgThumb.MouseMove += new MouseEventHandler(PositionTextBox_MouseMove);

        m_FocusedPosition.TextChanged += new TextChangedEventHandler(PositionTextBox_TextChanged);
      }
    }

    /// <summary>
    /// Mirrors every subscription made in GotFocus. Without this, presses on the thumbnail would
    /// keep rewriting a box that no longer has focus.
    /// </summary>
    void PositionTextBox_LostFocus(object sender, RoutedEventArgs e)
    {
      if (m_FocusedPosition != null)
      {
        m_imgThumb.MouseLeftButtonDown -= new MouseButtonEventHandler(PositionTextBox_MouseDown);
        m_rectZone.MouseLeftButtonDown -= new MouseButtonEventHandler(PositionTextBox_MouseDown);
        m_imgThumb.MouseLeftButtonUp -= new MouseButtonEventHandler(PositionTextBox_MouseUp);
        m_rectZone.MouseLeftButtonUp -= new MouseButtonEventHandler(PositionTextBox_MouseUp);
        m_imgThumb.MouseMove -= new MouseEventHandler(PositionTextBox_MouseMove);
        m_FocusedPosition.TextChanged -= new TextChangedEventHandler(PositionTextBox_TextChanged);

        if (m_imgCanvas.Children.Contains(m_rectZone))
        {
          m_imgCanvas.Children.Remove(m_rectZone);
        }

        if (m_ResetFocus)
        {
          m_FocusedPosition.Focus();
          m_ResetFocus = false;
        }

        m_FocusedPosition = null;
      }
    }

    /// <summary>
    /// A press records the anchor and writes a zero-size box at that point, then enables drag
    /// tracking through m_IsMouseDown.
    /// </summary>
    void PositionTextBox_MouseDown(object sender, MouseButtonEventArgs e)
    {
      if (m_FocusedPosition != null)
      {
        m_StartPoint = e.GetPosition(m_imgThumb);
        UpdatePositionText(m_FocusedPosition, m_StartPoint, m_StartPoint);
        m_IsMouseDown = true;
        m_ResetFocus = true;
      }
    }

    /// <summary>
    /// The release point completes the box against the anchor recorded on the press.
    /// </summary>
    void PositionTextBox_MouseUp(object sender, MouseButtonEventArgs e)
    {
      if (m_FocusedPosition != null)
      {
        Point ScalePoint2 = e.GetPosition(m_imgThumb);
        UpdatePositionText(m_FocusedPosition, m_StartPoint, ScalePoint2);
        m_IsMouseDown = false;
      }
    }

    void PositionTextBox_MouseMove(object sender, MouseEventArgs e)
    {
      if ((m_FocusedPosition != null) && m_IsMouseDown)
      {
        Point point = e.GetPosition(m_imgThumb);
        UpdatePositionText(m_FocusedPosition, m_StartPoint, point);
      }
    }

    void m_btnRefresh_Click(object sender, RoutedEventArgs e)
    {
      UIController.GetInstance().Media.GetJpeg(m_Component);
    }

    /// <summary>
    /// Orders the two points, divides by the image's rendered size and writes
    /// "top,left,bottom,right" with three decimals in invariant culture, so ',' always separates
    /// values. Dragging from (270,54) to (90,216) on a 360 x 270 image gives
    /// "0.200,0.250,0.800,0.750". Points outside the image produce values below 0 or above 1, which
    /// UpdateBoxPosition then refuses to draw.
    /// </summary>
    private void UpdatePositionText(TextBox Box, Point Point1, Point Point2)
    {
      double MinY, MaxY, MinX, MaxX;
      if (Point1.Y < Point2.Y)
      {
        MinY = Point1.Y;
        MaxY = Point2.Y;
      }
      else
      {
        MinY = Point2.Y;
        MaxY = Point1.Y;
      }

      if (Point1.X < Point2.X)
      {
        MinX = Point1.X;
        MaxX = Point2.X;
      }
      else
      {
        MinX = Point2.X;
        MaxX = Point1.X;
      }

      Box.Text = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:F3},{1:F3},{2:F3},{3:F3}",
                                                                  MinY / m_imgThumb.ActualHeight,
                                                                  MinX / m_imgThumb.ActualWidth,
                                                                  MaxY / m_imgThumb.ActualHeight,
                                                                  MaxX / m_imgThumb.ActualWidth);
    }

    /// <summary>
    /// Parses the text back into pixels, for example "0.200,0.250,0.800,0.750" on 360 x 270 gives a
    /// rectangle at (90,54) sized 180 x 162. Text without exactly four parts, unparsable text, or
    /// any corner outside the image leaves the rectangle where it was. The first pair is used as
    /// the top-left corner.
    /// </summary>
    private void UpdateBoxPosition(TextBox SelectedParam)
    {
      if (SelectedParam != null)
      {
        // Added after the image, so the rectangle is drawn on top of it.
        if (!m_imgCanvas.Children.Contains(m_rectZone))
        {
          m_imgCanvas.Children.Add(m_rectZone);
        }

        // Empty pieces are dropped, so "0.1,,0.2,0.3,0.4" still counts as four values.
        string[] CurrentValue = SelectedParam.Text.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
        if (CurrentValue.Length == 4)
        {
          try
          {
            Point Point1 = new Point();
            Point Point2 = new Point();
            Point1.Y = (float.Parse(CurrentValue[0], System.Globalization.CultureInfo.InvariantCulture) * m_imgThumb.ActualHeight);
            Point1.X = (float.Parse(CurrentValue[1], System.Globalization.CultureInfo.InvariantCulture) * m_imgThumb.ActualWidth);
            Point2.Y = (float.Parse(CurrentValue[2], System.Globalization.CultureInfo.InvariantCulture) * m_imgThumb.ActualHeight);
            Point2.X = (float.Parse(CurrentValue[3], System.Globalization.CultureInfo.InvariantCulture) * m_imgThumb.ActualWidth);

            if ((Point1.Y >= 0) && (Point1.Y <= m_imgThumb.ActualHeight) &&
                (Point1.X >= 0) && (Point1.X <= m_imgThumb.ActualWidth) &&
                (Point2.Y >= 0) && (Point2.Y <= m_imgThumb.ActualHeight) &&
                (Point2.X >= 0) && (Point2.X <= m_imgThumb.ActualWidth))
            {
              // The rectangle is placed by its Margin offset from the canvas origin, which is also
              // the image's top-left corner.
              m_rectZone.Margin = new Thickness(Point1.X, Point1.Y, 0, 0);
              m_rectZone.Width = Point2.X - Point1.X;
              m_rectZone.Height = Point2.Y - Point1.Y;
            }
          }
          catch (Exception)
          {
          }
        }
      }
    }
  }
}
