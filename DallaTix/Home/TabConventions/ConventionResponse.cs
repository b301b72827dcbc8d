/*
 * Turns raw server reply text into conventions models once the base ServerResponse reports
 * success. The category reply takes the "items" object and deserializes each of its values into a
 * category model, keeping key order, while the conventions reply deserializes the whole text at
 * once. Error constructors pass code and message to the base and leave Model null.
 */
using DallaTix.Server;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace DallaTix.Home.TabConventions
{
    public class ConventionCategoryResponse : ServerResponse
    {
        public ConventionCategoryResponseModel Model { get; set; }

        public ConventionCategoryResponse(string serverResponse) : base(serverResponse)
        {
            if (this.Status)
            {
                // The keys of "items" are dropped and only each value, cast to JObject, becomes a
                // list entry, so {"a":{...},"b":{...}} gives Model.items two models.
                var items = (JObject)JObject.Parse(serverResponse)["items"];
                var dict = items.ToObject<Dictionary<string, object>>();
                var listContent = new List<ConventionCategoryResponseModel.ConventionCategoryModel>();
                foreach (var key in dict.Keys)
                {
                    var content = JsonConvert.DeserializeObject<ConventionCategoryResponseModel.ConventionCategoryModel>(((JObject)items[key]).ToString());
                    listContent.Add(content);
                }
                this.Model = new ConventionCategoryResponseModel() { items = listContent };
            }
        }
        public ConventionCategoryResponse(int code, string error) : base(code, error){}
    }

    public class ConventionsResponse : ServerResponse
    {
        public ConventionResponseModel Model { get; set; }

        public ConventionsResponse(string serverResponse) : base(serverResponse)
        {
            if (this.Status)
            {
                this.Model = JsonConvert.DeserializeObject<ConventionResponseModel>(serverResponse);
            }
        }

        public ConventionsResponse(int code, string error) : base(code, error) { }
    }
}
