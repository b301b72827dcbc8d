/*
 * Builds a NewsCategoryResponseModel from a reply whose items object maps category ids to news
 * category objects; Model stays null when Status is false or the error constructor is used.
 */
using System.Collections.Generic;
using DallaTix.Server;
using Newtonsoft.Json.Linq;

namespace DallaTix.Home.TabNews
{
    public class NewsCategoryResponse : ServerResponse
    {
        public NewsCategoryResponseModel Model { get; set; }

        public NewsCategoryResponse(string serverResponse) : base(serverResponse)
        {
            if (Status)
            {
                // accesso alla porzione di risposta contenente le categorie di news
                JObject jObject = (JObject)JObject.Parse(serverResponse)["items"];

                // Only the keys are used; each value is read again from jObject and cast to
                // JObject, so a non-object entry throws InvalidCastException.
                var categories = jObject.ToObject<Dictionary<string, object>>();

                var categoryList = new List<NewsCategoryResponseModel.NewsCategoryModel>();

                foreach (string categoryID in categories.Keys)
                {
                    // deserializzo il risultato nel modello creato
                    var category = Newtonsoft.Json.JsonConvert.DeserializeObject<NewsCategoryResponseModel.NewsCategoryModel>(((JObject)jObject[categoryID]).ToString());

                    // aggiungo la categoria alla lista
                    categoryList.Add(category);
                }

                // The list holds one model per key, without the keys themselves.
                Model = new NewsCategoryResponseModel
                {
                    items = categoryList
                };
            }
        }

        public NewsCategoryResponse(int code, string error) : base(code, error)
        { }
    }
}
