/*
 * Turns an object into a readable list of its set DataMember properties. Entries are written as
 * "Name=Value" and separated by a comma and a line break. The optional lists can exclude names,
 * expand nested objects of chosen types recursively and give per-name default values that count as
 * unset. A null object cannot be summarised, because its type is read first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using JetBrains.Annotations;

namespace Talrovel.Studio.Hydraulic.Erfassung.Model
{
    public static class ReflectionUtils
    {
        public static string ComputeSummaryOfNonNullProperties(
            object merkmalsObjekt, 
            string[] propertiesToExclude = null, 
            Type[] propertyTypesToExpand = null,
            IDictionary<string, object> nonStandardProperties = null)
        {
            if (propertiesToExclude == null)
                propertiesToExclude = new string[0];
            if (propertyTypesToExpand == null)
                propertyTypesToExpand = new Type[0];
            if (nonStandardProperties == null)
                nonStandardProperties = new Dictionary<string, object>();

            var summaryStringBuilder = new StringBuilder();
            // Only public properties marked with DataMemberAttribute are considered; all others
            // never appear in the summary.
            var attributeProperties =
                merkmalsObjekt.GetType().GetProperties()
                    .Where(prop => Attribute.IsDefined(prop, typeof(DataMemberAttribute)))
                    .ToArray();

            foreach (var propertyInfo in attributeProperties)
            {
                var name = propertyInfo.Name;

                if (propertiesToExclude.Contains(name))
                    continue;

                var propertyValue = propertyInfo.GetValue(merkmalsObjekt);
                var propertyType = propertyInfo.PropertyType;
                var propertyNotNull = false;
                object defaultValue;
                
                // For a name in nonStandardProperties, the value is listed only when object.Equals
                // says it differs from the registered default; this replaces the null test below.
                var isDefaultValueDefined = nonStandardProperties.TryGetValue(name, out defaultValue);
                if (isDefaultValueDefined)
                {
                    propertyNotNull = !object.Equals(propertyValue, defaultValue);
                }
                else if (propertyType.IsClass && propertyValue != null)
                {
                    var propertyValueType = propertyValue.GetType();
                    // Expansion applies when one of propertyTypesToExpand is assignable to the
                    // value's runtime type. The nested summary is written as "Name: ..." and left
                    // out when empty. The same exclusion, expansion and default lists apply at
                    // every depth.
                    var hasTypeToExpand = propertyTypesToExpand.Any(type => propertyValueType.IsAssignableFrom(type));
                    if (hasTypeToExpand)
                    {
                        var innerSummary = ComputeSummaryOfNonNullProperties(propertyValue, propertiesToExclude, propertyTypesToExpand, nonStandardProperties);
                        if (string.IsNullOrEmpty(innerSummary))
                            continue;

                        if (summaryStringBuilder.Length > 0)
                            summaryStringBuilder.Append(",\r\n");

                        summaryStringBuilder.Append(name + ": " + innerSummary);
                        continue;
                    }
                    // Any other non-null reference value counts as set and is written with its
                    // ToString.
                    propertyNotNull = true;
                }

                // A Nullable<T> with a value is listed, even when it matched a registered default
                // above; a non-nullable value type without a default entry never reaches the
                // output.
                if (!propertyNotNull && propertyType.IsGenericType && propertyType.GetGenericTypeDefinition() == typeof(Nullable<>))
                {
                    if (propertyValue != null)
                        propertyNotNull = true;
                }

                if (propertyNotNull)
                {
                    if (summaryStringBuilder.Length > 0)
                        summaryStringBuilder.Append(",\r\n");

                    // Example: string A = "x", int B = 5 and int? C = 3 give "A=x" and "C=3"
                    // joined by ",\r\n"; B is skipped because it is neither Nullable nor has a
                    // default entry.
                    summaryStringBuilder.Append(name + "=" + (propertyValue != null ? propertyValue.ToString() : null));
                }
            }

            return summaryStringBuilder.ToString();
        }
    }
}
