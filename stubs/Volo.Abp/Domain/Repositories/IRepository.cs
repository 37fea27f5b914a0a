// Stand-in for ABP's Volo.Abp.Domain.Repositories.IRepository<TEntity, TKey>.
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Volo.Abp.Domain.Entities;

namespace Volo.Abp.Domain.Repositories
{
    public interface IRepository<TEntity, TKey> where TEntity : Entity<TKey>
    {
        Task<TEntity> GetAsync(TKey id, bool includeDetails = true);

        Task<List<TEntity>> GetListAsync(Expression<Func<TEntity, bool>> predicate);

        Task<TEntity> InsertAsync(TEntity entity);

        Task InsertManyAsync(IEnumerable<TEntity> entities);

        Task<TEntity> UpdateAsync(TEntity entity);

        Task DeleteAsync(Expression<Func<TEntity, bool>> predicate);
    }
}
