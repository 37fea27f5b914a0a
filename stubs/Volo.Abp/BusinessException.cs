// Stand-in for ABP's Volo.Abp.BusinessException.
using System;

namespace Volo.Abp
{
    public class BusinessException : Exception
    {
        public string Code { get; }

        public BusinessException(string code = null, string message = null)
            : base(message)
        {
            Code = code;
        }
    }
}
