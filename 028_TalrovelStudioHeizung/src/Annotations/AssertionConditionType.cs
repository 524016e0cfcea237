/*
 * Lists the four conditions an assertion can check on a value.
 */
namespace Talrovel.Studio.Heizung.Annotations
{
    public enum AssertionConditionType
    {
        IS_TRUE = 0,
        IS_FALSE = 1,
        IS_NULL = 2,
        IS_NOT_NULL = 3,
    }
}
