/*
 * Declares an empty class whose only member is a parameterless constructor.
 */
using System.Data.SqlClient;
using Grove.ORM;

namespace DORVIRIA.Common
{
    public class IEntity
    {
        public IEntity()
        {

        }
    }
}
