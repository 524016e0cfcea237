/*
 * Indexes accessory rules loaded from XML files in a condition tree, so the rules for a piece are
 * found by walking the tree. Each tree level tests one field, and the levels are ordered by how
 * many conditions use that field, fewest first. Every rule creates or reuses one node per level.
 * That node carries values when the rule has a condition on the field, or is a wildcard with null
 * values when it does not. The rule is attached to its deepest node. GetRules descends into each
 * node that is a wildcard or whose values contain the piece's property, and collects the rules on
 * the way.
 */
using System.Collections.Generic;
using System.Linq;
using Talrovel.Common.Partslist.Model;
using Talrovel.Common.Partslist.Services;
using Talrovel.Common.Partslist.Services.Accessories;
using Talrovel.Common.Partslist.XML;

namespace Talrovel.Core.Partslist.Services.Zubehör
{
    public class RegelRepository : IRegelRepository
    {
        /// <summary>
        /// Every rule passes through all of these levels, so all rule paths have the same depth.
        /// </summary>
        private TreeLevel[] _levelList;
        private RuleTreeItem[] _rootItems;

        /// <summary>
        /// Values null means the node matches any value of Field.
        /// </summary>
        private class RuleTreeItem
        {
            public RuleTreeItem(string field, string[] values)
            {
                this.Field = field;
                this.Values = values;
            }


            public string Field { get; }
            public string[] Values { get; }
            public List<RuleTreeItem> ChildItems { get; } = new List<RuleTreeItem>();
            public List<IRegel> Reglen { get; } = new List<IRegel>();
        }

        /// <summary>
        /// Count is the number of conditions on this field across all rules; it starts at 1 for the
        /// first one seen.
        /// </summary>
        private class TreeLevel
        {
            public TreeLevel(string fieldname)
            {
                Fieldname = fieldname;
                Count = 1;
            }

            public int Count { get; private set; }
            public string Fieldname { get; }

            public void IncCount()
            {
                Count++;
            }
        }


        public RegelRepository(string[] zubehörFiles)
        {
            Initialize(XmlRegelReader.LoadRegeln(zubehörFiles, false));
        }

        public IEnumerable<IRegel> GetRules(Stück stück)
        {
            return GetRules(stück, _rootItems);
        }

        private IEnumerable<IRegel> GetRules(Stück stück, IEnumerable<RuleTreeItem> items)
        {
            var results = new List<IRegel>();
            // A node matches when it is a wildcard or when its values contain the piece's property
            // value for that field. Several sibling nodes can match, and the rules of all of them
            // are returned.
            foreach (var ruleTreeItem in items.Where(i => i.Values == null || i.Values.Contains(stück.TryGetProperty(i.Field))))
            {
                results.AddRange(ruleTreeItem.Reglen);
                results.AddRange(GetRules(stück, ruleTreeItem.ChildItems));
            }

            return results;
        }

        private void Initialize(Regel[] rules)
        {
            var rootItems = new List<RuleTreeItem>();
            var levelDict = new Dictionary<string, TreeLevel>();
            foreach (var rule in rules)
            {
                foreach (var condition in rule.Conditions)
                {
                    if (levelDict.ContainsKey(condition.field))
                        levelDict[condition.field].IncCount();
                    else
                        levelDict.Add(condition.field, new TreeLevel(condition.field));
                }
            }

            // For example, if field A appears in 3 conditions and field B in 1, B forms the top
            // level and A the level below it.
            _levelList = levelDict.Values.OrderBy(l => l.Count).ToArray();
            foreach (var rule in rules)
            {
                var items = rootItems;

                RuleTreeItem currentItem = null;

                foreach (var level in _levelList)
                {
                    var cond = rule.Conditions.Where(r => r.field == level.Fieldname).ToArray();
                    // A rule may have at most one condition per field; a second one throws and
                    // names the rule's Id.
                    if (cond.Length > 1)
                        throw new System.Exception($"In der Regel '{rule.Id}' ist die Condition für '{level.Fieldname}' nichgt eindeutig.");

                    var condition = cond.SingleOrDefault();

                    // A valued node is reused only when its values are the same and in the same
                    // order (SequenceEqual). The same values in another order create a sibling
                    // node. Wildcard nodes are shared per field.
                    var existingItem =
                        condition?.value != null
                            ? items.SingleOrDefault(
                                it =>
                                    it.Field == level.Fieldname && it.Values != null && it.Values.SequenceEqual(condition.value))
                            : items.SingleOrDefault(it => it.Field == level.Fieldname && it.Values == null);
                    
                    if (existingItem == null)
                    {
                        existingItem = new RuleTreeItem(level.Fieldname, condition?.value);
                        items.Add(existingItem);
                    }

                    currentItem = existingItem;
                    items = existingItem.ChildItems;
                }

                // The rule hangs only on the node of the last level, so rules are found only at
                // full depth.
                currentItem?.Reglen.Add(rule);
            }

            _rootItems = rootItems.ToArray();
        }
    }
}
