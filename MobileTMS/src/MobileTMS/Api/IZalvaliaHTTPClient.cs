/*
 * Supplies an HttpClient; ArticleService resolves it through DependencyService before posting.
 */
using System.Net.Http;

namespace MobileTMS.Api
{
    public interface IZalvaliaHTTPClient
    {
        HttpClient HttpClient();
    }
}
