/*
 * Choices the wizard offers for laying out floors and for inserting drawings.
 */
namespace Talrovel.Studio.CadApi.XRefWizard.Enums
{
    public enum ArrangeTypes
    {
        ArrangeHorizontal,

        ArrangeVertical
    }

    public enum BindingTypes
    {
        BindAsXref,

        BindAsBlock
    }
}
