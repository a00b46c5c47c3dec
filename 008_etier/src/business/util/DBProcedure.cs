/*
 * Holds string constants for data access code: one struct names schema table columns, the other
 * holds two -1 root id values.
 */
namespace etier.business.util
{
    #region 枚举常量
    /// <summary>
    /// Each value equals its own identifier, and together they name columns of the schema table
    /// that ADO.NET readers such as SqlDataReader return from GetSchemaTable, so
    /// row[FieldDVColumnName.IsKey] reads the IsKey column.
    /// </summary>
    public struct FieldDVColumnName
    {
        public const string NumericPrecision = "NumericPrecision";
        public const string IsReadOnly = "IsReadOnly";
        public const string ColumnOrdinal = "ColumnOrdinal";
        public const string IsKey = "IsKey";
        public const string ColumnSize = "ColumnSize";
        public const string IsHidden = "IsHidden";
        public const string BaseServerName = "BaseServerName";
        public const string BaseTableName = "BaseTableName";
        public const string ColumnName = "ColumnName";
        public const string BaseColumnName  = "BaseColumnName";
        public const string NumericScale = "NumericScale";
        public const string IsUnique = "IsUnique";
        public const string IsAutoIncrement = "IsAutoIncrement";
        public const string BaseCatalogName = "BaseCatalogName";
        public const string AllowDBNull = "AllowDBNull";
        public const string IsIdentity = "IsIdentity";
        public const string ProviderType = "ProviderType";
        public const string IsLong = "IsLong";
        public const string IsRowVersion = "IsRowVersion";
        public const string IsAliased = "IsAliased";
        public const string IsExpression = "IsExpression";
        public const string DataType = "DataType";
        public const string BaseSchemaName = "BaseSchemaName";
    }

    /// <summary>
    /// Both constants are the string "-1", so comparisons are textual: "-1" matches, but an id of
    /// "-01" does not.
    /// </summary>
    public struct KindType
    {
        public const string KINDROOTID = "-1";
        public const string TYPEROOTID = "-1";
    }
    #endregion
}
