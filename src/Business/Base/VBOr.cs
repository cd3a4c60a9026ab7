/*
 * Joins conditions with Or, in the order they were added.
 */
using System.Collections.Generic;
using System.Linq;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    /// <summary>
    /// Conditions joined with Or.
    /// </summary>
    public class VBOr : VBLogicFactor
    {
        private readonly List<VBLogicFactor> _items = new List<VBLogicFactor>();

        public void AddItem(VBLogicFactor item)
        {
            _items.Add(item);
        }

        public override string GenCode()
        {
            // No parentheses are added, so the items keep VB's precedence; for example a = 1 and b
            // = 2 give a = 1 Or b = 2, and no items give an empty string.
            return string.Join(" Or ", _items.Select(i => i.GenCode()));
        }
    }
}
