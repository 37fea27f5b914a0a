/*
 * In-memory Channels store, used through IChannelsRepository by the departments manager.
 */
using Volo.Abp.Domain.Repositories;

namespace QuaviNia.XTime.Site.Site
{
    public class ChannelsRepository : InMemoryRepository<Channels>, IChannelsRepository
    {
    }
}
