/*
 * Builds service items and their categories from response models: a Service is an Info of type
 * SERVICE that also keeps the model's sottotitolo as its subtitle, and a ServiceCategory wraps one
 * category model.
 */
using System.Collections.Generic;
using System.Linq;

namespace DallaTix.Home.TabNews
{
    public class Service : Info
    {
        public string Subtitle { get; set; }

        public Service(ServiceResponseModel.ServiceModel model) : base(model, InfoType.SERVICE)
        {
            Subtitle = model.sottotitolo;
        }

        /// <summary>
        /// Looked up on each read in HomeDataManager.ServiceCategoryList: the first of the item's
        /// ids found there wins, so with ids [5, 2] and both present the category is 5; with none
        /// found the name and image are null.
        /// </summary>
        protected override Category Category => Category.Find(HomeDataManager.ServiceCategoryList, Categories);

        public static List<Service> GetServices(List<ServiceResponseModel.ServiceModel> models)
        {
            return models.Select(model => new Service(model)).ToList();
        }
    }

    public class ServiceResponseModel
    {
        public List<ServiceModel> items { get; set; }

        public class ServiceModel : InfoModel
        {
            public string sottotitolo { get; set; }
        }
    }

    public class ServiceCategory : Category
    {
        public ServiceCategory(ServiceCategoryResponseModel.ServiceCategoryModel model) : base(model)
        { }

        public static List<ServiceCategory> GetServiceCategoryList(List<ServiceCategoryResponseModel.ServiceCategoryModel> models)
        {
            return models.Select(model => new ServiceCategory(model)).ToList();
        }
    }

    public class ServiceCategoryResponseModel
    {
        public List<ServiceCategoryModel> items { get; set; }

        public class ServiceCategoryModel : CategoryModel
        { }
    }
}
