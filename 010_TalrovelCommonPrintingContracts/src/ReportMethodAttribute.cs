/*
 * Marker attribute with no members, allowed only on methods.
 */
using System;

namespace Talrovel.Common.Printing.Contracts
{
    [AttributeUsage(AttributeTargets.Method)]
    public class ReportMethodAttribute : Attribute
    {
    }
}
