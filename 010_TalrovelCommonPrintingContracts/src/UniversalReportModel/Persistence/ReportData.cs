using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

namespace Talrovel.Common.Printing.Contracts.UniversalReportModel.Persistence
{

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class reportData
    {

        private field[] variableField;

        private table[] tableField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("variable")]
        public field[] variable
        {
            get
            {
                return this.variableField;
            }
            set
            {
                this.variableField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("table")]
        public table[] table
        {
            get
            {
                return this.tableField;
            }
            set
            {
                this.tableField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class field
    {

        private string nameField;

        private string valueField;

        private string typeField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class @record
    {

        private field[] fieldField;

        private table[] tableField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("field")]
        public field[] field
        {
            get
            {
                return this.fieldField;
            }
            set
            {
                this.fieldField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("table")]
        public table[] table
        {
            get
            {
                return this.tableField;
            }
            set
            {
                this.tableField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class table
    {

        private @record[] recordField;

        private string nameField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("record")]
        public @record[] @record
        {
            get
            {
                return this.recordField;
            }
            set
            {
                this.recordField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }
    }

    public static class ReportDataModelPersitence
    {
        public static ReportDataModel LoadReportData(string filename, string layoutId, ReportOptionen optionen, IEnumerable<Field> aditionalPrintVariables = null)
        {
            var xmlSerializer = new XmlSerializer(typeof(reportData));
            var readerSettings = new XmlReaderSettings
            {
                DtdProcessing = DtdProcessing.Ignore,
                XmlResolver = null
            };

            reportData data;
            using (var streamReader = new StreamReader(filename))
            using (var xmlReader = XmlReader.Create(streamReader, readerSettings))
            {
                data = (reportData)xmlSerializer.Deserialize(xmlReader);
                streamReader.Close();
            }

            return ReportData2PrintDocument(data, layoutId, optionen, aditionalPrintVariables);
        }

        private static ReportDataModel ReportData2PrintDocument(
            reportData data,
            string layoutId,
            ReportOptionen optionen,
            IEnumerable<Field> aditionalPrintVariables)
        {
            if (aditionalPrintVariables == null)
            {
                aditionalPrintVariables = Enumerable.Empty<Field>();
            }

            var variables = (data.variable?.Select(GetPrintDocumentField) ?? Enumerable.Empty<Field>()).Concat(aditionalPrintVariables);
            var tables = data.table?.Select(GetPrintDocumentTable);

            return new ReportDataModel(variables, tables, layoutId, optionen, true);
        }

        private static Field GetPrintDocumentField(field field)
        {
            string typeName = field.type;
            bool isNullable = false;
            if (!string.IsNullOrEmpty(typeName) && typeName.Last() == '?')
            {
                typeName = typeName.Substring(0, typeName.Length - 1);
                isNullable = true;
            }

            Type type = GetTypeFromString(typeName);

            object value = !string.IsNullOrEmpty(field.value)
                ? Convert.ChangeType(field.value, type, CultureInfo.InvariantCulture)
                : GetDefault(type);

            if (isNullable)
            {
                type = typeof(Nullable<>).MakeGenericType(type);
                if (value != null)
                {
                    value = Activator.CreateInstance(type, value);
                }
            }

            return new Field(field.name, type, value);
        }

        public static object GetDefault(Type type) => type == typeof(string) ? string.Empty : null;

        private static Table GetPrintDocumentTable(table table)
        {
            var records = table.@record?.Select(GetPrintDocumentRecord);

            return new Table(table.name, records);
        }

        private static Record GetPrintDocumentRecord(@record record)
        {
            if (record == null)
            {
                return null;
            }

            var tables = record.table?.Select(GetPrintDocumentTable);
            var fields = record.field?.Select(GetPrintDocumentField).ToArray();

            return new Record(tables, fields);
        }

        private static Type GetTypeFromString(string typeName)
        {
            Type type = typeof(string);
            bool isNullable = false;
            if (!string.IsNullOrEmpty(typeName) && typeName.Last() == '?')
            {
                typeName = typeName.Substring(0, typeName.Length - 1);
                isNullable = true;
            }

            switch (typeName)
            {
                case "string":
                    type = typeof(string);
                    break;
                case "int":
                    type = typeof(int);
                    break;
                case "double":
                    type = typeof(double);
                    break;
                case "bool":
                    type = typeof(bool);
                    break;
            }

            return isNullable ? typeof(Nullable<>).MakeGenericType(type) : type;
        }
    }
}
