/*
 * Department entity tied to one hospital, with every field set by the constructor. Name, Icon,
 * Synopsis, Status and Sort can change later through their Set methods, which store the value as
 * given with no checks. HospitalId has no Set method and only an internal setter, so only code in
 * this assembly can move a department to another hospital.
 */
using System;
using Volo.Abp.Domain.Entities;
using QuaviNia.XTime.Enum;

namespace QuaviNia.XTime.Hospital.Hospital
{
    public class Departments : Entity<Guid>
    {
        public string Name { get; private set; }

        public string Icon { get; private set; }

        public Guid HospitalId { get; internal set; }

        public string Synopsis { get; private set; }

        public Status Status { get; private set; }

        public int Sort { get; private set; }

        public Departments(Guid id, string name, string icon, Guid hospitalId, string synopsis, Status status, int sort)
        {
            Id = id;
            Name = name;
            Icon = icon;
            HospitalId = hospitalId;
            Synopsis = synopsis;
            Status = status;
            Sort = sort;
        }

        public void SetName(string name)
        {
            Name = name;
        }

        public void SetIcon(string icon)
        {
            Icon = icon;
        }

        public void SetSynopsis(string synopsis)
        {
            Synopsis = synopsis;
        }

        public void SetStatus(Status status)
        {
            Status = status;
        }

        public void SetSort(int sort)
        {
            Sort = sort;
        }
    }
}
