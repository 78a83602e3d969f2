namespace MobileTMS.iOS
{
    public class ZalvaliaHTTPClientImplemention : MobileTMS.Api.IZalvaliaHTTPClient
    {
        public ZalvaliaHTTPClientImplemention()
        {
        }
    }
}
