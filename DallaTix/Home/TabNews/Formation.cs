/*
 * Builds formation items and their categories from response models: a Formation is an Info of type
 * FORMATION, and a FormationCategory wraps one category model. A formation takes its category from
 * HomeDataManager.FormationCategoryList, using the first of its ids found there.
 */
using System.Collections.Generic;
using System.Linq;

namespace DallaTix.Home.TabNews
{
    public class Formation : Info
    {
        public Formation(FormationResponseModel.FormationModel model) : base(model, InfoType.FORMATION)
        { }

        /// <summary>
        /// Evaluated on every read, so CategoryName and the category image appear once the list is
        /// loaded; the ids start as an empty list when the model has none, giving a null category.
        /// </summary>
        protected override Category Category => Category.Find(HomeDataManager.FormationCategoryList, Categories);

        public static List<Formation> GetFormations(List<FormationResponseModel.FormationModel> models)
        {
            return models.Select(model => new Formation(model)).ToList();
        }
    }

    public class FormationResponseModel
    {
        public List<FormationModel> items { get; set; }

        public class FormationModel : InfoModel
        { }
    }

    public class FormationCategory : Category
    {
        public FormationCategory(FormationCategoryResponseModel.FormationCategoryModel model) : base(model)
        { }

        public static List<FormationCategory> GetFormationCategoryList(List<FormationCategoryResponseModel.FormationCategoryModel> models)
        {
            return models.Select(model => new FormationCategory(model)).ToList();
        }
    }

    public class FormationCategoryResponseModel
    {
        public List<FormationCategoryModel> items { get; set; }

        public class FormationCategoryModel : CategoryModel
        { }
    }
}
