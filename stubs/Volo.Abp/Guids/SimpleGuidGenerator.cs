// Stand-in for ABP's Volo.Abp.Guids.SimpleGuidGenerator.
using System;

namespace Volo.Abp.Guids
{
    public class SimpleGuidGenerator
    {
        public Guid Create()
        {
            return Guid.NewGuid();
        }
    }
}
