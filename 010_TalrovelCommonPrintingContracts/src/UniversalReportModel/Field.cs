/*
 * An immutable pair of name and value that also carries a declared Type. Only Type can be
 * reassigned after construction.
 */
using System;

namespace Talrovel.Common.Printing.Contracts.UniversalReportModel
{
    public class Field
    {
        public string Name { get; }
        public object Value { get; }
        public Type Type { get; set; }

        public Field(string name, Type type, object value)
        {
            Name = name;
            Type = type;
            Value = value;
        }
    }
}
