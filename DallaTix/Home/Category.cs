using System.Collections.Generic;
using System.Linq;
using DallaTix.Home.TabNews;
using Xamarin.Forms;

namespace DallaTix.Home
{
    /// <summary>
    /// A category as the category feeds send it, under its own id.
    /// </summary>
    public class CategoryModel
    {
        public int id { get; set; }
        public string name { get; set; }
        public string immagine { get; set; }
    }

    public class Category
    {
        public int Id { get; }
        public string Name { get; }
        public ImageSource ImageSource { get; }

        protected Category(CategoryModel model)
        {
            Id = model.id;
            Name = model.name;
            ImageSource = Info.GetImageSource(model.immagine);
        }

        /// <summary>
        /// The first of the item's category ids found in the downloaded categories, or null.
        /// </summary>
        public static T Find<T>(IEnumerable<T> categories, IEnumerable<int> ids) where T : Category
        {
            return ids?.Select(id => categories.FirstOrDefault(category => category.Id == id)).FirstOrDefault(category => category != null);
        }
    }
}
