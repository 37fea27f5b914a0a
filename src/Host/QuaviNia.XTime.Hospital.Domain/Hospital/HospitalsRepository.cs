/*
 * In-memory Hospitals store, used through IHospitalsRepository by both managers.
 */
using Volo.Abp.Domain.Repositories;

namespace QuaviNia.XTime.Hospital.Hospital
{
    public class HospitalsRepository : InMemoryRepository<Hospitals>, IHospitalsRepository
    {
    }
}
