// A stand-in for Libronix.Utility, which no registry serves: only the members the client calls.
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading;
using System.Threading.Tasks;
using Libronix.Utility.Net;

namespace Libronix.Utility.Json
{
    public sealed class JsonOutputSettings
    {
    }
}

namespace Libronix.Utility.Net
{
    public class WebServiceRequestBase : HttpRequestMessage
    {
        public WebServiceRequestBase WithAdditionalHeaders(WebHeaderCollection headers)
        {
            foreach (string name in headers)
            {
                Headers.TryAddWithoutValidation(name, headers[name]);
            }
            return this;
        }
    }
}

namespace Libronix.Utility.Json.Web
{
    public class JsonWebServiceClientSettings
    {
    }

    public abstract class JsonWebServiceClientBase
    {
        protected JsonWebServiceClientBase(Uri baseUri, JsonWebServiceClientSettings settings)
        {
            m_baseUri = baseUri;
        }

        protected virtual void OnRequestCreated(WebServiceRequestBase request)
        {
        }

        protected AutoWebServiceRequest<T> CreateRequest<T>(string relativeUri) where T : new()
        {
            var request = new AutoWebServiceRequest<T> { RequestUri = new Uri(m_baseUri, relativeUri) };
            OnRequestCreated(request);
            return request;
        }

        private readonly Uri m_baseUri;
    }

    public sealed class AutoWebServiceRequest<T> : WebServiceRequestBase where T : new()
    {
        public AutoWebServiceRequest<T> WithIfNoneMatch(string eTag)
        {
            if (eTag != null)
            {
                Headers.TryAddWithoutValidation("If-None-Match", eTag);
            }
            return this;
        }

        public async Task<T> GetResponseAsync(CancellationToken token = default)
        {
            using var client = new HttpClient();
            using var response = await client.SendAsync(this, token);
            var property = typeof(T).GetProperty(response.StatusCode.ToString());
            if (property == null)
            {
                throw new HttpRequestException(response.StatusCode.ToString());
            }

            var result = new T();
            property.SetValue(result, property.PropertyType == typeof(bool) ? true :
                await response.Content.ReadFromJsonAsync(property.PropertyType, token));
            typeof(T).GetProperty("ETag")?.SetValue(result, response.Headers.ETag?.Tag);
            return result;
        }
    }
}
