using System;

namespace evrilix.ListLabel19.DataProviders
{
    /// <summary>
    /// Specifies the field type to use for a property on a bound object.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class FieldType : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FieldType"/> type.
        /// </summary>
        public FieldType(LlFieldType fieldType)
        {
            // The setter is private, so the field type on a property is fixed by the attribute
            // argument.
            this.LlFieldType = fieldType;
        }

        /// <summary>
        /// Gets the <see cref="LlFieldType"/>.
        /// </summary>
        public LlFieldType LlFieldType
        {
            get;
            private set;
        }
    }

    /// <summary>
    /// Specifies that the data that will be bound to the designer is specialized and should not be relied on to behave as normal columns.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class DesignerDataTypeAttribute : Attribute
    {
        /// <summary>
        /// Gets or sets a value indicating whether use <see cref="ITable"/> for design mode.
        /// </summary>
        public bool UseTableSchemaForDesignMode { get; set; }
    }
}
