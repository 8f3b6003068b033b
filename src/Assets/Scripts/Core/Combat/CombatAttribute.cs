using System.Text;
using Assets.Scripts.Core.Pools;
using Assets.Scripts.General;

namespace Assets.Scripts.Core.Combat
{
    /// <summary>
    /// A set of combat attributes (attack, defense, life, critical, dodge), taken from and given back to
    /// the CombatAttributePool.
    /// </summary>
    public class CombatAttribute
    {
        public static readonly string[] Names = { "攻击", "防御", "生命", "暴击", "闪避" };

        public readonly long[] Values = new long[Names.Length];

        /// <summary>Sets the values in Names order; missing values are 0.</summary>
        public void Set(int[] data)
        {
            for (int i = 0; i < Values.Length; i++)
            {
                Values[i] = data != null && i < data.Length ? data[i] : 0;
            }
        }

        /// <summary>Every attribute on its own line, zeros included.</summary>
        public string ToStringWith0()
        {
            var text = new StringBuilder();
            for (int i = 0; i < Names.Length; i++)
            {
                if (i > 0)
                {
                    text.Append('\n');
                }
                text.Append(Names[i]).Append(':').Append(Values[i]);
            }
            return text.ToString();
        }

        public void Recycle()
        {
            SingletonObject<CombatAttributePool>.Instance.Recycle(this);
        }
    }
}
