/*
 * Extends the JSON web service client settings with a JsonOutputSettings value, which the
 * UserEventServiceClient constructor reads.
 */
using Libronix.Utility.Json;
using Libronix.Utility.Json.Web;

namespace Lorvinix.UserEvents.Client
{
    public sealed class UserEventServiceClientSettings : JsonWebServiceClientSettings
    {
        public JsonOutputSettings JsonOutputSettings
            { get => m_jsonOutputSettings; set => m_jsonOutputSettings = value; }

        private JsonOutputSettings m_jsonOutputSettings;
    }
}
