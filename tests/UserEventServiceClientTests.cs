/*
 * Starts the local event stub with key "key", then checks a plain fetch, a refetch carrying the
 * returned ETag that should come back not modified, and an empty key that should be refused.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Libronix.Utility.Json;
using Lorvinix.UserEvents.Client;
using Xunit;

public class UserEventServiceClientTests
{
    [Fact]
    public async Task GetEventsAsync()
    {
        var uri = new Uri("http://127.0.0.1:5391/");
        // Not awaited, because Start loops forever; the listener keeps serving while the requests
        // below run.
        _ = UserEventService.Start(uri.ToString(), "{\"events\":[{\"kind\":\"a\"},{\"kind\":\"b\"}]}", "key");
        var settings = new UserEventServiceClientSettings { JsonOutputSettings = new JsonOutputSettings() };
        var client = new UserEventServiceClient(uri, settings, "key");

        var response = await client.GetEventsAsync();
        Assert.Equal(new[] { "a", "b" }, response.OK.Events.Select(x => x.Kind));
        Assert.True((await client.GetEventsAsync(response.ETag)).NotModified);
        Assert.True((await new UserEventServiceClient(uri, settings, "").GetEventsAsync()).Unauthorized);
    }
}
