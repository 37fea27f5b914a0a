/*
 * Collects each chosen category and all its ancestors once, climbing ParentId one repository query
 * per step. A climb ends at a root, at an id that is not found, or at a category already
 * collected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Domain.Services;

namespace QuaviNia.XTime.Site.Site.Manager
{
    public class CategoriesManager : DomainService
    {
        private readonly ICategoriesRepository _categoriesRepository;

        public CategoriesManager(
            ICategoriesRepository categoriesRepository
        )
        {
            _categoriesRepository = categoriesRepository;
        }

        /// <summary>
        /// 所选分类及其全部上级分类，各一次
        /// </summary>
        public async Task<List<Categories>> GetCategoryParents(List<Guid> categoryIdList)
        {
            var categories = new List<Categories>();
            foreach (var categoryId in categoryIdList)
            {
                Guid? id = categoryId;
                // With parent > child > grandchild and input {grandchild, child}, the first climb
                // adds grandchild, child and parent. The second climb stops at once because child
                // is already present.
                while (id.HasValue && categories.All(x => x.Id != id.Value))
                {
                    var category = (await _categoriesRepository.GetListAsync(x => x.Id == id.Value).ConfigureAwait(false)).FirstOrDefault();
                    if (category == null)
                    {
                        break;
                    }
                    categories.Add(category);
                    id = category.ParentId;
                }
            }
            return categories;
        }
    }
}
