/*
 * Builds a configuration page for PTZ privacy zones on one video component. The page shows a
 * refreshable snapshot, the camera's current pan, tilt and zoom, and the instance selector
 * inherited from ConfigMultipleInstance. When a privacy instance is selected, its width and height
 * text boxes are hooked so that, while one has focus, a magenta rectangle centred on the snapshot
 * previews the zone size. Results arrive asynchronously through UIController events: the parameter
 * list decides whether the page should be shown, JPEG data replaces the snapshot, and position
 * replies fill the pan, tilt and zoom labels and also release a waiting GetCurrentPosition call.
 */
namespace SilverIon
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Threading;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;
	using System.Windows.Documents;
	using System.Windows.Ink;
	using System.Windows.Media;
	using System.Windows.Media.Animation;
	using System.Windows.Media.Imaging;
	using System.Windows.Shapes;
	using SilverIon;

	public class ConfigVideoPtzPrivacyCommon : ConfigMultipleInstance
	{
		/// <summary>
		/// Callback with no arguments, run after each parameter list so the owner can re-read
		/// NeedToDisplay and show or hide this page.
		/// </summary>
		public delegate void UpdatePtzPrivacyVisibility();

		/// <summary>
		/// Set from the latest parameter list: true only when that list contains the first privacy
		/// zone's enabled attribute.
		/// </summary>
		private bool m_NeedToDisplay;
		private ConfigVideoPtzPrivacyCommon.UpdatePtzPrivacyVisibility m_Delegate;
		/// <summary>
		/// Same value as the base component passed to the constructor; it names the target of
		/// snapshot and position requests.
		/// </summary>
		private string m_Component;
		
		// Thumbnail components
		private System.Windows.Controls.TextBlock m_lblThumb;
		private System.Windows.Controls.Button m_btnRefresh;
		private System.Windows.Controls.Canvas m_imgCanvas;
		private System.Windows.Controls.Image m_imgThumb;
		private System.Windows.Shapes.Rectangle m_rectZone;
		/// <summary>
		/// Starts at the origin; nothing in this class reads or changes it.
		/// </summary>
		private Point m_StartPoint = new Point(0.0, 0.0);
		
		// Current Position components
		private System.Windows.Controls.TextBlock m_lblCurrPos;
		private System.Windows.Controls.TextBlock m_lblCurrPosPan;
		private System.Windows.Controls.TextBlock m_lblCurrPosTilt;
		private System.Windows.Controls.TextBlock m_lblCurrPosZoom;
		private System.Windows.Controls.TextBlock m_txtCurrPosPan;
		private System.Windows.Controls.TextBlock m_txtCurrPosTilt;
		private System.Windows.Controls.TextBlock m_txtCurrPosZoom;
		private System.Windows.Controls.Button m_btnRefreshCurrPos;
		/// <summary>
		/// Latest pan, tilt and zoom strings from a position reply; GetCurrentPosition copies them
		/// out once m_cnt shows that a reply has arrived.
		/// </summary>
		private String m_Pan = String.Empty;
		private String m_Tilt = String.Empty;
		private String m_Zoom = String.Empty;
		
		/// <summary>
		/// Size boxes of the currently selected privacy instance, or null when the selection is not
		/// a ConfigVideoPtzPrivacy; they are kept so their focus handlers can be detached when the
		/// selection changes.
		/// </summary>
		private System.Windows.Controls.TextBox m_SelectedWidth;
		private System.Windows.Controls.TextBox m_SelectedHeight;
		
		/// <summary>
		/// The size box that has focus, if any; while it is set, its TextChanged event redraws the
		/// zone rectangle.
		/// </summary>
		private System.Windows.Controls.TextBox m_FocusedPosition;
		private bool m_ResetFocus;
		/// <summary>
		/// Count of position replies since the last reset; GetCurrentPosition sets it to zero and
		/// waits until a reply raises it.
		/// </summary>
		private int m_cnt;


		/// <summary>
		/// Layout uses fixed margins inside the base class's top grid rather than rows or columns,
		/// so moving one control can make it overlap the others.
		/// </summary>
		public ConfigVideoPtzPrivacyCommon(string BaseComponent, List<InstanceInformation> Instances) : base(BaseComponent, SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_PRIVACY_SELECT, Instances)
		{
			this.m_Component = BaseComponent;
			((FrameworkElement) this.m_cboInstance).Margin = new Thickness(185.0, 5.0, 0.0, 5.0);
			this.m_lblThumb = new System.Windows.Controls.TextBlock();
			((FrameworkElement) this.m_lblThumb).Style = Application.Current.Resources["styleConfigItemLabel"] as Style;
			((FrameworkElement) this.m_lblThumb).Margin = new Thickness(5.0, 5.0, 0.0, 0.0);
			((FrameworkElement) this.m_lblThumb).VerticalAlignment = VerticalAlignment.Top;
			this.m_lblThumb.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_THUMB;
			// A 360 by 270 canvas holds the snapshot image, and the zone rectangle is drawn on top
			// of it; the image has the same size and a zero margin, so canvas and image
			// coordinates are the same.
			this.m_imgCanvas = new System.Windows.Controls.Canvas();
			((FrameworkElement) this.m_imgCanvas).VerticalAlignment = VerticalAlignment.Top;
			((FrameworkElement) this.m_imgCanvas).HorizontalAlignment = HorizontalAlignment.Left;
			((FrameworkElement) this.m_imgCanvas).Width = 360.0;
			((FrameworkElement) this.m_imgCanvas).Height = 270.0;
			((FrameworkElement) this.m_imgCanvas).Margin = new Thickness(100.0, 5.0, 0.0, 5.0);
			this.m_imgThumb = new System.Windows.Controls.Image();
			this.m_imgThumb.Source = new BitmapImage(new Uri("Images/ImageNotAvailable.jpg", UriKind.Relative));
			((FrameworkElement) this.m_imgThumb).Width = 360.0;
			((FrameworkElement) this.m_imgThumb).Height = 270.0;
			this.m_imgThumb.Stretch = Stretch.Fill;
			((FrameworkElement) this.m_imgThumb).Margin = new Thickness(0.0, 0.0, 0.0, 0.0);
			this.m_btnRefresh = new System.Windows.Controls.Button();
			((ContentControl) this.m_btnRefresh).Content = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_REFRESH;
			((FrameworkElement) this.m_btnRefresh).Width = 80.0;
			((FrameworkElement) this.m_btnRefresh).Height = 25.0;
			((FrameworkElement) this.m_btnRefresh).VerticalAlignment = VerticalAlignment.Top;
			((FrameworkElement) this.m_btnRefresh).HorizontalAlignment = HorizontalAlignment.Left;
			((FrameworkElement) this.m_btnRefresh).Margin = new Thickness(5.0, 245.0, 0.0, 5.0);
			((ButtonBase) this.m_btnRefresh).Click += new RoutedEventHandler(this.m_btnRefresh_Click);
			// The rectangle is created once but added to the canvas only while a size box has
			// focus.
			this.m_rectZone = new System.Windows.Shapes.Rectangle();
			((Shape) this.m_rectZone).Stroke = new SolidColorBrush(Colors.Magenta);
			((Shape) this.m_rectZone).StrokeThickness = 3.0;
			this.m_lblCurrPos = new System.Windows.Controls.TextBlock();
			((FrameworkElement) this.m_lblCurrPos).Style = Application.Current.Resources["styleConfigItemLabel"] as Style;
			((FrameworkElement) this.m_lblCurrPos).Margin = new Thickness(5.0, 285.0, 0.0, 0.0);
			((FrameworkElement) this.m_lblCurrPos).VerticalAlignment = VerticalAlignment.Top;
			this.m_lblCurrPos.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_PTZ_PRIVACY_CURR_POS;
			this.m_lblCurrPosPan = new System.Windows.Controls.TextBlock();
			((FrameworkElement) this.m_lblCurrPosPan).Style = Application.Current.Resources["styleConfigItemLabel"] as Style;
			((FrameworkElement) this.m_lblCurrPosPan).Margin = new Thickness(105.0, 285.0, 0.0, 0.0);
			((FrameworkElement) this.m_lblCurrPosPan).VerticalAlignment = VerticalAlignment.Top;
			this.m_lblCurrPosPan.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_PTZ_PRIVACY_PAN;
			this.m_txtCurrPosPan = new System.Windows.Controls.TextBlock();
			((FrameworkElement) this.m_txtCurrPosPan).Style = Application.Current.Resources["styleConfigItemLabel"] as Style;
			((FrameworkElement) this.m_txtCurrPosPan).Margin = new Thickness(160.0, 285.0, 0.0, 0.0);
			((FrameworkElement) this.m_txtCurrPosPan).VerticalAlignment = VerticalAlignment.Top;
			this.m_txtCurrPosPan.Text = "-188.88";
			this.m_lblCurrPosTilt = new System.Windows.Controls.TextBlock();
			((FrameworkElement) this.m_lblCurrPosTilt).Style = Application.Current.Resources["styleConfigItemLabel"] as Style;
			((FrameworkElement) this.m_lblCurrPosTilt).Margin = new Thickness(210.0, 285.0, 0.0, 0.0);
			((FrameworkElement) this.m_lblCurrPosTilt).VerticalAlignment = VerticalAlignment.Top;
			this.m_lblCurrPosTilt.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_PTZ_PRIVACY_TILT;
			this.m_txtCurrPosTilt = new System.Windows.Controls.TextBlock();
			((FrameworkElement) this.m_txtCurrPosTilt).Style = Application.Current.Resources["styleConfigItemLabel"] as Style;
			((FrameworkElement) this.m_txtCurrPosTilt).Margin = new Thickness(265.0, 285.0, 0.0, 0.0);
			((FrameworkElement) this.m_txtCurrPosTilt).VerticalAlignment = VerticalAlignment.Top;
			this.m_txtCurrPosTilt.Text = "-188.88";
			this.m_lblCurrPosZoom = new System.Windows.Controls.TextBlock();
			((FrameworkElement) this.m_lblCurrPosZoom).Style = Application.Current.Resources["styleConfigItemLabel"] as Style;
			((FrameworkElement) this.m_lblCurrPosZoom).Margin = new Thickness(320.0, 285.0, 0.0, 0.0);
			((FrameworkElement) this.m_lblCurrPosZoom).VerticalAlignment = VerticalAlignment.Top;
			this.m_lblCurrPosZoom.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_PTZ_PRIVACY_ZOOM;
			this.m_txtCurrPosZoom = new System.Windows.Controls.TextBlock();
			((FrameworkElement) this.m_txtCurrPosZoom).Style = Application.Current.Resources["styleConfigItemLabel"] as Style;
			((FrameworkElement) this.m_txtCurrPosZoom).Margin = new Thickness(375.0, 285.0, 0.0, 0.0);
			((FrameworkElement) this.m_txtCurrPosZoom).VerticalAlignment = VerticalAlignment.Top;
			this.m_txtCurrPosZoom.Text = "100.00";						
			this.m_btnRefreshCurrPos = new System.Windows.Controls.Button();
			((ContentControl) this.m_btnRefreshCurrPos).Content = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_PTZ_PRIVACY_REFRESH_CURR_POS;
			((FrameworkElement) this.m_btnRefreshCurrPos).Width = 120.0;
			((FrameworkElement) this.m_btnRefreshCurrPos).Height = 25.0;
			((FrameworkElement) this.m_btnRefreshCurrPos).VerticalAlignment = VerticalAlignment.Top;
			((FrameworkElement) this.m_btnRefreshCurrPos).HorizontalAlignment = HorizontalAlignment.Left;
			((FrameworkElement) this.m_btnRefreshCurrPos).Margin = new Thickness(430.0, 280.0, 0.0, 5.0);
			((ButtonBase) this.m_btnRefreshCurrPos).Click += new RoutedEventHandler(this.m_btnRefreshCurrPos_Click);
			((PresentationFrameworkCollection<UIElement>) ((Panel) this.m_imgCanvas).Children).Add(this.m_imgThumb);
			((PresentationFrameworkCollection<UIElement>) ((Panel) this.m_grdTopGrid).Children).Add(this.m_lblThumb);
			((PresentationFrameworkCollection<UIElement>) ((Panel) this.m_grdTopGrid).Children).Add(this.m_imgCanvas);
			((PresentationFrameworkCollection<UIElement>) ((Panel) this.m_grdTopGrid).Children).Add(this.m_btnRefresh);
			((PresentationFrameworkCollection<UIElement>) ((Panel) this.m_grdTopGrid).Children).Add(this.m_lblCurrPos);
			((PresentationFrameworkCollection<UIElement>) ((Panel) this.m_grdTopGrid).Children).Add(this.m_lblCurrPosPan);
			((PresentationFrameworkCollection<UIElement>) ((Panel) this.m_grdTopGrid).Children).Add(this.m_txtCurrPosPan);
			((PresentationFrameworkCollection<UIElement>) ((Panel) this.m_grdTopGrid).Children).Add(this.m_lblCurrPosTilt);
			((PresentationFrameworkCollection<UIElement>) ((Panel) this.m_grdTopGrid).Children).Add(this.m_txtCurrPosTilt);
			((PresentationFrameworkCollection<UIElement>) ((Panel) this.m_grdTopGrid).Children).Add(this.m_lblCurrPosZoom);
			((PresentationFrameworkCollection<UIElement>) ((Panel) this.m_grdTopGrid).Children).Add(this.m_txtCurrPosZoom);
			((PresentationFrameworkCollection<UIElement>) ((Panel) this.m_grdTopGrid).Children).Add(this.m_btnRefreshCurrPos);
			// Handlers are registered on the shared UIController objects, so this page gets every
			// result those objects raise, including replies to requests made by other pages.
			UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(this.Configuration_ConfigParamsRetrieved);
			UIController.GetInstance().Media.JpegReceived += new UIController_JpegReceived_EventHandler(this.Media_JpegReceived);
			base.SelectionChangedEvent += new ConfigMultipleInstance.ConfigMultipleInstance_SelectionChanged(this.SelectionChangedHandler);
			UIController.GetInstance().Media.PtzPositionQuery += new IonAPIDispatcher_ResultHandler(this.Media_PtzPositionQuery);
		}

		public bool NeedToDisplay()
		{
			return this.m_NeedToDisplay;
		}

		public ConfigVideoPtzPrivacyCommon.UpdatePtzPrivacyVisibility VisibilityUpdateDelegate
		{
			get
			{
				return this.m_Delegate;
			}
			set
			{
				this.m_Delegate = value;
			}
		}
		
		/***********************************************************************
		 *
		 *	Function Name	: Media_PtzPositionQuery  
		 *
		 *	Description	: This function is media api handler for querying current ptz privacy position
		 *          
		 *	Arguments	: 	IonAPIResult: instance of "IonAPIResult" class of received result
		 *			
		 *	Return value	: none 			
		 *
		 **********************************************************************/
		private void Media_PtzPositionQuery(IonAPIResult result)
		{
			
			IonAPIResult_QueryPtzPosition res = result as IonAPIResult_QueryPtzPosition;
			if (res != null)
			{
				m_Pan = res.Pan;
				m_Tilt = res.Tilt;
				m_Zoom = res.Zoom;

				m_txtCurrPosPan.Text = m_Pan;
				m_txtCurrPosTilt.Text = m_Tilt;
				m_txtCurrPosZoom.Text = m_Zoom;

				m_cnt++;
			}
		}

		private void Configuration_ConfigParamsRetrieved(IonAPIResult result)
		{
			// Check configuration to determine whether page should appear

			IonAPIResult_Paramlist res = result as IonAPIResult_Paramlist;

			if (res != null)
			{
				// The check uses only whether the attribute exists, not its value, so a zone that
				// is present but disabled still makes the page visible.
				IonAPIAttribute enabledAttribute = res.Attribute(m_BaseComponent + ".ptzprivacy_1.enabled");
				m_NeedToDisplay = enabledAttribute != null;

				// The owner is notified before any position query, so its visibility update runs
				// on every parameter list, even one that does not mention this component.
				if (this.m_Delegate != null)
				{
					this.m_Delegate();
				}
				
				if (this.m_NeedToDisplay == true)
				{
					// A position query is sent only if this list includes this component's
					// parameters; lists for other components only update visibility.
					if (res.HasComponent(m_Component))
					{
						QueryPosition();
					}
				}
			}
		}

		private void Media_JpegReceived(byte[] data)
		{
			// Create a BitmapImage object from raw JPEG data
			
			BitmapImage bmp;
			// SetSource decodes from the stream while it is still open; the stream is disposed
			// once the using block ends, and only the decoded bitmap is kept.
			using (MemoryStream mem = new MemoryStream(data))
				{
					BitmapImage img = new BitmapImage();
					((BitmapSource) img).SetSource(mem);
					bmp = img;
				}
			m_imgThumb.Source = bmp;

		}

		private void SelectionChangedHandler(UserControl NewSelection)
		{
			ConfigVideoPtzPrivacy selectedInstance = NewSelection as ConfigVideoPtzPrivacy;

			// Handlers on the previous instance's boxes are removed first; otherwise focusing
			// those boxes after a new selection would still draw the rectangle.
			if (m_SelectedWidth != null)
			{
				((UIElement) m_SelectedWidth).GotFocus -= new RoutedEventHandler(SizeTextBox_GotFocus);
				((UIElement) m_SelectedWidth).LostFocus -= new RoutedEventHandler(SizeTextBox_LostFocus);
				m_SelectedWidth = null;
			}

			if (m_SelectedHeight != null)
			{
				((UIElement) m_SelectedHeight).GotFocus -= new RoutedEventHandler(SizeTextBox_GotFocus);
				((UIElement) m_SelectedHeight).LostFocus -= new RoutedEventHandler(SizeTextBox_LostFocus);
				m_SelectedHeight = null;
			}
			
			if (selectedInstance != null)
			{
				// The width and height boxes are hooked only when the new selection is a
				// ConfigVideoPtzPrivacy, so any other selection leaves both fields null and stops
				// the preview.
				m_SelectedWidth = selectedInstance.GetWidthTextBox;
				((UIElement) m_SelectedWidth).GotFocus += new RoutedEventHandler(SizeTextBox_GotFocus);
				((UIElement) m_SelectedWidth).LostFocus += new RoutedEventHandler(SizeTextBox_LostFocus);
				
				m_SelectedHeight = selectedInstance.GetHeightTextBox;
				((UIElement) m_SelectedHeight).GotFocus += new RoutedEventHandler(SizeTextBox_GotFocus);
				((UIElement) m_SelectedHeight).LostFocus += new RoutedEventHandler(SizeTextBox_LostFocus);

				// The selected instance gets a delegate to GetCurrentPosition so it can read the
				// camera's present pan, tilt and zoom on demand.
				selectedInstance.GetPtzPositionDel = new ConfigVideoPtzPrivacy.GetCurrentPtzPosition(GetCurrentPosition);
			}
		}

		private void SizeTextBox_TextChanged(object sender, TextChangedEventArgs e)
		{
			TextBox tb = sender as TextBox;

			if (tb != null)
			{
				UpdateBoxPosition();
			}
		}

		private void SizeTextBox_GotFocus(object sender, RoutedEventArgs e)
		{
			// Both size boxes share this handler; sender tells which one now has focus.
			m_FocusedPosition = sender as TextBox;

			if (m_FocusedPosition != null)
			{
				// Start tracking changes to catch invalid entries as they're being made
				UpdateBoxPosition();
				// TextChanged is attached only while the box has focus, and LostFocus detaches it,
				// so the rectangle follows typing only during editing.
				m_FocusedPosition.TextChanged += new TextChangedEventHandler(SizeTextBox_TextChanged);
			}
		}

		private void SizeTextBox_LostFocus(object sender, RoutedEventArgs e)
		{
			if (m_FocusedPosition != null)
			{
				m_FocusedPosition.TextChanged -= new TextChangedEventHandler(SizeTextBox_TextChanged);
				// Removing the rectangle on focus loss means it is visible only while one of the
				// size boxes is being edited.
				if (((PresentationFrameworkCollection<UIElement>) ((Panel) m_imgCanvas).Children).Contains((UIElement) (m_rectZone)))
				{
					((PresentationFrameworkCollection<UIElement>) ((Panel) m_imgCanvas).Children).Remove((UIElement) (m_rectZone));
				}
				if (m_ResetFocus)
				{
					((Control) m_FocusedPosition).Focus();
					m_ResetFocus = false;
				}
				
				m_FocusedPosition = null;				
			}
		}
		
		private void m_btnRefresh_Click(object sender, RoutedEventArgs e)
		{
			// Only sends the request; the new image arrives later through Media_JpegReceived.
			UIController.GetInstance().Media.GetJpeg(this.m_Component);
		}

		private void m_btnRefreshCurrPos_Click(object sender, RoutedEventArgs e)
		{
			QueryPosition();
		}

		private void UpdateBoxPosition()
		{
			// Does nothing until a privacy instance has been selected, since both boxes are needed
			// to size the rectangle.
			if ((m_SelectedWidth != null) && (m_SelectedHeight != null))
			{
				if (!((PresentationFrameworkCollection<UIElement>) ((Panel) m_imgCanvas).Children).Contains((UIElement) (m_rectZone)))
				{
					((PresentationFrameworkCollection<UIElement>) ((Panel) m_imgCanvas).Children).Add((UIElement) (m_rectZone));
				}
				try
				{
					// Text that does not parse as a number throws here, and the empty catch below
					// swallows it, so the rectangle keeps its last size while the user is
					// mid-entry.
					float newWidth = float.Parse(m_SelectedWidth.Text);
					float newHeight = float.Parse(m_SelectedHeight.Text);
					Point newStart = new Point();
					Point newEnd = new Point();
					// Width and height are read as percentages of the image, and the box is
					// centred: each edge is half the leftover space from its side. For example,
					// with width 50 on a 360-pixel image, start X = 50/200 × 360 = 90 and end X =
					// 150/200 × 360 = 270, giving a 180-pixel box.
					newStart.Y = (100f - newHeight) / 200f * m_imgThumb.ActualHeight;
					newStart.X = (100f - newWidth) / 200f * m_imgThumb.ActualWidth;
					newEnd.Y = (newHeight + 100f) / 200f * m_imgThumb.ActualHeight;
					newEnd.X = (newWidth + 100f) / 200f * m_imgThumb.ActualWidth;
				
					// The new geometry is applied only if all four edges lie within the image; for
					// example, a width above 100 puts start X below zero, so the rectangle keeps
					// its previous geometry.
					if ( (newStart.Y >= 0.0) && (newStart.Y <= m_imgThumb.ActualHeight) && 
					     (newStart.X >= 0.0) && (newStart.X <= m_imgThumb.ActualWidth) &&
					     (newEnd.Y >= 0.0) && (newEnd.Y <= m_imgThumb.ActualHeight) &&
					     (newEnd.X >= 0.0) && (newEnd.X <= m_imgThumb.ActualWidth))
					{
						((FrameworkElement) m_rectZone).Margin = new Thickness(newStart.X, newStart.Y, 0.0, 0.0);
						((FrameworkElement) m_rectZone).Width = newEnd.X - newStart.X;
						((FrameworkElement) m_rectZone).Height = newEnd.Y - newStart.Y;
					}
				}
				catch (Exception)
				{
				}
			}
		}
		
		/// <summary>
		/// Used by the selected instance through GetPtzPositionDel; the ref outputs are cleared
		/// first and then filled with the reply values.
		/// </summary>
		private void GetCurrentPosition(ref string Pan, ref string Tilt, ref string Zoom)
		{
			Pan = String.Empty;
			Tilt = String.Empty;
			Zoom = String.Empty;

			// The count is reset before the query is sent, so only a reply that arrives after this
			// point ends the wait.
			m_cnt = 0;
			QueryPosition();
			// The loop polls in 50 ms steps on the calling thread and has no timeout, so the
			// method returns only after Media_PtzPositionQuery has handled a reply.
			while(m_cnt <= 0)
			{
				Thread.Sleep(50);
			}
			Pan = m_Pan;
			Tilt = m_Tilt;
			Zoom = m_Zoom;
		}

		private void QueryPosition()
		{
			// Sends the request asynchronously; the reply comes back through the PtzPositionQuery
			// event handled by Media_PtzPositionQuery.
			UIController.GetInstance().Media.QueryPtzPosition(this.m_Component);
		}
		
	}
}
