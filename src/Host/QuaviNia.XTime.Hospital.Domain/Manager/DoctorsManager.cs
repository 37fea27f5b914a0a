/*
 * Creates and updates doctor records, checking their references and uniqueness before saving.
 * CreateAsync and UpdateAsync both run the same four awaited checks: the department exists, the
 * hospital exists, no other doctor has the code, and the user id is either absent or non-empty.
 * They then copy the plain fields through the entity's setters and insert or update the doctor.
 * SetHospitalId also copies the hospital's site and channel ids onto the doctor. A failed check
 * throws before the repository write, so nothing is saved.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.Domain.Services;
using QuaviNia.XTime.Hospital.Enum.Hospital;
using QuaviNia.XTime.Hospital.Hospital;

namespace QuaviNia.XTime.Hospital
{
    public class DoctorsManager : DomainService
    {
        private readonly IHospitalsRepository _hospitalsRepository;
        private readonly IDoctorsRepository _doctorsRepository;
        private readonly IDepartmentsRepository _hospitalDepartmentsRepository;

        public DoctorsManager(
             IHospitalsRepository hospitalsRepository,
             IDoctorsRepository doctorsRepository,
             IDepartmentsRepository departmentsRepository
        )
        {
            _hospitalsRepository = hospitalsRepository;
            _doctorsRepository = doctorsRepository;
            _hospitalDepartmentsRepository = departmentsRepository;
        }

        public async Task<Doctors> CreateAsync(
          Guid hospitalId, string name, string code, Guid? userId, PositionalTitle positionalTitle, Guid departmentId, AppointmentType appointmentType, string avator, EducationType educationType, string synopsis, string mobile, DoctorStatus status, int sort)
        {
            // The id is generated here and kept; the other arguments are placeholders overwritten
            // below. Code starts empty, which sends SetCode down its new-doctor branch.
            var hospitalDoctors = new Doctors(GuidGenerator.Create(), Guid.Empty, string.Empty, string.Empty, null, PositionalTitle.Assistant, Guid.Empty, AppointmentType.Branch, string.Empty, EducationType.Junior, string.Empty, string.Empty, DoctorStatus.Added, 0);

            // On create the checks run department, hospital, code, user, so the first failing one
            // decides which exception the caller sees.
            await SetDepartmentId(hospitalDoctors, departmentId).ConfigureAwait(false);
            await SetHospitalId(hospitalDoctors, hospitalId).ConfigureAwait(false);
            await SetCode(hospitalDoctors, code).ConfigureAwait(false);
            await SetUserId(hospitalDoctors, userId).ConfigureAwait(false);

            hospitalDoctors.SetAppointmentType(appointmentType);
            hospitalDoctors.SetAvator(avator);
            hospitalDoctors.SetEducationType(educationType);
            hospitalDoctors.SetMobile(mobile);
            hospitalDoctors.SetStatus(status);
            hospitalDoctors.SetSort(sort);
            hospitalDoctors.SetSynopsis(synopsis);
            hospitalDoctors.SetName(name);
            hospitalDoctors.SetPositionalTitle(positionalTitle);


            hospitalDoctors = await _doctorsRepository.InsertAsync(hospitalDoctors).ConfigureAwait(false);
            return hospitalDoctors;
        }


        public virtual async Task<Doctors> UpdateAsync(
           Guid id, Guid hospitalId, string name, string code, Guid? userId, PositionalTitle positionalTitle, Guid departmentId, AppointmentType appointmentType, string avator, EducationType educationType, string synopsis, string mobile, DoctorStatus status, int sort)
        {
            // Looks up by id with FirstOrDefault, so an unknown id reaches the null check instead
            // of throwing from the repository.
            var hospitalDoctors = (await _doctorsRepository.GetListAsync(x => x.Id == id).ConfigureAwait(false)).FirstOrDefault();
            if (hospitalDoctors == null)
            {
                throw new BusinessException("{0}不存在。", "id");
            }

            // The hospital is resolved again on every update, so a changed hospitalId also
            // refreshes SiteId and ChannelId.
            await SetHospitalId(hospitalDoctors, hospitalId).ConfigureAwait(false);
            await SetDepartmentId(hospitalDoctors, departmentId).ConfigureAwait(false);
            // The loaded doctor already has a Code, so SetCode takes its existing-doctor branch
            // and accepts the doctor's own current code.
            await SetCode(hospitalDoctors, code).ConfigureAwait(false);
            await SetUserId(hospitalDoctors, userId).ConfigureAwait(false);


            hospitalDoctors.SetAppointmentType(appointmentType);
            hospitalDoctors.SetAvator(avator);
            hospitalDoctors.SetEducationType(educationType);
            hospitalDoctors.SetMobile(mobile);
            hospitalDoctors.SetStatus(status);
            hospitalDoctors.SetSort(sort);
            hospitalDoctors.SetSynopsis(synopsis);
            hospitalDoctors.SetName(name);
            hospitalDoctors.SetPositionalTitle(positionalTitle);
            hospitalDoctors = await _doctorsRepository.UpdateAsync(hospitalDoctors).ConfigureAwait(false);
            return hospitalDoctors;
        }


        /// <summary>
        /// 设置Hospital
        /// </summary>
        /// <param name="hospitalDoctors"></param>
        /// <param name="hospitalId"></param>
        /// <returns></returns>
        /// <exception cref="BusinessException"></exception>
        private async Task SetHospitalId([Required(ErrorMessage = "{0}不能为空。")] Doctors hospitalDoctors, [Required(ErrorMessage = "{0}不能为空。")] Guid hospitalId)
        {
            if (hospitalId == Guid.Empty)
            {
                throw new BusinessException("{0}不存在。", "hospitalId");
            }


            // A filtered list is used, so an unknown id gives null and the BusinessException
            // below.
            var hospital = (await _hospitalsRepository.GetListAsync(x => x.Id == hospitalId).ConfigureAwait(false)).FirstOrDefault();
            if (hospital == null)
            {
                throw new BusinessException("{0}不存在。", "hospitalId");
            }

            // The doctor takes the site and channel of its hospital as of this call, keeping the
            // three ids in step.
            hospitalDoctors.HospitalId = hospital.Id;
            hospitalDoctors.SiteId = hospital.SiteId;
            hospitalDoctors.ChannelId = hospital.ChannelId;

        }

        /// <summary>
        /// Ensures no two doctors share a code. For example, doctor A holds "D001": updating A with
        /// "D001" finds A itself and passes, while creating a new doctor with "D001" finds A and
        /// throws.
        /// </summary>
        public async Task SetCode([Required(ErrorMessage = "{0}不能为空。")] Doctors hospitalDoctors, [Required(ErrorMessage = "{0}不能为空。")][MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")][MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")] string code)
        {
            var model = (await _doctorsRepository.GetListAsync(x => x.Code == code.Trim()).ConfigureAwait(false)).FirstOrDefault();
            // An empty Code marks a doctor that has no code yet, and any match is a clash;
            // otherwise a match clashes only when it belongs to another doctor.
            if (string.IsNullOrEmpty(hospitalDoctors.Code))
            {
                if (model != null)
                {
                    // This check throws ArgumentException, not the BusinessException the other
                    // checks here throw.
                    throw new ArgumentException($"{nameof(code)}已经存在。");
                }
            }
            else
            {
                if (model != null && model.Id != hospitalDoctors.Id)
                {
                    throw new ArgumentException($"{nameof(code)}已经存在。");
                }
            }
            hospitalDoctors.Code = code;
        }

        private async Task SetUserId([Required(ErrorMessage = "{0}不能为空。")] Doctors hospitalDoctors, Guid? userId)
        {
            // A null userId clears the link, so a doctor may have no user.
            if (!userId.HasValue)
            {
                hospitalDoctors.UserId = null;
                return;
            }
            // A present but empty Guid is rejected; the user id is not looked up anywhere in this
            // class.
            if (userId == Guid.Empty)
            {
                throw new BusinessException("{0}不存在。", "userId");
            }

            hospitalDoctors.UserId = userId;
        }


        private async Task SetDepartmentId([Required(ErrorMessage = "{0}不能为空。")] Doctors hospitalDoctors, Guid departmentId)
        {
            if (departmentId == Guid.Empty)
            {
                throw new BusinessException("{0}不存在。", "departmentId");
            }


            // Only the department's existence is checked here, found by its id with
            // FirstOrDefault.
            var hospitalDepartments = (await _hospitalDepartmentsRepository.GetListAsync(x => x.Id == departmentId).ConfigureAwait(false)).FirstOrDefault();
            if (hospitalDepartments == null)
            {
                throw new BusinessException("{0}不存在。", "departmentId");
            }

            hospitalDoctors.DepartmentId = hospitalDepartments.Id;
        }
    }
}
