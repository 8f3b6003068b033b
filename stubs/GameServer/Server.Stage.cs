// Stand-in for the game server's stage actions: entering a stage's boss fight and ending it.
using LitJson;

namespace GameServer
{
    public partial class Server
    {
        public const int StageNotOpen = 826;
        public const int FightInProgress = 861;
        public const int NoFight = 862;

        /// <summary>
        /// Args [stageId] (reborn * 10000 + stage): a stage of the player's reborn level up to the
        /// current one can be fought, one fight at a time; answers the fight token "t".
        /// </summary>
        [Action("stageEnter")]
        private JsonData StageEnter(Request request)
        {
            int stageId = (int)request.Args[0];
            int levelId = Int("levelId");
            if (stageId / 10000 != Int("reincarnation") || stageId % 10000 < 1 || stageId % 10000 > levelId % 10000)
            {
                throw new ServerError(StageNotOpen);
            }
            if (Int("fightStage") != 0)
            {
                throw new ServerError(FightInProgress);
            }
            Player["fightStage"] = stageId;
            Player["fightToken"] = "fight-" + Player["id"] + "-" + stageId;
            var data = new JsonData();
            data["t"] = Player["fightToken"];
            return data;
        }

        /// <summary>Args [levelId, wave, fightData]: ends the pending fight and answers its stage and wave.</summary>
        [Action("fightBoss")]
        private JsonData FightBoss(Request request)
        {
            int stageId = Int("fightStage");
            if (stageId == 0)
            {
                throw new ServerError(NoFight);
            }
            Player["fightStage"] = 0;
            Player["fightToken"] = "";
            var data = new JsonData();
            data["stage"] = stageId;
            data["wave"] = (int)request.Args[1];
            return data;
        }
    }
}
