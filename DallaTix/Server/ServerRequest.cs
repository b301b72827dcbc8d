/*
 * Sends GET requests with a query string built from an optional login token plus caller
 * parameters, and JSON POST requests, through one shared HttpClient. Each outcome becomes a
 * ServerResponse subtype built by reflection: a success status builds T from the body text, a
 * non-success status builds it from the HTTP code and a localized message, and an exception while
 * sending or reading builds it with code 0.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using DallaTix.Languages;
using Newtonsoft.Json.Linq;

namespace DallaTix.Server
{
    /// <summary>
    /// Shared HTTP client for the API. It returns a typed ServerResponse even on HTTP failure, an
    /// unreachable server or an unreadable answer, so callers check Status instead of catching errors.
    /// </summary>
    public class ServerRequest
    {
        public static ServerRequest Instance = new ServerRequest();

        private HttpClient httpClient = new HttpClient();

        private const string CONTENT_TYPE = "application/json";

        /// <summary>
        /// Each read builds a new dictionary holding the current user's token under "t", so adding
        /// caller parameters to it never changes later requests.
        /// </summary>
        private Dictionary<string, string> tokenParameter { 
                get => GetTokenParameter(); 
        }

        public async Task<T> Get<T>(string url, Dictionary<string, string> urlParameters = null, bool isTokenRequired = true) where T : ServerResponse
        {
            // Keys and values are inserted without escaping; for example url "events", token "abc"
            // and {"id":"7"} give "events?t=abc&id=7".
            var completeUrl = $"{url}{GetStringUrlParameters(urlParameters, isTokenRequired)}";
            try
            {
                var httpResponseMessage = await httpClient.GetAsync(completeUrl);
                return await ProcessHttpResponseMessage<T>(httpResponseMessage);
            }
            catch (Exception exception)
            {
                return ErrorResponse<T>(exception);
            }
        }

        public async Task<T> Post<T>(string url, JObject jsonParameters) where T : ServerResponse
        {
            // POST adds no token to the query; the JSON text is sent as UTF-8 with the
            // application/json content type.
            var content = new StringContent(jsonParameters.ToString(), Encoding.UTF8, CONTENT_TYPE);
            try
            {
                var httpResponseMessage = await httpClient.PostAsync(url, content);
                return await ProcessHttpResponseMessage<T>(httpResponseMessage);
            }
            catch (Exception exception)
            {
                return ErrorResponse<T>(exception);
            }
        }

        private async Task<T> ProcessHttpResponseMessage<T>(HttpResponseMessage httpResponseMessage) where T : ServerResponse
        {
            if (httpResponseMessage.IsSuccessStatusCode)
            {
                var strResponse = await httpResponseMessage.Content.ReadAsStringAsync();
                // T must have a public constructor taking the response body string. That
                // constructor parses the JSON, so a malformed body throws here and Get or Post turn
                // it into a failed response.
                return (T)Activator.CreateInstance(typeof(T), strResponse);
            }
            else {
                // T also needs a public (int, string) constructor, which receives the HTTP status
                // code and the localized message formatted with the reason phrase.
                return (T)Activator.CreateInstance(typeof(T), (int)httpResponseMessage.StatusCode, string.Format(Lang.ServerErrorMessage, httpResponseMessage.ReasonPhrase));
            }
        }

        /// <summary>
        /// A failed response with code 0, for a request that got no readable answer.
        /// </summary>
        private static T ErrorResponse<T>(Exception exception) where T : ServerResponse
        {
            // GetBaseException gives the innermost exception, so the message shows the root cause
            // rather than a wrapping exception.
            return (T)Activator.CreateInstance(typeof(T), 0, string.Format(Lang.ServerErrorMessage, exception.GetBaseException().Message));
        }

        private static Dictionary<string, string> GetTokenParameter()
        {
            return new Dictionary<string, string>
            {
                {
                    "t", DallaTix.User.LoggedUser.Instance.Token
                }
            };
        }


        private string GetStringUrlParameters(Dictionary<string, string> urlParameters, bool isTokenRequired = true)
        {
            var completeParameters = new Dictionary<string, string>();
            if (isTokenRequired)
            {
                // The fresh token dictionary becomes the working set, so caller parameters are
                // added alongside "t".
                completeParameters = tokenParameter;
            }

            if (urlParameters != null) { 
                foreach (var key in urlParameters.Keys)
                {
                    // Add throws on a duplicate key, including a caller-supplied "t" when the
                    // token is required; in Get this runs before the try block, so the exception
                    // reaches the caller.
                    completeParameters.Add(key, urlParameters[key]);
                }
            }

            if (completeParameters.Count > 0)
            {
                var urlParametersString = "";
                var index = 0;
                foreach (var key in completeParameters.Keys)
                {
                    // The first pair gets "?" and each later one "&"; with no pairs the method
                    // returns an empty string and the URL stays unchanged.
                    urlParametersString += index == 0 ? "?" : "&";
                    urlParametersString += string.Format("{0}={1}", key, completeParameters[key]);
                    index++;
                }
                return urlParametersString;

            }
            return "";
        }
    }
}
