/*
 * Hospital entity whose own id, site id and channel id are all fixed at construction by private
 * setters.
 */
using System;
using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Hospital.Hospital
{
    public class Hospitals : Entity<Guid>
    {
        public Guid SiteId { get; private set; }

        public Guid ChannelId { get; private set; }

        public Hospitals(Guid id, Guid siteId, Guid channelId)
        {
            Id = id;
            SiteId = siteId;
            ChannelId = channelId;
        }
    }
}
