using System;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using System.IO;          // for Stream
using System.Collections; // for enumerations
using System.Text;        // For Encoding.UTF8

namespace SilverIon
{
    public partial class IonAPIHelperMultipart
    {
        private bool m_ShouldStop;

        // Document the parts found
        public event IonAPIHelper_MultipartHandler PartResult;
        public void Stop()
        {
            // Set before the stream is closed so a read callback that fails on the closed stream
            // can see that the stop was requested.
            m_ShouldStop = true;
            if (this.m_Context != null)
            {
                // Closing the stream and aborting the request can throw when the read has already
                // ended or failed; any such error is swallowed so Stop never throws to its caller.
                try
                {
                    m_Context.DataStream.Close();
                    if (m_Context.Request != null)
                        m_Context.Request.Abort();
                }
                catch { }
            }
        }
		
	      public void ReadParts(string boundary, System.IO.Stream responseStream, bool useContentLen, HttpWebRequest request)
        {
            // Parse the message using the boundary as a separator
            UTF8Encoding encoding = new UTF8Encoding();

            // A fresh context per call, so a previous read keeps its own context and fields from
            // it never leak into this one.
            m_Context = new EventReadContext();
            m_Context.ResetBuffer();
            m_Context.Buffer = null;
            m_Context.DataStream = null;
            // The boundary is matched as raw bytes against the stream, so it is encoded once here
            // rather than per read.
            m_Context.Boundary = encoding.GetBytes(boundary);
            m_Context.UseContentLen = useContentLen;
            m_Context.Request = request;

            // Working buffer for each stream read
            const int bufferSize = 524288;
            // 524288 bytes (512 KB) per read; each BeginRead fills at most this much, and a part
            // may span several reads.
            byte[] buffer = new byte[bufferSize];
            m_Context.Buffer = buffer;
            m_Context.DataStream = responseStream;

            App.Log("Start receiving system event");

            // Begin the async reads that will loop until completion
            m_Context.DataStream.BeginRead(buffer, 0, buffer.Length, EventReadCB, m_Context);
        }

        private EventReadContext m_Context;
    }

    /// <summary>
    /// Per-stream parse state shared between ReadParts and the async read callbacks.
    /// </summary>
    internal class EventReadContext
    {
        // Byte array holding the stream data (we don't assume only one buffer read for a complete stream response)
        public byte[] Buffer { get; set; }

        // Boundary that is used to signify the various response chunks in the stream
        public byte[] Boundary { get; set; }

        public System.IO.Stream DataStream { get; set; }

        // Indicates the Content-Len header exists so use to indicate end-of-stream versus the boundary
        public bool UseContentLen { get; set; }

        // Total size of the byte data
        // e.g. can be buffer size * 2 because we don't know where in the buffer the boundary will be found
        public uint DataSize { get; set; }

        // Indicates whether the starting boundary has been found
        public bool FoundStart { get; set; }

        // Indicates whether the ending boundary has been found
        public bool FoundEnd { get; set; }

        // Start index of matched chunk in the buffer
        public uint StartIndex { get; set; }

        // End index of matched chunk in the buffer
        public uint EndIndex { get; set; }

        public int ContentLen { get; set; }

        public HttpWebRequest Request { get; set; }
    
        /// <summary>
        /// Clears the match state between parts; Buffer, Boundary, DataStream and Request are kept.
        /// </summary>
        public void ResetBuffer()
        {
            DataSize = 0;
            FoundEnd = false;
            FoundStart = false;
            StartIndex = 0;
            EndIndex = 0;
            ContentLen = 0;
        }
    }

    internal class ByteArrayUtils
    {
        /// <summary>
        /// Needs startIndex + needle.Length &lt;= array.Length, or indexing past the end throws.
        /// </summary>
        public static bool Compare(byte[] array, byte[] needle, int startIndex)
        {
            int len = needle.Length;
            int i = 0;
            int j = startIndex;
            while (i < len)
            {
                if (array[j] != needle[i])
                    return false;
                ++i;
                ++j;
            }

            return true;
        }

        /// <summary>
        /// Returns the index of the first full match of needle in array[startIndex .. startIndex +
        /// sourceLength), or -1. An empty needle throws on needle[0].
        /// </summary>
        public static int Find(byte[] array, byte[] needle, int startIndex, int sourceLength)
        {
            int len = needle.Length;
            while (sourceLength >= len)
            {
                // The count is trimmed by len - 1 so a candidate start never lets the byte loop
                // run past the search window.
                int pos = System.Array.IndexOf<byte>(array, needle[0], startIndex, sourceLength - len + 1);
                if (pos == -1)
                    return -1;

                int i = 0;
                int j = pos;
                while (i < len)
                {
                    if (array[j] != needle[i])
                        break;
                    ++i;
                    ++j;
                }
                if (i == len)
                    return pos;

                // Restarts just after the failed candidate, shrinking the window by the bytes
                // skipped. Example: start 10, candidate at 14, so 5 bytes are dropped and the
                // search resumes at 15.
                int bytes_searched = pos - startIndex + 1;
                sourceLength -= bytes_searched;
                startIndex = pos + 1;
            }
            return -1;
        }
    }

}
