/*
 * Builds the login URL from AppConfig.BASE_URL plus a relative path. It sends the URL-encoded
 * credentials as the u and p parameters through the shared ServerRequest instance. The reply is
 * returned as a LoginResponse.
 */
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using DallaTix.Server;

namespace DallaTix.Login
{
    public static class LoginServerRequest
    {
        const string LOGIN_URL = "login2";

        public static async Task<LoginResponse> Login(string username, string password)
        {
            var url = Utils.AppConfig.BASE_URL + LOGIN_URL;
            var parameters = new Dictionary<string, string>
            {
                { "u", WebUtility.UrlEncode(username) },
                { "p", WebUtility.UrlEncode(password) },
            };

            return await ServerRequest.Instance.Get<LoginResponse>(url, parameters, false);
        }
    }
}
