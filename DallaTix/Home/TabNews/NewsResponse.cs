/*
 * Wraps a news reply: the base constructor parses the raw text first, and only a successful reply
 * is deserialized into Model.
 */
using DallaTix.Server;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace DallaTix.Home.TabNews
{
    public class NewsResponse : ServerResponse
    {
        public NewsResponseModel Model { get; set; }
        public NewsResponse(string serverResponse) : base(serverResponse)
        {
            if (Status)
            {
                Model = JsonConvert.DeserializeObject<NewsResponseModel>(serverResponse);
            }
        }

        /// <summary>
        /// Error path: Model stays null here.
        /// </summary>
        public NewsResponse(int code, string error) : base(code, error)
        {

        }
    }
}
