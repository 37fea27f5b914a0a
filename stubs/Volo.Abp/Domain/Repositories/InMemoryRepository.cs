// Stand-in for an ABP repository over a database: keeps the entities in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Volo.Abp.Domain.Entities;

namespace Volo.Abp.Domain.Repositories
{
    public class InMemoryRepository<TEntity> : IRepository<TEntity, Guid> where TEntity : Entity<Guid>
    {
        private readonly List<TEntity> _entities = new List<TEntity>();

        public Task<TEntity> GetAsync(Guid id, bool includeDetails = true)
        {
            // An unknown id gives null in this stub, unlike ABP's GetAsync, which throws
            // EntityNotFoundException.
            return Task.FromResult(_entities.FirstOrDefault(x => x.Id == id));
        }

        public Task<List<TEntity>> GetListAsync(Expression<Func<TEntity, bool>> predicate)
        {
            return Task.FromResult(_entities.Where(predicate.Compile()).ToList());
        }

        public Task<TEntity> InsertAsync(TEntity entity)
        {
            if (entity.Id == Guid.Empty)
            {
                entity.Id = Guid.NewGuid();
            }
            _entities.Add(entity);
            return Task.FromResult(entity);
        }

        public async Task InsertManyAsync(IEnumerable<TEntity> entities)
        {
            foreach (var entity in entities)
            {
                await InsertAsync(entity).ConfigureAwait(false);
            }
        }

        public Task<TEntity> UpdateAsync(TEntity entity)
        {
            _entities[_entities.FindIndex(x => x.Id == entity.Id)] = entity;
            return Task.FromResult(entity);
        }

        public Task DeleteAsync(Expression<Func<TEntity, bool>> predicate)
        {
            var match = predicate.Compile();
            _entities.RemoveAll(x => match(x));
            return Task.CompletedTask;
        }
    }
}
