using System.Xml.Serialization;


[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
public class StückelungsDatei {
    
    private StückelungsListe[] stückelungsListeField;
    
    [System.Xml.Serialization.XmlElementAttribute("StückelungsListe")]
    public StückelungsListe[] StückelungsListe {
        get {
            return this.stückelungsListeField;
        }
        set {
            this.stückelungsListeField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class StückelungsListe {
    
    private Stückelung[] stückelungField;
    
    private string beschreibungField;
    
    [System.Xml.Serialization.XmlElementAttribute("Stückelung")]
    public Stückelung[] Stückelung {
        get {
            return this.stückelungField;
        }
        set {
            this.stückelungField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string Beschreibung {
        get {
            return this.beschreibungField;
        }
        set {
            this.beschreibungField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class Stückelung {
    
    private decimal größeField;
    
    private string herstellerField;
    
    private string artikelIdField;
    
    private string beschreibungField;
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public decimal Größe {
        get {
            return this.größeField;
        }
        set {
            this.größeField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string Hersteller {
        get {
            return this.herstellerField;
        }
        set {
            this.herstellerField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string ArtikelId {
        get {
            return this.artikelIdField;
        }
        set {
            this.artikelIdField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string Beschreibung {
        get {
            return this.beschreibungField;
        }
        set {
            this.beschreibungField = value;
        }
    }
}
