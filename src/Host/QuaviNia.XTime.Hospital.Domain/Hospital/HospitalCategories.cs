/*
 * Link row joining one hospital to one category; its Id is left empty for the repository to fill
 * on insert.
 */
using System;
using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Hospital.Hospital
{
    public class HospitalCategories : Entity<Guid>
    {
        public Guid HospitalId { get; private set; }

        public Guid CategoryId { get; private set; }

        public HospitalCategories(Guid hospitalId, Guid categoryId)
        {
            HospitalId = hospitalId;
            CategoryId = categoryId;
        }
    }
}
