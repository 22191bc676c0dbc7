/*
 * Gets channel authorization by POSTing the channel name and socket id as a form body to one fixed
 * endpoint, and returns the response text unchanged.
 */
using System;
using System.Net;

namespace PusherClient
{
    public class HttpAuthorizer : IAuthorizer
    {
        private Uri _authEndpoint;

		public HttpAuthorizer(string authEndpoint)
		{
            // new Uri throws here if the string is not a valid absolute URI.
            _authEndpoint = new Uri(authEndpoint);
		}
            
		public string Authorize(string channelName, string socketId)
        {
            string authInfo = null;
            using (WebClient client = new WebClient())
            {
				string postData = $"channel_name={channelName}&socket_id={socketId}";
				client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                authInfo = client.UploadString(_authEndpoint, "POST", postData);
            }
            return authInfo;
        }
    } // class HttpAuthorizer
} //namespace PusherClient
