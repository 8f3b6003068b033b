// Stand-in for the game server's resource recovery actions: yesterday's missed entries, bought back
// with coins or (VIP only) diamonds.
using LitJson;

namespace GameServer
{
    public partial class Server
    {
        private const int RecoveryCoinId = 9001;
        private const int RecoveryDiamondId = 9002;
        /// <summary>Entry 8 also uses one sweep ticket (item 1) per missed count.</summary>
        private const int RecoverySweepEntry = 8;
        private const int RecoverySweepTicketId = 1;
        public const int RecoveryNoEntry = 801;
        public const int RecoveryVipNeeded = 802;
        public const int RecoveryNotEnough = 803;

        /// <summary>The entries with something left to recover.</summary>
        [Action("recoveryList")]
        private JsonData RecoveryList(Request request)
        {
            JsonData list = Array();
            foreach (JsonData entry in Player["recovery"])
            {
                if ((int)entry["yesterday"] < (int)entry["total"])
                {
                    list.Add(entry);
                }
            }
            return list;
        }

        /// <summary>Args: index, cost type (0 coin, 1 diamond). Answers the amounts left of what was
        /// paid ("left": id to amount) and the rewards (flat triples), which are added to the bag.</summary>
        [Action("recovery")]
        private JsonData Recovery(Request request)
        {
            int index = (int)request.Args[0];
            bool diamond = (int)request.Args[1] == 1;
            JsonData entry = null;
            foreach (JsonData e in Player["recovery"])
            {
                if ((int)e["index"] == index)
                {
                    entry = e;
                }
            }
            if (entry == null || (int)entry["yesterday"] >= (int)entry["total"])
            {
                throw new ServerError(RecoveryNoEntry);
            }
            if (diamond && Int("vip") <= 0)
            {
                throw new ServerError(RecoveryVipNeeded);
            }
            JsonData items = Player["items"];
            var cost = new JsonData();
            cost[(diamond ? RecoveryDiamondId : RecoveryCoinId).ToString()] = (int)entry[diamond ? "diamond" : "coin"];
            if (index == RecoverySweepEntry)
            {
                cost[RecoverySweepTicketId.ToString()] = (int)entry["total"] - (int)entry["yesterday"];
            }
            foreach (string id in cost.Keys)
            {
                if (ItemAmount(id) < (int)cost[id])
                {
                    throw new ServerError(RecoveryNotEnough);
                }
            }
            var left = new JsonData();
            foreach (string id in cost.Keys)
            {
                items[id] = ItemAmount(id) - (int)cost[id];
                left[id] = items[id];
            }
            entry["yesterday"] = entry["total"];
            JsonData rewards = entry["rewards"];
            AddItems(rewards);
            var data = new JsonData();
            data["left"] = left;
            data["rewards"] = rewards;
            return data;
        }
    }
}
