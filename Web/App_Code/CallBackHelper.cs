/*
 * Sends plain-text replies to script callbacks: IsCallBack detects an "IsCallBack" request
 * parameter, and Write or HandleError replace buffered output with text and end the response.
 */
using System;
using System.Web;

public sealed class CallBackHelper
{
    public CallBackHelper()
    {
        
    }

    public static bool IsCallBack
    {
        get
        {
            HttpRequest httpRequest = GetHttpRequest();
            // Params merges query string, form, cookies and server variables, so the key's
            // presence in any of them counts, whatever its value.
            return !(httpRequest.Params["IsCallBack"] == null);
        }
    }

    public static void Write(string Text)
    {
        HttpResponse httpResponse = GetHttpResponse();

        // Clear discards buffered page markup so only Text is sent; End then stops further page
        // processing.
        httpResponse.Clear();
        httpResponse.StatusCode = 200;
        httpResponse.StatusDescription = "OK";

        httpResponse.Write(Text);

        httpResponse.Flush();
        httpResponse.End();
    }

    public static void HandleError(Exception e)
    {
        HttpResponse httpResponse = GetHttpResponse();

        httpResponse.Clear();
        // Status stays 200; only the "ERROR" description sets failures apart from Write's replies.
        httpResponse.StatusCode = 200;
        httpResponse.StatusDescription = "ERROR";
        httpResponse.Write(e.ToString());
        httpResponse.Flush();
        httpResponse.End();
    }

    private static HttpResponse GetHttpResponse()
    {
        HttpResponse httpResponse = null;

        try
        {
            // HttpContext.Current is null outside a request; that NullReferenceException is
            // rewrapped with a clearer message.
            httpResponse = HttpContext.Current.Response;
        }
        catch (NullReferenceException ex)
        {
            throw new Exception("CallBackHelper could not access current HttpResponse object",ex);
        }

        return httpResponse;
    }

    private static HttpRequest GetHttpRequest()
    {
        HttpRequest httpRequest = null;

        try
        {
            httpRequest = HttpContext.Current.Request;
        }
        catch (NullReferenceException ex)
        {
            throw new Exception("CallBackHelper could not access current HttpRequest object", ex);
        }

        return httpRequest;
    }
}
