// Stands in for Silverlight's System.Net.Browser.WebRequestCreator: both the client and the browser HTTP
// stacks create ordinary HttpWebRequests. WebRequest.CreateDefault is used because the program registers
// these creators for the http:// and https:// prefixes, so WebRequest.Create would come back here.
namespace System.Net.Browser
{
    public static class WebRequestCreator
    {
        private class HttpCreator : IWebRequestCreate
        {
            public WebRequest Create(Uri uri)
            {
                return WebRequest.CreateDefault(uri);
            }
        }

        public static IWebRequestCreate ClientHttp { get; } = new HttpCreator();
        public static IWebRequestCreate BrowserHttp { get; } = new HttpCreator();
    }
}
