namespace Talrovel.Dpni.Upw.Persitence
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://tempuri.org/Upw.xsd")]
    public class connection
    {

        private string idField;

        private decimal xField;

        private decimal yField;

        private decimal zField;

        private decimal geodeticHeightField;

        private bool geodeticHeightFieldSpecified;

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
        public decimal x
        {
            get
            {
                return this.xField;
            }
            set
            {
                this.xField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal y
        {
            get
            {
                return this.yField;
            }
            set
            {
                this.yField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal z
        {
            get
            {
                return this.zField;
            }
            set
            {
                this.zField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal geodeticHeight
        {
            get
            {
                return this.geodeticHeightField;
            }
            set
            {
                this.geodeticHeightField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool geodeticHeightSpecified
        {
            get
            {
                return this.geodeticHeightFieldSpecified;
            }
            set
            {
                this.geodeticHeightFieldSpecified = value;
            }
        }
    }
}
