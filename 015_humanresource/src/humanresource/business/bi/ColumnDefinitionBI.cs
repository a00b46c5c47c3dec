/*
 * Adds one query to the DefaultColumnDefinitionBI fields that returns a DataView of definitions
 * keyed by a database object name.
 */
using etier.business;
using etier.business.common;
using humanresource.business;
using System.Data;

namespace humanresource.business.bi
{
    /// <summary>
    /// BusinessInterface for ...
    /// </summary>
    public interface ColumnDefinitionBI : DefaultColumnDefinitionBI, etier.business.BusinessInterface, etier.business.common.BaseBI
    {
        DataView QueryByDBObjectname( string dbobjectname );
    }
}
