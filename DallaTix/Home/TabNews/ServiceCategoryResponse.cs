/*
 * Turns a successful reply's "items" object, whose members are keyed by name, into a flat list of
 * category models, dropping the keys.
 */
using DallaTix.Server;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace DallaTix.Home.TabNews
{
    public class ServiceCategoryResponse : ServerResponse
    {
        public ServiceCategoryResponseModel Model { get; set; }
        public ServiceCategoryResponse(string serverResponse) : base(serverResponse)
        {
            // A refusal has no "items": Model stays null.
            if (!Status)
                return;

            // The cast requires "items" to be a JSON object; an array or a missing value makes
            // this step throw.
            var jobject = (JObject)JObject.Parse(serverResponse)["items"];
            var dictionary = jobject.ToObject<Dictionary<string, object>>();
            var list = new List<ServiceCategoryResponseModel.ServiceCategoryModel>();
            // Each member value must itself be an object; it is reserialized to text and then
            // deserialized into one model.
            foreach(string key in dictionary.Keys)
            {
                var item = JsonConvert.DeserializeObject<ServiceCategoryResponseModel.ServiceCategoryModel>(((JObject)jobject[key]).ToString());
                list.Add(item);
            }
            Model = new ServiceCategoryResponseModel { items = list};
        }

        public ServiceCategoryResponse(int code, string error) : base(code, error)
        {

        }
    }
}
