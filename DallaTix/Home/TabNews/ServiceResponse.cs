/*
 * Wraps a service reply, deserializing the full response text into Model only after the base
 * constructor has set Status true.
 */
using DallaTix.Server;
using Newtonsoft.Json;

namespace DallaTix.Home.TabNews
{
    public class ServiceResponse : ServerResponse
    {
        public ServiceResponseModel Model { get; set; }
        public ServiceResponse(string serverResponse) : base(serverResponse)
        {
            if (Status)
            {
                Model = JsonConvert.DeserializeObject<ServiceResponseModel>(serverResponse);
            }
        }

        /// <summary>
        /// Model stays null.
        /// </summary>
        public ServiceResponse(int code, string error) : base(code, error)
        {

        }
    }
}
