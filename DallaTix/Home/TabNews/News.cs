/*
 * Builds news-tab items and their categories from response models: a News is an Info whose type is
 * EVENT when the model's evento flag is true and NEWS when false, with the model's sottotitolo as
 * its subtitle, and a NewsCategory wraps one category model.
 */
using System.Collections.Generic;
using System.Linq;

namespace DallaTix.Home.TabNews
{
    public class News : Info
    {
        public string Subtitle { get; set; }

        public News(NewsResponseModel.NewsModel model) : base(model, model.evento ? InfoType.EVENT : InfoType.NEWS)
        {
            Subtitle = model.sottotitolo;
        }

        /// <summary>
        /// Events and plain news alike search HomeDataManager.NewsCategoryList on each read; with
        /// no matching id the category name and image are null.
        /// </summary>
        protected override Category Category => Category.Find(HomeDataManager.NewsCategoryList, Categories);

        public static List<News> GetNewsList(List<NewsResponseModel.NewsModel> models)
        {
            return models.Select(model => new News(model)).ToList();
        }
    }

    public class NewsResponseModel
    {
        public List<NewsModel> items { get; set; }

        public class NewsModel : InfoModel
        {
            public string sottotitolo { get; set; }
            public bool evento { get; set; }
        }
    }

    public class NewsCategory : Category
    {
        public NewsCategory(NewsCategoryResponseModel.NewsCategoryModel model) : base(model)
        { }

        public static List<NewsCategory> GetNewsCategoryList(List<NewsCategoryResponseModel.NewsCategoryModel> models)
        {
            return models.Select(model => new NewsCategory(model)).ToList();
        }
    }

    public class NewsCategoryResponseModel
    {
        public List<NewsCategoryModel> items { get; set; }

        public class NewsCategoryModel : CategoryModel
        { }
    }
}
