/*
 * Doctor entity with its hospital, department, code, optional user and profile fields. The profile
 * fields have Set methods that store values with no checks. HospitalId, SiteId, ChannelId, Code,
 * UserId and DepartmentId have only internal setters, so only code in this assembly can change
 * them after construction.
 */
using System;
using Volo.Abp.Domain.Entities;
using QuaviNia.XTime.Hospital.Enum.Hospital;

namespace QuaviNia.XTime.Hospital.Hospital
{
    public class Doctors : Entity<Guid>
    {
        public Guid HospitalId { get; internal set; }

        /// <summary>
        /// The constructor never sets SiteId or ChannelId, so both stay Guid.Empty until they are
        /// assigned. ManagerTests expects DoctorsManager.CreateAsync to copy them from the
        /// hospital.
        /// </summary>
        public Guid SiteId { get; internal set; }

        public Guid ChannelId { get; internal set; }

        public string Name { get; private set; }

        /// <summary>
        /// ManagerTests expects only one doctor to hold a given code. A second doctor with the same
        /// code is refused with ArgumentException, while updating a doctor with its own code
        /// passes.
        /// </summary>
        public string Code { get; internal set; }

        /// <summary>
        /// Null means no linked user. ManagerTests expects Guid.Empty to be refused at creation
        /// with a BusinessException whose message is "userId".
        /// </summary>
        public Guid? UserId { get; internal set; }

        public PositionalTitle PositionalTitle { get; private set; }

        public Guid DepartmentId { get; internal set; }

        public AppointmentType AppointmentType { get; private set; }

        public string Avator { get; private set; }

        public EducationType EducationType { get; private set; }

        public string Synopsis { get; private set; }

        public string Mobile { get; private set; }

        public DoctorStatus Status { get; private set; }

        public int Sort { get; private set; }

        public Doctors(Guid id, Guid hospitalId, string name, string code, Guid? userId, PositionalTitle positionalTitle, Guid departmentId, AppointmentType appointmentType, string avator, EducationType educationType, string synopsis, string mobile, DoctorStatus status, int sort)
        {
            Id = id;
            HospitalId = hospitalId;
            Name = name;
            Code = code;
            UserId = userId;
            PositionalTitle = positionalTitle;
            DepartmentId = departmentId;
            AppointmentType = appointmentType;
            Avator = avator;
            EducationType = educationType;
            Synopsis = synopsis;
            Mobile = mobile;
            Status = status;
            Sort = sort;
        }

        public void SetName(string name)
        {
            Name = name;
        }

        public void SetPositionalTitle(PositionalTitle positionalTitle)
        {
            PositionalTitle = positionalTitle;
        }

        public void SetAppointmentType(AppointmentType appointmentType)
        {
            AppointmentType = appointmentType;
        }

        public void SetAvator(string avator)
        {
            Avator = avator;
        }

        public void SetEducationType(EducationType educationType)
        {
            EducationType = educationType;
        }

        public void SetSynopsis(string synopsis)
        {
            Synopsis = synopsis;
        }

        public void SetMobile(string mobile)
        {
            Mobile = mobile;
        }

        public void SetStatus(DoctorStatus status)
        {
            Status = status;
        }

        public void SetSort(int sort)
        {
            Sort = sort;
        }
    }
}
