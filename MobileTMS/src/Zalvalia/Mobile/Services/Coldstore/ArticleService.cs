/*
 * Uploads an inbound case photo for an SSCC as a multipart form post. The HttpClient comes from
 * the platform's IZalvaliaHTTPClient. The relative endpoint is resolved against that client's base
 * address.
 */
using System;
using SYTEVIO.ApiModels;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Zalvalia.Mobile.Services.Coldstore
{
    public class ArticleService
    {
        public async Task<bool> PostImageInbound(byte[] image, string sscc)
        {
            var handler = DependencyService.Get<MobileTMS.Api.IZalvaliaHTTPClient>();
            HttpClient client = handler.HttpClient();

            // DateTime.Now.Ticks makes the last path segment differ between uploads for the same
            // case.
            string endpoint = "Scanning/Inbound/Cases/" + sscc + "/Image/" + DateTime.Now.Ticks;

            using (var content = new MultipartFormDataContent())
            {
                var fileContent = new ByteArrayContent(image);
                fileContent.Headers.ContentDisposition = new System.Net.Http.Headers.ContentDispositionHeaderValue("attachment")
                {
                    Name = "image",
                    FileName = sscc + ".jpg"
                };

                content.Add(fileContent);

                client.Timeout = TimeSpan.FromSeconds(120);

                var response = await client.PostAsync(endpoint, content);
                // Only 200 and 204 count as success, and any other status returns false. Network
                // errors and timeouts throw to the caller.
                if (response.StatusCode == System.Net.HttpStatusCode.OK || response.StatusCode == System.Net.HttpStatusCode.NoContent)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }
}
