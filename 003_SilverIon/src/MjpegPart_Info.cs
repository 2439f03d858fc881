/*
 * Holds the image bytes of one MJPEG frame.
 */
using System.Windows;
using System.Windows.Browser;

namespace SilverIon {
    public class MjpegPart_Info {
        public byte[] ImageData { get; set; }
    }
}
