/*
 * Hands out two HttpClient objects that are built on first use and shared across the process.
 * Instance serves ordinary calls, and UploadInstance allows up to five minutes per request. Both
 * take the server address, the accepted JSON type and a version header from this file's
 * ServiceSettings. Disconnect disposes both, so the next access builds them again.
 */
using MobileTMS.Api;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Formatting;

namespace MobileTMS.Api.Coldstore
{
    public class ApiClient
    {
        private static HttpClient client;
        private static HttpClient downloadclient;
        private static HttpClient uploadclient;

        public static System.Net.Http.HttpClient Instance
        {
            get
            {
                if (client == null)
                {
                    client = new HttpClient();
                    // The address is read only while a client is being built, so a changed
                    // MOBILETMS_SERVER reaches requests only after Disconnect.
                    client.BaseAddress = new Uri(ServiceSettings.ServerAddress);
                    client.DefaultRequestHeaders.Accept.Clear();
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    client.DefaultRequestHeaders.Add("version", ServiceSettings.Version);
                }

                return client;
            }
        }

        public static HttpClient UploadInstance
        {
            get
            {
                if (uploadclient == null)
                {
                    uploadclient = new System.Net.Http.HttpClient();
                    uploadclient.DefaultRequestHeaders.Accept.Clear();
                    uploadclient.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
                    // TimeSpan(0, 5, 0) means hours, minutes and seconds, so this is five minutes
                    // in place of HttpClient's default of 100 seconds.
                    uploadclient.Timeout = new TimeSpan(0, 5, 0);
                    uploadclient.BaseAddress = new Uri(ServiceSettings.ServerAddress);
                    uploadclient.DefaultRequestHeaders.Add("version", ServiceSettings.Version);
                }

                return uploadclient;


            }
        }

        public static void Disconnect()
        {
            client?.Dispose();
            uploadclient?.Dispose();
            // Without nulling the fields, the getters would keep returning the disposed clients.
            // After this, the next access builds fresh ones with the current settings.
            client = uploadclient = null;
        }

        static int _Branch_Id;


        public static int Branch_Id
        {
            set
            {
                _Branch_Id = value;
            }
        }



    }

    public class ServiceSettings
    {
        public static string ServerAddress
        {
            // When the environment variable is set, it replaces the built-in address.
            get => Environment.GetEnvironmentVariable("MOBILETMS_SERVER") ?? "https://10.1.1.13:441/";

        }

        public static string Version
        {
            get => "4.7.4.1";


        }


    }
}
