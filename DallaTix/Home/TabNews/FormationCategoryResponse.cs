/*
 * Turns a server reply whose items object maps category ids to category objects into a
 * FormationCategoryResponseModel; Model stays null when Status is false or the error constructor
 * is used.
 */
using System.Collections.Generic;
using DallaTix.Server;
using Newtonsoft.Json.Linq;

namespace DallaTix.Home.TabNews
{
    public class FormationCategoryResponse : ServerResponse
    {
        public FormationCategoryResponseModel Model { get; set; }

        public FormationCategoryResponse(string serverResponse) : base(serverResponse)
        {
            if (Status)
            {
                // accesso alla porzione di risposta contenente le categorie di formazione
                JObject jObject = (JObject)JObject.Parse(serverResponse)["items"];

                // Used only for its keys; each value is reread from jObject and cast to JObject,
                // so every entry must itself be a JSON object.
                var formations = jObject.ToObject<Dictionary<string, object>>();

                var categoryList = new List<FormationCategoryResponseModel.FormationCategoryModel>();

                // E.g. items {"3":{...},"7":{...}} yields two models; the keys are dropped.
                foreach (string categoryID in formations.Keys)
                {
                    // deserializzo il risultato nel modello creato
                    var category = Newtonsoft.Json.JsonConvert.DeserializeObject<FormationCategoryResponseModel.FormationCategoryModel>(((JObject)jObject[categoryID]).ToString());

                    // aggiungo la categoria alla lista
                    categoryList.Add(category);
                }

                Model = new FormationCategoryResponseModel
                {
                    items = categoryList
                };
            }
        }

        public FormationCategoryResponse(int code, string error) : base(code, error)
        { }
    }
}
