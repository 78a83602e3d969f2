/*
 * Fetches the tickets of one ride and uploads a signature image for one ticket. Both go through
 * the logistics ApiClient singleton, and each returns the reply body read as the expected type.
 */
using SYTEVIO.ApiModels;
using MobileTMS.Api.Logistics;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Net.Http.Formatting;

namespace MobileTMS.Services
{
    public static class TicketService
    {
        public static async Task<List<ApiTicketSmall>> GetTickets(int id)
        {
            var result = await ApiClient.Instance.GetAsync("api/MobileLogistics/TicketsByRide?id=" + id);

            var retResult = await result.Content.ReadAsAsync<List<ApiTicketSmall>>();

            return retResult;
        }

        public static async Task<bool> UploadSignature(byte[] image, int ticketId)
        {

            // The image bytes are sent as raw ByteArrayContent with no content type set here, and
            // the ticket id travels in the query string.
            var result = await ApiClient.Instance.PostAsync("api/MobileLogistics/Signature?ticketId=" + ticketId, new ByteArrayContent(image));

            var reResult = await result.Content.ReadAsAsync<bool>();

            return reResult;
        }


    }
}
