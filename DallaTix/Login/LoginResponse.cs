/*
 * Turns a login server reply into a typed result. The inherited ServerResponse supplies Status and
 * the error, and Model is filled only on success. The model classes use property names that match
 * the JSON keys Newtonsoft.Json maps from, and all user fields are kept as strings.
 */
using Newtonsoft.Json;
using DallaTix.Server;

namespace DallaTix.Login
{
    public class LoginResponse : ServerResponse
    {
        public LoginResponseModel Model { get; private set; }

        public LoginResponse(string serverResponse) : base(serverResponse)
        {
            if (Status)
            {
                // The whole response body is deserialized, so token and user are read from its
                // top-level keys.
                Model = JsonConvert.DeserializeObject<LoginResponseModel>(serverResponse);
            }
        }

        /// <summary>
        /// This path leaves Model null, so callers must test Status before reading Model, as
        /// LoginPage does.
        /// </summary>
        public LoginResponse(int code, string error) : base(code, error)
        { }
    }

    public class LoginResponseModel
    {
        public string token { get; set; }
        public UserResponseModel user { get; set; }
    }

    public class UserResponseModel
    {
        public string id { get; set; }
        public string user_login { get; set; }
        public string user_nicename { get; set; }
        public string user_email { get; set; }
        public string user_registered { get; set; }
        public string display_name { get; set; }

        public string first_name { get; set; }
        public string last_name { get; set; }
        public string azienda { get; set; }
        public string gruppo_merceologico { get; set; }
        public string ruolo_in_azienda { get; set; }
        public string funzionario_uip_referente { get; set; }
        public string gruppi_di_appartenenza_uip { get; set; }
        public string ruoli_in_solvarel { get; set; }
        public string commissioni_esterne { get; set; }
    }
}
