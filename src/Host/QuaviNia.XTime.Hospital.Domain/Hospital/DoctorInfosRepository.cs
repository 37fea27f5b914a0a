/*
 * In-memory DoctorInfos store, used through IDoctorInfosRepository.
 */
using Volo.Abp.Domain.Repositories;

namespace QuaviNia.XTime.Hospital.Hospital
{
    public class DoctorInfosRepository : InMemoryRepository<DoctorInfos>, IDoctorInfosRepository
    {
    }
}
