namespace SilverIon
{
    public class IonAPIResult_MjpegPart : IonAPIResult
    {
        public MjpegPart_Info MjpegPart { get; set; }

        /// <summary>
        /// Call this function to fill up the MjpegParts_Info
        /// </summary>
        /// <param name="Data"></param>
        public void Parse(byte[] Data)
        {
            // Each call replaces the previous part. The array reference is stored as passed in, so
            // later writes to Data also change ImageData.
            MjpegPart = new MjpegPart_Info();
            MjpegPart.ImageData = Data;
        }
    }
}
