/*
 * Recreates the Leafing logging table from the LeafingLog entity type through
 * DbEntry.DropAndCreate.
 */
using Leafing.Extra.Logging;
using Leafing.Data;

namespace RMS.Server.Dao
{
    public class SystemDao
    {
        /// <summary>
        /// 创建系统日志表
        /// </summary>
        public void CreateLogTable()
        {
            DbEntry.DropAndCreate(typeof(LeafingLog));
        }
    }
}
