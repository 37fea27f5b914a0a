// Stand-in for ABP's Volo.Abp.Domain.Services.DomainService.
using Volo.Abp.Guids;

namespace Volo.Abp.Domain.Services
{
    public abstract class DomainService
    {
        /// <summary>
        /// Always a random generator here, whereas ABP resolves IGuidGenerator, sequential by
        /// default.
        /// </summary>
        protected SimpleGuidGenerator GuidGenerator { get; } = new SimpleGuidGenerator();
    }
}
