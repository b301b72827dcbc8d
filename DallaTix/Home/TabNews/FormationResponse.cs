/*
 * Deserializes the whole reply body, not just a sub-object, into FormationResponseModel when the
 * base class reports Status true; otherwise, and with the error constructor, Model stays null.
 */
using DallaTix.Server;
using Newtonsoft.Json;

namespace DallaTix.Home.TabNews
{
    public class FormationResponse : ServerResponse
    {
        public FormationResponseModel Model { get; set; }

        public FormationResponse(string serverResponse) : base(serverResponse)
        {
            if (Status)
            {
                // deserializzo il risultato nel modello creato
                Model = JsonConvert.DeserializeObject<FormationResponseModel>(serverResponse);
            }
        }

        public FormationResponse(int code, string error) : base(code, error) { }
    }
}
