using System.ServiceModel;
using Leafing.Core.Logging;
using RMS.Common.Library;
using RMS.Server.Dto;
using RMS.Server.IContract;
using RMS.Server.DatabaseService;
using System.Timers;

namespace RMS.Server.WcfService
{
    /// <summary>
    /// 服务端契约方法的具体实现
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession,
     ConcurrencyMode=ConcurrencyMode.Multiple)]
    public partial class ImplementService : IWcfContract   
    { 
    }
}
