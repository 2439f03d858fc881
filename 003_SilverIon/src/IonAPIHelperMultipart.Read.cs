using System;
using System.Text;

namespace SilverIon
{
    /// <summary>
    /// The read half of the multipart reader: each read appends to the context's buffer, and every
    /// complete part found in it is raised through PartResult as its body bytes (the part headers
    /// stripped). A part ends after its Content-Length bytes when UseContentLen is set and the part
    /// names one, else at the next boundary. The end of the stream, or a failed read, raises
    /// PartResult with null, unless Stop was called.
    /// </summary>
    public partial class IonAPIHelperMultipart
    {
        private static readonly byte[] s_HeaderEnd = Encoding.UTF8.GetBytes("\r\n\r\n");

        private void EventReadCB(IAsyncResult asyncResult)
        {
            EventReadContext context = (EventReadContext)asyncResult.AsyncState;
            int bytesRead;
            try
            {
                bytesRead = context.DataStream.EndRead(asyncResult);
            }
            catch (Exception)
            {
                bytesRead = 0;
            }

            if (bytesRead > 0)
            {
                context.DataSize += (uint)bytesRead;
                while (!m_ShouldStop && ReadPart(context))
                {
                }

                if (context.DataSize == context.Buffer.Length)
                {
                    byte[] larger = new byte[context.Buffer.Length * 2];
                    Array.Copy(context.Buffer, larger, (int)context.DataSize);
                    context.Buffer = larger;
                }

                try
                {
                    if (!m_ShouldStop)
                    {
                        context.DataStream.BeginRead(context.Buffer, (int)context.DataSize, context.Buffer.Length - (int)context.DataSize, EventReadCB, context);
                        return;
                    }
                }
                catch (Exception)
                {
                }
            }

            if (!m_ShouldStop && PartResult != null)
            {
                PartResult(null);
            }
        }

        /// <summary>
        /// Takes one complete part from the start of the buffer, raises it and returns true; returns
        /// false while the buffer holds no complete part yet.
        /// </summary>
        private bool ReadPart(EventReadContext context)
        {
            int size = (int)context.DataSize;
            if (!context.FoundStart)
            {
                int boundary = ByteArrayUtils.Find(context.Buffer, context.Boundary, 0, size);
                if (boundary == -1)
                    return false;
                int headersEnd = ByteArrayUtils.Find(context.Buffer, s_HeaderEnd, boundary, size - boundary);
                if (headersEnd == -1)
                    return false;

                context.ContentLen = -1;
                string headers = Encoding.UTF8.GetString(context.Buffer, boundary, headersEnd - boundary);
                foreach (string header in headers.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (header.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
                        context.ContentLen = int.Parse(header.Substring("Content-Length:".Length).Trim());
                }
                context.StartIndex = (uint)(headersEnd + s_HeaderEnd.Length);
                context.FoundStart = true;
            }

            int start = (int)context.StartIndex;
            int end;
            if (context.UseContentLen && context.ContentLen >= 0)
            {
                if (size - start < context.ContentLen)
                    return false;
                end = start + context.ContentLen;
            }
            else
            {
                end = ByteArrayUtils.Find(context.Buffer, context.Boundary, start, size - start);
                if (end == -1)
                    return false;
                if (end - 2 >= start && context.Buffer[end - 2] == '\r' && context.Buffer[end - 1] == '\n')
                    end -= 2;
            }
            context.EndIndex = (uint)end;
            context.FoundEnd = true;

            byte[] part = new byte[end - start];
            Array.Copy(context.Buffer, start, part, 0, part.Length);

            // The bytes after the part stay for the next one, moved to the start of the buffer.
            Array.Copy(context.Buffer, end, context.Buffer, 0, size - end);
            context.ResetBuffer();
            context.DataSize = (uint)(size - end);

            if (PartResult != null)
            {
                PartResult(part);
            }
            return true;
        }
    }
}
