// A stand-in for the user event service, which can't be had here.
using System.Net;
using System.Text;
using System.Threading.Tasks;

public static class UserEventService
{
    public static async Task Start(string prefix, string feed, string authorization)
    {
        var listener = new HttpListener();
        listener.Prefixes.Add(prefix + "events/");
        listener.Start();
        byte[] body = Encoding.UTF8.GetBytes(feed);
        string eTag = "\"" + feed.GetHashCode() + "\"";
        while (true)
        {
            var context = await listener.GetContextAsync();
            var headers = context.Request.Headers;
            var response = context.Response;
            if (headers["Authorization"] != authorization || headers["x-lorvinix-auth-version"] != "1.0")
            {
                response.StatusCode = 401;
            }
            else
            {
                response.AddHeader("ETag", eTag);
                response.StatusCode = headers["If-None-Match"] == eTag ? 304 : 200;
                await response.OutputStream.WriteAsync(response.StatusCode == 304 ? [] : body);
            }
            response.Close();
        }
    }
}
