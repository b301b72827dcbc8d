/*
 * Builds the view objects for conventions and their categories from the response models: a
 * Convention keeps its item's title, PDF address and category ids, and a ConventionCategory wraps
 * one category model. Each read of a convention's category searches
 * HomeDataManager.ConventionCategoryList, so names show only once that list holds the matching
 * categories.
 */
using System.Collections.Generic;
using System.Linq;
using DallaTix.Home.TabNews;

namespace DallaTix.Home.TabConventions
{
    public class Convention
    {
        public string Title { get; }
        public string PdfUrl { get; }
        public List<int> Categories { get; }

        /// <summary>
        /// Recomputed on each read: with ids [7, 3] and only category 3 in the list, the result is
        /// category 3; a null id list gives null.
        /// </summary>
        ConventionCategory Category => Home.Category.Find(HomeDataManager.ConventionCategoryList, Categories);
        public string CategoryName => Category?.Name;
        public bool CategoryExists => Category != null;

        public Convention(ConventionResponseModel.ConventionModel model)
        {
            Title = model.title;
            PdfUrl = model.url_pdf;
            Categories = model.categories;
        }

        public static List<Convention> GetConventionList(List<ConventionResponseModel.ConventionModel> models)
        {
            return models.Select(model => new Convention(model)).ToList();
        }
    }

    public class ConventionResponseModel
    {
        public List<ConventionModel> items { get; set; }

        public class ConventionModel : InfoModel
        { }
    }

    public class ConventionCategory : Category
    {
        public ConventionCategory(ConventionCategoryResponseModel.ConventionCategoryModel model) : base(model)
        { }

        public static List<ConventionCategory> GetConventionCategoryList(List<ConventionCategoryResponseModel.ConventionCategoryModel> models)
        {
            return models.Select(model => new ConventionCategory(model)).ToList();
        }
    }

    public class ConventionCategoryResponseModel
    {
        public List<ConventionCategoryModel> items { get; set; }

        public class ConventionCategoryModel : CategoryModel
        { }
    }
}
