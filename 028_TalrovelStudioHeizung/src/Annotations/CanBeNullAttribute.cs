/*
 * Marker attribute with no members, allowed on classes, methods, properties, fields, events,
 * interfaces, parameters, delegates and generic parameters, that flags the target as possibly
 * null.
 */
using System;

namespace Talrovel.Studio.Heizung.Annotations;

[AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event |
                AttributeTargets.Interface | AttributeTargets.Parameter | AttributeTargets.Delegate | AttributeTargets.GenericParameter)]
public sealed class CanBeNullAttribute : Attribute { }
