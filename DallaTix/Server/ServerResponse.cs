/*
 * Turns a JSON answer into a result whose "status" flag decides success, attaching a ServerError
 * only on failure; a second constructor builds a failure directly from a code and message.
 */
using Newtonsoft.Json.Linq;

namespace DallaTix.Server
{
    public abstract class ServerResponse
    {
        public bool Status { get; }
        public ServerError Error { get; }

        public ServerResponse(string serverResponse)
        {
            var jsonResponse = JObject.Parse(serverResponse);
            // Throws if the body is not a JSON object or has no usable "status", which
            // ServerRequest turns into a code-0 failure.
            Status = (bool)jsonResponse["status"];
            Error = Status ? null : new ServerError(jsonResponse);
        }

        public ServerResponse(int code, string message)
        {
            Status = false;
            Error = new ServerError(code, message);
        }
    }

    public class ServerError
    {
        public const int DEFAULT_CODE = 5000;
        public int Code { get; }
        public string Message { get; }

        public ServerError(JObject jsonResponse)
        {
            string error = jsonResponse.ContainsKey("error") ? (string)jsonResponse["error"] : null;
            // Errors reported in the body always get code 5000; Message stays null when there is
            // no "error" key.
            Code = DEFAULT_CODE;
            Message = error;
        }

        public ServerError(int code, string message)
        {
            Code = code;
            Message = message;
        }
    }
}
