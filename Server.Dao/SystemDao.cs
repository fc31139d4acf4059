/*
 * Rebuilds the LeafingLog table by dropping and recreating it, discarding existing rows.
 */
using Leafing.Data;
using Leafing.Extra.Logging;

namespace Server.Dao
{
    public class SystemDao
    {
        public void CreateLogTable()
        {
            DbEntry.DropAndCreate(typeof(LeafingLog));
        }
    }
}
