/*
 * Requests user events from the "events" resource of a JSON web service, optionally passing an
 * entity tag through WithIfNoneMatch. OnRequestCreated attaches a fixed auth-version header to the
 * request it receives, plus the stored Authorization value when one was given.
 */
using System;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Libronix.Utility.Json;
using Libronix.Utility.Json.Web;
using Libronix.Utility.Net;
using Lorvinix.UserEvents.Contracts.Json;

namespace Lorvinix.UserEvents.Client
{
    public sealed class UserEventServiceClient : JsonWebServiceClientBase
    {
        public UserEventServiceClient(
            Uri baseUri,
            UserEventServiceClientSettings settings,
            string authorizationHeader = null)
            : base(baseUri, settings)
        {
            // A null value here makes OnRequestCreated skip the Authorization header.
            m_authorizationHeader = authorizationHeader;
            // settings must be non-null, since its property is read here.
            m_jsonOutputSettings = settings.JsonOutputSettings;
        }

        /// <summary>
        /// The request comes from CreateGetEventsRequest; token is handed on to GetResponseAsync.
        /// </summary>
        public Task<GetEventsResponse> GetEventsAsync(string eTag = null, CancellationToken token = default)
        {
            return CreateGetEventsRequest(eTag)
                .GetResponseAsync(token);
        }

        protected override void OnRequestCreated(WebServiceRequestBase request)
        {
            // A new collection is built on each call, so headers are not shared across requests.
            var additionalHeaders = new WebHeaderCollection();
            additionalHeaders["x-lorvinix-auth-version"] = "1.0";

            // When no value was supplied, only the auth-version header is added.
            if (m_authorizationHeader != null)
            {
                additionalHeaders["Authorization"] = m_authorizationHeader;
            }

            request
                .WithAdditionalHeaders(additionalHeaders);
        }

        private AutoWebServiceRequest<GetEventsResponse> CreateGetEventsRequest(string eTag = null)
        {
            return CreateRequest<GetEventsResponse>("events")
                .WithIfNoneMatch(eTag);
        }

        public sealed class GetEventsResponse
        {
            public UserEventsDto OK { get; set; }
            public bool NotModified { get; set; }
            public bool Unauthorized { get; set; }
            public string ETag { get; set; }
        }

        private readonly JsonOutputSettings m_jsonOutputSettings;
        private readonly string m_authorizationHeader;
    }
}
