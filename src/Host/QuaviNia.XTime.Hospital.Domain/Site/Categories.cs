/*
 * Category tree node; ParentId points to the parent category, and null marks a root.
 */
using System;
using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Site.Site
{
    public class Categories : Entity<Guid>
    {
        public Guid? ParentId { get; private set; }

        public Categories(Guid id, Guid? parentId)
        {
            Id = id;
            ParentId = parentId;
        }
    }
}
