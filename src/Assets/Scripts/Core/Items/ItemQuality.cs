/*
 * Item quality grades numbered from 1; ItemTransformer casts table quality numbers to this.
 */
namespace Assets.Scripts.Core.Items
{
    public enum ItemQuality
    {
        Normal = 1,
        Good = 2,
        Rare = 3,
        Epic = 4,
        Legend = 5,
        Artifact = 6,
    }
}
