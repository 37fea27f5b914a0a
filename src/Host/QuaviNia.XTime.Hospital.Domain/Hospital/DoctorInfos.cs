/*
 * Holds free-text content and a config string for one doctor. The constructor sets no Id, so Id
 * stays Guid.Empty until InMemoryRepository.InsertAsync assigns a new Guid. The setters store
 * values unchecked, and SetDoctorId can point the record at another doctor.
 */
using System;
using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Hospital.Hospital
{
    public class DoctorInfos : Entity<Guid>
    {
        public Guid DoctorId { get; private set; }

        public string Content { get; private set; }

        public string Config { get; private set; }

        public DoctorInfos(Guid doctorId, string content, string config)
        {
            DoctorId = doctorId;
            Content = content;
            Config = config;
        }

        public void SetDoctorId(Guid doctorId)
        {
            DoctorId = doctorId;
        }

        public void SetContent(string content)
        {
            Content = content;
        }

        public void SetConfig(string config)
        {
            Config = config;
        }
    }
}
