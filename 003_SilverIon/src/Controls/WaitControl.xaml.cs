/*
 * User control that starts and stops the storyboard stored as spinAnimation in its own resources.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace SilverIon.Controls
{
    public partial class WaitControl : UserControl
    {
        public WaitControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The storyboard is begun on this control with the controllable flag set, so StopSpin can
        /// later stop it.
        /// </summary>
        public void StartSpin()
        {
            ((Storyboard)Resources["spinAnimation"]).Begin(this, true);
        }

        public void StopSpin()
        {
            ((Storyboard)Resources["spinAnimation"]).Stop(this);
        }
    }
}
