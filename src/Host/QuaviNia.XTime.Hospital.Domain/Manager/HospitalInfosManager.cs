/*
 * Keeps one content and config record per hospital, looked up by hospital id. CreateAsync inserts
 * a new record. UpdateAsync edits the first record found for the hospital or, when there is none,
 * creates one with the same arguments.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Domain.Services;
using QuaviNia.XTime.Hospital.Hospital;

namespace QuaviNia.XTime.Hospital
{
    public class HospitalInfosManager : DomainService
    {
        private readonly IHospitalInfosRepository _hospitalInfosRepository;

        public HospitalInfosManager(
            IHospitalInfosRepository hospitalInfosRepository
        )
        {
            _hospitalInfosRepository = hospitalInfosRepository;
        }

        public async Task<HospitalInfos> CreateAsync(
         Guid hospitalId, string content, string config)
        {
            // The constructor receives placeholders; hospital id, config and content are set
            // through the setters below.
            var hospitalInfos = new HospitalInfos(Guid.Empty, string.Empty, string.Empty);

            hospitalInfos.SetConfig(config);
            hospitalInfos.SetHospitalId(hospitalId);
            hospitalInfos.SetContent(content);

            hospitalInfos = await _hospitalInfosRepository.InsertAsync(hospitalInfos).ConfigureAwait(false);
            return hospitalInfos;
        }


        public virtual async Task<HospitalInfos> UpdateAsync(
             Guid hospitalId, string content, string config)
        {
            // Takes the first record for the hospital; any further matches are left untouched.
            var hospitalInfos = (await _hospitalInfosRepository.GetListAsync(x => x.HospitalId == hospitalId).ConfigureAwait(false)).FirstOrDefault();
            if (hospitalInfos == null)
            {
                return await CreateAsync(hospitalId, content, config).ConfigureAwait(false);
            }

            // The hospital id is not changed on update; only config and content are.
            hospitalInfos.SetConfig(config);
            hospitalInfos.SetContent(content);

            hospitalInfos = await _hospitalInfosRepository.UpdateAsync(hospitalInfos).ConfigureAwait(false);
            return hospitalInfos;
        }
    }
}
