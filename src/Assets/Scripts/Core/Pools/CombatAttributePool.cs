/*
 * Keeps returned CombatAttribute objects on a stack and hands them out again, refilling each with
 * Set before use.
 */
using System.Collections.Generic;
using Assets.Scripts.Core.Combat;

namespace Assets.Scripts.Core.Pools
{
    /// <summary>
    /// Reuses CombatAttribute objects: GetCombatAttribute takes one, Recycle gives it back.
    /// </summary>
    public class CombatAttributePool
    {
        private readonly Stack<CombatAttribute> _free = new Stack<CombatAttribute>();

        public CombatAttribute GetCombatAttribute(int[] data)
        {
            CombatAttribute attribute = _free.Count > 0 ? _free.Pop() : new CombatAttribute();
            attribute.Set(data);
            return attribute;
        }

        public void Recycle(CombatAttribute attribute)
        {
            // The Contains check stops one object from being pushed twice and later handed to two
            // callers.
            if (!_free.Contains(attribute))
            {
                _free.Push(attribute);
            }
        }
    }
}
