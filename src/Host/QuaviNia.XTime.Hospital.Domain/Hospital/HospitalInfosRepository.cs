/*
 * In-memory HospitalInfos store, used through IHospitalInfosRepository for hospital info.
 */
using Volo.Abp.Domain.Repositories;

namespace QuaviNia.XTime.Hospital.Hospital
{
    public class HospitalInfosRepository : InMemoryRepository<HospitalInfos>, IHospitalInfosRepository
    {
    }
}
