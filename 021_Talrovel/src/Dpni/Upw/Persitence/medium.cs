namespace Talrovel.Dpni.Upw.Persitence
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://tempuri.org/Upw.xsd")]
    public enum medium
    {

        PWC,

        PWH,

        PWH_C,

        PWC_C,

        SW,

        RW,

        LT,

        AMW,

        NE,

        FT,

        VL,

        RL,

        NONE,

        TWWp,

        EVD,

        EVR,

        Su,

        DL,

        K,

        KR,

        SOL,

        USt,

        RWW,
    }
}
