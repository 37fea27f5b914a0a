/*
 * In-memory Doctors store, used through IDoctorsRepository by the doctors manager.
 */
using Volo.Abp.Domain.Repositories;

namespace QuaviNia.XTime.Hospital.Hospital
{
    public class DoctorsRepository : InMemoryRepository<Doctors>, IDoctorsRepository
    {
    }
}
