using LitJson;

namespace Assets.Scripts.UI.PopUp.Recovery
{
    /// <summary>
    /// One entry of yesterday's missed resources as the server answers it: done and total counts,
    /// the rewards (type, id, count triples) and the coin and diamond prices.
    /// </summary>
    public class RecoveryData
    {
        public int Index;
        public int YesterdayCount;
        public int TotalCount;
        public int[] Rewards;
        public int CoinCost;
        public int DiamondCost;

        public RecoveryData(JsonData data)
        {
            Index = (int)data["index"];
            YesterdayCount = (int)data["yesterday"];
            TotalCount = (int)data["total"];
            JsonData rewards = data["rewards"];
            Rewards = new int[rewards.Count];
            for (int i = 0; i < rewards.Count; i++)
            {
                Rewards[i] = (int)rewards[i];
            }
            CoinCost = (int)data["coin"];
            DiamondCost = (int)data["diamond"];
        }
    }
}
