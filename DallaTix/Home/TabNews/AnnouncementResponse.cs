/*
 * Turns a raw announcement reply into a typed model, deserializing the same JSON text again only
 * when the base response reports success.
 */
using DallaTix.Server;
using Newtonsoft.Json;

namespace DallaTix.Home.TabNews
{
    public class AnnouncementResponse : ServerResponse
    {
        public AnnouncementResponseModel Model { get; set; }

        public AnnouncementResponse(string serverResponse) : base(serverResponse)
        {
            // When Status is false, Model stays null, so callers must check Status before reading
            // it.
            if (Status)
                Model = JsonConvert.DeserializeObject<AnnouncementResponseModel>(serverResponse);
        }

        public AnnouncementResponse(int code, string error) : base(code, error)
        {

        }
    }
}
