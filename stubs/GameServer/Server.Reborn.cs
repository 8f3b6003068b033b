// Stand-in for the game server's reborn actions: the reborn conditions, using reborn balls and the reborn itself.
using System;
using LitJson;

namespace GameServer
{
    public partial class Server
    {
        public const int ItemNotUsable = 1300;
        public const int RebornBallLimit = 1301;
        public const int RebornSuperBallLimit = 1302;
        public const int ItemNotEnough = 1303;
        public const int RebornTaskUndone = 1304;
        public const int RebornExpNotEnough = 1305;
        public const int RebornMaxLevel = 1306;

        /// <summary>Answers "c" [task id, progress, done] for each task, "d" [reborn exp, exp from levels]
        /// and "t" the balls used today.</summary>
        [Action("rebornConditions")]
        private JsonData RebornConditions(Request request)
        {
            JsonData cond = RebornLevel(Int("reincarnation"))["cond"];
            var tasks = Array();
            for (int i = 0; i + 1 < cond.Count; i += 2)
            {
                int progress = TaskProgress((int)cond[i]);
                tasks.Add(Array((int)cond[i], progress, progress >= (int)cond[i + 1] ? 1 : 0));
            }
            var data = new JsonData();
            data["c"] = tasks;
            data["d"] = Array(Long("rebornExp"), Long("rebornLvExp"));
            data["t"] = BallsUsedToday();
            return data;
        }

        /// <summary>Args [item id, count]: only reborn balls are used here, within the owned amount and
        /// today's limit; answers "d", the items gained (none for balls).</summary>
        [Action("useItem")]
        private JsonData UseItem(Request request)
        {
            int itemId = (int)request.Args[0], count = (int)request.Args[1];
            string id = itemId.ToString();
            if (!Player["rebornBalls"].Keys.Contains(id))
            {
                throw new ServerError(ItemNotUsable);
            }
            JsonData items = Player["items"];
            int owned = ItemAmount(id);
            if (count <= 0 || count > owned)
            {
                throw new ServerError(ItemNotEnough);
            }
            bool super = itemId == 35;
            JsonData used = BallsUsedToday();
            int usedToday = (int)used[super ? 1 : 0];
            int limit = (int)Player["rebornBalls"][id]["limit"] + (super ? (int)Player["vipRebornUse"][Int("vip")] : 0);
            if (usedToday + count > limit)
            {
                throw new ServerError(super ? RebornSuperBallLimit : RebornBallLimit);
            }
            items[id] = owned - count;
            used[super ? 1 : 0] = usedToday + count;
            Player["rebornExp"] = Long("rebornExp") + (long)count * (int)Player["rebornBalls"][id]["exp"];
            var data = new JsonData();
            data["d"] = Array();
            return data;
        }

        /// <summary>With every task done and the exp reached, moves to the next reborn level at stage 1:
        /// answers "d" the level's rewards and "y" [player id, reborn level, level, stage id].</summary>
        [Action("rebornCommit")]
        private JsonData RebornCommit(Request request)
        {
            int reborn = Int("reincarnation");
            if (reborn + 1 >= Player["rebornLevels"].Count)
            {
                throw new ServerError(RebornMaxLevel);
            }
            JsonData config = RebornLevel(reborn);
            for (int i = 0; i + 1 < config["cond"].Count; i += 2)
            {
                if (TaskProgress((int)config["cond"][i]) < (int)config["cond"][i + 1])
                {
                    throw new ServerError(RebornTaskUndone);
                }
            }
            if (Long("rebornExp") < long.Parse(config["exp"].ToString()))
            {
                throw new ServerError(RebornExpNotEnough);
            }
            JsonData reward = config["reward"];
            AddItems(reward);
            reborn++;
            Player["reincarnation"] = reborn;
            Player["level"] = reborn * 10000 + 1;
            Player["levelId"] = 1;
            Player["exp"] = 0;
            Player["rebornExp"] = 0;
            Player["rebornLvExp"] = 0;
            foreach (string task in new System.Collections.Generic.List<string>(Player["rebornTasks"].Keys))
            {
                Player["rebornTasks"][task] = 0;
            }
            var data = new JsonData();
            data["d"] = reward;
            data["y"] = Array(Int("id"), reborn, reborn * 10000 + 1, 1);
            return data;
        }

        private JsonData RebornLevel(int reborn)
        {
            return Player["rebornLevels"][Math.Min(reborn, Player["rebornLevels"].Count - 1)];
        }

        private int TaskProgress(int task)
        {
            JsonData tasks = Player["rebornTasks"];
            return tasks.Keys.Contains(task.ToString()) ? (int)tasks[task.ToString()] : 0;
        }

        /// <summary>The balls used today ([normal, super], kept in "balls"); a new day (Beijing time) starts at 0.</summary>
        private JsonData BallsUsedToday()
        {
            long today = (DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 8 * 3600) / 86400;
            if (Long("ballsDay") != today)
            {
                Player["ballsDay"] = today;
                Player["balls"] = Array(0, 0);
            }
            return Player["balls"];
        }

        private long Long(string key)
        {
            return long.Parse(Player[key].ToString());
        }
    }
}
