/*
 * In-memory HospitalCategories store, used through IHospitalCategoriesRepository for links.
 */
using Volo.Abp.Domain.Repositories;

namespace QuaviNia.XTime.Hospital.Hospital
{
    public class HospitalCategoriesRepository : InMemoryRepository<HospitalCategories>, IHospitalCategoriesRepository
    {
    }
}
