// Stand-in for ABP's Volo.Abp.Domain.Entities.Entity<TKey>.
namespace Volo.Abp.Domain.Entities
{
    public abstract class Entity<TKey>
    {
        public TKey Id { get; protected internal set; }
    }
}
