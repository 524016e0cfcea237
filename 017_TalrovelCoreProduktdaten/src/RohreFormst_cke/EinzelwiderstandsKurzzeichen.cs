namespace Talrovel.Core.Produktdaten.RohreFormstücke
{
    /// <summary>
    /// Members have no explicit values, so they are numbered 0 upward in declaration order;
    /// inserting or reordering members changes the numbers of those after it.
    /// </summary>
    public enum EinzelwiderstandsKurzzeichen
    {
        W90,
        W45,
        K,
        RED,
        TA,
        TD,
        TG,
        TVA,
        TVD,
        TVG,
        STV,
        WS,
        WSA,
        WSD,
        DB,
        KO,
        SO,
        ES,
        FA,
        VA,
        RS,
        AS,
        VS,
        WSV,
        DEN_CTTA,
        DEN_CTTD,
        DEN_HTTA,
        DEN_HTTD,
        BEL
    }
}
