/*
 * Keeps one content and config record per doctor, looked up by doctor id. CreateAsync fills a new
 * record and inserts it. UpdateAsync finds the record for a doctor and, when there is none, falls
 * through to CreateAsync with the same arguments, so callers can use it as an insert-or-update.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Domain.Services;
using QuaviNia.XTime.Hospital.Hospital;

namespace QuaviNia.XTime.Hospital
{
    public class DoctorInfosManager : DomainService
    {
        private readonly IDoctorInfosRepository _doctorInfosRepository;

        public DoctorInfosManager(
            IDoctorInfosRepository doctorInfosRepository
        )
        {
            _doctorInfosRepository = doctorInfosRepository;
        }

        public async Task<DoctorInfos> CreateAsync(
          Guid doctorId, string content, string config)
        {
            var hospitalDoctorInfos = new DoctorInfos(Guid.Empty, string.Empty, string.Empty);

            hospitalDoctorInfos.SetConfig(config);
            hospitalDoctorInfos.SetDoctorId(doctorId);
            hospitalDoctorInfos.SetContent(content);

            hospitalDoctorInfos = await _doctorInfosRepository.InsertAsync(hospitalDoctorInfos).ConfigureAwait(false);
            return hospitalDoctorInfos;
        }


        public virtual async Task<DoctorInfos> UpdateAsync(
             Guid doctorId, string content, string config)
        {
            // Takes the first record for the doctor; any further matches are ignored.
            var hospitalDoctorInfos = (await _doctorInfosRepository.GetListAsync(x => x.DoctorId == doctorId).ConfigureAwait(false)).FirstOrDefault();
            if (hospitalDoctorInfos == null)
            {
                // A doctor without a record gets a fresh insert instead of an error.
                return await CreateAsync(doctorId, content, config).ConfigureAwait(false);
            }

            // The doctor id is left as found; only config and content change.
            hospitalDoctorInfos.SetConfig(config);
            hospitalDoctorInfos.SetContent(content);

            hospitalDoctorInfos = await _doctorInfosRepository.UpdateAsync(hospitalDoctorInfos).ConfigureAwait(false);
            return hospitalDoctorInfos;
        }
    }
}
