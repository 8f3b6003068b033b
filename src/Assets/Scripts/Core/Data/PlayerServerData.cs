/*
 * Holds the logged-in player's data: Load fills it from the login reply, and the setters keep the
 * level, reborn-ball counts and free pay amount current afterwards. Level values pack the reborn
 * count above 10000, so PlayerLevelMute, GetPlayerLevelText and SetReincarnationLevel split or
 * rebuild them with / 10000 and % 10000.
 */
using Assets.Scripts.General;
using LitJson;

namespace Assets.Scripts.Core.Data
{
    /// <summary>
    /// The player's state as the server sent it at login, kept up to date by the screens.
    /// A level is stored as reborn level * 10000 + level within that reborn.
    /// </summary>
    public class PlayerServerData
    {
        public const int RebornBallId = 31;
        public const int RebornSuperBallId = 35;

        public bool FinishLoadData;
        public string PlayerName;
        public string GuilDName;
        public int PlayerLevel;
        public int PlayerLevelId;
        public int PlayerVip;
        public long PlayerExp;
        public int ReincarnationLevel;
        public int PayFreeAmount;
        public int RebornBallCount;
        public int RebornSuperBallCount;
        public JsonData ChapterData;

        public int PlayerLevelMute
        {
            // For example 20035 gives 35, the level within the current reborn.
            get { return PlayerLevel % 10000; }
        }

        public bool IsReincarnation
        {
            get { return ReincarnationLevel > 0; }
        }

        public void Load(JsonData data)
        {
            PlayerName = data["name"].ToString();
            GuilDName = data["guild"].ToString();
            PlayerLevel = (int)data["level"];
            PlayerLevelId = (int)data["levelId"];
            PlayerVip = (int)data["vip"];
            // The experience is read through its text and parsed as a long, so values beyond the
            // int range are kept.
            PlayerExp = long.Parse(data["exp"].ToString());
            ReincarnationLevel = (int)data["reincarnation"];
            PayFreeAmount = (int)data["payFree"];
            // balls is an array whose element 0 is the normal ball count and element 1 the super
            // ball count.
            RebornBallCount = (int)data["balls"][0];
            RebornSuperBallCount = (int)data["balls"][1];
            FinishLoadData = true;
        }

        public string GetPlayerLevelText(int level)
        {
            // For example 20035 gives "2转35级", while 35 gives "35级" with no reborn part.
            return level / 10000 > 0 ? string.Format("{0}转{1}级", level / 10000, level % 10000) : level + "级";
        }

        public void SetReincarnationLevel(int level)
        {
            ReincarnationLevel = level;
            // The level within the reborn is kept: with PlayerLevel 30035,
            // SetReincarnationLevel(4) makes it 40035.
            PlayerLevel = level * 10000 + PlayerLevelMute;
        }

        public void SetPlayerChapterData(JsonData chapterData)
        {
            ChapterData = chapterData;
        }

        /// <summary>Sets today's use count of a reborn ball, by its item id.</summary>
        public void SetRebornBallCount(int ballId, int count)
        {
            // Any id other than the two ball ids changes nothing.
            if (ballId == RebornBallId)
            {
                RebornBallCount = count;
            }
            else if (ballId == RebornSuperBallId)
            {
                RebornSuperBallCount = count;
            }
        }

        public void UpdateRebornBallCount(int ballId, int used)
        {
            // With RebornBallCount 2 and used 1, the count becomes 3; for an unknown id,
            // SetRebornBallCount ignores the result.
            SetRebornBallCount(ballId, (ballId == RebornBallId ? RebornBallCount : RebornSuperBallCount) + used);
        }

        /// <summary>An order's price ([id, price, order]) comes off the free test amount.</summary>
        public void UpdateBetaPayAmount(JsonData payJsonData)
        {
            if (payJsonData != null && payJsonData.Count > 1)
            {
                // The amount is clamped at zero: 50 free with a price of 80 leaves 0. Orders with
                // fewer than two elements are ignored.
                PayFreeAmount = System.Math.Max(0, PayFreeAmount - int.Parse(payJsonData[1].ToString()));
            }
        }
    }
}
