namespace Talrovel.Dpni.Upw.Persitence
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://tempuri.org/Upw.xsd")]
    public class component
    {

        private connection[] connectionField;

        private byte[] dataField;

        private string idField;

        private string symbolIdField;

        private medium mediumField;

        [System.Xml.Serialization.XmlElementAttribute("connection")]
        public connection[] connection
        {
            get
            {
                return this.connectionField;
            }
            set
            {
                this.connectionField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "base64Binary")]
        public byte[] data
        {
            get
            {
                return this.dataField;
            }
            set
            {
                this.dataField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string symbolId
        {
            get
            {
                return this.symbolIdField;
            }
            set
            {
                this.symbolIdField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public medium medium
        {
            get
            {
                return this.mediumField;
            }
            set
            {
                this.mediumField = value;
            }
        }
    }
}
