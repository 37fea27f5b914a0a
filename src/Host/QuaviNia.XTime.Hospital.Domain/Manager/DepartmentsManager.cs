/*
 * Creates and updates department records, and checks that the owning hospital exists before
 * inserting. CreateAsync builds a placeholder department and resolves the hospital through
 * SetHospitalId, so a department is tied only to a hospital the repository returns. It then copies
 * the remaining fields through the entity's setters and inserts the department. UpdateAsync loads
 * an existing department by id, overwrites its editable fields and saves it, leaving the hospital
 * link as it was.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.Domain.Services;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Hospital.Hospital;
using QuaviNia.XTime.Site.Site;

namespace QuaviNia.XTime.Hospital
{
    public class DepartmentsManager : DomainService
    {
        private readonly IHospitalsRepository _hospitalsRepository;
        private readonly IDepartmentsRepository _departmentsRepository;

        public DepartmentsManager(
           IChannelsRepository channelsRepository,
            IHospitalsRepository hospitalsRepository,
            IDepartmentsRepository hospitalDepartmentsRepository
        )
        {
            _hospitalsRepository = hospitalsRepository;
            _departmentsRepository = hospitalDepartmentsRepository;
        }

        public async Task<Departments> CreateAsync(
           string name, string icon, Guid hospitalId, string synopsis, Status status, int sort)
        {
            // The constructor arguments are placeholders; each real value is assigned by the calls
            // below.
            var hospitalDepartments = new Departments(Guid.Empty, string.Empty, string.Empty, Guid.Empty, string.Empty, Status.Disabled, 0);

            // Runs first, so an empty or unknown hospitalId throws before any other field is set
            // or anything is inserted.
            await SetHospitalId(hospitalDepartments, hospitalId).ConfigureAwait(false);
            hospitalDepartments.SetStatus(status);
            hospitalDepartments.SetSort(sort);
            hospitalDepartments.SetName(name);
            hospitalDepartments.SetIcon(icon);
            hospitalDepartments.SetSynopsis(synopsis);

            // The entity returned by the repository replaces the local one and is what the caller
            // receives.
            hospitalDepartments = await _departmentsRepository.InsertAsync(hospitalDepartments).ConfigureAwait(false);
            return hospitalDepartments;
        }


        public virtual async Task<Departments> UpdateAsync(
           Guid id, string name, string icon, string synopsis, Status status, int sort)
        {
            // Filters by id and takes the first match, so an unknown id yields null and reaches
            // the check below instead of failing inside the query.
            var hospitalDepartments = (await _departmentsRepository.GetListAsync(x => x.Id == id).ConfigureAwait(false)).FirstOrDefault();
            if (hospitalDepartments == null)
            {
                throw new BusinessException("{0}不存在。", "id");
            }

            // The hospital is not re-checked or changed on update; only these five fields are
            // overwritten.
            hospitalDepartments.SetStatus(status);
            hospitalDepartments.SetSort(sort);
            hospitalDepartments.SetName(name);
            hospitalDepartments.SetIcon(icon);
            hospitalDepartments.SetSynopsis(synopsis);

            hospitalDepartments = await _departmentsRepository.UpdateAsync(hospitalDepartments).ConfigureAwait(false);
            return hospitalDepartments;
        }



        private async Task SetHospitalId([Required(ErrorMessage = "{0}不能为空。")] Departments hospitalDepartments, [Required(ErrorMessage = "{0}不能为空。")] Guid hospitalId)
        {
            // Guid.Empty is rejected before any repository call, with the same exception an
            // unknown hospital gives.
            if (hospitalId == Guid.Empty)
            {
                throw new BusinessException("{0}不存在。", "hospitalId");
            }


            // The second argument asks the repository to include the hospital's details.
            var hospital = await _hospitalsRepository.GetAsync(hospitalId, true).ConfigureAwait(false);
            if (hospital == null)
            {
                throw new BusinessException("{0}不存在。", "hospitalId");
            }

            // Stores the id read from the loaded hospital, which matches the requested id.
            hospitalDepartments.HospitalId = hospital.Id;
        }
    }
}
