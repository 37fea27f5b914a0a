/*
 * In-memory Departments store, used through IDepartmentsRepository by the managers.
 */
using Volo.Abp.Domain.Repositories;

namespace QuaviNia.XTime.Hospital.Hospital
{
    public class DepartmentsRepository : InMemoryRepository<Departments>, IDepartmentsRepository
    {
    }
}
