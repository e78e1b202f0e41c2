// Stand-in for the Grove ORM library, which no registry here serves: only the mapping attributes
// and the enum that the records of DataBase.Common use, keeping the names they are given.
using System;

namespace Grove.ORM
{
    public enum UniqueIDType
    {
        OtherDefinition,
        AutoSet,
        Manual,
        AutoGUID
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class DataTableAttribute : Attribute
    {
        private string _TableName;

        public DataTableAttribute(string tableName)
        {
            _TableName = tableName;
        }

        public string TableName
        {
            get { return _TableName; }
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class DataFieldAttribute : Attribute
    {
        private string _FieldName;

        public DataFieldAttribute(string fieldName)
        {
            _FieldName = fieldName;
        }

        public string FieldName
        {
            get { return _FieldName; }
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class KeyFieldAttribute : DataFieldAttribute
    {
        private UniqueIDType _KeyType = UniqueIDType.OtherDefinition;

        public KeyFieldAttribute(string fieldName) : base(fieldName)
        {
        }

        public UniqueIDType KeyType
        {
            get { return _KeyType; }
            set { _KeyType = value; }
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class ForeignKeyFieldAttribute : DataFieldAttribute
    {
        public ForeignKeyFieldAttribute(string fieldName) : base(fieldName)
        {
        }
    }
}
