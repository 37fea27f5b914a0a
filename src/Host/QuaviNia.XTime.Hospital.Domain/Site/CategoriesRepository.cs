/*
 * In-memory Categories store, used through ICategoriesRepository by CategoriesManager.
 */
using Volo.Abp.Domain.Repositories;

namespace QuaviNia.XTime.Site.Site
{
    public class CategoriesRepository : InMemoryRepository<Categories>, ICategoriesRepository
    {
    }
}
