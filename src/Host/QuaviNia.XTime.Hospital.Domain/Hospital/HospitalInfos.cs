/*
 * Holds free-text content and a config string for one hospital. The constructor sets no Id, so Id
 * stays Guid.Empty until InMemoryRepository.InsertAsync assigns a new Guid. The setters store
 * values unchecked, and SetHospitalId can point the record at another hospital.
 */
using System;
using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Hospital.Hospital
{
    public class HospitalInfos : Entity<Guid>
    {
        public Guid HospitalId { get; private set; }

        public string Content { get; private set; }

        public string Config { get; private set; }

        public HospitalInfos(Guid hospitalId, string content, string config)
        {
            HospitalId = hospitalId;
            Content = content;
            Config = config;
        }

        public void SetHospitalId(Guid hospitalId)
        {
            HospitalId = hospitalId;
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
